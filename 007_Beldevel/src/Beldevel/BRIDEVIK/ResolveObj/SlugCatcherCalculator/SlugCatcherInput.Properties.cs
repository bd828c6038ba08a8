using System.ComponentModel;

namespace Beldevel.BRIDEVIK.ResolveObj.SlugCatcherCalculator
{
	public unsafe partial class SlugCatcherInput
	{
		/// <summary>
		/// Each property reads and writes the shared state block directly, with no copy and no
		/// range check, so the value set here is what the engine sees on its next run. Category
		/// groups these properties in the property grid.
		/// </summary>
		[Category("SlugCatcher input data")]
		public int MODE { get { return m_pSCA->MODE; } set { m_pSCA->MODE = value; } }
		[Category("SlugCatcher input data")]
		public int KMD { get { return m_pSCA->KMD; } set { m_pSCA->KMD = value; } }
		[Category("SlugCatcher input data")]
		public int RTMD { get { return m_pSCA->RTMD; } set { m_pSCA->RTMD = value; } }
		[Category("SlugCatcher input data")]
		public int DIM { get { return m_pSCA->DIM; } set { m_pSCA->DIM = value; } }
		[Category("SlugCatcher input data")]
		public int GEO { get { return m_pSCA->GEO; } set { m_pSCA->GEO = value; } }
		/// <summary>
		/// Doubles are stored as given, including zero, negative or NaN values.
		/// </summary>
		[Category("SlugCatcher input data")]
		public double RHOL { get { return m_pSCA->RHOL; } set { m_pSCA->RHOL = value; } }
		[Category("SlugCatcher input data")]
		public double RHOG { get { return m_pSCA->RHOG; } set { m_pSCA->RHOG = value; } }
		[Category("SlugCatcher input data")]
		public double KFCT { get { return m_pSCA->KFCT; } set { m_pSCA->KFCT = value; } }
		[Category("SlugCatcher input data")]
		public double RT { get { return m_pSCA->RT; } set { m_pSCA->RT = value; } }
		[Category("SlugCatcher input data")]
		public double DIA { get { return m_pSCA->DIA; } set { m_pSCA->DIA = value; } }
		[Category("SlugCatcher input data")]
		public double LTD { get { return m_pSCA->LTD; } set { m_pSCA->LTD = value; } }
		[Category("SlugCatcher input data")]
		public double QL { get { return m_pSCA->QL; } set { m_pSCA->QL = value; } }
		[Category("SlugCatcher input data")]
		public double QG { get { return m_pSCA->QG; } set { m_pSCA->QG = value; } }
		[Category("SlugCatcher input data")]
		public double LSFS { get { return m_pSCA->LSFS; } set { m_pSCA->LSFS = value; } }
		[Category("SlugCatcher input data")]
		public double GSFB { get { return m_pSCA->GSFB; } set { m_pSCA->GSFB = value; } }
		[Category("SlugCatcher input data")]
		public double MNSLE { get { return m_pSCA->MNSLE; } set { m_pSCA->MNSLE = value; } }
		[Category("SlugCatcher input data")]
		public double MNBLE { get { return m_pSCA->MNBLE; } set { m_pSCA->MNBLE = value; } }
		[Category("SlugCatcher input data")]
		public double MNFRQ { get { return m_pSCA->MNFRQ; } set { m_pSCA->MNFRQ = value; } }
		[Category("SlugCatcher input data")]
		public double SLE1000 { get { return m_pSCA->SLE1000; } set { m_pSCA->SLE1000 = value; } }
		[Category("SlugCatcher input data")]
		public double BLE1000 { get { return m_pSCA->BLE1000; } set { m_pSCA->BLE1000 = value; } }
		[Category("SlugCatcher input data")]
		public double FRQ1000 { get { return m_pSCA->FRQ1000; } set { m_pSCA->FRQ1000 = value; } }
		[Category("SlugCatcher input data")]
		public double MUL { get { return m_pSCA->MUL; } set { m_pSCA->MUL = value; } }
		[Category("SlugCatcher input data")]
		public double TD { get { return m_pSCA->TD; } set { m_pSCA->TD = value; } }
		[Category("SlugCatcher input data")]
		public double PGQ { get { return m_pSCA->PGQ; } set { m_pSCA->PGQ = value; } }
		[Category("SlugCatcher input data")]
		public double PGT { get { return m_pSCA->PGT; } set { m_pSCA->PGT = value; } }
		[Category("SlugCatcher input data")]
		public double QOUT { get { return m_pSCA->QOUT; } set { m_pSCA->QOUT = value; } }
		[Category("SlugCatcher input data")]
		public double NLL { get { return m_pSCA->NLL; } set { m_pSCA->NLL = value; } }
		[Category("SlugCatcher input data")]
		public double API { get { return m_pSCA->API; } set { m_pSCA->API = value; } }
	}
}
