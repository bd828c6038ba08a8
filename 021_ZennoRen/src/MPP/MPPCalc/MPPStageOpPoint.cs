using System;
using System.Text;
using System.Linq.Expressions;
using System.Reflection;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// A class for managing one (stage) operating (Calculation) point.
    /// </summary>
    internal class MPPStageOpPoint : MPPOpPointBase
    {
        private MPPOpPointType m_OpPointType;
        private Int32 m_StageSequenceNo;
        private PcfPumpStage m_PumpStage;

        /// <summary>
        /// Constructor of a pump stage operating point.
        /// </summary>
        /// <param name="opPointType"></param>
        public MPPStageOpPoint(MPPOpPointType opPointType)
        {
            // The type is set through the property so that any later logic added to the setter
            // also runs at construction.
            OpPointType = opPointType;
        }

        public MPPOpPointType OpPointType
        {
            get { return m_OpPointType; }
            set { m_OpPointType = value; }
        }

        /// <summary>
        /// ClearData
        /// </summary>
        public void ClearData()
        {
            base.ClearData();
        }

        /// <summary>
        /// The sequence number of the stage.
        /// </summary>
        /// <value>The stage sequence no.</value>
        public Int32 StageSequenceNo
        {
            get { return m_StageSequenceNo; }
            set { m_StageSequenceNo = value; }
        }

        /// <summary>
        /// The pump stage object of this operating point.
        /// </summary>
        /// <value>The pump stage.</value>
        public PcfPumpStage PumpStage
        {
            get { return m_PumpStage; }
            set { m_PumpStage = value; }
        }

        /// <summary>
        /// The maximum allowed pressure rise of the stage.
        /// </summary>
        /// <value>The max stage press rise allowed.</value>
        public Double MaxStagePressRiseAllowed
        {
            get
            {
                // Zero here means no limit is known, and IsMaxStagePressRiseExceeded treats that
                // as never exceeded.
                if (PumpStage == null) return 0d;
                return PumpStage.StageImpeller.MaxStagePressRiseAllowedApplied;
            }
        }

        /// <summary>
        /// Is the pressure rise of this stage greater than the maximum allowed?
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is max stage press rise exceeded; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsMaxStagePressRiseExceeded
        {
            get
            {
                // The negated comparison is written so that zero, negative and NaN limits all
                // count as no limit; a plain "<= 0" check would let NaN through.
                if (!(MaxStagePressRiseAllowed > 0d)) return false;
                return PressRise > MaxStagePressRiseAllowed;
            }
        }

        /// <summary>
        /// Gets the stage data table value defs.
        /// </summary>
        /// <returns>A vector of value definitions.</returns>
        new public static String[] GetStageDataTableValueDefs()
        {
            StringBuilder sb = new StringBuilder(200);
            // Each definition is a "key=value;" list, and entries are joined with '|' so that the
            // final Split gives one string per table column.
            sb.AppendFormat("Caption=Stage No.; MemberName={0}; UnitSign=[-];ValueHAlign=0|",
                LinqLib.GetName<MPPStageOpPoint>(p => p.StageSequenceNo));
            // Member names are taken from lambdas, so renaming a property keeps the MemberName in
            // step; the reflection lookup in pMkValueDefStr depends on this.
            sb.AppendFormat("Caption=Impeller; MemberName={0}; UnitSign=[-];ValueHAlign=0|",
                LinqLib.GetName<MPPStageOpPoint>(p => p.StageImpellerName));
            sb.AppendFormat("Caption=Tot.Flow Stage-Inlet; MemberName={0}; ValueHAlign=1; UnitGroupName={1}|",
                LinqLib.GetName<MPPStageOpPoint>(p => p.VolFlowMultiPhaseInlet), UnitGroupName.VolumeFlow);
            // ValueRound is passed as the decimals argument to ConvLib.MkString; the negative
            // values are used as they stand.
            sb.AppendFormat("Caption=Ec (**); MemberName={0}; UnitSign=[-]; ValueRound=-3;ValueHAlign=1|",
                LinqLib.GetName<MPPStageOpPoint>(p => p.EcFactorCorrected));
            sb.AppendFormat("Caption=Eeta (**); MemberName={0}; UnitSign=[-]; ValueRound=-3;ValueHAlign=1|",
                LinqLib.GetName<MPPStageOpPoint>(p => p.EetaFactorCorrected));
            sb.AppendFormat("Caption=QT/QTR Stage-Inlet; MemberName={0}; UnitSign=[-]; ValueRound=-2;ValueHAlign=1|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.QtQtrInlet));
            sb.AppendFormat("Caption=Pressure Stage-Inlet; MemberName={0}; ValueHAlign=1; UnitGroupName={1}|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.PressInlet), UnitGroupName.Pressure);
            sb.AppendFormat("Caption=Pressure Rise Stage; MemberName={0}; ValueHAlign=1; UnitGroupName={1}|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.PressRise), UnitGroupName.Pressure);
            sb.AppendFormat("Caption=GLR Stage-Inlet; MemberName={0}; UnitSign=[-]; ValueRound=-2;ValueHAlign=1|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.GLRInlet));
            sb.AppendFormat("Caption=Psi SPL; MemberName={0}; UnitSign=[-]; ValueRound=-3;ValueHAlign=1|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.PsiLA));
            sb.AppendFormat("Caption=Eta SPL; MemberName={0}; ValueHAlign=1; UnitGroupName={1}|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.EtaLA), UnitGroupName.PumpEfficiency);
            sb.AppendFormat("Caption=Req. Power Stages; MemberName={0}; ValueHAlign=1; UnitGroupName={1}|",
               LinqLib.GetName<MPPStageOpPoint>(p => p.PowerRequiredHydraulic), UnitGroupName.PumpPower);
            // The last entry has no trailing '|', so Split yields no empty extra column; adding an
            // entry after it needs a separator.
            sb.AppendFormat("Caption=Temp. Stage-Outlet; MemberName={0}; ValueHAlign=1; UnitGroupName={1}",
               LinqLib.GetName<MPPStageOpPoint>(p => p.TempOutlet), UnitGroupName.FluidTemperature);
            return sb.ToString().Split(new Char[] { '|' });
        }

        /// <summary>
        /// Mks the stage data table headers.
        /// </summary>
        /// <param name="unitConfig">The unit config.</param>
        /// <param name="headerUnits">The header units.</param>
        /// <param name="colValueHAlign">The col value H align.</param>
        /// <returns>A vector of string objects.</returns>
        public static String[] MkStageDataTableHeaders(UnitConfig unitConfig, ref String[] headerUnits, ref Int32[] colValueHAlign)
        {
            // Headers, units and alignments are all built from the same definition list, which
            // keeps their column order equal to MkStageDataTableValues.
            String[] valueDef = GetStageDataTableValueDefs();
            String[] headers = new String[valueDef.Length];
            headerUnits = new String[valueDef.Length];
            colValueHAlign = new Int32[valueDef.Length];

            for (Int32 i = 0; i < valueDef.Length; i++)
            {
                headers[i] = ListLib.GetValS(valueDef[i], "Caption", "???");

                // When a unit group is given, the header shows the active unit from unitConfig,
                // and any UnitSign entry is ignored; otherwise the fixed UnitSign is used.
                UnitGroupName ugn = UnitGroupName.FromString(ListLib.GetValS(valueDef[i], "UnitGroupName", ""));
                if (!ugn.IsEmpty)
                    headerUnits[i] = unitConfig.GetActiveUnit(ugn).UnitSignTextB;
                else
                    headerUnits[i] = ListLib.GetValS(valueDef[i], "UnitSign", "");

                // When ValueHAlign is missing, -1 is stored for that column.
                colValueHAlign[i] = ListLib.GetValS(valueDef[i], "ValueHAlign", -1);
            }
            return headers;
        }

        /// <summary>
        /// Extracts all values from an operating point as defined in the value definition string.
        /// </summary>
        /// <param name="unitConfig">The unit config.</param>
        /// <returns>A vector of string objects representing the values of the OpPoint.</returns>
        /// <remarks>Members handled are of type Double and Integer.</remarks>
        /// <exception cref="UnitSystemException">
        /// </exception>
        public String[] MkStageDataTableValues(UnitConfig unitConfig)
        {
            Boolean isWarning = false;
            String propertyName = "";
            String[] valueDef = GetStageDataTableValueDefs();
            String[] values = new String[valueDef.Length];

            for (Int32 i = 0; i < valueDef.Length; i++)
            {
                // Every column is formatted before the warning check, so a conversion failure
                // throws before any marker is added.
                values[i] = pMkValueDefStr(unitConfig, valueDef[i]);
                propertyName = ListLib.GetValS(valueDef[i], "MemberName", "");
                // The check runs on the column whose member is PressRise, compared without regard
                // to case, so removing that column from the definitions also removes the warning
                // marker.
                if ((String.Compare(propertyName, "PressRise", true) == 0)
                  && (PumpStage != null) && (PressRise > PumpStage.StageImpeller.MaxStagePressRiseAllowedApplied))
                {
                    isWarning = true;
                }
            }
            // add marker to indicate too high pressure rise
            if (isWarning) values[0] = String.Format("* {0}", values[0]);
            return values;
        }

        // ===============
        // Private methods
        // ===============

        private String pMkValueDefStr(UnitConfig unitConfig, String valueDef)
        {
            try
            {
                String propertyName = ListLib.GetValS(valueDef, "MemberName", "");
                // The member is looked up on the runtime type, so members of a derived class are
                // found as well.
                MemberInfo mInfo = ReflectionLib.GetMemberInfo(GetType(), propertyName, true);
                Object val = ReflectionLib.GetMemberValue(this, mInfo);
                Type propType = ReflectionLib.GetMemberType(mInfo);
                // Double values are converted to the active unit when a UnitGroupName is given;
                // otherwise a linear ValueFact/ValueShift mapping is applied. For example, 2.5
                // with factor 100 and shift 0 gives 250.
                if (propType.Equals(typeof(Double)))
                {
                    Double valN = Convert.ToDouble(val);
                    UnitGroupName ugn = UnitGroupName.FromString(ListLib.GetValS(valueDef, "UnitGroupName", ""));
                    if (!ugn.IsEmpty)
                        // handle as VALUE in target units
                        return unitConfig.GetActiveUnitSetting(ugn).ToString(valN);
                    else
                    {
                        // handle as VALUE = ValueN  * Factor + Shift
                        Double factor = ListLib.GetValS(valueDef, "ValueFact", 1.0);
                        Double shift = ListLib.GetValS(valueDef, "ValueShift", 0.0);
                        Int32 decimals = ListLib.GetValS(valueDef, "ValueRound", -1);
                        return ConvLib.MkString((valN * factor) + shift, decimals);
                    }
                }
                else if (propType.Equals(typeof(Int32))) return val.ToString();
                else
                    return val.ToString();
            }
            catch (UnitSystemException) { throw; }
            catch (System.Exception exc) { throw new UnitSystemException(exc); }
        }

        /// <summary>
        /// The impeller name of this Stage.
        /// </summary>
        /// <value>The name of the stage impeller.</value>
        public String StageImpellerName
        {
            get
            {
                // "None" is shown when there is no stage or no impeller, so the table and the
                // debug text never fail on a null.
                return (PumpStage == null || PumpStage.StageImpeller == null) ? "None" : PumpStage.StageImpeller.DisplayTitle;
            }
        }
        /// <summary>
        /// EtaMultiPhase
        /// </summary>
        public Double EtaMultiPhase
        {
            get
            {
                // If the required power is zero, negative or NaN, the efficiency is 0 rather than
                // a division result such as infinity or NaN.
                if (!(PowerRequiredHydraulic > 0d)) return 0.0;
                return (PowerUsefulHydraulic / PowerRequiredHydraulic);
            }
        }

        /// <summary>
        /// Gets the debug string.
        /// </summary>
        /// <value>The debug string.</value>
        public String DebugString
        {
            get
            {
                StringBuilder sb = new StringBuilder(80);

                sb.AppendFormat("OpPoint Stage[{0}]: ", StageSequenceNo);
                sb.AppendFormat("{0}; ", StageImpellerName);
                sb.AppendFormat("PhiLA = {0}; ", PhiLA);
                sb.AppendFormat("PsiLA = {0}; ", PsiLA);
                sb.AppendFormat("EtaLA = {0}; ", EtaLA);
                sb.AppendFormat("PressureInlet = {0}; ", PressInlet);
                sb.AppendFormat("PressureOutlet = {0}; ", PressOutlet);
                sb.AppendFormat("PressRise = {0}; ", PressRise);
                sb.AppendFormat("PowerRequired = {0}", PowerRequiredHydraulic);
                return sb.ToString();
            }
        }
    }
}
