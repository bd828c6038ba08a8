/*
 * Wraps a native composition object held by raw pointer and exchanges its values with an
 * open-server data channel. CreateUnits registers five unit ids, the same ones DataServer attaches
 * to each value it sends. DataServer passes the component count, 200 mole fractions and four
 * scalars in turn, stops at the first nonzero result and writes changed fractions back through the
 * indexer.
 */
using System;
using System.ComponentModel;
using PxManagedUtils;


namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
       [Serializable]

   public partial class FlashComposition : RslvOpenServerObj
   {

    /// <summary>
    /// Not serialized, so a deserialized object gets a null pointer.
    /// </summary>
    [NonSerialized] unsafe private cle *m_ptr;

          unsafe public FlashComposition(IntPtr p)
    {
       m_ptr = (cle *)p.ToPointer();
    }

    /// <summary>
    /// A null pointer makes getNativePtr return IntPtr.Zero, so DataServer skips copying fractions
    /// back.
    /// </summary>
    unsafe public FlashComposition()
    {
       m_ptr = (cle *)0;
    }

    unsafe public IntPtr getNativePtr()
    {
      return new IntPtr(m_ptr);
    }



  /// <summary>
  /// CreateUnits and DataServer repeat these ids as literals, so a change here must be made there
  /// too.
  /// </summary>
  public static uint MoleFractionUnit = 0x3F01;
  public static uint AverageMolecularWeightUnit = 0x3F02;
  public static uint ResidualAmountUnit = 0x3F03;
  public static uint ResidualWeightUnit = 0x3F04;
  public static uint StartCalcWeightUnit = 0x3F05;

  public static void CreateUnits(PxUnits uh)
  {

	string mwn ;

	const string sn = " ";
	const string bn = "&1";

	  mwn = "p.c.l.";

	  // All five calls share integer format and LdNA limits; only the id, the second argument and
	  // the labels differ.
	  uh.CreateNewVar(0x3F01, 0, sn, sn, PxUnits.Format.IntFormat,
		  0, (double)RslvConstants.LdNA,  (double)RslvConstants.LdNA, (int)-1);

	  uh.CreateNewVar(0x3F02, 0, mwn, mwn, PxUnits.Format.IntFormat,
		  0, (double)RslvConstants.LdNA,  (double)RslvConstants.LdNA, (int)-1);

	  uh.CreateNewVar(0x3F03, 0, bn, bn, PxUnits.Format.IntFormat,
		  0, (double)RslvConstants.LdNA,  (double)RslvConstants.LdNA, (int)-1);

	uh.CreateNewVar(0x3F04, '-', "$", "$", PxUnits.Format.IntFormat, 0, (double)RslvConstants.LdNA,  (double)RslvConstants.LdNA, (int)-1);

	uh.CreateNewVar(0x3F05, 0xe3, "&1", "&1", PxUnits.Format.IntFormat,
		  0, (double)RslvConstants.LdNA,  (double)RslvConstants.LdNA, (int)-1);

  }



    public override int DataServer(RslvOpenServerData osData)
    {

     double[] lo = new double[200];

        for (int i=0; i < 200; i++)
            lo[i] = MoleFractionArray[i];



     int rs = NumComponents;

     // Zero means success; each later call runs only while rc stays zero, so the first failure is
     // what gets returned.
     int rc = osData.DataServer ("PVTP_Num_Component", ref rs, new RslvOpenServerVarID (ContextId, 0));

     if (rc == 0)
     rc = osData.DataServer ("PVTP_MoleFraction", ref lo, new RslvOpenServerVarID (ContextId, 0x3F01));


     if (rc == 0)
     {
       // A value the channel writes into a scalar's local copy is discarded, unlike the fraction
       // array.
       double baj = AverageMolecularWeight;
       rc = osData.DataServer ("PVTP_AvMoleWeight", ref baj, new RslvOpenServerVarID (ContextId, 0x3F02));

     }

     if (rc == 0)
     {
      double caj = ResidualAmount;
      rc = osData.DataServer ("PVTP_ResiduumMoleFraction", ref caj, new RslvOpenServerVarID (ContextId, 0x3F03));



     }


     if (rc == 0)
     {
      double pj = ResidualWeight;
      rc = osData.DataServer ("PVTP_ResiduumWeight", ref pj, new RslvOpenServerVarID (ContextId, 0x3F04));


     }

     if (rc == 0)
     {
      double mj = StartCalcWeight;
      rc = osData.DataServer ("PVTP_StartingFluidWeight", ref mj, new RslvOpenServerVarID (ContextId, 0x3F05));


     }



       // Copies back the fractions a write changed (a whole-list write may be shorter), when
       // there is a native object to hold them.
       for (int i=0; i < lo.Length && i < 200 && getNativePtr() != IntPtr.Zero; i++)
            if (lo[i] != this[i])
                this[i] = lo[i];


       return rc;
    }




	[WrkUnit(0x3F01)]
	[Description("Mole fractions")]
	[Browsable(true)]
		[WrkBrowseableAttribute(false)]
		[Category("Composition")]
		public double[] MoleFractionArray
		{
			get
			{
				// A fresh copy is built on each call, so writing into it leaves the object
				// unchanged.
				double[] la = new double[200];
				for(int i = 0; i < 200; i++)
					la[i] = this[i];
					
					return la;
			}
		}




  }
}
