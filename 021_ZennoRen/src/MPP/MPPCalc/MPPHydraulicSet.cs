/*
 * Holds a set of MPP hydraulic records and their correction definitions, reads and writes them as
 * XML, and links each hydraulic to its correction definition after loading. OpenFromFile and
 * OpenFromStream create an empty set, fill both collections through XmlLib and FromXml, record
 * where the data came from, then call Init to resolve each hydraulic's CorrectionMethod and build
 * its base curve set. Either a load failure or an Init failure makes them return null. Name
 * lookups ignore case and return the first match. Change tracking is a flag that stays true until
 * ClearChangeMade, and a set created as new data always reports changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

using ZennoRen.NLib.Common;
using ZennoRen.MPP.MPPCorrectionCalc;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    class MPPHydraulicSet : PcfBase, IXmlIO, IXmlIOStorage
    {
        // constants
        public const string SupportedRootElementNameList = "MPPHydraulicSet";
        /// <summary>
        /// Both writers and readers pass this name to XmlLib as the root element; the
        /// supported-name list is not passed anywhere in this class.
        /// </summary>
        public const string CurrentRootElementName       = "MPPHydraulicSet";

        /// <summary>
        /// Readers pass the supported list to XmlLib as the accepted versions, while writers stamp
        /// CurrentFileVersion.
        /// </summary>
        public const string SupportedFileVersionList = "1.1";
        public const string CurrentFileVersion       = "1.1";


        //**************
        // MEMBER FIELDS

        PcfDataProviderType m_DataProviderType;
        /// <summary>
        /// Only RefreshChangeMade sets this and only ClearChangeMade resets it.
        /// </summary>
        bool m_ChangeMade;

        /// <summary>
        /// Stays empty for new and stream-loaded sets; OpenFromFile stores the path that was read.
        /// </summary>
        string m_FileSpec = "";

        MPPHydraulicCollection m_MPPHydraulics;
        MPPCorrectionDefCollection m_MPPCorrectionDefs;



        //****************
        // PUBLIC METHODS

        public MPPHydraulicSet() : base()
        {
            // The hydraulic collection receives this set as its owner, while the correction
            // collection is created without one.
            m_MPPHydraulics = new MPPHydraulicCollection(this);

            m_MPPCorrectionDefs = new MPPCorrectionDefCollection();
        }



        //********************
        // PUBLIC PROPERTIES

        public PcfDataProviderType DataProviderType
        {
            get { return m_DataProviderType; }
            set { m_DataProviderType = value; }
        }

        public string FileSpec
        {
            get { return m_FileSpec; }
            set { m_FileSpec = value; }
        }

        public void ClearChangeMade()
        {
            m_ChangeMade = false;
        }

        /// <summary>
        /// Works as an OR into the flag, so a false argument never resets it: Refresh(true)
        /// followed by Refresh(false) leaves the flag true.
        /// </summary>
        public void RefreshChangeMade(bool currentChangeMade)
        {
            if (m_ChangeMade == false)
            {
                if (currentChangeMade == true)
                {
                    m_ChangeMade = true;
                }
            }
        }

        public bool HasChanges
        {
            get
            {
                // Data created in memory counts as unsaved whatever the flag says.
                if (DataProviderType == PcfDataProviderType.NewData)
                {
                    return true;
                }

                return m_ChangeMade;
            }
        }

        public MPPHydraulicCollection MPPHydraulics
        {
            get { return m_MPPHydraulics;  }
        }

        public MPPCorrectionDefCollection MPPCorrectionDefs
        {
            get { return m_MPPCorrectionDefs; }
        }

        // initializations after deserialization
        // ALL initializations after deserialization are performed here!
        public bool Init(ErrorInfo errInfo)
        {
            // Stops at the first failing hydraulic, so earlier hydraulics are already linked and
            // initialised while later ones are not touched. False is returned even when errInfo is
            // null, and in that case no message is recorded.
            foreach (MPPHydraulic mppHydraulic in MPPHydraulics)
            {
                // Finds the definition by linear search, so if two definitions share a method, the
                // first one in the collection wins.
                IMPPCorrectionDef correctionDef = FindCorrectionDef(mppHydraulic.MPPCorrection.CorrectionMethod);
                if (correctionDef == null)
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Cannot find MPPCorrectionDef for CorrectionMethod '{0}' of MPPHydraulic '{1}'.",
                                          mppHydraulic.MPPCorrection.CorrectionMethod, mppHydraulic.HydraulicDataName);
                    }
                    return false;
                }
                // The definition is attached before InitBaseCurveSet runs for the same hydraulic.
                mppHydraulic.MPPCorrection.IMPPCorrectionDef = correctionDef;

                if (!mppHydraulic.InitBaseCurveSet(errInfo))
                {
                    return false;
                }
            }

            return true;
        }

        public bool MPPHydraulicExists(string hydraulicDataName)
        {
            return FindMPPHydraulic(hydraulicDataName) != null;
        }

        /// <summary>
        /// An unknown name yields PcfPumpImpellerDesign.None instead of null.
        /// </summary>
        public PcfPumpImpellerDesign GetImpellerDesign(string hydraulicDataName)
        {
            MPPHydraulic mppHydraulic = FindMPPHydraulic(hydraulicDataName);
            if (mppHydraulic == null)
            {
                return PcfPumpImpellerDesign.None;
            }

            return mppHydraulic.BaseCurveSet.HeadImpeller.ImpellerDesign;
        }

        public MPPHydraulic FindMPPHydraulic(string hydraulicDataName)
        {
            foreach (MPPHydraulic mppHydraulic in MPPHydraulics)
            {
                // Passing true ignores case, so "Pump A" matches "pump a". A null argument matches
                // a hydraulic whose name is also null, because String.Compare treats two nulls as
                // equal.
                if (String.Compare(mppHydraulic.HydraulicDataName, hydraulicDataName, true) == 0)
                {
                    return mppHydraulic;
                }
            }

            return null;
        }

        public MPPHydraulic FirstMPPHydraulic
        {
            get
            {
                // An empty collection returns null instead of throwing on index 0.
                if (MPPHydraulics.Count <= 0)
                {
                    return null;
                }
                return MPPHydraulics[0];
            }
        }

        public string[] GetMPPHydraulicDataNames(PcfPumpImpellerDesign impellerDesign)
        {
            List<string> hydraulicDataNames = new List<string>();

            foreach (MPPHydraulic mppHydraulic in MPPHydraulics)
            {
                // Hydraulics without a base curve set or head impeller are left out silently
                // instead of causing an error.
                if ((mppHydraulic.BaseCurveSet != null) && (mppHydraulic.BaseCurveSet.HeadImpeller != null) && (mppHydraulic.BaseCurveSet.HeadImpeller.ImpellerDesign == impellerDesign))
                {
                    hydraulicDataNames.Add(mppHydraulic.HydraulicDataName);
                }
            }

            return hydraulicDataNames.ToArray();
        }

        /// <summary>
        /// Returns every name in collection order, with no filtering and no removal of duplicates.
        /// </summary>
        public string[] GetMPPHydraulicDataNames()
        {
            List<string> hydraulicDataNames = new List<string>();

            foreach (MPPHydraulic mppHydraulic in MPPHydraulics)
            {
                hydraulicDataNames.Add(mppHydraulic.HydraulicDataName);
            }

            return hydraulicDataNames.ToArray();
        }

        public IMPPCorrectionDef FindCorrectionDef(MPPCorrectionMethod correctionMethod)
        {
            foreach (IMPPCorrectionDef correctionDef in MPPCorrectionDefs)
            {
                if (correctionDef.CorrectionMethod == correctionMethod)
                {
                    return correctionDef;
                }
            }

            return null;
        }

        /// <summary>
        /// A null argument puts the base curve sets of all hydraulics into one chart; otherwise
        /// only the given hydraulic's set is charted.
        /// </summary>
        public PcfPumpCharacteristicCurveChart CreatePumpCharacteristicCurveChart(MPPHydraulic specificMPPHydraulic)
        {
            UnitConfig unitConfig = PcfSystem.GetBaseUnitConfigPumpChar();
            // Defaults for pump characteristics are applied first, and then the hydraulic
            // quantities are switched to non-dimensional units, so the second call overrides the
            // first for those settings.
            unitConfig.ApplyDefaultUnitSettings(UnitConfigType.PumpCharacteristic, true);
            unitConfig.SetHydraulicUnitSettingsToNonDimUnits();

            PcfPumpCharacteristic pumpChar = new PcfPumpCharacteristic(PcfPumpCharacteristicType.SourceCharacteristic, PcfSystem.ApplicationInfo);
            pumpChar.SetUnitConfigPumpChar(unitConfig);
            // Inlet fluid is fixed as water. Temperature 20.0, pressure 1.0, the saturated water
            // density at 20.0 and gravity 9.81 are each converted with ToUnitValue of the matching
            // unit setting.
            pumpChar.FluidPropertiesPumpInlet.FluidType   = PcfFluidType.Water;
            pumpChar.FluidPropertiesPumpInlet.Temperature = unitConfig.UnitSettingFluidTemperature.ToUnitValue(20.0);
            pumpChar.FluidPropertiesPumpInlet.Pressure    = unitConfig.UnitSettingFluidPressure.ToUnitValue(1.0);
            pumpChar.FluidPropertiesPumpInlet.Density     = unitConfig.UnitSettingFluidDensity.ToUnitValue(PcfFluidPropertyCalc.GetDensityWaterPSAT(20.0));
            pumpChar.FluidPropertiesPumpInlet.Gravity     = unitConfig.UnitSettingGravity.ToUnitValue(9.81);

            if (specificMPPHydraulic == null)
            {
                foreach (MPPHydraulic mppHydraulic in MPPHydraulics)
                {
                    pumpChar.CharCurveSets.Add(mppHydraulic.BaseCurveSet);
                }
            }
            else
            {
                pumpChar.CharCurveSets.Add(specificMPPHydraulic.BaseCurveSet);
            }
            
            PcfPumpCharacteristicCurveChart curveChart = new PcfPumpCharacteristicCurveChart(pumpChar);
            // and these changes after object creation.
            curveChart.CrdSystem.FindPrimaryCrdAx(UnitGroupName.PumpEfficiency).ZeroMinLabel = false;
            curveChart.RefreshCrdMapping(null);            
            
            return curveChart;
        }


        // IXmlIO implementation
        public void ToXml(XmlElement xElement)
        {
            try
            {
                // Writes the set's own properties onto the element first, then adds the
                // explanatory text, then both collections between separator lines.
                XmlLib.WriteObjectToXmlElement(this, xElement);

                // This text is written only as a separator for people reading the file; FromXml
                // never reads it back.
                List<string> hint = new List<string>();
                hint.Add(new string('/', 80));
                hint.Add("");
                hint.Add("Main structure of this file:");
                hint.Add("");
                hint.Add("|___MPPHydraulics (collection of all MPP hydraulic data)");
                hint.Add("|   |_MPPHydraulic(1)");
                hint.Add("|   |_MPPHydraulic(2)");
                hint.Add("|   |_...");
                hint.Add("|   |_MPPHydraulic(N)");
                hint.Add("|");
                hint.Add("|___MPPCorrectionDefs (collection of all MPP correction definitions)");
                hint.Add("|   |_MPPCorrectionDef(1)");
                hint.Add("|   |_MPPCorrectionDef(2)");
                hint.Add("|   |_...");
                hint.Add("|   |_MPPCorrectionDef(N)");
                hint.Add("");
                hint.Add("Data rules:");
                hint.Add("_ the number of MPPHydraulics is unlimited as long as naming rules are fullfilled (see below)");
                hint.Add("_ the number MPPCorrectionDefs is fixed and each MPPCorrectionDef must be supported in code.");
                hint.Add("");
                hint.Add("Naming rules:");
                hint.Add("_ XML attribute HydraulicDataName=\"XXXX\" are not fixed but must be unique, i.e. 'XXXX' must be a unique string");
                hint.Add("_ existing HydraulicDataNames are referenced in *.mcalc files and thus cannot be changed freely without impact");
                hint.Add("_ XML attribute CorrectionMethod=\"YYYY\" are fixed and must denote a supported correction method for 'YYYY' in code");
                hint.Add("");
                hint.Add("Setting correction definitions for MPPHydraulic:");
                hint.Add("_ the correcton method used by an MPPHydraulic is defined in XML node 'MPPCorrection'");
                hint.Add("_ set XML attribute CorrectionMethod to the CorrectionMethod of a MPPCorrectionDef");
                hint.Add("");
                hint.Add(new string('/', 80));

                StringBuilder str = new StringBuilder();
                foreach (string line in hint)
                {
                    str.AppendLine(line);
                }
                XmlLib.AddSeparator(xElement, str.ToString());

                XmlLib.AddSeparator(xElement, new string('/', 80));

                // The child element names written here must match the names FromXml looks up, or a
                // saved file loads back with empty collections.
                MPPHydraulics.ToXml(XmlLib.AddChildElement(xElement, "MPPHydraulics"), "MPPHydraulic");

                XmlLib.AddSeparator(xElement, new string('/', 80));
                XmlLib.AddSeparator(xElement, "");
                XmlLib.AddSeparator(xElement, new string('/', 80));

                MPPCorrectionDefs.ToXml(XmlLib.AddChildElement(xElement, "MPPCorrectionDefs"), "MPPCorrectionDef");

                XmlLib.AddSeparator(xElement, new string('/', 80));
            }
            // lean PcfSystemExceptions as is:
            catch (PcfSystemException)
            {
                // Exceptions that are already PcfSystemException pass through unchanged so they
                // are not wrapped twice.
                throw;
            }
            // all other generic .Net Exceptions are wrapped into PcfSystemExceptions:
            catch (Exception pcfSysEx)
            {
                throw new PcfSystemException(pcfSysEx);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A missing element leaves the object as it is, with no error and no exception.
            if (xElement == null)
            {
                return;
            }

            try
            {
                // Only fills data and does not call Init, so correction definitions stay unlinked
                // until a caller runs Init, as the static Open methods do.
                XmlLib.InitObjectFromXmlElement(this, xElement);

                MPPHydraulics.FromXml(XmlLib.GetChildElement(xElement, "MPPHydraulics"), "MPPHydraulic");

                MPPCorrectionDefs.FromXml(XmlLib.GetChildElement(xElement, "MPPCorrectionDefs"), "MPPCorrectionDef");
            }
            // lean PcfSystemExceptions as is:
            catch (PcfSystemException)
            {
                throw;
            }
            // all other generic .Net Exceptions are wrapped into PcfSystemExceptions:
            catch (Exception pcfSysEx)
            {
                throw new PcfSystemException(pcfSysEx);
            }
        }

        public bool ToXmlFile(string fileSpec, bool saveCompressed, ErrorInfo errInfo)
        {
            // Always writes with UTF-16 encoding and the current version.
            return XmlLib.ToXmlFile(this, fileSpec, CurrentRootElementName, "UTF-16", CurrentFileVersion, saveCompressed, errInfo);
        }

        public bool FromXmlFile(string fileSpec, ErrorInfo errInfo)
        {
            // Delegates with an empty password.
            return FromXmlFile(fileSpec, "", errInfo);
        }

        public bool FromXmlFile(string fileSpec, string encryptionPassword, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlFile(this, fileSpec, CurrentRootElementName, SupportedFileVersionList, encryptionPassword, errInfo);
        }

        public string ToXmlString(ErrorInfo errInfo)
        {
            return XmlLib.ToXmlString(this, CurrentRootElementName, "UTF-16", CurrentFileVersion, errInfo);
        }

        /// <summary>
        /// Neither this nor FromXmlStream sets DataProviderType or FileSpec or runs Init; callers
        /// that use them directly must do that themselves.
        /// </summary>
        public bool FromXmlString(string serializedXmlString, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlString(this, serializedXmlString, CurrentRootElementName, SupportedFileVersionList, errInfo);
        }

        public bool FromXmlStream(Stream stream, string encryptionPassword, ErrorInfo errInfo)
        {
            return XmlLib.FromXmlStream(this, stream, CurrentRootElementName, SupportedFileVersionList, encryptionPassword, errInfo);
        }

        /// <summary>
        /// A static wrapper that calls ToXmlFile on the given instance, so a null set fails with
        /// NullReferenceException.
        /// </summary>
        public static bool SaveToFile(string fileSpec, MPPHydraulicSet mppHydraulicSet, bool saveCompressed, ErrorInfo errInfo)
        {
            return mppHydraulicSet.ToXmlFile(fileSpec, saveCompressed, errInfo);
        }

        public static MPPHydraulicSet OpenFromFile(string fileSpec, string encryptionPassword, ErrorInfo errInfo)
        {
            MPPHydraulicSet mppHydraulicSet = new MPPHydraulicSet();
            // If loading or Init fails, the partly filled object is dropped and null is returned;
            // details go to errInfo when it is supplied.
            if (mppHydraulicSet.FromXmlFile(fileSpec, encryptionPassword, errInfo) == true)
            {
                // Provider and path are set before Init, so they are already in place if Init
                // fails, though the object is then discarded anyway.
                mppHydraulicSet.DataProviderType = PcfDataProviderType.XmlFile;
                mppHydraulicSet.FileSpec = fileSpec;
                if (mppHydraulicSet.Init(errInfo) == true)
                {
                    return mppHydraulicSet;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        public static MPPHydraulicSet OpenFromStream(Stream hydraulicSetStream, string encryptionPassword, ErrorInfo errInfo)
        {
            MPPHydraulicSet mppHydraulicSet = new MPPHydraulicSet();
            if (mppHydraulicSet.FromXmlStream(hydraulicSetStream, encryptionPassword, errInfo) == true)
            {
                // A stream has no path, so FileSpec is set to empty.
                mppHydraulicSet.DataProviderType = PcfDataProviderType.Stream;
                mppHydraulicSet.FileSpec = "";
                if (mppHydraulicSet.Init(errInfo) == true)
                {
                    return mppHydraulicSet;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        // password for decryption of the hydraulics data files in codebase
        internal static string GetEncryptionPW()
        {
            return "<ENCRYPTION_PASSWORD>";
        }
    }
}
