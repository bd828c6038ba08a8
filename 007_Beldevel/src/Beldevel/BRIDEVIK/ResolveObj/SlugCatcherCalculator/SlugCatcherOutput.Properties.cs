using System;
using System.ComponentModel;
using PxManagedUtils;

namespace Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator
{
	public unsafe partial class SlugCatcherOutput
	{
		/// <summary>
		/// The setters exist so that SetStream can write restored values straight into the state
		/// block.
		/// </summary>
		[Category("SlugCatcher output data")]
		public double PKTV { get { return m_pSCA->PKTV; } set { m_pSCA->PKTV = value; } }
		[Category("SlugCatcher output data")]
		public double PKSRGV { get { return m_pSCA->PKSRGV; } set { m_pSCA->PKSRGV = value; } }
		[Category("SlugCatcher output data")]
		public double TV { get { return m_pSCA->TV; } set { m_pSCA->TV = value; } }
		[Category("SlugCatcher output data")]
		public double SRGV { get { return m_pSCA->SRGV; } set { m_pSCA->SRGV = value; } }
		[Category("SlugCatcher output data")]
		public double HLV { get { return m_pSCA->HLV; } set { m_pSCA->HLV = value; } }
		[Category("SlugCatcher output data")]
		public double PKTM { get { return m_pSCA->PKTM; } set { m_pSCA->PKTM = value; } }
		[Category("SlugCatcher output data")]
		public double CLTM { get { return m_pSCA->CLTM; } set { m_pSCA->CLTM = value; } }
		[Category("SlugCatcher output data")]
		public double NLL { get { return m_pSCA->NLL; } set { m_pSCA->NLL = value; } }
		[Category("SlugCatcher output data")]
		public double HLL { get { return m_pSCA->HLL; } set { m_pSCA->HLL = value; } }
		[Category("SlugCatcher output data")]
		public double UMAXG { get { return m_pSCA->UMAXG; } set { m_pSCA->UMAXG = value; } }
		[Category("SlugCatcher output data")]
		public double UMAXL { get { return m_pSCA->UMAXL; } set { m_pSCA->UMAXL = value; } }
		[Category("SlugCatcher output data")]
		public double ULIQ { get { return m_pSCA->ULIQ; } set { m_pSCA->ULIQ = value; } }
		[Category("SlugCatcher output data")]
		public double UGAS { get { return m_pSCA->UGAS; } set { m_pSCA->UGAS = value; } }
		[Category("SlugCatcher output data")]
		public double RT { get { return m_pSCA->RT; } set { m_pSCA->RT = value; } }
		[Category("SlugCatcher output data")]
		public double SCVOL { get { return m_pSCA->SCVOL; } set { m_pSCA->SCVOL = value; } }
		[Category("SlugCatcher output data")]
		public double LSFB { get { return m_pSCA->LSFB; } set { m_pSCA->LSFB = value; } }
		[Category("SlugCatcher output data")]
		public double GSFS { get { return m_pSCA->GSFS; } set { m_pSCA->GSFS = value; } }
		[Category("SlugCatcher output data")]
		public double SRL { get { return m_pSCA->SRL; } set { m_pSCA->SRL = value; } }
		[Category("SlugCatcher output data")]
		public double SRG { get { return m_pSCA->SRG; } set { m_pSCA->SRG = value; } }
		[Category("SlugCatcher output data")]
		public double BRL { get { return m_pSCA->BRL; } set { m_pSCA->BRL = value; } }
		[Category("SlugCatcher output data")]
		public double BRG { get { return m_pSCA->BRG; } set { m_pSCA->BRG = value; } }
		[Category("SlugCatcher output data")]
		public int COFLG { get { return m_pSCA->COFLG; } set { m_pSCA->COFLG = value; } }
		[Category("SlugCatcher output data")]
		public int CUFLG { get { return m_pSCA->CUFLG; } set { m_pSCA->CUFLG = value; } }
		[Category("SlugCatcher output data")]
		public int VFLG { get { return m_pSCA->VFLG; } set { m_pSCA->VFLG = value; } }

		/// <summary>
		/// Reads back what GetStream writes, in the same order and sizes.
		/// </summary>
		public int SetStream(WrkByteStreamer str)
		{
			// A failure returns 1 with no message. Values assigned before the failing read stay in
			// the state block, so a partial stream leaves a mix of old and new outputs.
			try
			{
				// The version is read first so the field reads that follow line up.
				int version = BitConverter.ToInt32(str.Read(), 0);
				PKTV = BitConverter.ToDouble(str.Read(), 0);
				PKSRGV = BitConverter.ToDouble(str.Read(), 0);
				TV = BitConverter.ToDouble(str.Read(), 0);
				SRGV = BitConverter.ToDouble(str.Read(), 0);
				HLV = BitConverter.ToDouble(str.Read(), 0);
				PKTM = BitConverter.ToDouble(str.Read(), 0);
				CLTM = BitConverter.ToDouble(str.Read(), 0);
				NLL = BitConverter.ToDouble(str.Read(), 0);
				HLL = BitConverter.ToDouble(str.Read(), 0);
				UMAXG = BitConverter.ToDouble(str.Read(), 0);
				UMAXL = BitConverter.ToDouble(str.Read(), 0);
				ULIQ = BitConverter.ToDouble(str.Read(), 0);
				UGAS = BitConverter.ToDouble(str.Read(), 0);
				// The three flags are 4-byte ints read between UGAS and RT. This is not the order
				// the properties are declared in, and only the read order has to match the written
				// stream.
				COFLG = BitConverter.ToInt32(str.Read(), 0);
				CUFLG = BitConverter.ToInt32(str.Read(), 0);
				VFLG = BitConverter.ToInt32(str.Read(), 0);
				RT = BitConverter.ToDouble(str.Read(), 0);
				SCVOL = BitConverter.ToDouble(str.Read(), 0);
				LSFB = BitConverter.ToDouble(str.Read(), 0);
				GSFS = BitConverter.ToDouble(str.Read(), 0);
				SRL = BitConverter.ToDouble(str.Read(), 0);
				SRG = BitConverter.ToDouble(str.Read(), 0);
				BRL = BitConverter.ToDouble(str.Read(), 0);
				BRG = BitConverter.ToDouble(str.Read(), 0);
			}
			catch (Exception)
			{
				return 1;
			}
			return 0;
		}
	}
}
