using System;

namespace ZennoRen.NLib.Common
{
    /// <summary>
    /// An attribute that marks a property for application in user interface and data processing of the property value.
    /// With the exception of public models that appear in published scripts no public model entitities would use or need this attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    internal class DataIOAttribute : Attribute
    {
        public DataIOAttribute()
        {
        }

        string m_UnitGroupNameKey = "";
        /// <summary>
        /// The unit group name key for this value, set to empty string if there is no standard unit group, such as for a string value.
        /// </summary>
        public string UnitGroupNameKey
        {
            get
            {
                return m_UnitGroupNameKey;
            }
            set
            {
                m_UnitGroupNameKey = value;
            }
        }

        string m_UnitSignText = "";
        /// <summary>
        /// The unit text for display, set to empty string if UnitGroupNameKey is empty.
        /// </summary>
        public string UnitSignText
        {
            get
            {
                return m_UnitSignText;
            }
            set
            {
                m_UnitSignText = value;
            }
        }

        /// <summary>
        /// The external value is internal × ValueFact + ValueShift, then rounded by ValueRound. For
        /// example, factor 1000 and shift 0 turn 0.25 into 250.
        /// </summary>
        double m_ValueFact = 1.0;
        /// <summary>
        /// Multiplied with the internal value to produce a value for external use, such as display or to provide to a COM component
        /// </summary>
        public double ValueFact
        {
            get
            {
                return m_ValueFact;
            }
            set
            {
                m_ValueFact = value;
            }
        }

        double m_ValueShift = 0.0;
        /// <summary>
        /// After factoring shifts the value in the positive sense, must be zero for string values
        /// </summary>
        public double ValueShift
        {
            get
            {
                return m_ValueShift;
            }
            set
            {
                m_ValueShift = value;
            }
        }

        /// <summary>
        /// -1 means no rounding.
        /// </summary>
        int m_ValueRound = -1;
        /// <summary>
        /// Used to set the rounding precision of the value before its display or use by a COM component, rounding precision must be -1
        /// for string values
        /// </summary>
        public int ValueRound
        {
            get
            {
                return m_ValueRound;
            }
            set
            {
                m_ValueRound = value;
            }
        }

        bool m_ReadOnly = false;
        /// <summary>
        /// When true marks the value as read-only
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_ReadOnly;
            }
            set
            {
                m_ReadOnly = value;
            }
        }

        string m_Caption = "";
        /// <summary>
        /// Optional caption, an empty string if not specified
        /// </summary>
        public string Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                m_Caption = value;
            }
        }

        string m_Description = "";
        /// <summary>
        /// Optional description, an empty string if not specified
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
    }
}
