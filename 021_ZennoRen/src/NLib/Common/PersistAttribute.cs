using System;

namespace ZennoRen.NLib.Common
{
    #region *** PersistAttribute ***

    /// <summary>
    /// Instances of Attribute define the persistance behaviour of the member field.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = false,
        Inherited = false )]
    sealed class PersistAttribute :  Attribute
    {
        #region Member

        /// <summary>
        /// These defaults apply when the attribute sets nothing: a child element, no empty values,
        /// no CDATA, and empty names.
        /// </summary>
        bool m_IsXmlAttribute;
        /// <summary>
        /// The empty-value flag is documented as applying only to double, float and string.
        /// </summary>
        bool m_WriteEmptyValue;
        bool m_IsCDataText;
        /// <summary>
        /// An empty string rather than null means "not assigned", so readers can check the length
        /// without a null test.
        /// </summary>
        string m_FieldNameDB = "";
        string m_XmlElementName = "";
        /// <summary>
        /// The default is kept as text, so it is meant to be parsed by the same string conversions
        /// as stored values.
        /// </summary>
        string m_DefaultValue = "";

        #endregion Member

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public PersistAttribute () { }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// indicates if child element of XML parent is created (default) or an XML attributes assigned
        /// </summary>
        /// <remarks>
        /// <b>true</b> if XML attribute has to be created, else (default) a child XML element is created.
        /// </remarks>
        public bool IsXmlAttribute
        {
            get { return m_IsXmlAttribute; }
            set { m_IsXmlAttribute = value; }
        }

        /// <summary>
        /// indicates if an undefined (empty) value has to be written - ONLY valid for double, float and string now
        /// </summary>
        public bool WriteEmptyValue
        {
            get { return m_WriteEmptyValue; }
            set { m_WriteEmptyValue = value; }
        }

        /// <summary>
        /// Field name in database to be assigned.
        /// </summary>
        /// <remarks>
        /// This represents the name of the field in the database. Only relevant for database persistance.<br/>
        /// If it is not assigned, default name is mostly same as property name.
        /// </remarks>

        public string FieldNameDB
        {
            get { return m_FieldNameDB; }
            set { m_FieldNameDB = value; }
        }

        /// <summary>
        /// determines wether string is getting a CDATA encapsulation
        /// </summary>
        public bool IsCDataText
        {
            get { return m_IsCDataText; }
            set { m_IsCDataText = value; }
        }

        /// <summary>
        /// XML element name assigned to the property
        /// </summary>
        /// <remarks>
        /// This represents the name of the element in the XML file. Only relevant for XML persistance.<br/>
        /// If it is not assigned, <b>string.Empty</b> is returned.
        /// </remarks>
        public string XmlElementName
        {
            get { return m_XmlElementName; }
            set { m_XmlElementName = value; }
        }

        /// <summary>
        /// user specific default value, if no serialized value is found - only Xml /Config Serialization
        /// </summary>
        public string DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        #endregion Properties
    }
    #endregion PersistAttribute
}
