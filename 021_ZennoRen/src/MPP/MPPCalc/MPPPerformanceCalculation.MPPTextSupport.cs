/*
 * Adds text annotations to a pump performance chart held by an MPPPerformanceCalculation. The
 * chart page gets its header and footer, and the pump characteristic gets project info, a premises
 * banner, an assumption note, and operating-point and fluid-property boxes. Both public entry
 * points switch on MPPSystem.SoftwareOperationMode: Layout, Monitoring and CharViewer each get
 * their own placement, and any other mode adds nothing. Chart-page boxes go through
 * Ppc.TextBoxSet.AddTextBox. Characteristic boxes go through pAddTextBoxPpc, which gives each a
 * Ppc object link and appends it to TextBoxSet.TextBoxes. The styling helpers then adjust the
 * returned box.
 */
using System;
using System.Drawing;

using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc {
    // ------------------------------
    // INTERNAL CLASS MPPTextSupportPpc : Text Support for Ppc, PumpCharacteristic
    // -------------------------------
    internal static class MPPTextSupportPpc {
        // -----------------------
        // PPC : Text Support
        // -----------------------
        public static void CreatePpcTextBoxes(MPPPerformanceCalculation perfCalc) {
            // A mode with no matching case leaves the chart without these boxes.
            switch (MPPSystem.SoftwareOperationMode) {
                // Calc Sheet style (usually MM)
                case MPPSoftwareOperationMode.Layout:
                    // Layout uses fixed positions. The title sits at (5, 276), and the three
                    // footer boxes share Y -1 and are spread across X 0, 92.5 and 185 to match
                    // their left, center and right alignments.
                    PointF ppcPosTopLeft = new PointF(5f, 276f);
                    PointF ppcPos;

                    perfCalc.Ppc.TextBoxSet.AddTextBox("Multiphase Pump Performance Chart", ppcPosTopLeft.X, ppcPosTopLeft.Y, ContentAlignment.TopLeft, "Arial", 6.5f, true);
                    perfCalc.Ppc.TextBoxSet.AddTextBox(PcfSystem.MkAppInfoText(PcfSystem.ApplicationInfo), 0f, -1f, ContentAlignment.TopLeft, "Arial", 1.8f, false);
                    // The file spec is shortened by GenLib.TruncateFileSpec with a limit of 65
                    // here and 100 in Monitoring.
                    perfCalc.Ppc.TextBoxSet.AddTextBox(string.Format("File: {0}", GenLib.TruncateFileSpec(perfCalc.FileSpec, 65, false)), 92.5f, -1f, ContentAlignment.TopCenter, "Arial", 1.8f, false);
                    // Uses the current user name and DateTime.Now with default formatting, so the
                    // text differs on every call.
                    perfCalc.Ppc.TextBoxSet.AddTextBox(string.Format("{0} / {1}", Environment.UserName, DateTime.Now), 185f, -1f, ContentAlignment.TopRight, "Arial", 1.8f, false);
                    break;

                // Monitoring Plot - Ppc (default aspect type)
                case MPPSoftwareOperationMode.Monitoring:
                    // Monitoring positions come from the paper corners with offsets, so they
                    // follow the paper size. The right box uses a -5 X offset to step inward from
                    // the right edge.
                    ppcPos = perfCalc.Ppc.CrdSystem.PaperBottomLeft(5f, 5f);

                    perfCalc.Ppc.TextBoxSet.AddTextBox(PcfSystem.MkAppInfoText(PcfSystem.ApplicationInfo), ppcPos.X, ppcPos.Y, ContentAlignment.TopLeft, "Arial", 1.5f, false);
                    ppcPos = perfCalc.Ppc.CrdSystem.PaperBottomCenter(0f, 5f);
                    perfCalc.Ppc.TextBoxSet.AddTextBox(string.Format("File: {0}", GenLib.TruncateFileSpec(perfCalc.FileSpec, 100, false)), ppcPos.X, ppcPos.Y, ContentAlignment.TopCenter, "Arial", 1.5f, false);
                    ppcPos = perfCalc.Ppc.CrdSystem.PaperBottomRight(-5f, 5f);
                    perfCalc.Ppc.TextBoxSet.AddTextBox(string.Format("{0} / {1}", Environment.UserName, DateTime.Now), ppcPos.X, ppcPos.Y, ContentAlignment.TopRight, "Arial", 1.5f, false);
                    break;

                // Characteristic Viewer (Ppc with aspect type = Landscape)
                case MPPSoftwareOperationMode.CharViewer:
                    // CharViewer anchors its footers bottom-aligned.
                    ppcPos = perfCalc.Ppc.CrdSystem.PaperTopLeft(15f, -8f);
                    perfCalc.Ppc.TextBoxSet.AddTextBox("Operating Point Calculation for Northfield", ppcPos.X, ppcPos.Y, 
                            ContentAlignment.TopLeft, "Arial", 5f, true);
                    ppcPos = perfCalc.Ppc.CrdSystem.PaperBottomLeft(5f, 5f);
                    // Unlike the other modes, this takes the application info from
                    // perfCalc.ApplicationInfo rather than PcfSystem.ApplicationInfo.
                    perfCalc.Ppc.TextBoxSet.AddTextBox(PcfSystem.MkAppInfoText(perfCalc.ApplicationInfo), ppcPos.X, ppcPos.Y, 
                            ContentAlignment.BottomLeft, "Arial", 1.5f, false);
                    ppcPos = perfCalc.Ppc.CrdSystem.PaperBottomRight(-5f, 5f);
                    perfCalc.Ppc.TextBoxSet.AddTextBox(string.Format("{0} / {1}", Environment.UserName, DateTime.Now), ppcPos.X, ppcPos.Y,
                            ContentAlignment.BottomRight, "Arial", 1.5f, false);

                    break;
            }
        }

        // -------------------------------------------
        // PUMP CHARACTERISTIC : Text Support
        // -------------------------------------------
        public static void CreatePumpCharTextBoxes(MPPPerformanceCalculation perfCalc) {
            // Uses the same mode switch as CreatePpcTextBoxes, so both sets of boxes always come
            // from the same mode.
            switch (MPPSystem.SoftwareOperationMode) {
                // Design Point on Characteristic (usually MM)
                case MPPSoftwareOperationMode.Layout:
                    pCreatePumpCharTextBoxes_Layout(perfCalc);
                    break;

                // Monitoring Plot - Ppc (default aspect type)
                case MPPSoftwareOperationMode.Monitoring:
                    pCreatePumpCharTextBoxes_Monitoring(perfCalc);
                    break;

                // Characteristic Viewer (Ppc with aspect type = Landscape)
                case MPPSoftwareOperationMode.CharViewer:
                    pCreatePumpCharTextBoxes_CharViewer(perfCalc);
                    break;
            }
        }

        // --------------------------------------------
        // PRIVATE : create PPC-textboxes
        // --------------------------------------------
        private static void pCreatePumpCharTextBoxes_Layout(MPPPerformanceCalculation perfCalc) {
            PcfPumpPerformanceChart ppc = perfCalc.Ppc;
            PcfPumpCharacteristic pumpChar = perfCalc.Ppc.PumpCharacteristic;
            MPPCfgCharacteristic cfgChar = perfCalc.CalcConfig.CfgCharacteristic;
            // The rest of this method reads this operating point and the first and last Iso
            // parameter entries without checks. It therefore requires a LiquidFlowGLR point and
            // non-empty Iso lists for the active characteristic type.
            MPPEngineOpPoint engOpPointLiqFlowGLR = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);

            // ----------------------------
            // topleft textboxes
            // ----------------------------
            float topLeftFontSizeMM = 4f;
            string assumption = "";
         
            // Labels sit at X 5 (left block) and X 105 (right block), with values at X 30 and X
            // 133. Rows are at Y 260, 255 and 245, and only the project and pump type rows are
            // bold.
            pAddTextBoxPpc(ppc, "Project:", 5f, 260f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, true, 0f);
            pAddTextBoxPpc(ppc, perfCalc.PumpEngine.GeneralInfo.ProjectName, 30f, 260f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, true, 0f);

            pAddTextBoxPpc(ppc, "Pump Type:", 5f, 255f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, true, 0f);
            pAddTextBoxPpc(ppc, perfCalc.PumpEngine.GeneralInfo.PumpType, 30f, 255f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, true, 0f);

            pAddTextBoxPpc(ppc, "Creation Date:", 105f, 260f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, false, 0f);
            pAddTextBoxPpc(ppc, perfCalc.PumpEngine.GeneralInfo.CreationDate, 133f, 260f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, false, 0f);

            pAddTextBoxPpc(ppc, "Created by:", 105f, 255f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, false, 0f);
            pAddTextBoxPpc(ppc, perfCalc.PumpEngine.GeneralInfo.CreatedBy, 133f, 255f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, false, 0f);

            pAddTextBoxPpc(ppc, "Comment:", 5f, 245f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, false, 0f);
            pAddTextBoxPpc(ppc, perfCalc.PumpEngine.GeneralInfo.Comment, 30f, 245f, ContentAlignment.TopLeft, "Arial", topLeftFontSizeMM, false, 0f);

            // ------------------------
            // Bottom Center Info
            // ------------------------
            string premissesText = "";

            // The three type checks are independent. A type matching none of them leaves
            // premissesText empty, and no banner is drawn.
            if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoSpeed) {
                double gLRItem = engOpPointLiqFlowGLR.InletOpData.GLR;
                double speedFrom = cfgChar.IsoParamsSpeed[0].IsoValue;
                double speedTo = cfgChar.IsoParamsSpeed[cfgChar.IsoParamsSpeed.Count - 1].IsoValue;
                // The range comes from the first and last Iso entries as configured, e.g. speeds
                // 1000 and 3000 with GLR 12.3 give "GLR const = 12.30 , Speed: 1000 rpm - 3000
                // rpm".
                premissesText = String.Format("GLR const = {0} , Speed: {1} rpm - {2} rpm", gLRItem.ToString("#0.00"), speedFrom.ToString("#0"), speedTo.ToString("#0"));
            }

            if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoGLR) {
                double speedItem = engOpPointLiqFlowGLR.PumpSpeed;
                double gLRFrom = cfgChar.IsoParamsGLR[0].IsoValue;
                double gLRTo = cfgChar.IsoParamsGLR[cfgChar.IsoParamsGLR.Count - 1].IsoValue;
                premissesText = String.Format("SPEED const = {0} rpm ,  GLR: {1} - {2}", speedItem.ToString("#0"), gLRFrom.ToString("#0.00"), gLRTo.ToString("#0.00"));
            }

            if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoInletPress) {
                double speedItem = engOpPointLiqFlowGLR.PumpSpeed;
                double inletPressFrom = cfgChar.IsoParamsInletPress[0].IsoValue;
                double inletPressTo = cfgChar.IsoParamsInletPress[cfgChar.IsoParamsInletPress.Count - 1].IsoValue;
                // Pressures go through the configured pressure unit setting instead of a fixed
                // numeric format.
                premissesText = String.Format("SPEED const = {0} rpm ,  Inlet Pressure: {1} - {2}", 
                                                speedItem.ToString("#0"), 
                                                MPPSystem.UnitConfigMPP.UnitSettingPressure.ToStringUnitSignText(inletPressFrom),
                                                MPPSystem.UnitConfigMPP.UnitSettingPressure.ToString(inletPressTo));
            }

            if (premissesText.Length > 0) {
                // The banner is bold, white-filled and black-bordered, with its text centered
                // inside.
                PcfTextBox tbPremises = pAddTextBoxPpc(ppc, premissesText, 20f, 220f, ContentAlignment.BottomLeft, "Arial", topLeftFontSizeMM, true, 0f);
                tbPremises.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
                tbPremises.DisplayPropText.BackColor = Color.White;
                tbPremises.DisplayPropText.BorderColor = Color.Black;
            }

            // --------------------------------
            // bottom left text
            // --------------------------------
            if (ppc.CrdSystem.CrdAreas.Count > 0) {
                // The assumption note is anchored one unit inside the X/Y of the first coordinate
                // area's rectangle. It is skipped when the chart has no areas.
                CrdArea crdArea = ppc.CrdSystem.CrdAreas[0];

                // Add calcuation assumption test based on configuration
                if (perfCalc.CalcConfig.PowerLossCalc.ApplyPowerLossToPowerCurves) {
                    // The wording depends on whether power losses are applied to the power curves.
                    assumption = "Power curves show req.power at pump coupling (= req.power stages + mech.power losses + hydr.friction losses).";
                } else {
                    assumption = "Power curves show req.power stages. Add mech.power losses + hydr.friction losses for req.power at pump coupling.";
                }

                if (!cfgChar.CfgCharParams.MapCurvesToUsefulFlow) {
                    // The inner-flow note is placed first, separated by a newline, and only when
                    // curves are not mapped to useful flow.
                    assumption = "Operating points and curves are mapped to inner liquid flow of pump (including inner leakage liquid flow).\n" + assumption;
                }

                PcfTextBox textBoxAssumption = pAddTextBoxPpc(ppc, assumption, crdArea.AreaRectangleF.X + 1f, crdArea.AreaRectangleF.Y + 1f, ContentAlignment.BottomLeft, "Arial", 2.5f, true, 0f);
                textBoxAssumption.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleLeft;
                textBoxAssumption.DisplayPropText.BackColor = Color.White;
                // A 50 opacity background keeps the curves behind the note partly visible.
                textBoxAssumption.DisplayPropText.BackOpacity = 50;
            }

            // -------------------------------------------
            // Operating Point Box: Operating Data and Fluid Properties
            // -------------------------------------------
            assumption = engOpPointLiqFlowGLR.MkOpDataTextWithTitle(true, 1);
            // The assumption variable is reused for the operating data text. The data box goes at
            // (20, 58) and the fluid properties box at (100, 58), both at font size 2.5.
            pAddOpPointOpDataText(ppc, assumption, new PointF(20f, 58f), 2.5f, engOpPointLiqFlowGLR);
            assumption = engOpPointLiqFlowGLR.MkFluidPropText("DESIGN POINT - Fluid Properties", true, 1);
            pAddOpPointFluidPropText(ppc, assumption, new PointF(100f, 58f), 2.5f);
        }

        private static void pCreatePumpCharTextBoxes_Monitoring(MPPPerformanceCalculation perfCalc) {
            PcfPumpPerformanceChart ppc = perfCalc.Ppc;
            PcfTextBox tbTitle;
            string text;
            float topOpPointBox;
            float leftOpPointBox;
            float fontSizeSmall;

            PcfPumpCharacteristic pumpChar = perfCalc.Ppc.PumpCharacteristic;
            MPPEngineOpPoint engOpPointLiqFlowGLR = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);
            MPPEngineOpPoint engOpPointPowerPressRise = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.PowerPressRise);
            // Any of these lookups may return null here, and each use below checks for that first.
            MPPEngineOpPoint engOpPointWeighted = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.Weighted);

            text = string.Format("Pump: {0} {1}, {2}", perfCalc.PumpEngine.GeneralInfo.PumpDesignation, 
                                                       perfCalc.PumpEngine.GeneralInfo.PumpType, 
                                                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // The title at Y 112 includes the current time as yyyy-MM-dd HH:mm:ss. The premises
            // banner goes 6 units lower, at Y 106.
            tbTitle = pAddTextBoxPpc(ppc, text, 0f, 112f, ContentAlignment.BottomLeft, "Arial", 3f, true, 0f);

            text = "";
            if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoSpeed && engOpPointLiqFlowGLR != null) {
                text = string.Format("GLR const = {0}", engOpPointLiqFlowGLR.InletOpData.GLR.ToString("#0.00"));
            }
            if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoGLR && engOpPointPowerPressRise != null) {
                // For IsoGLR this mode takes the speed from the PowerPressRise point, whereas
                // Layout and CharViewer take it from the LiquidFlowGLR point.
                text = string.Format("SPEED const = {0} rpm", engOpPointPowerPressRise.PumpSpeed.ToString("#0"));
            }
            if (text.Length > 0) {
                PcfTextBox tbPremises = pAddTextBoxPpc(ppc, text, 0f, 106f, ContentAlignment.BottomLeft, "Arial", 3f, true, 0f);
                tbPremises.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
                tbPremises.DisplayPropText.BackColor = Color.White;
                // Opacity 30 lets the plot show through the banner.
                tbPremises.DisplayPropText.BackOpacity = 30;
                tbPremises.DisplayPropText.BorderColor = Color.Black;
            }

            // Operating-point boxes stack downward from Y 115 in 25-unit steps. For example, the
            // liquid point, the power point and two visible secondary points get tops 115, 90, 65
            // and 40.
            fontSizeSmall = 2f;
            leftOpPointBox = 115f;
            topOpPointBox = 115f;
            float yHintsDist = 25f;

            if (engOpPointLiqFlowGLR != null && engOpPointLiqFlowGLR.Visible) {
                pAddTextBoxPpc(ppc, engOpPointLiqFlowGLR.CreateTextBox_OpDataSmall(
                    new PointF(leftOpPointBox, topOpPointBox), fontSizeSmall));
                topOpPointBox -= yHintsDist;
            }
            // The PowerPressRise box is added only for IsoGLR characteristics, and only when that
            // point is visible.
            if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoGLR && engOpPointPowerPressRise != null && engOpPointPowerPressRise.Visible) {
                pAddTextBoxPpc(ppc, engOpPointPowerPressRise.CreateTextBox_OpDataSmall(
                    new PointF(leftOpPointBox, topOpPointBox), fontSizeSmall));
                topOpPointBox -= yHintsDist;
            }

            // Hidden secondary points take no slot, so the next visible one moves up into the gap.
            foreach (MPPSecondaryOpPoint engSecOpPoint in perfCalc.CalcConfig.SecondaryOpPoints) {
                if (engSecOpPoint.Visible) {
                    pAddTextBoxPpc(ppc, engSecOpPoint.CreateTextBox_OpDataSmall(
                        new PointF(leftOpPointBox, topOpPointBox), fontSizeSmall));
                    topOpPointBox -= yHintsDist;
                }
            }
            {
                // Fluid properties come from the liquid point if present, otherwise from the power
                // point, otherwise a placeholder message. The box always sits at Y 35, whatever
                // the stacking above.
                string sFluidProps = "";
                if (engOpPointLiqFlowGLR != null) {
                    sFluidProps = engOpPointLiqFlowGLR.MkFluidPropText("Fuid Properties", true, 1);
                } else
                if (engOpPointPowerPressRise != null) {
                    sFluidProps = engOpPointPowerPressRise.MkFluidPropText("Fluid Properties", true, 1);
                } else {
                    sFluidProps = "No Operating points available\nto get Fluid Properties.";
                }
                pAddOpPointFluidPropText(ppc, sFluidProps, new PointF(leftOpPointBox, 35f), fontSizeSmall);
            }
        }

        private static void pCreatePumpCharTextBoxes_CharViewer(MPPPerformanceCalculation perfCalc) {
            PcfPumpPerformanceChart ppc = perfCalc.Ppc;
            PcfTextBox tbTitle;
            string text;

            PcfPumpCharacteristic pumpChar = perfCalc.Ppc.PumpCharacteristic;
            MPPEngineOpPoint engOpPointLiqFlowGLR = perfCalc.CalcConfig.EngineOpPoints.Find(MPPOpPointType.LiquidFlowGLR);

            text = string.Format("Pump: {0} {1}, {2}", perfCalc.PumpEngine.GeneralInfo.PumpDesignation,
                                                       perfCalc.PumpEngine.GeneralInfo.PumpType,
                                                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // The title sits at Y 162 and the premises banner at Y 156. A premises banner appears
            // only for IsoSpeed or IsoGLR, and only when the LiquidFlowGLR point exists.
            tbTitle = pAddTextBoxPpc(ppc, text, 0f, 162f, ContentAlignment.BottomLeft, "Arial", 3f, true, 0f);

            if (engOpPointLiqFlowGLR != null) {
                string premisesText = "";
                if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoSpeed) {
                    premisesText = string.Format("GLR const = {0}", engOpPointLiqFlowGLR.InletOpData.GLR.ToString("#0.00"));
                }
                if (perfCalc.CharacteristicType == MPPCharacteristicType.IsoGLR) {
                    premisesText = string.Format("SPEED const = {0} rpm", engOpPointLiqFlowGLR.PumpSpeed.ToString("#0"));
                }
                if (premisesText.Length > 0) {
                    PcfTextBox tbPremises = pAddTextBoxPpc(ppc, premisesText, 0f, 156f, ContentAlignment.BottomLeft, "Arial", 3f, true, 0f);
                    tbPremises.DisplayPropText.TextBlockAlign = ContentAlignment.MiddleCenter;
                    tbPremises.DisplayPropText.BackColor = Color.White;
                    tbPremises.DisplayPropText.BorderColor = Color.Black;
                }
            }

            // The operating data box at (0, 30) needs the liquid point. The fluid box at (60, 30)
            // comes from the design point, so it is added even without operating points.
            if (engOpPointLiqFlowGLR != null) {
                pAddOpPointOpDataText(ppc, engOpPointLiqFlowGLR.MkOpDataTextWithTitle(true, 1), 
                    new PointF(0f, 30f), 2f, engOpPointLiqFlowGLR);
            }
            pAddFluidPropertiesText(ppc, perfCalc.CalcConfig.DesignPoint.FluidProperties.MkTitledText("Fluid Properties at Pump Suction Branch", true, 1), 
                new PointF(60f, 30f), 2f);
        }

        // ----------------------------
        // PRIVATE : Create PPC TextBoxes
        // ----------------------------
        private static void pAddOpPointOpDataText(PcfPumpPerformanceChart ppc, string text, PointF locTopLeft, 
                float fontSize, MPPEngineOpPoint engineOpPoint) {
            // The fill takes the operating point's status color at opacity 30. The border dash
            // style is copied from the point's symbol prototype, so the box picks up the look of
            // that point.
            PcfTextBox tbInfo1 = pAddTextBoxPpc(ppc, text, locTopLeft.X, locTopLeft.Y, ContentAlignment.TopLeft, "Arial", fontSize, false, 0f);
            tbInfo1.DisplayPropText.TextBlockAlign = ContentAlignment.TopLeft;
            tbInfo1.DisplayPropText.BackColor = engineOpPoint.DisplayStatusFillColor;
            tbInfo1.DisplayPropText.BackOpacity = 30;
            tbInfo1.TabStopList = "30;15;15;0";
            tbInfo1.BorderSpace = 1f;

            tbInfo1.DisplayPropText.BorderColor = Color.Black;
            tbInfo1.DisplayPropText.BorderPenWidth = 0f;
            tbInfo1.DisplayPropText.BorderDashStyle = engineOpPoint.PointSymbolPrototype.BorderDashStyle;
        }

        /// <summary>
        /// Shares the tab stops of the operating data box, but has a plain white fill and
        /// bottom-left text alignment.
        /// </summary>
        private static void pAddOpPointFluidPropText(PcfPumpPerformanceChart ppc, string text, PointF locTopLeft, float fontSize) {
            PcfTextBox tbInfo1 = pAddTextBoxPpc(ppc, text, locTopLeft.X, locTopLeft.Y, ContentAlignment.TopLeft, "Arial", fontSize, false, 0f);
            tbInfo1.DisplayPropText.TextBlockAlign = ContentAlignment.BottomLeft;
            tbInfo1.DisplayPropText.BackColor = Color.White;
            tbInfo1.TabStopList = "30;15;15;0";
        }

        /// <summary>
        /// Same as pAddOpPointFluidPropText except for the two-entry tab stop list "38;0".
        /// </summary>
        private static void pAddFluidPropertiesText(PcfPumpPerformanceChart ppc, string text, PointF locTopLeft, float fontSize) {
            PcfTextBox tbInfo1 = pAddTextBoxPpc(ppc, text, locTopLeft.X, locTopLeft.Y, ContentAlignment.TopLeft, "Arial", fontSize, false, 0f);
            tbInfo1.DisplayPropText.TextBlockAlign = ContentAlignment.BottomLeft;
            tbInfo1.DisplayPropText.BackColor = Color.White;
            tbInfo1.TabStopList = "38;0";
        }

        /// <summary>
        /// Every caller in this class passes a text angle of 0.
        /// </summary>
        private static PcfTextBox pAddTextBoxPpc(PcfPumpPerformanceChart ppc, string text, float worldPosX, float worldPosY,
                                                ContentAlignment anchorPosition, string fontName, float fontSizeMM, 
                                                bool fontBold, float textAngle) {
            PcfTextBox newTextBox = new PcfTextBox(text, worldPosX, worldPosY, anchorPosition,
                fontName, fontSizeMM, fontBold, textAngle);
            // The Ppc link is set before the box joins the chart's collection, so every box added
            // here carries it.
            newTextBox.ObjectLink = new PcfObjectLink(PcfObjectLinkType.Ppc);
            ppc.TextBoxSet.TextBoxes.Add(newTextBox);
            return newTextBox;
        }

        /// <summary>
        /// Takes boxes already built by CreateTextBox_OpDataSmall. It assigns a new Ppc link to the
        /// box and then appends it, the same way as the other overload.
        /// </summary>
        private static PcfTextBox pAddTextBoxPpc(PcfPumpPerformanceChart ppc, PcfTextBox textBox) {
            textBox.ObjectLink = new PcfObjectLink(PcfObjectLinkType.Ppc);
            ppc.TextBoxSet.TextBoxes.Add(textBox);
            return textBox;
        }

    }
}
