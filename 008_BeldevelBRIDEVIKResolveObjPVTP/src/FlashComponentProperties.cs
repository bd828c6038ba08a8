/*
 * Exposes eleven per-component property arrays of 200 entries each over a native object held by
 * pointer, and exchanges them with an open-server data layer. Each array property builds a fresh
 * copy through its get_ accessor and writes through its set_ accessor for at most 200 entries.
 * DataServer snapshots all eleven arrays, converting critical temperature, critical pressure and
 * boiling point with a fixed scale and offset. It passes the count and the arrays to osData.ds
 * under ids 16134 to 16144, then reverses the conversion and stores back only entries that differ.
 * CreateUnits registers unit variables under ids 16134 to 16145.
 */
using System;
using System.ComponentModel;  // For the category description

using PxManagedUtils;
using PxUnitsMgd;
using ResolveObjMgd;

// *********************************************************************

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    [Serializable]
    unsafe public partial class FlashComponentProperties : RslvOpenServerObj
    {
        /// <summary>
        /// Points at the native object that the get_ and set_ accessors serve. NonSerialized keeps
        /// the raw address out of a serialized copy, so a deserialized instance holds null here,
        /// and DataServer's write-back loop then stores nothing.
        /// </summary>
        [NonSerialized]
        private clf *gme;

        /// <summary>
        /// Unit ids 16134 to 16145, one per property in declaration order. CreateUnits, DataServer
        /// and the WrkUnitAttribute arguments repeat these numbers as literals instead of reading
        /// the fields, so changing a field here moves none of them.
        /// </summary>
        public static uint TCritUnit = 16134;
        public static uint PCritUnit = 16135;
        public static uint VCritUnit = 16136;
        public static uint AcentricUnit = 16137;
        public static uint MWUnit = 16138;
        public static uint SpGravUnit = 16139;
        public static uint VsUnit = 16140;
        public static uint TBoilUnit = 16141;
        public static uint ParachorUnit = 16142;
        public static uint OmegaAUnit = 16143;
        public static uint OmegaBUnit = 16144;
        public static uint NameUnit = 16145;


        /// <summary>
        /// Wraps an existing native object by casting the address without any check. A zero IntPtr
        /// leaves gme null, the same state the parameterless constructor produces.
        /// </summary>
        public FlashComponentProperties(IntPtr p)
        {
            gme = (clf *) p;
        }


        /// <summary>
        /// Builds an instance with no native object, so getNativePtr returns IntPtr.Zero and
        /// DataServer's write-back is skipped.
        /// </summary>
        public FlashComponentProperties()
        {
            gme = (clf *) 0;
        }


        // Returns the pointer to the native object.
        public IntPtr getNativePtr()
        {
            return new IntPtr(gme);
        }


        // ******************  BEGIN Unit-creation functions  *****************


        // Creates the unit variables for the component properties

        static public void CreateUnits(PxUnits u)
		{
            // Static and touches no instance state, so it can run before any
            // FlashComponentProperties exists. It registers twelve ids, 16134 to 16145, in the
            // same order as the static unit fields.
            string lVarName;

            // Each call passes the name string twice and the same trailing arguments (16001, 0,
            // LdNA, LdNA, -1). Only the id and the second argument differ: that argument is 106,
            // 107, 122 or 6 for four ids and 0 for the other eight.
            lVarName = "TtlUnits#1::V\v::m3/kg-mol";
            u.CreateNewVar(16134, 106, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::V\v::ft3";
            u.CreateNewVar(16135, 107, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::T::F";
            u.CreateNewVar(16136, 122, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::T::K";
            u.CreateNewVar(16137, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::T::R";
            u.CreateNewVar(16138, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::p::MPa";
            u.CreateNewVar(16139, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::p::kPa";
            u.CreateNewVar(16140, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::p::psia";
            u.CreateNewVar(16141, 6, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::p::ksia";
            u.CreateNewVar(16142, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::p::psig";
            u.CreateNewVar(16143, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::p::ksig";
            u.CreateNewVar(16144, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            lVarName = "TtlUnits#1::T::0";
            u.CreateNewVar(16145, 0, lVarName, lVarName, 16001, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
        }


        // ******************  END Unit-creation functions  *****************


// ******************  Variable Access Functions  *****************

#pragma warning disable 1591

        override public int DataServer(RslvOpenServerData osData)
        {
            // Snapshot buffers sized to the same fixed 200-entry capacity the array properties
            // use. Each is filled from a property getter that builds its own copy, so these
            // buffers do not touch stored values until the write-back.
            double[] tCrit = new double[200];
            double[] pCrit = new double[200];
            double[] vCrit = new double[200];
            double[] acentric = new double[200];
            double[] mw = new double[200];
            double[] spGrav = new double[200];
            double[] vs = new double[200];
            double[] tBoil = new double[200];
            double[] parachor = new double[200];
            double[] omegaA = new double[200];
            double[] omegaB = new double[200];

            for (int n=0; n<200; n++)
            {
                // Stored values are scaled before they are served. For example, a stored 0.3 is
                // served as 0.3 * 1800 - 459.67 = 80.33, and 80.33 is converted back to (80.33 +
                // 459.67) / 1800 = 0.3 on the write-back below, which stores only the values a
                // write changed.
                tCrit[n] = TCritArray[n] * 1800.0 - 459.67;
                // The scale and offset are paired with the inverse in the write-back. For example, a
                // stored 0.01 is served as 0.01 * 14503.8 - 14.696 = 130.342.
                pCrit[n] = PCritArray[n] * 14503.8 - 14.696;
                vCrit[n] = VCritArray[n];
                acentric[n] = AcentricArray[n];
                mw[n] = MWArray[n];
                spGrav[n] = SpGravArray[n];
                vs[n] = VsArray[n];
                // Uses the same offset as the critical temperature but a factor 1000 times
                // smaller. For example, a stored 300 is served as 300 * 1.8 - 459.67 = 80.33, and
                // the write-back inverts it.
                tBoil[n] = TBoilArray[n] * 1.8 - 459.67;
                parachor[n] = ParachorArray[n];
                omegaA[n] = OmegaAArray[n];
                omegaB[n] = OmegaBArray[n];
            }

            // A property can't be passed by ref, so the component count goes through a local
            // variable.
            int numComponents = NumComponents;
            // Each later exchange runs only while result is still 0. The first nonzero status
            // skips the remaining calls and becomes the return value, while the write-back loop
            // below runs either way.
            int result = osData.ds( PVTUtils.CMP_NUM, ref numComponents, new RslvOpenServerVarID( ContextId, 0 ));
            // Variable ids 16134 to 16144 equal the unit ids from CreateUnits and the
            // WrkUnitAttribute on each array property. The component count uses id 0.
            if (result == 0) result = osData.ds( "CP_T_CRIT", ref tCrit, new RslvOpenServerVarID( ContextId, 16134 ));
            if (result == 0) result = osData.ds( "CP_P_CRIT", ref pCrit, new RslvOpenServerVarID( ContextId, 16135 ));
            if (result == 0) result = osData.ds( "CP_V_CRIT", ref vCrit, new RslvOpenServerVarID( ContextId, 16136 ));
            if (result == 0) result = osData.ds( "CP_ACENTRIC", ref acentric, new RslvOpenServerVarID( ContextId, 16137 ));
            if (result == 0) result = osData.ds( "CP_MW", ref mw, new RslvOpenServerVarID( ContextId, 16138 ));
            if (result == 0) result = osData.ds( "CP_SPGRAV", ref spGrav, new RslvOpenServerVarID( ContextId, 16139 ));
            if (result == 0) result = osData.ds( "CP_VOLSHIFT", ref vs, new RslvOpenServerVarID( ContextId, 16140 ));
            if (result == 0) result = osData.ds( "CP_T_BOIL", ref tBoil, new RslvOpenServerVarID( ContextId, 16141 ));
            if (result == 0) result = osData.ds( "CP_PARACHOR", ref parachor, new RslvOpenServerVarID( ContextId, 16142 ));
            if (result == 0) result = osData.ds( "CP_OMEGAA", ref omegaA, new RslvOpenServerVarID( ContextId, 16143 ));
            if (result == 0) result = osData.ds( "CP_OMEGAB", ref omegaB, new RslvOpenServerVarID( ContextId, 16144 ));

            // Only the values a write changed are stored back (a whole-array write may be
            // shorter), and only when there is a native object to hold them.
            for (int n=0; n<200 && gme != null; n++)
            {
                // An entry that no exchange changed recomputes to the identical double and is
                // skipped, provided the stored value did not change in between. Writing 100 for
                // tCrit stores (100 + 459.67) / 1800 = 0.310928. A stored NaN never compares
                // equal, so it is set again on every pass.
                if (n < tCrit.Length && tCrit[n] != get_TCrit(n) * 1800.0 - 459.67) set_TCrit(n, (tCrit[n] + 459.67) / 1800.0);
                // Writing 200 for pCrit stores (200 + 14.696) / 14503.8 = 0.014803.
                if (n < pCrit.Length && pCrit[n] != get_PCrit(n) * 14503.8 - 14.696) set_PCrit(n, ((pCrit[n] + 14.696) / 14503.8));
                // Unscaled arrays compare the served value with the stored one directly and store
                // it unchanged.
                if (n < vCrit.Length && vCrit[n] != get_VCrit(n)) set_VCrit(n, vCrit[n]);
                if (n < acentric.Length && acentric[n] != get_Acentric(n)) set_Acentric(n, acentric[n]);
                if (n < mw.Length && mw[n] != get_MW(n)) set_MW(n, mw[n]);
                if (n < spGrav.Length && spGrav[n] != get_SpGrav(n)) set_SpGrav(n, spGrav[n]);
                if (n < vs.Length && vs[n] != get_Vs(n)) set_Vs(n, vs[n]);
                // Writing 212 for tBoil stores (212 + 459.67) / 1.8 = 373.15.
                if (n < tBoil.Length && tBoil[n] != get_TBoil(n) * 1.8 - 459.67) set_TBoil(n, (tBoil[n] + 459.67) / 1.8);
                if (n < parachor.Length && parachor[n] != get_Parachor(n)) set_Parachor(n, parachor[n]);
                if (n < omegaA.Length && omegaA[n] != get_OmegaA(n)) set_OmegaA(n, omegaA[n]);
                if (n < omegaB.Length && omegaB[n] != get_OmegaB(n)) set_OmegaB(n, omegaB[n]);
            }
            // Returns the status of the last exchange that ran. It is 0 only when all twelve calls
            // returned 0.
            return result;
        }  // End DataServer



        /// <summary>
        /// Category and Description place the array in a property grid. The unit attribute carries
        /// id 16134, the same id that CreateUnits registers and that DataServer uses to serve this
        /// array in scaled form.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Critical temperature"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16134)
        ]
        public double[] TCritArray
        {
            // Returns a new 200-entry array on every read, so editing the returned array changes
            // nothing stored. Changes must be assigned back through the setter.
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_TCrit(n);
                }
                return v;
            }
            set
            {
                // A null array throws here, before any entry is written.
                int arrayElements = value.Length;
                int loopElements = 200;
                // Writes min(Length, 200) entries. With a 3-element array only indices 0 to 2
                // change, indices 3 to 199 keep their stored values, and elements past index 199
                // are ignored.
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_TCrit(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16135. These accessors hold the unscaled value; DataServer serves it as stored *
        /// 14503.8 - 14.696.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Critical pressure"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16135)
        ]
        public double[] PCritArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_PCrit(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                // Same clamp as TCritArray: at most 200 entries are written, and a shorter array
                // leaves the tail unchanged.
                for(int n=0; n<loopElements; n++)
                {
                    set_PCrit(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16136. DataServer serves and stores these values without conversion.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Critical volume"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16136)
        ]
        public double[] VCritArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_VCrit(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_VCrit(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16137, served unscaled under the name CP_ACENTRIC.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Acentric factor"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16137)
        ]
        public double[] AcentricArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_Acentric(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_Acentric(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16138, served unscaled under the name CP_MW.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Molecular weight"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16138)
        ]
        public double[] MWArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_MW(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_MW(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16139, served unscaled under the name CP_SPGRAV.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Specific gravity"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16139)
        ]
        public double[] SpGravArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_SpGrav(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_SpGrav(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16140, served unscaled under the name CP_VOLSHIFT.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Volume shift"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16140)
        ]
        public double[] VsArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_Vs(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_Vs(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16141. DataServer serves it as stored * 1.8 - 459.67, the same offset as the
        /// critical temperature with a factor 1000 times smaller.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Boiling point"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16141)
        ]
        public double[] TBoilArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_TBoil(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    // The setter stores the raw value; only DataServer applies the 1.8 scale and
                    // offset.
                    set_TBoil(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16142, served unscaled under the name CP_PARACHOR.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Parachor"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16142)
        ]
        public double[] ParachorArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_Parachor(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_Parachor(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16143, served unscaled under the name CP_OMEGAA.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Omega A coefficient"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16143)
        ]
        public double[] OmegaAArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_OmegaA(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                for(int n=0; n<loopElements; n++)
                {
                    set_OmegaA(n, value[n]);
                }
            }
        }


        /// <summary>
        /// Unit id 16144, the last id DataServer serves, unscaled, under the name CP_OMEGAB.
        /// </summary>
        [
        Browsable(true),
        Category("Composition properties"),
        Description("Omega B coefficient"),
        PxManagedUtils.WrkBrowseableAttribute(false),
        PxManagedUtils.WrkUnitAttribute(16144)
        ]
        public double[] OmegaBArray
        {
            get
            {
                double[] v = new double[200];
                for (int n=0; n<200; n++)
                {
                    v[n] = get_OmegaB(n);
                }
                return v;
            }
            set
            {
                int arrayElements = value.Length;
                int loopElements = 200;
                if (arrayElements < loopElements)
                {
                    loopElements = arrayElements;
                }

                // As in the other setters, indices from value.Length up to 199 keep their stored
                // values.
                for(int n=0; n<loopElements; n++)
                {
                    set_OmegaB(n, value[n]);
                }
            }
        }

#pragma warning restore 1591
    }
};
