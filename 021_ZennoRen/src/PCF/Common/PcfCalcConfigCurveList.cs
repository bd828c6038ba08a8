/*
 * Builds and keeps a table of calculation curves with one row per curve type, order number and
 * name, and one entry in each row per source curve set. RefreshCurveList first takes a snapshot of
 * the current table with CloneObjectGraph. It then clears the table and rebuilds the rows from
 * each source curve set through GetCurveListRow, which reuses a matching row or appends a new one.
 * Finally it copies selections and flow limits back from the snapshot. The Find and IsCurveType
 * methods read the table, CheckData uses SelectedCurveCount to require at least one selected
 * curve, and ToXml/FromXml persist the table through XmlLib.
 */
using System;
using System.Text;
using System.Xml;
using ZennoRen.NLib.Common;

namespace ZennoRen.PCF.Common {
    internal class PcfCalcConfigCurveList : IXmlIO {
        /// <summary>
        /// Rows are only ever added through pGetCurveListRow, which creates one when no match
        /// exists, so GetCurveListRow never returns null.
        /// </summary>
        private PcfCalcConfigCurveListRowCollection m_CalcConfigCurveListRows = new PcfCalcConfigCurveListRowCollection();

        public PcfCalcConfigCurveList() {
        }

        public PcfCalcConfigCurveListRowCollection CalcConfigCurveListRows {
            get { return m_CalcConfigCurveListRows; }
        }

        /// <summary>
        /// Needs a single source pump characteristic and curve sets on calcConfig. A null for
        /// either of them, or for any source curve set, throws PcfPumpException.
        /// </summary>
        public void RefreshCurveList(PcfCalcConfig calcConfig) {
            PcfPumpCharacteristic sourcePumpChar = calcConfig.CalcConfigSourceData.SingleSource_SourcePumpChar;
            if (sourcePumpChar == null) {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "(sourcePumpChar == null)", new object[0]));
            }
            PcfCalcConfigCurveSetCollection calcConfigCurveSets = calcConfig.GetCalcConfigCurveSets();
            if (calcConfigCurveSets == null) {
                throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "(calcConfigCurveSets == null)", new object[0]));
            }
            // The snapshot must be taken before Clear, because it is the only place the earlier
            // selections and flow limits restored below can come from.
            PcfCalcConfigCurveList previousList = CloneObjectGraph();
            CalcConfigCurveListRows.Clear();
            for (int curveSetIndex = 0; curveSetIndex < calcConfigCurveSets.Count; curveSetIndex++) {
                PcfPumpCurveSet sourceCurveSet = calcConfig.GetSourceCurveSet(curveSetIndex, null);
                if (sourceCurveSet == null) {
                    throw new PcfPumpException(ReflectionLib.GetMethodFullName(1, "Cannot get sourceCurveSet for calcConfigCurveSets[{0}] in sourcePumpChar.", new object[] { curveSetIndex }));
                }
                foreach (PcfPumpCurve pumpCurve in sourceCurveSet.PumpCurves) {
                    // IsoNpsh curves get no row. Every other source curve goes into the row that
                    // matches its type and either its order number or its name.
                    if (pumpCurve.CurveType != PcfPumpCurveType.IsoNpsh) {
                        PcfCalcConfigCurveListRow row = GetCurveListRow(pumpCurve);
                        row.AddCalcConfigCurve(curveSetIndex, new PcfCalcConfigCurve(pumpCurve));
                    }
                }
                // Npsh_Rec and Nq entries are not taken from source curves. They are built from
                // the type alone whenever the set has an Npsh3 or a Head curve, and their order
                // number and name come from PcfPumpCurve.GetOrderNo and GetDisplayText.
                if (sourceCurveSet.Npsh3PumpCurve != null) {
                    PcfCalcConfigCurveListRow npshRecRow = GetCurveListRow(PcfPumpCurveType.Npsh_Rec);
                    npshRecRow.AddCalcConfigCurve(curveSetIndex, new PcfCalcConfigCurve(PcfPumpCurveType.Npsh_Rec));
                }
                if (sourceCurveSet.HeadPumpCurve != null) {
                    PcfCalcConfigCurveListRow nqRow = GetCurveListRow(PcfPumpCurveType.Nq);
                    nqRow.AddCalcConfigCurve(curveSetIndex, new PcfCalcConfigCurve(PcfPumpCurveType.Nq));
                }
            }
            // Rows with no counterpart in the snapshot keep the state they were built with. For a
            // matched row, the row flow limits are copied back, and each curve either keeps its
            // old Selected flag or, when it has no previous match, is selected by default if the
            // row type is Head, Eta, Npsh3 or Power.
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                PcfCalcConfigCurveListRow previousRow = previousList.FindCalcConfigCurveListRow(row.CurveType, row.OrderNo, row.PumpCurveName);
                if (previousRow != null) {
                    row.MinFlowBEPPercent = previousRow.MinFlowBEPPercent;
                    row.MaxFlowBEPPercent = previousRow.MaxFlowBEPPercent;
                    for (int curveIndex = 0; curveIndex < row.CalcConfigCurves.Count; curveIndex++) {
                        PcfCalcConfigCurve calcConfigCurve = row.CalcConfigCurves[curveIndex];
                        // The previous curve is looked up by the same position in the row,
                        // together with the new curve itself.
                        PcfCalcConfigCurve previousCurve = previousRow.FindCalcConfigCurve(curveIndex, calcConfigCurve);
                        if (previousCurve != null) {
                            calcConfigCurve.Selected = previousCurve.Selected;
                        } else {
                            switch (row.CurveType) {
                            case PcfPumpCurveType.Head:
                            case PcfPumpCurveType.Eta:
                            case PcfPumpCurveType.Npsh3:
                            case PcfPumpCurveType.Power:
                                calcConfigCurve.Selected = true;
                                break;
                            }
                        }
                        // Every curve of a matched row takes the row's flow limits as its X range,
                        // and its Y range is reset to 0 to 0.
                        calcConfigCurve.XMin = row.MinFlowBEPPercent;
                        calcConfigCurve.XMax = row.MaxFlowBEPPercent;
                        calcConfigCurve.YMin = 0d;
                        calcConfigCurve.YMax = 0d;
                    }
                }
            }
        }

        public PcfCalcConfigCurveListRow GetCurveListRow(PcfPumpCurve pumpCurve) {
            return pGetCurveListRow(pumpCurve.CurveType, pumpCurve.OrderNo, pumpCurve.ObjectName);
        }

        public PcfCalcConfigCurveListRow GetCurveListRow(PcfPumpCurveType curveType) {
            return pGetCurveListRow(curveType, PcfPumpCurve.GetOrderNo(curveType), PcfPumpCurve.GetDisplayText(curveType));
        }

        /// <summary>
        /// Find-or-create: a new row is appended at the end, so row order follows the first
        /// appearance of each curve across the curve sets.
        /// </summary>
        private PcfCalcConfigCurveListRow pGetCurveListRow(PcfPumpCurveType curveType, double orderNo, string pumpCurveName) {
            PcfCalcConfigCurveListRow row = FindCalcConfigCurveListRow(curveType, orderNo, pumpCurveName);
            if (row == null) {
                row = new PcfCalcConfigCurveListRow(curveType, orderNo, pumpCurveName);
                CalcConfigCurveListRows.Add(row);
            }
            return row;
        }

        public PcfCalcConfigCurveListRow FindCalcConfigCurveListRow(PcfPumpCurveType curveType) {
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                if (row.CurveType == curveType) {
                    return row;
                }
            }
            return null;
        }

        public PcfCalcConfigCurveListRow FindCalcConfigCurveListRow(PcfPumpCurveType curveType, double orderNo) {
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                // Order numbers are doubles, so they are compared with a 1e-06 tolerance: 2.0 and
                // 2.0000005 match, while 2.0 and 2.00001 do not.
                if (row.CurveType == curveType && Math.Abs(row.OrderNo - orderNo) < 1e-06) {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first row of the given type whose order number is within 1e-06 or whose name
        /// is equal under string.Compare. Either condition alone is enough, so two curves of one
        /// type that share an order number land in the same row even when their names differ.
        /// </summary>
        public PcfCalcConfigCurveListRow FindCalcConfigCurveListRow(PcfPumpCurveType curveType, double orderNo, string pumpCurveName) {
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                if (row.CurveType == curveType) {
                    if (Math.Abs(row.OrderNo - orderNo) < 1e-06 || string.Compare(row.PumpCurveName, pumpCurveName) == 0) {
                        return row;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only the first row of the given type is checked. The entry at position curveSetIndex
        /// must exist and have the same type; otherwise the result is false and later rows are not
        /// examined.
        /// </summary>
        public bool IsCurveTypeDefined(int curveSetIndex, PcfPumpCurveType curveType) {
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                if (row.CurveType == curveType) {
                    if (curveSetIndex < row.CalcConfigCurves.Count && row.CalcConfigCurves[curveSetIndex].CurveType == curveType) {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same lookup as IsCurveTypeDefined but returns the entry's Selected flag instead
        /// of its presence.
        /// </summary>
        public bool IsCurveTypeSelected(int curveSetIndex, PcfPumpCurveType curveType) {
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                if (row.CurveType == curveType) {
                    if (curveSetIndex < row.CalcConfigCurves.Count && row.CalcConfigCurves[curveSetIndex].CurveType == curveType) {
                        return row.CalcConfigCurves[curveSetIndex].Selected;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the row with the three-key row search, then asks that row for the entry of the
        /// given curve set. Returns null when no row matches.
        /// </summary>
        public PcfCalcConfigCurve FindCalcConfigCurve(int curveSetIndex, PcfPumpCurve refPumpCurve) {
            PcfCalcConfigCurveListRow row = FindCalcConfigCurveListRow(refPumpCurve.CurveType, refPumpCurve.OrderNo, refPumpCurve.ObjectName);
            if (row != null) {
                return row.FindCalcConfigCurve(curveSetIndex, refPumpCurve.CurveType, refPumpCurve.OrderNo, refPumpCurve.ObjectName);
            }
            return null;
        }

        /// <summary>
        /// Makes a deep copy by writing this list to an XML string and reading it into a fresh
        /// instance, so the copy holds exactly what ToXml persists.
        /// </summary>
        public PcfCalcConfigCurveList CloneObjectGraph() {
            string xml = XmlLib.ToSerializedXmlString(this, "CalcConfigCurveList", "UTF-16", "0");
            PcfCalcConfigCurveList clone = new PcfCalcConfigCurveList();
            XmlLib.FromSerializedXmlString(clone, xml);
            return clone;
        }

        public int SelectedCurveCount {
            get {
                int count = 0;
                foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                    count += row.SelectedCurveCount;
                }
                return count;
            }
        }

        /// <summary>
        /// Returns true with an empty dataInfo when at least one curve is selected. Otherwise
        /// dataInfo carries a message ending in an &lt;NL&gt; marker and the result is false.
        /// </summary>
        public bool CheckData(ref string dataInfo) {
            StringBuilder info = new StringBuilder(80);
            if (SelectedCurveCount == 0) {
                info.Append("No curves selected.<NL>");
            }
            dataInfo = info.ToString();
            return dataInfo.Length == 0;
        }

        /// <summary>
        /// Only selected curves count, and a positive XMin or XMax on any one of them is enough.
        /// ClearAllFlowLimitations below, by contrast, zeroes the limits of every curve, selected
        /// or not.
        /// </summary>
        public bool IsAnyFlowLimitations {
            get {
                foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                    foreach (PcfCalcConfigCurve curve in row.CalcConfigCurves) {
                        if (curve.Selected) {
                            if (curve.XMin > 0d || curve.XMax > 0d) {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        public void ClearAllFlowLimitations() {
            foreach (PcfCalcConfigCurveListRow row in CalcConfigCurveListRows) {
                foreach (PcfCalcConfigCurve curve in row.CalcConfigCurves) {
                    curve.XMin = 0d;
                    curve.XMax = 0d;
                }
            }
        }

        /// <summary>
        /// PcfPumpException passes through unchanged and any other exception is wrapped in one, so
        /// callers only ever see that single type.
        /// </summary>
        public void ToXml(XmlElement xElement) {
            try {
                XmlLib.WriteObjectToXmlElement(this, xElement);
                CalcConfigCurveListRows.ToXml(XmlLib.AddChildElement(xElement, "CalcConfigCurveListRows"), "CalcConfigCurveListRow");
            } catch (PcfPumpException) {
                throw;
            } catch (Exception ex) {
                throw new PcfPumpException(ex);
            }
        }

        /// <summary>
        /// A null element leaves the list as it is. Otherwise the rows are reloaded from the
        /// CalcConfigCurveListRows child element.
        /// </summary>
        public void FromXml(XmlElement xElement) {
            if (xElement == null) {
                return;
            }
            try {
                XmlLib.InitObjectFromXmlElement(this, xElement);
                CalcConfigCurveListRows.FromXml(XmlLib.GetChildElement(xElement, "CalcConfigCurveListRows"), "CalcConfigCurveListRow");
            } catch (PcfPumpException) {
                throw;
            } catch (Exception ex) {
                throw new PcfPumpException(ex);
            }
        }
    }
}
