using Beldevel.BRIDEVIK.ResolveObj.PxMathLib;
using Calculators007Engines;

namespace Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator
{
	public unsafe partial class SlugCatcherCalculator
	{
		/// <summary>
		/// Creates the calculator with its 456-byte state block and the input and output objects over it.
		/// </summary>
		public SlugCatcherCalculator()
		{
			nativeState = Module1.AllocBlock<NativeState>();
			_SlugCatcherIn = new SlugCatcherInput(nativeState);
			_SlugCatcherOut = new SlugCatcherOutput(nativeState);
			_SlugCatcherOut.dataSet = new DataSet(DataSetLaunchContext.MicroServer, DataSetPreset.BasicData, ResourceStrings.azrd(24099));
		}

		/// <summary>
		/// Checks the inputs and sizes the slug catcher; the volumes, levels and velocities go into the output data
		/// set as one profile row. 0 on success, else 1 with the message.
		/// </summary>
		internal int DoCalculation(bool calculate, ref string err)
		{
			if (SlugCatcherEngine.Run(nativeState, ref err) != 0)
				return 1;
			SlugCatcherOutput o = SlugCatcherOut;
			SlugCatcherProfileResult row = new SlugCatcherProfileResult
			{
				SCTOTPK = o.PKTV, SCHLV = o.HLV, SCPKTM = o.PKTM, SCCLTM = o.CLTM, UMAXG = o.UMAXG, UMAXL = o.UMAXL,
				SCNLL = o.NLL, SCHLL = o.HLL, SCTLV = o.TV, SCSURPK = o.PKSRGV, ULIQ = o.ULIQ, UGAS = o.UGAS,
				COFLG = o.COFLG, CUFLG = o.CUFLG, SCVFLG = o.VFLG
			};
			DataSet ds = o.dataSet;
			ds.ClearTables();
			double[] values = { row.SCTOTPK, row.SCSURPK, row.SCTLV, row.SCHLV, row.SCNLL, row.SCHLL, row.UGAS, row.UMAXG };
			int[] units = { 15605, 15606, 15613, 15607, 15610, 15632, 15615, 15611 };
			int[] names = { 24099, 24094, 24087, 24079, 24189, 24185, 24164, 24181 };
			for (int i = 0; i < values.Length; i++)
			{
				DataSetTable t = new DataSetTable(ResourceStrings.azrd(names[i]), units[i], string.Empty, ds);
				t.data.Add(values[i]);
				ds.AddTable(t);
			}
			return 0;
		}
	}
}
