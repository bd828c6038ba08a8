/*
 * Holds the shared setup helpers for the MPP calculation code. CreateCrdSystem and
 * CreateFrameSystem build the chart coordinate system and the page frame for the Layout,
 * Monitoring or CharViewer operating mode. CreatePumpStages rebuilds a pump engine's stage list
 * from its stage series: it looks up each series' hydraulic in MPPSystem.MPPHydraulicSet and adds
 * trimmed impellers. GetMPPHydraulicSet finds the hydraulic set file named in the application
 * settings and opens it. That is how a hydraulic set can be obtained for the lookups made in
 * CreatePumpStages. The helpers that can fail report through an ErrorInfo and return false or null
 * instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZennoRen.PCF.Common;
using ZennoRen.NLib.Common;

namespace ZennoRen.MPP.MPPCalc
    {
    /////////////////////////////////////////////////////////////////////////////////////////
    // Support methods for MPP.

    internal static class MPPSupport
        {
        /// <summary>
        /// Two secondary x axes in Layout mode get this value as their Tag, so other code can find
        /// those axes by tag rather than by position.
        /// </summary>
        public const string TotalFlowSuctionBranch = "TotalFlowSuctionBranch";

        /// <summary>
        /// The grid colour, pen widths and dash style below are the same for every mode; only the
        /// branch that follows differs. Each known mode adds exactly one CrdArea. Any other mode
        /// value returns a system with these grid settings and an empty CrdAreas collection.
        /// </summary>
        public static CrdSystem CreateCrdSystem(MPPSoftwareOperationMode softwareOpMode)
            {
            CrdArea crdArea = null;
            CrdAx crdAx = null;
            CrdSystem crdSys = new CrdSystem();
            crdSys.AxScalingMode = AxScalingMode.AutoScaleToContent;
            crdSys.StretchAutoScale = true;
            crdSys.MinorGridColor = Color.DarkGray;
            crdSys.MinorGridPenWidthMM = 0.2F;
            crdSys.MinorGridDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            crdSys.MajorGridColor = Color.DarkGray;
            crdSys.MajorGridPenWidthMM = 0.4F;
            crdSys.MajorGridDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // Layout mode uses an A4 portrait page and is the only mode that adds secondary axes.
            if (softwareOpMode == MPPSoftwareOperationMode.Layout)
                {
                crdSys.OriginOffsetBottomLeftMM = new PointF(15, 10);
                crdSys.PaperSizeMM = GraphicsSupport.GetPaperSizeMM(PaperFormat.A4, PaperOrientation.Portrait);

                crdArea = new CrdArea();
                // XAx
                crdArea.XAx = new CrdAx(20, 90, 140, ShapeOrientation.Horizontal, UnitGroupName.VolumeFlow, UnitClassName.None, UnitSign.None);
                crdArea.XAx.DisplayProp.Color = Color.DarkGray;
                // The x axis here sets both major and minor tick settings; Monitoring sets only
                // major ticks and CharViewer only minor ticks.
                crdArea.XAx.ZeroMinLabel = true;
                crdArea.XAx.LabelStepMM = 10;
                crdArea.XAx.SetLabelTextSettings("Arial", 3, false, 0, ShapeAlignment.Bottom);
                crdArea.XAx.MajorTickStepMM = 10;
                crdArea.XAx.MajorTickLengthMM = 2;
                crdArea.XAx.MajorTickPenWidthMM = 0.4F;
                crdArea.XAx.MajorTickAlignmentToAx = ShapeAlignment.Top;
                crdArea.XAx.MinorTickStepMM = 5;
                crdArea.XAx.MinorTickLengthMM = 1;
                crdArea.XAx.MinorTickPenWidthMM = 0.2F;
                crdArea.XAx.MinorTickAlignmentToAx = ShapeAlignment.Top;
                crdArea.XAx.MajorGridStepMM = 10;
                crdArea.XAx.MinorGridStepMM = 5;
                crdArea.XAx.SetCaptionTextSettings("Arial", 3, false, 0, ShapeAlignment.Bottom);
                crdArea.XAx.CaptionFixText = "liquid flow {USignB}";
                //
                // Secondary XAx
                //
                crdArea.XAx.AddSecondaryAx(20, 203, ShapeAlignment.Top, ShapeAlignment.Top, ShapeAlignment.Top, true, UnitClassName.None, UnitSign.None);
                // crdAx is reused: each AddSecondaryAx result gets its Tag and AppendLabelUnitSign
                // set before the variable is overwritten by the next call.
                crdAx = crdArea.XAx.AddSecondaryAx(20, 73, ShapeAlignment.Top, ShapeAlignment.Top, ShapeAlignment.Top, false, UnitClassName.None, UnitSign.None);
                crdAx.Tag = TotalFlowSuctionBranch;
                crdAx.AppendLabelUnitSign = true;
                // This axis sits at the bottom, mirroring the top one created just above, with the
                // same tag. A lookup by TotalFlowSuctionBranch can therefore match two axes, and
                // their boolean argument differs (false above, true here).
                crdAx = crdArea.XAx.AddSecondaryAx(20, 73, ShapeAlignment.Bottom, ShapeAlignment.Bottom, ShapeAlignment.Bottom, true, UnitClassName.None, UnitSign.None);
                crdAx.AppendLabelUnitSign = true;
                crdAx.Tag = TotalFlowSuctionBranch;
                // YAx
                crdArea.YAx = new CrdAx(20, 90, 110, ShapeOrientation.Vertical, UnitGroupName.Pressure, UnitClassName.None, UnitSign.None);
                crdArea.YAx.DisplayProp.Color = Color.DarkGray;
                crdArea.YAx.ZeroMinLabel = true;
                crdArea.YAx.LabelStepMM = 10;
                crdArea.YAx.SetLabelTextSettings("Arial", 3, false, 0, ShapeAlignment.Left);
                crdArea.YAx.MajorTickStepMM = 10;
                crdArea.YAx.MajorTickLengthMM = 2;
                crdArea.YAx.MajorTickPenWidthMM = 0.4F;
                crdArea.YAx.MajorTickAlignmentToAx = ShapeAlignment.Right;
                crdArea.YAx.MinorTickStepMM = 5;
                crdArea.YAx.MinorTickLengthMM = 1;
                crdArea.YAx.MinorTickPenWidthMM = 0.2F;
                crdArea.YAx.MinorTickAlignmentToAx = ShapeAlignment.Right;
                crdArea.YAx.MajorGridStepMM = 10;
                crdArea.YAx.MinorGridStepMM = 5;
                crdArea.YAx.SetCaptionTextSettings("Arial", 3, false, 90, ShapeAlignment.Left);
                crdArea.YAx.CaptionFixText = "{USignB}";
                //
                // Secondary YAx
                //
                crdAx = crdArea.YAx.AddSecondaryAx(163, 90, ShapeAlignment.Right, ShapeAlignment.Right, ShapeAlignment.Right, true, UnitClassName.None, UnitSign.None);
                // The area is added to the system only after both axes and their secondary axes
                // are configured.
                crdSys.CrdAreas.Add(crdArea);
                }
            else if (softwareOpMode == MPPSoftwareOperationMode.Monitoring)
                {
                // Monitoring mode uses an A5 landscape page and a plain pair of axes with no
                // secondary axes. Both axes give their first two constructor arguments as 0 and 0.
                crdSys.OriginOffsetBottomLeftMM = new PointF(20, 20);
                crdSys.PaperSizeMM = GraphicsSupport.GetPaperSizeMM(PaperFormat.A5, PaperOrientation.Landscape);

                crdArea = new CrdArea();
                // XAx
                crdArea.XAx = new CrdAx(0, 0, 100, ShapeOrientation.Horizontal, UnitGroupName.VolumeFlow, UnitClassName.None, UnitSign.None);
                crdArea.XAx.DisplayProp.Color = Color.DarkGray;
                crdArea.XAx.ZeroMinLabel = true;
                crdArea.XAx.LabelStepMM = 10;
                crdArea.XAx.SetLabelTextSettings("Arial", 3, false, 0, ShapeAlignment.Bottom);
                crdArea.XAx.MajorTickStepMM = 10;
                crdArea.XAx.MajorTickLengthMM = 2;
                crdArea.XAx.MajorTickPenWidthMM = 0.4F;
                crdArea.XAx.MajorTickAlignmentToAx = ShapeAlignment.Bottom;
                crdArea.XAx.MajorGridStepMM = 10;
                crdArea.XAx.MinorGridStepMM = 5;
                crdArea.XAx.SetCaptionTextSettings("Arial", 3, false, 0, ShapeAlignment.Bottom);
                crdArea.XAx.CaptionFixText = "liquid flow {USignB}";
                // YAx
                crdArea.YAx = new CrdAx(0, 0, 100, ShapeOrientation.Vertical, UnitGroupName.Pressure, UnitClassName.None, UnitSign.None);
                crdArea.YAx.DisplayProp.Color = Color.DarkGray;
                crdArea.YAx.ZeroMinLabel = true;
                crdArea.YAx.LabelStepMM = 10;
                crdArea.YAx.SetLabelTextSettings("Arial", 3, false, 0, ShapeAlignment.Left);
                crdArea.YAx.MajorTickStepMM = 10;
                crdArea.YAx.MajorTickLengthMM = 2;
                crdArea.YAx.MajorTickPenWidthMM = 0.4F;
                // Here the y ticks align Left, where Layout aligns them Right.
                crdArea.YAx.MajorTickAlignmentToAx = ShapeAlignment.Left;
                crdArea.YAx.MajorGridStepMM = 10;
                crdArea.YAx.MinorGridStepMM = 5;
                crdArea.YAx.SetCaptionTextSettings("Arial", 3, false, 90, ShapeAlignment.Left);
                crdArea.YAx.CaptionFixText = "pressure rise {USignB}";
                crdSys.CrdAreas.Add(crdArea);
                }
            else if (softwareOpMode == MPPSoftwareOperationMode.CharViewer)
                {
                // CharViewer mode uses an A5 portrait page. Both axes give 0 and 50 as their first
                // two constructor arguments and configure minor ticks only, with no major tick
                // settings.
                crdSys.OriginOffsetBottomLeftMM = new PointF(25, 25);
                crdSys.PaperSizeMM = GraphicsSupport.GetPaperSizeMM(PaperFormat.A5, PaperOrientation.Portrait);

                crdArea = new CrdArea();
                // XAx
                crdArea.XAx = new CrdAx(0, 50, 100, ShapeOrientation.Horizontal, UnitGroupName.VolumeFlow, UnitClassName.None, UnitSign.None);
                crdArea.XAx.DisplayProp.Color = Color.DarkGray;
                crdArea.XAx.ZeroMinLabel = true;
                crdArea.XAx.LabelStepMM = 10;
                crdArea.XAx.SetLabelTextSettings("Arial", 3, false, 0, ShapeAlignment.Bottom);
                crdArea.XAx.MinorTickStepMM = 5;
                crdArea.XAx.MinorTickLengthMM = 1;
                crdArea.XAx.MinorTickPenWidthMM = 0.2F;
                crdArea.XAx.MinorTickAlignmentToAx = ShapeAlignment.Bottom;
                crdArea.XAx.MajorGridStepMM = 10;
                crdArea.XAx.MinorGridStepMM = 5;
                crdArea.XAx.SetCaptionTextSettings("Arial", 3, false, 0, ShapeAlignment.Bottom);
                crdArea.XAx.CaptionFixText = "liquid flow {USignB}";
                // YAx
                crdArea.YAx = new CrdAx(0, 50, 100, ShapeOrientation.Vertical, UnitGroupName.Pressure, UnitClassName.None, UnitSign.None);
                crdArea.YAx.DisplayProp.Color = Color.DarkGray;
                crdArea.YAx.ZeroMinLabel = true;
                crdArea.YAx.LabelStepMM = 10;
                crdArea.YAx.SetLabelTextSettings("Arial", 3, false, 0, ShapeAlignment.Left);
                crdArea.YAx.MinorTickStepMM = 5;
                crdArea.YAx.MinorTickLengthMM = 1;
                crdArea.YAx.MinorTickPenWidthMM = 0.2F;
                crdArea.YAx.MinorTickAlignmentToAx = ShapeAlignment.Left;
                crdArea.YAx.MajorGridStepMM = 10;
                crdArea.YAx.MinorGridStepMM = 5;
                crdArea.YAx.SetCaptionTextSettings("Arial", 3, false, 90, ShapeAlignment.Left);
                crdArea.YAx.CaptionFixText = "pressure rise {USignB}";
                crdSys.CrdAreas.Add(crdArea);
                }
            return crdSys;
            }

        /// <summary>
        /// Only Layout mode adds frame items: a border rectangle, a header line and a logo.
        /// CharViewer and Monitoring, and any other mode, get an empty FrameSystem.
        /// </summary>
        public static FrameSystem CreateFrameSystem(CrdSystem crdSys, MPPSoftwareOperationMode softwareOpMode)
            {
            FrameSystem frameSys = new FrameSystem();
            switch (softwareOpMode)
                {
                case MPPSoftwareOperationMode.Layout:
                    // Border (A4)
                    FrameItem fi = FrameItem.MkFrameItem_Rectangle(0, 0, 185, 280, 0.1f);
                    frameSys.FrameItems.Add(fi);
                    // Header line
                    fi = FrameItem.MkFrameItem_Line(0, 265, 185, 265, 0.1f);
                    frameSys.FrameItems.Add(fi);
                    // Logo
                    fi = FrameItem.MkFrameItem_Image(Properties.Resources.GarvilinLogo, FrameItemType.Bmp, 0, 182, 272.5f, ContentAlignment.MiddleRight, 0, 5);
                    frameSys.FrameItems.Add(fi);
                    break;
                // CharViewer and Monitoring fall through to an empty frame system on purpose; they
                // need no border.
                case MPPSoftwareOperationMode.CharViewer:
                    break;
                case MPPSoftwareOperationMode.Monitoring:
                    break;
                }
            return frameSys;
            }

        /// <summary>
        /// The existing stages are cleared first, so each call rebuilds the list from
        /// PumpStageSeries. On the first failure the method adds an error and returns false. Stages
        /// built before that failure stay in PumpStages. A true result means at least one stage was
        /// created.
        /// </summary>
        public static bool CreatePumpStages(PcfPumpEngine pumpEngine, double materialFactor, ErrorInfo errInfo)
            {
            pumpEngine.PumpStages.Clear();
            foreach (PcfPumpStageSerie stgSerie in pumpEngine.PumpStageSeries)
                {
                // Each series is matched to a hydraulic by HydraulicDataName in the global
                // MPPSystem.MPPHydraulicSet. That set must be loaded before this call, for example
                // through GetMPPHydraulicSet.
                MPPHydraulic mppHydraulic = MPPSystem.MPPHydraulicSet.FindMPPHydraulic(stgSerie.HydraulicDataName);
                if (mppHydraulic == null)
                    {
                    errInfo.AddError("Cannot find hydraulic for HydraulicDataName='{0}' of PumpStageSerie {1}.", stgSerie.HydraulicDataName, stgSerie.SerieSequenceNo);
                    return false;
                    }
                if (mppHydraulic.BaseCurveSet == null)
                    {
                    errInfo.AddError("No BaseCurveSet available for HydraulicDataName='{0}' of PumpStageSerie {1}", stgSerie.HydraulicDataName, stgSerie.SerieSequenceNo);
                    return false;
                    }
                // The loop runs NumberOfStages times; a series with zero or a negative count adds
                // no stages and raises no error here.
                for (int i = 1; i <= stgSerie.NumberOfStages; i++)
                    {
                    // The base impeller is always the one at collection index 0, and it is fetched
                    // again on each pass. So every stage of a series starts from the same
                    // impeller.
                    PcfPumpImpeller impellerBase = mppHydraulic.BaseCurveSet.PumpImpellers.Find_ByCollectionIndex(0);
                    if (impellerBase == null)
                        {
                        errInfo.AddError("Cannot find impeller for PumpImpellerPosition.First in BaseCurveSet for HydraulicDataName='{0}'.", stgSerie.HydraulicDataName);
                        return false;
                        }
                    // The ratio of the executed diameter to the base diameter, e.g. D2Executed 180
                    // over D2Exec 200 gives 0.9. This is double division, so a base diameter of 0
                    // gives infinity or NaN rather than an exception.
                    double trimFactor = stgSerie.D2Executed / impellerBase.D2Exec;
                    // Each stage gets its own clone, made with the trim factor, so the applied
                    // limit set on the next line belongs to that stage's impeller.
                    PcfPumpImpeller impellerTrimmed = impellerBase.CloneShallow(trimFactor);
                    // The applied limit is the allowed stage pressure rise scaled by the caller's
                    // material factor, e.g. 50 × 0.8 = 40.
                    impellerTrimmed.MaxStagePressRiseAllowedApplied = impellerTrimmed.MaxStagePressRiseAllowed * materialFactor;
                    // Stage numbers are 1-based and continue across series: a series of 3 stages
                    // followed by one of 2 gives stages 1 to 5.
                    PcfPumpStage pumpStage = new PcfPumpStage(pumpEngine.PumpStages.Count + 1, mppHydraulic, impellerTrimmed, null);
                    pumpEngine.PumpStages.Add(pumpStage);
                    }
                }
            // This is reached with no stages when the engine has no series, or when every series
            // has a NumberOfStages of zero or less.
            if (pumpEngine.PumpStages.Count == 0)
                {
                errInfo.AddError("No PumpStageSeries defined for PumpEngine '{0}'.", pumpEngine.PumpName);
                return false;
                }
            return true;
            }

        /// <summary>
        /// Reads the MPPHydraulicSetFile application setting, with an empty default, and returns it
        /// after GenLib.ReplaceFileSpecVar has processed it.
        /// </summary>
        public static string GetMPPHydraulicSetFileSpec()
            {
            string fileSpec = GenLib.ReadAppSetting("MPPHydraulicSetFile", "");
            return GenLib.ReplaceFileSpecVar(fileSpec);
            }

        /// <summary>
        /// Returns null when the file is missing or any exception occurs, with the reason recorded
        /// in errInfo. Otherwise it returns whatever OpenFromFile returns, and OpenFromFile reports
        /// its own problems through the same errInfo. Callers should check for null rather than
        /// catch exceptions.
        /// </summary>
        public static MPPHydraulicSet GetMPPHydraulicSet(string encryptionPassword, ErrorInfo errInfo)
            {
            try
                {
                string fileSpec = GetMPPHydraulicSetFileSpec();
                // The path is checked before opening, so a missing file gives a readable error
                // that shows the resolved path instead of an exception.
                if (!File.Exists(fileSpec))
                    {
                    errInfo.AddError("Cannot find MPP HydraulicSet file\n{0}", fileSpec);
                    return null;
                    }
                return MPPHydraulicSet.OpenFromFile(fileSpec, encryptionPassword, errInfo);
                }
            catch (Exception ex)
                {
                // Exceptions from reading the setting, checking the file or opening it are all
                // turned into an error entry.
                errInfo.AddException(ex);
                return null;
                }
            }
        }
    }
