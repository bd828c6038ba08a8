/*
 * Attribute for a single field that pairs a pump curve group with a pump curve data scope; both
 * are fixed by the constructor and exposed read-only.
 */
namespace ZennoRen.PCF.Common
{
    using System;

    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false, Inherited=false)]
    internal sealed class PcfPumpCurveTypeAttribute : Attribute
    {
        private PcfPumpCurveGroup m_PumpCurveGroup;
        private PcfPumpCurveDataScope m_PumpCurveDataScope;

        /// <summary>
        /// There are no setters, so every use of the attribute must name both values.
        /// </summary>
        public PcfPumpCurveTypeAttribute(PcfPumpCurveGroup pumpCurveGroup, PcfPumpCurveDataScope pumpCurveDataScope)
        {
            this.m_PumpCurveGroup = pumpCurveGroup;
            this.m_PumpCurveDataScope = pumpCurveDataScope;
        }

        public PcfPumpCurveDataScope PumpCurveDataScope
        {
            get
            {
                return this.m_PumpCurveDataScope;
            }
        }

        public PcfPumpCurveGroup PumpCurveGroup
        {
            get
            {
                return this.m_PumpCurveGroup;
            }
        }
    }
}
