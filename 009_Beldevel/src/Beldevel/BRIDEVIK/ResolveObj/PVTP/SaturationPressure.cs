/*
 * Wraps a PVTP saturation-pressure calculation as a RESOLVE calc object: a single "Composition"
 * port supplies the fluid, the user sets a temperature, and the saturation pressure, density and
 * phase end up in result properties. Execute runs the calculation only when SolveOnExecute is 1,
 * while the two static Calculate methods run it on demand with an explicit or connected
 * composition. DataServer exchanges the temperature and results with the open server under unit
 * IDs 16023 to 16025, the same IDs registered in CreateUnitControls and tagged on the properties.
 * Both Dispose paths end in cleanup before the base class is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using System.Collections.Generic;
using PVTPResolveObjects;
using Beldevel.BRIDEVIK.ResolveObj;
using PVTPPlantForms;
using System.Runtime.ExceptionServices;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// A simple resolve object to allow calculation of PVTP saturation pressures. If 
    /// connected, the composition is taken from the connected object.
    /// </summary>
    [WrkType("SaturationPressure", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType")]
    public partial class SaturationPressure : PVTPCalcObj, IWrkAutoCopy
    {
        private unsafe LngPlantHandle* m_pPlant;
        protected unsafe NativeRecord025* m_pCalculator;
        /// <summary>
        /// Backing flag for SolveOnExecute; while false, Execute reports success without
        /// calculating.
        /// </summary>
        protected Boolean m_execute;
        protected Boolean m_silent;

        internal Int32 QueryReserved()
        {
            return 0;
        }
        internal Int32 QueryReservedFlag()
        {
            return 0;
        }

        protected override void SetPorts()
        {
            // GetConnectedComposition reads Ports[0], so this port must be the first entry; adding
            // it before base.SetPorts keeps any base ports after it.
            Ports.Add(new ResolveObjPort("Composition", typeof(PxFlashCom), 0, 1));
            base.SetPorts();
        }
        private void destroy()
        {
            cleanup();
        }

        public PxFlashCom GetConnectedComposition()
        {
            // With no incoming link this returns null; otherwise only the first link is used, and
            // its outObj is cast, so a non-PxFlashCom object throws InvalidCastException.
            if (Ports[0].incoming.Count == 0)
                return null;
            return (PxFlashCom)Ports[0].incoming[0].outObj;
        }
        public override Int32 CreateUnitControls(PxUnits units)
        {
            string psatName = "PSAT";
            // The IDs 16024, 16023 and 16025 must match the WrkUnit attributes and the DataServer
            // variable IDs, so changing one means changing all three places.
            units.CreateNewVar(16024U, 5, psatName, psatName, 16001U, 0U, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string tempName = "OILTEMP";
            units.CreateNewVar(16023U, 6, tempName, tempName, 16001U, 0U, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string densityName = "OILDENSITY";
            units.CreateNewVar(16025U, 9, densityName, densityName, 16001U, 0U, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            return 0;
        }


        public override Int32 Edit(System.IntPtr wnd, [MarshalAs(UnmanagedType.U1)] Boolean bEditable)
        {
            // The dialog is editable only when both the object's own flag and the caller's flag
            // allow it; the dialog result is ignored and Edit returns 0 either way.
            using (SaturationPressureForm dlg = new SaturationPressureForm(this, _editable && bEditable))
            {
                DialogResult r = dlg.ShowDialog();
            }
            return 0;
        }

        public override Int32 DataServer(RslvOpenServerData dsObj)
        {
            Int32 error = 0;
            double temp = this.InputTemperature;
            // The loop body runs at most once; each break exits on the first nonzero error, so
            // later variables are skipped and that error is returned.
            while (error == 0)
            {
                // Values are passed by ref through locals; only the input temperature written
                // back by the server is copied to its property.
                error = dsObj.ds("InputOilTemp", ref temp,
                    new RslvOpenServerVarID(ContextId, 16023)
                );
                // The temperature is copied back before the error check, so it is updated even
                // when the server call failed.
                this.InputTemperature = temp;
                if (error != 0)
                    break;
                double psat = this.OutputSaturationPressure;
                error = dsObj.ds("PSat", ref psat,
                    new RslvOpenServerVarID(ContextId, 16024)
                );
                if (error != 0)
                    break;
                double outputDensity = this.OutputDensity;
                error = dsObj.ds("OilDensity", ref outputDensity,
                    new RslvOpenServerVarID(ContextId, 16025)
                );
                if (error != 0)
                    break;
                string outPhase = this.PhaseString;
                // Phase uses variable ID 0 and PhaseString is read-only, so whatever the server
                // writes into outPhase is discarded.
                error = dsObj.ds("Phase", ref outPhase, new RslvOpenServerVarID(ContextId, 0));
                // This break ends the single pass; the Phase call's error becomes the return
                // value.
                break;
            }
            return error;
        }
        /// <summary>
        /// Neither ReadXml nor WriteXml touches the file; both return 0.
        /// </summary>
        public override Int32 ReadXml(System.String file)
        {
            return 0;
        }
        public override Int32 WriteXml(System.String file)
        {
            return 0;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public override Boolean ValidateData(Beldevel.BRIDEVIK.ResolveObj.WrkResolveInterfaceValidationEntries errors)
        {
            List<string> dataErrors = new List<string>();
            // An NA temperature is the only condition checked; it is reported as an ERROR entry,
            // but the method still returns true.
            if (RslvConstants.IsNA(InputTemperature) == true)
            {
                errors.Add(new WrkResolveInterfaceValidationEntry("Input Saturation Temperature is undefined", WrkInterfaceValidationSeverity.ERROR));
            }
            return true;
        }

        public override Int32 Execute(ref string err)
        {
            // When not set to solve on execute, the result properties keep whatever values they
            // held before.
            if (SolveOnExecute != 1)
            {
                return 0;
            }
            else if (DoCalculate(GetConnectedComposition(), false) == 0)
                return 0; //no error
            else
            {
                err = "Saturation pressure calculation failed for feed flow";
                return 1;
            }
        }
        //Property to supply PVTP Input Composition
        [Category("Input")]
        [TypeConverter(typeof(FlashCompositionConverter))]
        [PVTPDataType(PVTPDataType.AIP_INPUT, false)]
        [Description("Input Composition")]
        public new FlashComposition InputComposition
        {
            get
            {
                return base.InputComposition;
            }
            set
            {
                base.InputComposition = value;
            }
        }
        [Category("Input")]
        [TypeConverter(typeof(FlashComponentPropertiesConverter))]
        [PVTPDataType(PVTPDataType.AIP_INPUT, false)]
        [Description("Input Component Properties")]
        public new FlashComponentProperties InputEOSProperties
        {
            get
            {
                return base.InputEOSProperties;
            }
            set
            {
                base.InputEOSProperties = value;
            }
        }

        [Category("Calculation")]
        [PVTPDataType(PVTPDataType.AIP_INPUT, false)]
        [Description("Input Saturation Temperature")]
        [WrkUnit(16023)]
        public double InputTemperature { get; set; }

        [Category("Calculation results")]
        [Description("Saturation Pressure")]
        [WrkUnit(16024)]
        [PVTPDataType(PVTPDataType.AIP_OUTPUT, false)]
        public double OutputSaturationPressure { get; set; }

        [Category("Calculation results")]
        [Description("Phase found at saturation")]
        public PVTPhase OutputPhase { get; set; }

        [Category("Calculation results")]
        [Description("Phase found at saturation")]
        public String PhaseString
        {
            get
            {
                String phase;
                // Any phase other than VAPOUR, including unset values, is reported as "Oil".
                if (this.OutputPhase == PVTPhase.VAPOUR)
                {
                    phase = "Vapour";
                }
                else
                {
                    phase = "Oil";
                }
                return phase;
            }
        }

        [Category("Calculation results")]
        [Description("Density at Saturation")]
            [WrkUnit(16025)]
        [PVTPDataType(PVTPDataType.AIP_OUTPUT, false)]
        public double OutputDensity { get; set; }
        //Property to indicate whether to run pvt during execute or not
        [Category("Calculation Settings")]
        [Description("Run calculations during RESOLVE timestep")]
        public int SolveOnExecute
        {
            get
            {
                if(m_execute == true)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Any positive value maps to 1 and zero or negative maps to 0; for example 5 turns
                // execution on and -2 turns it off.
                int temp = (value > 0 ? 1 : 0 );
                m_execute = (temp==1);
            }
        }
        private static int idNum = 5;
        [WrkMethodDescriptor("Perform saturation pressure calculation on input composition",
                "ResolveMethod,IFMWFMethod",
                "Perform a saturation pressure calculation on a given composition. The temperature for the calculation is \r\nspecified inside the SaturationPressure object, and the results are also written to this.",
                "satPres~The SaturationPressure object which contains the input data to the calculation, and receives the results.|" +
                "composition~The EOS-PVT object which contains the compositional data, against which the calculation will be performed.")]
        public static int Calculate(SaturationPressure satPres, PxFlashCom composition)
        {
            return satPres.DoCalculate(composition, true);
        }
        [WrkMethodDescriptor("Perform saturation pressure calculation",
        "ResolveMethod,IFMWFMethod",
        "Perform a saturation pressure calculation. The composition must already be set up or connected.\r\n" +
        "The temperature for the calculation is specified inside the SaturationPressure object, and the results are also written to this.",
        "satPres~The SaturationPressure object which contains the input data to the calculation, and receives the results.")]
        public static int Calculate(SaturationPressure satPres)
        {
            // The composition comes from the port, so an unconnected object passes null.
            return satPres.DoCalculate(satPres.GetConnectedComposition(), true);
        }
        /// <summary>
        /// Destroys the RESOLVE object.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    destroy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    cleanup();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

    };
};
