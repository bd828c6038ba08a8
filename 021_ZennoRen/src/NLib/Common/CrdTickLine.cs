/*
 * Holds the settings of one set of axis ticks and draws such a set with GDI+ lines. The settings
 * are spacing in millimetres and in unit values, tick length, pen width, alignment and a
 * logarithmic pattern. The tick type doubles as the collection key, so Key and TickLineType read
 * and write the same field, and CloneShallow copies every setting under a new key. ToXml and
 * FromXml hand the object to XmlLib and wrap any foreign exception in a CrdSystemException. The
 * static Draw builds the list of tick values for a range, either from the log pattern or from a
 * fixed step, then maps each value to a position along the tick path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace ZennoRen.NLib.Common
{
    internal class CrdTickLine : GraphicsBase, ICollectionBaseTKey<TickLineType>, IXmlIO
    {
        /// <summary>
        /// Sets only the type, the two steps, length, pen width and alignment. LogScalingPattern,
        /// FirstTickUnitVal and InsertSubIntervals keep their default values until set through
        /// their own setters, and DrawEndTick stays true.
        /// </summary>
        public CrdTickLine(TickLineType tickLineType, float tickStepMM, double tickStepUnitVal, float tickLengthMM, float tickPenWidthMM, ShapeAlignment alignmentToAx)
        {
            this.TickLineType = tickLineType;
            this.TickStepMM = tickStepMM;
            this.TickStepUnitVal = tickStepUnitVal;
            this.TickLengthMM = tickLengthMM;
            this.TickPenWidthMM = tickPenWidthMM;
            this.AlignmentToAx = alignmentToAx;
        }

        #region Properties

        private TickLineType m_TickLineType;

        /// <summary>
        /// Key is the ICollectionBaseTKey member and shares m_TickLineType with TickLineType, so
        /// changing either one changes the key under which a collection holds this line.
        /// </summary>
        public TickLineType Key
        {
            get { return m_TickLineType; }
            set { m_TickLineType = value; }
        }

        [Persist(IsXmlAttribute = true)]
        public TickLineType TickLineType
        {
            get { return Key; }
            set { Key = value; }
        }

        private float m_TickStepMM;

        [Persist(IsXmlAttribute = true)]
        public float TickStepMM
        {
            get { return m_TickStepMM; }
            internal set { m_TickStepMM = value; }
        }

        private double m_TickStepUnitVal;

        [Persist(IsXmlAttribute = true)]
        public double TickStepUnitVal
        {
            get { return m_TickStepUnitVal; }
            internal set { m_TickStepUnitVal = value; }
        }

        public LogScalingPattern m_LogScalingPattern;

        [Persist(IsXmlAttribute = true)]
        public LogScalingPattern LogScalingPattern
        {
            get { return m_LogScalingPattern; }
            internal set { m_LogScalingPattern = value; }
        }

        /// <summary>
        /// Rebuilt on every read: the string value attached to the current LogScalingPattern member
        /// is fetched through EnumLib and parsed by ConvLib as a ';'-separated numeric list, which
        /// Draw passes on for logarithmic axes.
        /// </summary>
        public List<double> LogScalingPatternList
        {
            get
            {
                string tickStepValStr = EnumLib.GetStringValue(this.LogScalingPattern);
                return ConvLib.ParseNumericList(tickStepValStr, ';', true, false);
            }
        }

        private float m_TickLengthMM;

        [Persist(IsXmlAttribute = true)]
        public float TickLengthMM
        {
            get { return m_TickLengthMM; }
            set { m_TickLengthMM = value; }
        }

        private ShapeAlignment m_AlignmentToAx = ShapeAlignment.Bottom;

        [Persist(IsXmlAttribute = true)]
        public ShapeAlignment AlignmentToAx
        {
            get { return m_AlignmentToAx; }
            set { m_AlignmentToAx = value; }
        }

        private float m_TickPenWidthMM;

        [Persist(IsXmlAttribute = true)]
        public float TickPenWidthMM
        {
            get { return m_TickPenWidthMM; }
            set { m_TickPenWidthMM = value; }
        }

        /// <summary>
        /// Unit value of the first tick on a non-logarithmic axis. Draw starts its step list here
        /// rather than at minUnitVal, while tick positions are still measured from minUnitVal.
        /// Unlike the step settings above, it carries no Persist attribute.
        /// </summary>
        private double m_FirstTickUnitVal;

        public double FirstTickUnitVal
        {
            get { return m_FirstTickUnitVal; }
            internal set { m_FirstTickUnitVal = value; }
        }

        /// <summary>
        /// Starts as true; Draw takes its own drawEndTick argument and does not read this property.
        /// </summary>
        private bool m_DrawEndTick = true;

        internal bool DrawEndTick
        {
            get { return m_DrawEndTick; }
            set { m_DrawEndTick = value; }
        }

        /// <summary>
        /// Passed only to the logarithmic value-list builder; the fixed-step path in Draw ignores
        /// it.
        /// </summary>
        private bool m_InsertSubIntervals;

        public bool InsertSubIntervals
        {
            get { return m_InsertSubIntervals; }
            set { m_InsertSubIntervals = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every field, including those inherited from GraphicsBase, so the
        /// clone differs only in its key; any reference-type fields end up shared between the two
        /// objects.
        /// </summary>
        public CrdTickLine CloneShallow(TickLineType tickLineType)
        {
            CrdTickLine clone = (CrdTickLine)this.MemberwiseClone();
            clone.Key = tickLineType;

            return clone;
        }

        #endregion Properties

        #region Object overrides

        public override string ToString()
        {
            // Step in millimetres is shown with one decimal and the unit step with four, using the
            // current culture; for example 5 and 0.25 give "TickStepMM=5.0;
            // TickStepUnitVal=0.2500".
            return string.Format("{0} (TickStepMM={1}; TickStepUnitVal={2})", this.TickLineType, this.TickStepMM.ToString("#0.0"), this.TickStepUnitVal.ToString("#0.0000"));
        }

        #endregion Object overrides

        #region IXmlIO Members

        public void ToXml(XmlElement xElement)
        {
            // A CrdSystemException passes through unchanged so it is not wrapped twice; any other
            // exception is wrapped, so callers only need to catch the one type.
            try
            {
                XmlLib.WriteObjectToXmlElement(this, xElement);
            }
            catch (CrdSystemException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new CrdSystemException(ex);
            }
        }

        public void FromXml(XmlElement xElement)
        {
            // A null element leaves the object unchanged and raises no error.
            if (xElement == null)
                return;

            try
            {
                XmlLib.InitObjectFromXmlElement(this, xElement);
            }
            catch (CrdSystemException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new CrdSystemException(ex);
            }
        }

        #endregion IXmlIO Members

        #region Methods

        /// <summary>
        /// Caller owns gfx and pen, and supplies tickLength and mmPerUnitVal directly rather than
        /// having them read from TickLengthMM or derived from tickPathLength. Returns false only
        /// when no value list could be built, with errInfo handed to the builder. Otherwise it
        /// returns true, also for an orientation that is neither Horizontal nor Vertical, in which
        /// case nothing is drawn.
        /// </summary>
        public static bool Draw(Graphics gfx, CrdTickLine tickLine, Pen pen, float startPosX, float startPosY, float tickPathLength, ShapeOrientation orientation, double minUnitVal, double maxUnitVal, double mmPerUnitVal, ScalingPatternType scalingPatternType, float tickLength, bool drawExtraStartTick, bool drawEndTick, ErrorInfo errInfo)
        {
            CrdUnitValList unitValList;

            // Logarithmic axes take their values from minUnitVal, maxUnitVal and the pattern list;
            // every other scaling type steps by TickStepUnitVal from FirstTickUnitVal up to
            // maxUnitVal.
            if (scalingPatternType == ScalingPatternType.Logarithmic)
                unitValList = CrdSystem.CreateCrdUnitValList_ByLogScalingPattern(minUnitVal, maxUnitVal, tickLine.LogScalingPatternList, tickLine.InsertSubIntervals, errInfo);
            else
                unitValList = CrdSystem.CreateCrdUnitValList_ByUnitValStep(tickLine.FirstTickUnitVal, maxUnitVal, tickLine.TickStepUnitVal, errInfo);
            
            if (unitValList == null)
                return false;

            List<double> unitValues = unitValList.AllUnitValues;

            // On a horizontal path each tick is a vertical segment from startPosY to startPosY +
            // tickLength, and positions move right as the value grows.
            if (orientation == ShapeOrientation.Horizontal)
            {
                // The extra start tick sits at startPosX whatever the value list contains.
                if (drawExtraStartTick)
                    gfx.DrawLine(pen, startPosX, startPosY, startPosX, startPosY + tickLength);

                if (scalingPatternType == ScalingPatternType.Logarithmic)
                {
                    double maxMinRatio = maxUnitVal / minUnitVal;

                    foreach (double unitVal in unitValues)
                    {
                        double Landa = (double)unitVal;
                        double L_i = Landa / minUnitVal;
                        // Position is the log fraction of the range times the path length; for
                        // example with min 1, max 1000 and value 10: L_i = 10, log10(10) /
                        // log10(1000) = 1/3, so on a 90 mm path the tick lands 30 mm from the
                        // start.
                        float pathPos = (float)(Math.Log10(L_i) / Math.Log10(maxMinRatio)) * tickPathLength;
                        float tickPosX = startPosX + pathPos;
                        gfx.DrawLine(pen, tickPosX, startPosY, tickPosX, startPosY + tickLength);
                    }
                }
                else
                {
                    foreach (double unitVal in unitValues)
                    {
                        double currTickVal = (double)unitVal;
                        // Linear position is the offset from minUnitVal scaled by mmPerUnitVal;
                        // for example with min 0, value 2.5 and 4 mm per unit the tick lands 10 mm
                        // right of startPosX.
                        float tickPosX = startPosX + (float)((currTickVal - minUnitVal) * mmPerUnitVal);
                        gfx.DrawLine(pen, tickPosX, startPosY, tickPosX, startPosY + tickLength);
                    }
                }

                // The end tick is placed at the path end independently of the value list, so a
                // value equal to maxUnitVal is drawn a second time on the same spot.
                if (drawEndTick)
                    gfx.DrawLine(pen, startPosX + tickPathLength, startPosY, startPosX + tickPathLength, startPosY + tickLength);
            }
            else if (orientation == ShapeOrientation.Vertical)
            {
                // On a vertical path each tick is a horizontal segment reaching tickLength to the
                // right of startPosX. Values grow toward larger Y, which in default GDI+
                // coordinates is downward unless the caller's transform changes that.
                if (drawExtraStartTick)
                    gfx.DrawLine(pen, startPosX, startPosY, startPosX + tickLength, startPosY);

                if (scalingPatternType == ScalingPatternType.Logarithmic)
                {
                    double maxMinRatio = maxUnitVal / minUnitVal;

                    foreach (double unitVal in unitValues)
                    {
                        double Landa = (double)unitVal;
                        double L_i = Landa / minUnitVal;
                        // Same log mapping as the horizontal case, applied to Y; with min 1, max
                        // 100 and value 10 the tick sits halfway along the path.
                        float pathPos = (float)(Math.Log10(L_i) / Math.Log10(maxMinRatio)) * tickPathLength;
                        float tickPosY = startPosY + pathPos;
                        gfx.DrawLine(pen, startPosX, tickPosY, startPosX + tickLength, tickPosY);
                    }
                }
                else
                {
                    foreach (double unitVal in unitValues)
                    {
                        double currTickVal = (double)unitVal;
                        // Same linear mapping as the horizontal case, applied to Y and measured
                        // from minUnitVal, not from FirstTickUnitVal.
                        float tickPosY = startPosY + (float)((currTickVal - minUnitVal) * mmPerUnitVal);
                        gfx.DrawLine(pen, startPosX, tickPosY, startPosX + tickLength, tickPosY);
                    }
                }

                if (drawEndTick)
                    gfx.DrawLine(pen, startPosX, startPosY + tickPathLength, startPosX + tickLength, startPosY + tickPathLength);
            }

            return true;
        }

        #endregion Methods
    }
}
