namespace ZennoRen.PCF.Common
{
    using System.Collections.Generic;
    using ZennoRen.NLib.Common;

    /// <summary>
    /// Represents a system curve intersection.
    /// </summary>
    internal class PcfSystemCurveIntersection : PcfBase
    {
        // Private fields
        private int m_IntersectCurveSetNo = 0;
        /// <summary>
        /// Stays empty until a curve set is intersected; GetSystemCurveIntersections copies the
        /// curve set's ObjectName here.
        /// </summary>
        private string m_IntersectCurveSetName = "";

        /// <summary>
        /// Zero until set from the intersected curve set; FlowPerPump is FlowTotal divided by this
        /// count.
        /// </summary>
        private int m_ParallelPumpNumber = 0;
        /// <summary>
        /// Derived as FlowTotal / ParallelPumpNumber, e.g. 120 total with 3 pumps gives 40 per
        /// pump.
        /// </summary>
        private double m_FlowPerPump;
        private double m_FlowTotal;
        private double m_Head;
        /// <summary>
        /// Power, Efficiency, Npsh3 and FlowStar hold NaN when the curve set has no matching point,
        /// and CreateDataTreeNode then leaves them out.
        /// </summary>
        private double m_Power;
        private double m_Efficiency;
        private double m_Npsh3;
        /// <summary>
        /// Total flow divided by the curve set's BEP flow, e.g. 90 / 100 gives 0.9; NaN when the
        /// BEP flow is not positive.
        /// </summary>
        private double m_FlowStar;

        /// <summary>
        /// Creates a new instance of the <see cref="PcfSystemCurveIntersection"/> class.
        /// </summary>
        public PcfSystemCurveIntersection()
        {
        }

        /// <summary>
        /// Gets or sets the <i>intersection</i> curve set number.
        /// </summary>
        public int IntersectCurveSetNo
        {
            get
            {
                // return
                return this.m_IntersectCurveSetNo;
            }

            set
            {
                // check and set
                this.m_IntersectCurveSetNo = value;
            }
        }

        /// <summary>
        /// Gets or sets the <i>intersection</i> the curve set name.
        /// </summary>
        public string IntersectCurveSetName
        {
            get
            {
                // return
                return this.m_IntersectCurveSetName;
            }

            set
            {
                // check and set
                this.m_IntersectCurveSetName = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpCurveSet.ParallelPumpNumber"/> integer value.
        /// </summary>
        public int ParallelPumpNumber
        {
            get
            {
                // return
                return this.m_ParallelPumpNumber;
            }

            set
            {
                // check and set
                this.m_ParallelPumpNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpSpecificPoint.X"/> number, related to
        /// number of parallel pumps. Unit: m3/h, l/s or USGPM.
        /// </summary>
        public double FlowPerPump
        {
            get
            {
                // return
                return this.m_FlowPerPump;
            }

            set
            {
                // check and set
                this.m_FlowPerPump = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpSpecificPoint.X"/> number, which demonstrates the
        /// flow for all parallel pumps. Unit: m3/h, l/s or USGPM.
        /// </summary>
        public double FlowTotal
        {
            get
            {
                // return
                return this.m_FlowTotal;
            }

            set
            {
                // check and set
                this.m_FlowTotal = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpSpecificPoint.Y"/> Head number. Unit: m or feet.
        /// </summary>
        public double Head
        {
            get
            {
                // return
                return this.m_Head;
            }

            set
            {
                // check and set
                this.m_Head = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpSpecificPoint.Y"/> Power number. Unit: kw or hp.
        /// </summary>
        public double Power
        {
            get
            {
                // return
                return this.m_Power;
            }

            set
            {
                // check and set
                this.m_Power = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpSpecificPoint.Y"/> Efficiency number. Unit: %.
        /// </summary>
        public double Efficiency
        {
            get
            {
                // return
                return this.m_Efficiency;
            }

            set
            {
                // check and set
                this.m_Efficiency = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PcfPumpSpecificPoint.Y"/> Npsh3 number. Unit: m or feet.
        /// </summary>
        public double Npsh3
        {
            get
            {
                // return
                return this.m_Npsh3;
            }

            set
            {
                // check and set
                this.m_Npsh3 = value;
            }
        }

        /// <summary>
        /// Gets or sets a relative number which demonstrates the proximity of the system curve
        /// intersection to the BEP flow of the pump. This number has no unit.
        /// </summary>
        public double FlowStar
        {
            get
            {
                // return
                return this.m_FlowStar;
            }

            set
            {
                // check and set
                this.m_FlowStar = value;
            }
        }

        /// <summary>
        /// Creates and returns a new <see cref="PcfDataTreeNode"/> object.
        /// </summary>
        /// <param name="treeNodeName">The text to be displayed in the tree.</param>
        /// <param name="curveName">The name of the system curve.</param>
        /// <param name="includeDataItems">A value indicating whether the node should include data items or not.</param>
        /// <param name="curveSequenceNo">The sequence number of the system curve</param>
        /// <returns></returns>
        public PcfDataTreeNode CreateDataTreeNode(string treeNodeName, string curveName, bool includeDataItems, int curveSequenceNo)
        {
            // local variables
            PcfDataTreeNode tn = new PcfDataTreeNode(treeNodeName);

            // set properties
            tn.ObjectKey = this.Key;
            // The tree node carries the key, category and identity so it can be linked back to
            // this intersection.
            tn.ObjectCategory = this.ObjectCategory;
            tn.ObjectIdentity = this.GetObjectIdentity();

            // process
            if (includeDataItems)
            {
                // local variables
                PcfDataItemAttribute dia = null;
                PcfDataItem di = null;

                // Curve name
                dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_CurveName", curveSequenceNo));
                // The item names embed the system curve sequence number, and below also the curve
                // set number, so several curves and curve sets give distinct names such as
                // "Crv2_Head_CS1".
                di = new PcfDataItem(curveName, dia.ValueName, dia);
                tn.DataItems.Add(di);


                // Parallel running pumps
                dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_ParallelPumpNumber_CS{1}", curveSequenceNo, this.IntersectCurveSetNo));
                // Parallel pump number, flows and head are always written; only the values below
                // can be missing.
                di = new PcfDataItem(this.ParallelPumpNumber, dia.ValueName, dia);
                tn.DataItems.Add(di);

                // Flow per pump
                dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_FlowPerPump_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "Flow per pump at operating point of system curve intersection");
                // The unit group key lets the flow be shown in the configured flow unit (m3/h, l/s
                // or USGPM).
                dia.UnitGroupNameKey = "PumpFlow";
                di = new PcfDataItem(this.FlowPerPump, dia.ValueName, dia);
                tn.DataItems.Add(di);

                // Flow
                dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_FlowTotal_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "Flow of all parallel running pumps at operating point of system curve intersection");
                dia.UnitGroupNameKey = "PumpFlow";
                di = new PcfDataItem(this.FlowTotal, dia.ValueName, dia);
                tn.DataItems.Add(di);

                // Head
                dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_Head_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "Head at operating point of system curve intersection");
                dia.UnitGroupNameKey = "PumpHead";
                di = new PcfDataItem(this.Head, dia.ValueName, dia);
                tn.DataItems.Add(di);

                // Power
                if (!double.IsNaN(this.Power))
                {
                    // Skipped when NaN, which marks a power curve with no point on this system
                    // curve.
                    dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_Power_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "Power at operating point of system curve intersection");
                    dia.UnitGroupNameKey = "PumpPower";
                    di = new PcfDataItem(this.Power, dia.ValueName, dia);
                    tn.DataItems.Add(di);
                }

                // Efficiency
                if (!double.IsNaN(this.Efficiency))
                {
                    dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_Efficiency_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "Efficiency at operating point of system curve intersection");
                    dia.UnitGroupNameKey = "PumpEfficiency";
                    di = new PcfDataItem(this.Efficiency, dia.ValueName, dia);
                    tn.DataItems.Add(di);
                }

                // Npsh3
                if (!double.IsNaN(this.Npsh3))
                {
                    dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_Npsh3_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "NPSH 3% at operating point of system curve intersection");
                    dia.UnitGroupNameKey = "PumpNpsh";
                    di = new PcfDataItem(this.Npsh3, dia.ValueName, dia);
                    tn.DataItems.Add(di);
                }

                // Flow*
                if (!double.IsNaN(this.FlowStar))
                {
                    dia = new PcfDataItemAttribute(PcfDataItemGroup.System, string.Format("Crv{0}_FlowStar_CS{1}", curveSequenceNo, this.IntersectCurveSetNo), "Relativ flow to BEP-flow at system curve intersection");
                    // Has no unit group because FlowStar is a ratio without unit; the value is
                    // rounded to two decimals.
                    dia.ValueRound = -2;
                    di = new PcfDataItem(this.FlowStar, dia.ValueName, dia);
                    tn.DataItems.Add(di);
                }
            }

            // return
            return tn;
        }

        /// <summary>
        /// Returns a list of <see cref="PcfSystemCurveIntersection"/> objects.
        /// </summary>
        /// <param name="systemCurve">The source <see cref="PcfPumpCurve"/> object.</param>
        /// <returns>List containing <see cref="PcfSystemCurveIntersection"/> entries, when applicable.</returns>
        public static List<PcfSystemCurveIntersection> GetSystemCurveIntersections(PcfPumpCurve systemCurve)
        {
            // local variables
            List<PcfSystemCurveIntersection> sciList = new List<PcfSystemCurveIntersection>();
            PcfPumpSpecificPoint psp = null;
            PcfPumpSpecificPoint pspValue = null;
            PcfSystemCurveIntersection sci = null;

            // Is a system curve intersection possible
            if (systemCurve.ParentPumpChar == null)
            {
                // Without a parent characteristic there are no curve sets to intersect, so an
                // empty list is returned rather than null.
                return sciList;
            }

            // process
            foreach (PcfPumpCurveSet pcs in systemCurve.ParentPumpChar.CharCurveSets)
            {
                // The head curve decides whether an intersection exists at all; curve sets without
                // a head point are skipped entirely.
                psp = pcs.FindSystemCurvePoint(PcfPumpCurveType.Head, pcs.ParallelPumpNumber, systemCurve.SequenceNo);

                if (psp != null)
                {
                    sci = new PcfSystemCurveIntersection();
                    sci.IntersectCurveSetNo = pcs.CurveSetNo;
                    sci.IntersectCurveSetName = pcs.ObjectName;
                    sci.ParallelPumpNumber = pcs.ParallelPumpNumber;
                    // Divides by ParallelPumpNumber; with zero the double division gives Infinity
                    // or NaN, not an exception.
                    sci.FlowPerPump = psp.X / pcs.ParallelPumpNumber;
                    // The intersection X is the combined flow of all parallel pumps at the
                    // operating point.
                    sci.FlowTotal = psp.X;
                    sci.Head = psp.Y;

                    // set NaN, if some double values are missing
                    pspValue = pcs.FindSystemCurvePoint(PcfPumpCurveType.Power, pcs.ParallelPumpNumber, systemCurve.SequenceNo);
                    // Missing power, efficiency or NPSH points become NaN so the node builder can
                    // omit them, while head and flow are still reported.
                    sci.Power = pspValue != null ? pspValue.Y : double.NaN;
                    pspValue = pcs.FindSystemCurvePoint(PcfPumpCurveType.Eta, pcs.ParallelPumpNumber, systemCurve.SequenceNo);
                    sci.Efficiency = pspValue != null ? pspValue.Y : double.NaN;
                    pspValue = pcs.FindSystemCurvePoint(PcfPumpCurveType.Npsh3, pcs.ParallelPumpNumber, systemCurve.SequenceNo);
                    sci.Npsh3 = pspValue != null ? pspValue.Y : double.NaN;

                    // Flow star
                    double flowBEP = pcs.FlowBEP;
                    // Guards against a zero or negative BEP flow; the ratio is NaN instead of
                    // Infinity or a negative value.
                    sci.FlowStar = flowBEP > 0 ? psp.X / flowBEP : double.NaN;

                    // add to list
                    sciList.Add(sci);
                }
            }

            // return
            return sciList;
        }
    }
}
