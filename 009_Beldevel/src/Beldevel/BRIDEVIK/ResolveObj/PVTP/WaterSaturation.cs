using Beldevel.BRIDEVIK.ResolveObj.PVTP;
using Beldevel.BRIDEVIK.ResolveObj.ResolveExtensions;
using PVTPResolveObjects;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
    /// <summary>
    /// Class representing a water saturation calculation object.
    /// </summary>
    [WrkType("WaterSaturation",
        "ResolveCalcObject," +
        "ResolveObject," +
        "ResolveDataType," +
        "IFMWFOperationType," +
        "IFMWFDataType")]
    public partial class WaterSaturation : PVTPCalcObj, IWrkAutoCopy
    {
        /// <summary>
        /// This is written as the first four bytes of the stream by GetFileStream.
        /// </summary>
        private const int m_cVersion = 4;

        private const uint UnitInputTemperature = 16026;

        private const uint UnitInputPressure = 16027;

        private const uint UnitOutputWaterSaturation = 16028;

        private const uint PartitionOptional = 16001;

        protected bool m_execute = false; // True to run on each timestep

        protected bool m_silent = false;

#pragma warning disable 649
        private unsafe LngPlantHandle* m_bitmapHandle;

        private unsafe NativeDataHandle* m_nativeData;
#pragma warning restore 649

        /// <summary>
        /// Method to set the ports of the flash object.
        /// </summary>
        protected override void SetPorts()
        {
            // This port is added before the base ports, so it sits at index 0.
            // GetConnectedComposition reads Ports[0] and depends on this order.
            this.Ports.Add(new ResolveObjPort(Beldevel.BRIDEVIK.ResolveObj.PVTP.Resources.UnitsWaterSaturationInputFluid_2, typeof(PxFlashCom), 0, 1));

            base.SetPorts();
        }

        private void ReleaseResources()
        {
            SetInputsNotAvailable();
        }

        /// <summary>
        /// Method to get the composition which is connected to this object as an input.
        /// </summary>
        public PxFlashCom GetConnectedComposition()
        {
            // With nothing connected, this returns null rather than throwing. Callers must handle
            // a null composition.
            if (Ports[0].incoming.Count == 0)
            {
                return null;
            }

            // Only the first incoming connection is used. The cast throws InvalidCastException if
            // that source is not a PxFlashCom.
            return (PxFlashCom)Ports[0].incoming[0].outObj;
        }

        /// <summary>
        /// This function inserts variable on partition 'Optional', and sets the default state of short variables on this object. 
        /// </summary>
        /// <param name="units">The units object.</param>
        /// <returns></returns>
        public override int CreateUnitControls(PxUnits units)
        {
            string pressureName = "";
            // These ids must match the WrkUnit attributes on InputPressure, InputTemperature and
            // OutputWaterSaturation. The property values are tied to their unit variables through
            // those ids. All three go on the Optional partition.
            units.CreateNewVar(UnitInputPressure, 5, pressureName, pressureName, PartitionOptional, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            string temperatureName = "";
            units.CreateNewVar(UnitInputTemperature, 6, temperatureName, temperatureName, PartitionOptional, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);

            string saturationName = "";
            units.CreateNewVar(UnitOutputWaterSaturation, 51, saturationName, saturationName, PartitionOptional, 0, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            return 0;
        }

        /// <summary>
        /// Method to show the water saturation editing form.
        /// </summary>
        /// <param name="wnd">Handle to window.</param>
        /// <param name="bEditable">Is window editable?</param>
        public override int Edit(IntPtr wnd, [MarshalAs(UnmanagedType.U1)] bool bEditable)
        {
            using (WaterSaturationForm form = new WaterSaturationForm(this, bEditable))
            {
                DialogResult dialogResult = form.ShowDialog();
            }

            return 0;
        }

        /// <summary>
        /// Method to allow server loading to occur.
        /// </summary>
        public override int DataServer(RslvOpenServerData dsObj)
        {
            return 0;
        }

        /// <summary>
        /// Method to serialize the object to a byte array.
        /// A string variable must also be passed in to hold any error messages
        /// in the event of an error.
        /// </summary>
        /// <param name="byteArray">The array.</param>
        /// <param name="err">Error string.</param>
        public override unsafe int GetFileStream(ref byte[] byteArray, ref string err)
        {
            try
            {
                using (WrkByteStreamer stream = new WrkByteStreamer())
                {
                    // The version goes first so a reader can tell which layout follows. The fields
                    // after it must stay in this exact order, because the bytes carry no names.
                    // Changing the order or adding a field needs a new m_cVersion.
                    stream.Write(BitConverter.GetBytes(m_cVersion));
                    // Temperature, pressure and saturation are written as 8-byte doubles, and the
                    // two flags as 1-byte bools.
                    stream.Write(BitConverter.GetBytes(InputTemperature));
                    stream.Write(BitConverter.GetBytes(InputPressure));
                    stream.Write(BitConverter.GetBytes(OutputWaterSaturation));
                    stream.Write(BitConverter.GetBytes(m_execute));
                    stream.Write(BitConverter.GetBytes(m_silent));

                    // On a nonzero result this returns before ToByteArray, so byteArray keeps
                    // whatever the caller passed in. The serializer is expected to have filled
                    // err.
                    if (SerializePVTObject((CalcFluidHandle*)m_pCalcFluid, stream, ref err) != 0)
                    {
                        return 1;
                    }

                    stream.ToByteArray(ref byteArray);
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes an error string and a return of 1. Nothing escapes to the
                // host.
                err = "Unable to get file stream: " + ex.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Read a flash object from XML.
        /// </summary>
        public override int ReadXml(string file)
        {
            return 0;
        }

        /// <summary>
        /// Write a flash object to XML.
        /// </summary>
        public override int WriteXml(string file)
        {
            return 0;
        }

        /// <summary>
        /// You can return a bitmap image which will appear during your execution. This should only
        /// be executing on what the default resolve object is doing.
        /// </summary>
        public override unsafe IntPtr GetHBitmap()
        {
            return (IntPtr)(void*)m_bitmapHandle;
        }

        /// <summary>
        /// Validating the input data.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ValidateData(WrkResolveInterfaceValidationEntries errors)
        {
            // NA marks an unset value. Both checks run independently, so a missing temperature and
            // a missing pressure are each reported.
            if (RslvConstants.IsNA(InputTemperature))
            {
                errors.Add(new WrkResolveInterfaceValidationEntry(Beldevel.BRIDEVIK.ResolveObj.PVTP.Resources.message_WaterSaturationValidationMissingTemperature, WrkInterfaceValidationSeverity.WIVSEVERITY_ERROR));
            }

            if (RslvConstants.IsNA(InputPressure))
            {
                errors.Add(new WrkResolveInterfaceValidationEntry(Beldevel.BRIDEVIK.ResolveObj.PVTP.Resources.message_WaterSaturationValidationMissingPressure, WrkInterfaceValidationSeverity.WIVSEVERITY_ERROR));
            }

            return true;
        }

        /// <summary>
        /// Perform execution.
        /// </summary>
        /// <param name="err">Error string.</param>
        public override int Execute(ref string err)
        {
            // When the flag is off, the timestep succeeds (returns 0) without recalculating.
            // OutputWaterSaturation then keeps its last value.
            if (1 == SolveOnExecute)
            {
                // This may be null if the port is unconnected. Whatever DoCalculate does with null
                // is reported only if it raises InvalidOperationException.
                PxFlashCom compObj = GetConnectedComposition();

                try
                {
                    // The timestep path passes false here, while the static Calculate method
                    // passes true.
                    DoCalculate(compObj, false);
                }
                catch (InvalidOperationException ioe)
                {
                    // Only InvalidOperationException is turned into an error code. Any other
                    // exception propagates out of Execute.
                    err = string.Format(Beldevel.BRIDEVIK.ResolveObj.PVTP.Resources.error_CompositeExistance, ioe.Message);
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets or sets the InputComposition property.
        /// </summary>
        [Category("Input"), Description("Input Composition"), TypeConverter(typeof(FlashCompositionConverter)), PVTPDataType(PVTPDataType.Input)]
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

        /// <summary>
        /// Gets or sets the InputEOSProperties property.
        /// </summary>
        [Category("Input"), Description("Input Component Properties"), TypeConverter(typeof(FlashComponentPropertiesConverter)), PVTPDataType(PVTPDataType.Input)]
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

        /// <summary>
        /// Gets or sets the InputTemperature property.
        /// </summary>
        [Category("Calculation"), Description("Input temperature"), WrkUnit((int)UnitInputTemperature), PVTPDataType(PVTPDataType.Input)]
        public double InputTemperature { get; set; }

        /// <summary>
        /// Gets or sets the InputPressure property.
        /// </summary>
        [Category("Calculation"), Description("Input pressure"), WrkUnit((int)UnitInputPressure), PVTPDataType(PVTPDataType.Input)]
        public double InputPressure { get; set; }

        /// <summary>
        /// Gets or sets the OutputWaterSaturation property.
        /// </summary>
        [Category("Calculation results"), Description("Water saturation"), WrkUnit((int)UnitOutputWaterSaturation), PVTPDataType(PVTPDataType.Output)]
        public double OutputWaterSaturation { get; set; }

        /// <summary>
        /// Gets or sets the SolveOnExecute property.
        /// </summary>
        [Category("Calculation Settings"), Description("Run calculations during RESOLVE timestep")]
        public Int32 SolveOnExecute
        {
            // This is exposed as 0 or 1 for the host, but stored as a bool.
            get { return m_execute ? 1 : 0; }
            // Any positive value means on, and zero or a negative value means off. For example,
            // setting 5 reads back as 1, and setting -2 reads back as 0.
            set { m_execute = value > 0; }
        }

        /// <summary>
        /// Performs a water saturation calculation on a given composition and update this WaterSaturation object.
        /// </summary>
        /// <param name="watSatn" CSType="WaterSaturation">The WaterSaturation object which contains the input data to the calculation, and receives the results.</param>
        /// <param name="composition" CSType="Common.EOS.PVT"> The EOS-PVT object which contains the compositional data, against which the calculation will be performed.</param>
        [WrkMethodDescriptor(
            "Perform water saturation calculation on input composition",
            "ResolveMethod,IFMWFMethod",
            "Perform a water saturation calculation on a given composition. The temperature and pressure for the calculation is \r\n" +
            "specified inside the WaterSaturation object, and the results are also written to this.",
            "watSatn~The WaterSaturation object which contains the input data to the calculation, and receives the results.|" +
            "composition~The EOS-PVT object which contains the compositional data, against which the calculation will be performed.")
        ]
        public static new Int32 Calculate(WaterSaturation watSatn, PxFlashCom composition)
        {
            return watSatn.DoCalculate(composition, true);
        }

        /// <summary>
        /// Releases the resources held by this object.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes sure the base class is disposed even if releasing this
                // object's own resources throws.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }

                return;
            }

            // This is the finalizer path (disposing is false). It calls the release routine
            // directly and still chains to the base class with false.
            try
            {
                SetInputsNotAvailable();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
