/*
 * Wraps an EOS-PVT composition for the workflow engine: native pointers to units, options,
 * composition and flash state, plus managed objects holding the results of earlier flash
 * calculations. GetFormFormattedData lays the per-component properties out as a 15-column grid,
 * and SetFormFormattedData writes an edited grid back through the same column indices, so the two
 * must stay in step. CreateUnitControls registers the unit variables (ids 12001 upward) that the
 * grid columns and workflow parameters refer to. During a run, Execute copies in the composition
 * arriving on the single port created by SetPorts. Disposal releases the managed result objects
 * and then the native data, while the finalizer releases only the native data.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using PxManagedUtils;
using PxManagedUtils.WrkInterfaces;
using Beldevel.Units.Managed;
using Beldevel.IPMlibs.Units;
using Beldevel.BRIDEVIK.EOS;
using Beldevel.IPMlibs.GEM;
using Beldevel.UnitsMgd;
using Beldevel.ResolveMgd;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Beldevel.BRIDEVIK.ResolveObj
{
    [WrkType("EOS-PVT", "ResolveCalcObject,ResolveObject,ResolveDataType,IFMWFOperationType,IFMWFDataType,RdoGroupImage")]
    public partial class PxFlashCom : RslvDataObj, IWrkAutoCopy, IXmlSerializable, IPVTSource, IFormDisplayableTwoD, IDisposable
    {
        /// <summary>
        /// Native flash handle, held as a raw pointer; managed code does not track its lifetime.
        /// </summary>
        internal unsafe global::NativeFlashHandle* nativeFlashHandle;
        /// <summary>
        /// Only written by SetUseUserUnits among the methods here.
        /// </summary>
        private bool _useUserUnits;
        /// <summary>
        /// Per-component array that DisposeManagedData drops; the attribute passes false to the
        /// engine's clone control.
        /// </summary>
        [WrkNonClonable(false)]
        public double[] compArray;
        /// <summary>
        /// Raw pointers to native units, options and composition structures. Every access needs an
        /// unsafe context.
        /// </summary>
        public unsafe global::NativeUnits* m_pUnits;
        public unsafe global::NativeOptions* m_pOptions;
        public unsafe global::NativeComposition* m_pComposition;
        /// <summary>
        /// Managed result holders. Each is disposed and set to null in DisposeManagedData, so after
        /// disposal the public result properties return null.
        /// </summary>
        public PxFlashResultsShort _FlashResultsShort;
        public PxFlashResultsStd _FlashResultsStd;
        public PxFlashResults _FlashResults;
        public PxFlashPt _FlashPt;
        /// <summary>
        /// Cleared at the start of every run by StartOfRun.
        /// </summary>
        private bool _isCopying;
        private unsafe global::NativeFlashState* wrappedComposition;
        private unsafe global::BgrPixel* wrappedEosFlash;
        /// <summary>
        /// Builds a display grid with one row per component and 15 columns in this fixed order:
        /// name, composition, TC, PC, VC, acentric, MW, SpGrav, VolShift, TBoil, parachor, OmegaA,
        /// OmegaB, Costald volume, Costald AF. SetFormFormattedData reads columns 1 to 14 by the
        /// same positions, so reordering the Add calls below without changing it there would write
        /// values into the wrong properties.
        /// </summary>
        public virtual FormDisplayableTwoD GetFormFormattedData()
        {
            int iComp;
            FormDisplayableTwoD toReturn = new FormDisplayableTwoD();
            FormDisplayableOneD colComp = new FormDisplayableOneD();
            FormDisplayableOneD colZ = new FormDisplayableOneD();
            // The critical and boiling columns are built with unit ids that CreateUnitControls
            // registers (12002, 12003, 12004, 12012). The other columns are built without an id.
            FormDisplayableOneD colTC = new FormDisplayableOneD(12002);
            FormDisplayableOneD colPC = new FormDisplayableOneD(12003);
            FormDisplayableOneD colVC = new FormDisplayableOneD(12004);
            FormDisplayableOneD colAcentric = new FormDisplayableOneD();
            FormDisplayableOneD colAF = new FormDisplayableOneD();
            FormDisplayableOneD colMW = new FormDisplayableOneD();
            FormDisplayableOneD colSp = new FormDisplayableOneD();
            FormDisplayableOneD colVS = new FormDisplayableOneD();
            FormDisplayableOneD colPC2 = new FormDisplayableOneD();
            FormDisplayableOneD colOA = new FormDisplayableOneD();
            FormDisplayableOneD colOB = new FormDisplayableOneD();
            FormDisplayableOneD colTB = new FormDisplayableOneD(12012);
            // The Costald volume column shares unit id 12004 with the VC column.
            FormDisplayableOneD colVo = new FormDisplayableOneD(12004);
            colComp.hdr = global::ResourceStrings.GetString(38805);
            colZ.hdr = global::ResourceStrings.GetString(38500);
            colTC.hdr = global::ResourceStrings.GetString(38525);
            colPC.hdr = global::ResourceStrings.GetString(38519);
            colVC.hdr = global::ResourceStrings.GetString(38513);
            colAcentric.hdr = global::ResourceStrings.GetString(38487);
            colAF.hdr = global::ResourceStrings.GetString(38439);
            colMW.hdr = global::ResourceStrings.GetString(38415);
            colSp.hdr = global::ResourceStrings.GetString(38410);
            colVS.hdr = global::ResourceStrings.GetString(38400);
            colPC2.hdr = global::ResourceStrings.GetString(38421);
            colOA.hdr = global::ResourceStrings.GetString(38634);
            colOB.hdr = global::ResourceStrings.GetString(38626);
            colTB.hdr = global::ResourceStrings.GetString(38475);
            colVo.hdr = global::ResourceStrings.GetString(38469);
            // Values are formatted with ToString() under the current culture. SetFormFormattedData
            // parses them back with double.TryParse, which also uses the current culture, so a
            // round trip holds only while the culture stays the same. With NumComponents at 0 the
            // grid has headers and no rows.
            for (iComp = 0; iComp < NumComponents; iComp++)
            {
                colComp.values.Add(get_CompName(iComp));
                colZ.values.Add(get_Composition(iComp).ToString());
                colAcentric.values.Add(get_Acentric(iComp).ToString());
                colAF.values.Add(get_CostaldAF(iComp).ToString());
                colMW.values.Add(get_MW(iComp).ToString());
                colSp.values.Add(get_SpGrav(iComp).ToString());
                colVS.values.Add(get_VolShift(iComp).ToString());
                colPC2.values.Add(get_Parachor(iComp).ToString());
                colOA.values.Add(get_OmegaA(iComp).ToString());
                colOB.values.Add(get_OmegaB(iComp).ToString());
                colTC.values.Add(get_TCrit(iComp).ToString());
                colPC.values.Add(get_PCrit(iComp).ToString());
                colVC.values.Add(get_VCrit(iComp).ToString());
                colVo.values.Add(get_CostaldVolume(iComp).ToString());
                colTB.values.Add(get_TBoil(iComp).ToString());
            }
            // The order of these Add calls fixes each column's index: colComp is 0 and colAF is
            // 14.
            toReturn.columns.Add(colComp);
            toReturn.columns.Add(colZ);
            toReturn.columns.Add(colTC);
            toReturn.columns.Add(colPC);
            toReturn.columns.Add(colVC);
            toReturn.columns.Add(colAcentric);
            toReturn.columns.Add(colMW);
            toReturn.columns.Add(colSp);
            toReturn.columns.Add(colVS);
            toReturn.columns.Add(colTB);
            toReturn.columns.Add(colPC2);
            toReturn.columns.Add(colOA);
            toReturn.columns.Add(colOB);
            toReturn.columns.Add(colVo);
            toReturn.columns.Add(colAF);
            return toReturn;
        }
        /// <summary>
        /// Writes a grid of strings back into the component properties. Column 0 holds names and is
        /// never read, so names cannot be changed through this path. Cells that fail to parse are
        /// skipped, which leaves that property unchanged rather than setting it to zero.
        /// </summary>
        public virtual void SetFormFormattedData(TwoDSetData dataIn)
        {
            int iComp;
            double val;
            // Used as the row bound only when there is no composition column.
            int rows = 0;
            List<string> colTC = null;
            List<string> colPC = null;
            List<string> colVC = null;
            List<string> colAcentric = null;
            List<string> colAF = null;
            List<string> colMW = null;
            List<string> colSp = null;
            List<string> colVS = null;
            List<string> colTB = null;
            List<string> colPC2 = null;
            List<string> colOA = null;
            List<string> colOB = null;
            List<string> colVo = null;
            List<string> colZ = null;
            // Without a selection, the data is taken as the full grid from GetFormFormattedData,
            // with indices 1 to 14 in the same column order.
            if (dataIn.selectedColumns == null)
            {
                colZ = dataIn.data[1];
                colTC = dataIn.data[2];
                colPC = dataIn.data[3];
                colVC = dataIn.data[4];
                colAcentric = dataIn.data[5];
                colMW = dataIn.data[6];
                colSp = dataIn.data[7];
                colVS = dataIn.data[8];
                colTB = dataIn.data[9];
                colPC2 = dataIn.data[10];
                colOA = dataIn.data[11];
                colOB = dataIn.data[12];
                colVo = dataIn.data[13];
                colAF = dataIn.data[14];
            }
            else
            {
                // With a selection, data[i] is the column whose grid index is selectedColumns[i].
                // For example, selectedColumns [2, 6] maps data[0] to TCrit and data[1] to MW. An
                // index of 0 or above 14 matches no case and is ignored.
                for (int i = 0; i < dataIn.selectedColumns.Count; i++)
                {
                    if (i == 0)
                    {
                        // The first supplied column's row count becomes the fallback bound.
                        rows = dataIn.data[i].Count;
                    }
                    switch (dataIn.selectedColumns[i])
                    {
                        case 1:
                            colZ = dataIn.data[i];
                            break;
                        case 2:
                            colTC = dataIn.data[i];
                            break;
                        case 3:
                            colPC = dataIn.data[i];
                            break;
                        case 4:
                            colVC = dataIn.data[i];
                            break;
                        case 5:
                            colAcentric = dataIn.data[i];
                            break;
                        case 6:
                            colMW = dataIn.data[i];
                            break;
                        case 7:
                            colSp = dataIn.data[i];
                            break;
                        case 8:
                            colVS = dataIn.data[i];
                            break;
                        case 9:
                            colTB = dataIn.data[i];
                            break;
                        case 10:
                            colPC2 = dataIn.data[i];
                            break;
                        case 11:
                            colOA = dataIn.data[i];
                            break;
                        case 12:
                            colOB = dataIn.data[i];
                            break;
                        case 13:
                            colVo = dataIn.data[i];
                            break;
                        case 14:
                            colAF = dataIn.data[i];
                            break;
                    }
                }
            }
            // The loop is bounded by the composition column when it is present. When
            // selectedColumns is given without column 1, the first supplied column bounds it.
            for (iComp = 0; iComp < (colZ != null ? colZ.Count : rows); iComp++)
            {
                // Rows past the object's component count are dropped rather than growing the
                // composition. For example, 7 rows against 5 components sets only rows 0 to 4.
                if (iComp >= NumComponents)
                {
                    break;
                }

                // TryParse assigns val in every case. The reset only gives the variable a definite
                // value before the first call.
                val = 0;
                if (colZ != null && double.TryParse(colZ[iComp], out val))
                {
                    set_Composition(iComp, val);
                }
                if (colAcentric != null && double.TryParse(colAcentric[iComp], out val))
                {
                    set_Acentric(iComp, val);
                }
                if (colMW != null && double.TryParse(colMW[iComp], out val))
                {
                    set_MW(iComp, val);
                }
                if (colSp != null && double.TryParse(colSp[iComp], out val))
                {
                    set_SpGrav(iComp, val);
                }
                if (colVS != null && double.TryParse(colVS[iComp], out val))
                {
                    set_VolShift(iComp, val);
                }
                if (colPC2 != null && double.TryParse(colPC2[iComp], out val))
                {
                    set_Parachor(iComp, val);
                }
                if (colOA != null && double.TryParse(colOA[iComp], out val))
                {
                    set_OmegaA(iComp, val);
                }
                if (colOB != null && double.TryParse(colOB[iComp], out val))
                {
                    set_OmegaB(iComp, val);
                }
                if (colAF != null && double.TryParse(colAF[iComp], out val))
                {
                    set_CostaldAF(iComp, val);
                }
                if (colTC != null && double.TryParse(colTC[iComp], out val))
                {
                    set_TCrit(iComp, val);
                }
                if (colPC != null && double.TryParse(colPC[iComp], out val))
                {
                    set_PCrit(iComp, val);
                }
                if (colVC != null && double.TryParse(colVC[iComp], out val))
                {
                    set_VCrit(iComp, val);
                }
                if (colTB != null && double.TryParse(colTB[iComp], out val))
                {
                    set_TBoil(iComp, val);
                }
                if (colVo != null && double.TryParse(colVo[iComp], out val))
                {
                    set_CostaldVolume(iComp, val);
                }
            }
        }
        /// <summary>
        /// Registers the single port that Execute reads as Ports[0]. Its type restricts connected
        /// objects to PxFlashCom.
        /// </summary>
        protected override void SetPorts()
        {
            Ports.Add(new ResolveObjPort(global::ResourceStrings.GetString(38650), typeof(PxFlashCom), 0, 1));
        }
        /// <summary>
        /// Only stores the flag. Nothing else among the methods here reads it.
        /// </summary>
        public override void SetUseUserUnits(bool set)
        {
            _useUserUnits = set;
        }
        /// <summary>
        /// Registers every unit variable this object uses with the supplied units table, and always
        /// returns 0. Each call passes an id, a second integer, a label string given twice, the
        /// constants 101u and 0u, and two numbers that differ per variable, for example -600 and
        /// 30000 for 12002, or 0.0001 and 50 for 12007. RslvConstants.LdNA fills those two numbers
        /// where no figures are given. The ids used by the grid columns and the WrkUnit attributes
        /// (12002, 12003, 12004, 12012, 12034, 12035, 12036) must stay registered here.
        /// </summary>
        public override int CreateUnitControls(PxUnits units)
        {
            units.CreateNewVar(12001u, 222, global::ResourceStrings.GetString(35319), global::ResourceStrings.GetString(35319), 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            units.CreateNewVar(12002u, 106, global::ResourceStrings.GetString(35273), global::ResourceStrings.GetString(35273), 101u, 0u, -600, 30000, -1);
            // The same string is used as both label arguments, here and in most calls below.
            string s = global::ResourceStrings.GetString(35282);
            units.CreateNewVar(12003u, 107, s, s, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            string text = global::ResourceStrings.GetString(35232);
            units.CreateNewVar(12004u, 122, text, text, 101u, 0u, 0, 1000000, 1);
            text = global::ResourceStrings.GetString(38487);
            units.CreateNewVar(12005u, 0, text, text, 101u, 0u, -1, 1000000, -1);
            text = global::ResourceStrings.GetString(35248);
            units.CreateNewVar(12006u, 0, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(35201);
            units.CreateNewVar(12007u, 0, text, text, 101u, 0u, 0.0001, 50, -1);
            text = global::ResourceStrings.GetString(38400);
            units.CreateNewVar(12008u, 0, text, text, 101u, 0u, -1000000, 1000000, -1);
            text = global::ResourceStrings.GetString(34926);
            units.CreateNewVar(12009u, 0, text, text, 101u, 0u, 0, 1, -1);
            text = global::ResourceStrings.GetString(34941);
            units.CreateNewVar(12010u, 5, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(34888);
            units.CreateNewVar(12011u, 6, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(34898);
            units.CreateNewVar(12012u, 180, text, text, 101u, 0u, -600, 20000, -1);
            text = global::ResourceStrings.GetString(34852);
            units.CreateNewVar(12026u, 26, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(34870);
            units.CreateNewVar(12013u, 2, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(34827);
            units.CreateNewVar(12014u, 50, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(34843);
            units.CreateNewVar(12015u, 0, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(34832);
            units.CreateNewVar(12018u, 7, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35048);
            units.CreateNewVar(12019u, 29, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35040);
            units.CreateNewVar(12027u, 226, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35063);
            units.CreateNewVar(12028u, 227, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35020);
            units.CreateNewVar(12029u, 228, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35011);
            units.CreateNewVar(12030u, 162, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(34988);
            units.CreateNewVar(12032u, 229, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35004);
            units.CreateNewVar(12025u, 196, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(34959);
            units.CreateNewVar(12033u, 5, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(34967);
            units.CreateNewVar(12034u, 6, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(35706);
            units.CreateNewVar(12043u, 5, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(35675);
            units.CreateNewVar(12042u, 6, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(35639);
            units.CreateNewVar(12036u, 26, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35586);
            units.CreateNewVar(12035u, 2, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35601);
            units.CreateNewVar(12037u, 227, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35837);
            units.CreateNewVar(12038u, 10, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35781);
            units.CreateNewVar(12039u, 25, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35757);
            units.CreateNewVar(12040u, 45, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35727);
            units.CreateNewVar(12041u, 258, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35729);
            units.CreateNewVar(12044u, 208, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35404);
            units.CreateNewVar(12045u, 208, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            // Unlike most calls, this one and the 12052 call pass two different resource strings
            // as the two labels.
            units.CreateNewVar(12050u, 11, global::ResourceStrings.GetString(35373), global::ResourceStrings.GetString(35341), 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35564);
            units.CreateNewVar(12051u, 11, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            units.CreateNewVar(12052u, 11, global::ResourceStrings.GetString(35575), global::ResourceStrings.GetString(35546), 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35516);
            units.CreateNewVar(12024u, 55, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35507);
            units.CreateNewVar(12054u, 151, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35486);
            units.CreateNewVar(12055u, 62, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36205);
            units.CreateNewVar(12056u, 208, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36208);
            units.CreateNewVar(12057u, 208, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36185);
            units.CreateNewVar(12058u, 0, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(36152);
            units.CreateNewVar(12059u, 0, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(36124);
            units.CreateNewVar(12060u, 228, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36324);
            units.CreateNewVar(12061u, 228, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36294);
            units.CreateNewVar(12031u, 92, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36305);
            units.CreateNewVar(12016u, 9, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36256);
            units.CreateNewVar(12017u, 8, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36273);
            units.CreateNewVar(12062u, 0, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36228);
            units.CreateNewVar(12020u, 56, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(36244);
            units.CreateNewVar(12021u, 57, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35943);
            units.CreateNewVar(12022u, 66, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35952);
            units.CreateNewVar(12023u, 179, text, text, 101u, 0u, RslvConstants.LdNA, RslvConstants.LdNA, -1);
            text = global::ResourceStrings.GetString(35930);
            units.CreateNewVar(12070u, 5, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(35879);
            units.CreateNewVar(12071u, 6, text, text, 101u, 0u, 0, 1000000, -1);
            // Ids 12075 and 12076 reuse the labels of 12010 and 12011 but are separate variables.
            text = global::ResourceStrings.GetString(34941);
            units.CreateNewVar(12075u, 5, text, text, 101u, 0u, 0, 1000000, -1);
            text = global::ResourceStrings.GetString(34888);
            units.CreateNewVar(12076u, 6, text, text, 101u, 0u, 0, 1000000, -1);
            return 0;
        }
        /// <summary>
        /// Runs at the start of each workflow run and resets the copy flag. It always reports 0.
        /// </summary>
        public override int StartOfRun(WrkResolveInterfaceStartRun data)
        {
            _isCopying = false;
            return 0;
        }
        /// <summary>
        /// Takes the object connected to the first incoming link of the port and copies it into
        /// this one. Any further links are ignored, and err is never set.
        /// </summary>
        public override int Execute(ref string err)
        {
            // With nothing connected this returns success and leaves the current composition
            // untouched.
            if (Ports[0].incoming.Count == 0)
            {
                return 0;
            }
            // A direct cast, so an output object of another type throws InvalidCastException
            // instead of being skipped.
            PxFlashCom aCom = (PxFlashCom)Ports[0].incoming[0].outObj;
            DeepCopy(aCom);
            return 0;
        }
        /// <summary>
        /// Returning null is the usual return for IXmlSerializable.GetSchema.
        /// </summary>
        public virtual XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Releases owned objects in a set order: the three result holders, the flash point, the
        /// component array, and finally the native data. Setting each field to null after disposing
        /// it makes a second call skip them.
        /// </summary>
        private void DisposeManagedData()
        {
            if (_FlashResultsShort != null)
            {
                _FlashResultsShort.Dispose();
                _FlashResultsShort = null;
            }
            if (_FlashResultsStd != null)
            {
                _FlashResultsStd.Dispose();
                _FlashResultsStd = null;
            }
            if (_FlashResults != null)
            {
                _FlashResults.Dispose();
                _FlashResults = null;
            }
            if (_FlashPt != null)
            {
                // The flash point is disposed only when its runtime type implements IDisposable.
                // Otherwise the reference is simply dropped.
                if (_FlashPt is IDisposable)
                {
                    (_FlashPt as IDisposable).Dispose();
                }
                _FlashPt = null;
            }
            if (compArray != null)
            {
                compArray = null;
            }
            // Runs on the managed path too, so Dispose(true) releases native data as well as
            // managed objects.
            DisposeUnmanagedData();
        }
        /// <summary>
        /// Workflow entry point that runs a flash toward a target GOR at temperature T. T is tagged
        /// with unit id 12034 and GOR with 12035, both registered in CreateUnitControls.
        /// </summary>
        [WrkMethodDescriptor("Create composition from a target GOR calculation", "ResolveMethod,IFMWFMethod", "This will take a composition and create a new composition by performing a target GOR calculation the input.This operation places the results in the FlashResults structure of the input object.", "EOSIN~The input EOS-PVT object against which the flash calculation will be performed.|EOSOut~The output EOS-PVT object containing the results of the target GOR calculation.|T~The temperature at which the calculation should be performed.|GOR~The target GOR of the calculation.|UseOriginal~Flag indicating whether the calculation starting point is the original composition or the current working composition.")]
        public static int EOSFlashTargetGOR(object EOSIn, object EOSOut, [WrkUnit(12034)]
 ResolveObjDouble T, [WrkUnit(12035)]
 ResolveObjDouble GOR, int UseOriginal)
        {
            // The false flag is the only difference from EOSFlashTargetCGR, which passes true.
            // EOSFlashTarget uses it to tell which target kind the value is. The ResolveObjDouble
            // arguments are converted to double by explicit cast.
            return EOSFlashTarget(EOSIn, EOSOut, (double)T, (double)GOR, false, UseOriginal);
        }
        /// <summary>
        /// Same as the GOR method, but the target is a CGR with unit id 12036.
        /// </summary>
        [WrkMethodDescriptor("Create composition from a target CGR calculation", "ResolveMethod,IFMWFMethod", "This will take a composition and create a new composition by performing a target CGR calculation the input.This operation places the results in the FlashResults structure of the input object.", "EOSIN~The input EOS-PVT object against which the flash calculation will be performed.|EOSOut~The output EOS-PVT object containing the results of the target CGR calculation.|T~The temperature at which the calculation should be performed.|CGR~The target CGR of the calculation.|UseOriginal~Flag indicating whether the calculation starting point is the original composition or the current working composition.")]
        public static int EOSFlashTargetCGR(object EOSIn, object EOSOut, [WrkUnit(12034)]
 ResolveObjDouble T, [WrkUnit(12036)]
 ResolveObjDouble CGR, int UseOriginal)
        {
            return EOSFlashTarget(EOSIn, EOSOut, (double)T, (double)CGR, true, UseOriginal);
        }
        /// <summary>
        /// Opens the composition editor and returns once it is closed.
        /// </summary>
        [WrkMethodDescriptor("View a composition (will block workflow execution until the screen is cleared", "ResolveMethod,IFMWFMethod", "This will pop up the user interface for the composition, allowing it to be viewed.\r\nThis should be used with care when the workflow is automated, as it will block the workflow execution.", "EOSIN~The input EOS-PVT object to view.")]
        public static void EOSView(PxFlashCom EOSIN)
        {
            // When the object is not interactive this throws at once instead of opening a screen
            // that would wait for input.
            if (!EOSIN.IsInteractive)
            {
                throw new Exception(global::ResourceStrings.GetString(36627));
            }
            // Passes a zero window handle as the first argument to Edit.
            EOSIN.Edit(IntPtr.Zero, true);
            return;
        }
        /// <summary>
        /// Linear search by component name that returns the first matching index, or -1 when
        /// nothing matches or there are no components. string.CompareTo is a culture-aware
        /// comparison, so equality here follows current-culture rules rather than ordinal byte
        /// equality.
        /// </summary>
        public int GetComponentIndex(string comp)
        {
            int j;
            for (j = 0; j < NumComponents; j++)
            {
                if (get_CompName(j).CompareTo(comp) == 0)
                {
                    return j;
                }
            }
            return -1;
        }
        /// <summary>
        /// Read-only views over the result fields. They are null before the fields are assigned and
        /// after DisposeManagedData. The type converters control how each one appears in a property
        /// grid.
        /// </summary>
        [Browsable(true)]
        [Category("FlashPt")]
        [TypeConverter(typeof(PxFlashPtConverter))]
        [Description("The P,T of the last flash calculation")]
        public PxFlashPt FlashPt
        {
            get
            {
                return _FlashPt;
            }
        }
        [Browsable(true)]
        [Category("Results")]
        [TypeConverter(typeof(PxFlashResultsShortConverter))]
        [Description("Results of a preceding flash and fugacities calculation")]
        public PxFlashResultsShort FlashResultsShort
        {
            get
            {
                return _FlashResultsShort;
            }
        }
        [Browsable(true)]
        [Category("Results")]
        [TypeConverter(typeof(PxFlashResultsStdConverter))]
        [Description("Results of a preceding flash calculation to surface")]
        public PxFlashResultsStd FlashResultsStd
        {
            get
            {
                return _FlashResultsStd;
            }
        }
        [Browsable(true)]
        [Category("Results")]
        [TypeConverter(typeof(PxFlashResultsConverter))]
        [Description("Results of a preceding flash calculation (P,T)")]
        public PxFlashResults FlashResults
        {
            get
            {
                return _FlashResults;
            }
        }
        /// <summary>
        /// Returns true only when this assembly and the assembly that called the method carry
        /// identical, non-empty public keys. An unsigned assembly has an empty key, so it always
        /// yields false, as does any difference in length. For example, two identical 160-byte keys
        /// pass the loop and return true, while one differing byte returns false at that index. The
        /// return value is marshalled as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool HasMatchingPublicKey()
        {
            byte[] publicKey = GetType().Assembly.GetName().GetPublicKey();
            byte[] publicKey2 = Assembly.GetCallingAssembly().GetName().GetPublicKey();
            int num = publicKey.Length;
            bool result;
            if (num == publicKey2.Length && num != 0)
            {
                int i = 0;
                int num2 = num;
                while (i < num2)
                {
                    if (publicKey[i] != publicKey2[i])
                    {
                        result = false;
                        return result;
                    }
                    i++;
                }
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Standard dispose pattern. The disposing path goes through DisposeManagedData, which ends
        /// by releasing native data. The finalizer path releases only native data, because the
        /// managed result objects may already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeManagedData();
            }
            else
            {
                DisposeUnmanagedData();
            }
        }
        /// <summary>
        /// After an explicit dispose, SuppressFinalize stops the finalizer from running a second
        /// release of the native data.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only if Dispose() was never called, and frees native data alone.
        /// </summary>
        ~PxFlashCom()
        {
            Dispose(false);
        }
    }
}
