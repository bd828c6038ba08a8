/*
 * Keeps UnitClass objects keyed by string and finds them by the Key of a UnitClassName. It writes
 * the collection and then each class as a child element framed by separator lines. Reading
 * rebuilds the collection from the matching child elements.
 */
using System;
using System.Xml;
namespace ZennoRen.NLib.Common {
	// DEFINE A COLLECTION OF ALL UNITCLASSES (← USED FOR THE UNITSYSTEM CONFIGURATION FILE)

	internal class UnitClassCollection : CollectionBaseT<string, UnitClass>, IXmlIOCollection {
		#region Constructor, Public Properties

		/*========================================================================*/
		// CONSTRUCTORS

		public UnitClassCollection() {
			// NOOP
		}

		#endregion Constructor, Public Properties

		#region Methods

		public void Add( UnitClass unitClass )
		{
			base.Add(unitClass);
		}
		
		public UnitClass FindUnitClass( UnitClassName unitClassName )
		{
			if ( unitClassName == null )
				return null;
			// Checking Contains first means a missing key yields null instead of depending on what
			// the indexer does.
			if ( !base.Contains( unitClassName.Key ) )
				return null;
			return base[unitClassName.Key];
		}

		public bool UnitClassExists( UnitClassName unitClassName )
		{
			return ( this.FindUnitClass( unitClassName ) != null );
		}

		#endregion Methods

		#region IXmlIO Members

		public void ToXml(XmlElement xElement, string childElementName)
		{
			try {
				// The collection's own persisted properties are written first, then one child
				// element per class.
				XmlLib.WriteObjectToXmlElement( this, xElement );
				foreach ( UnitClass unitClass in this ) {
					XmlLib.AddSeparator( xElement, new string( '=', 80 ) );
					unitClass.ToXml( XmlLib.AddChildElement( xElement, childElementName ) );
					XmlLib.AddSeparator( xElement, new string( '=', 80 ) );
				}
			}
			catch( UnitSystemException ) {
				throw;
			}
			catch( Exception ex ) {
				throw new UnitSystemException( ex );
			}
		}

		public void FromXml(XmlElement xElement, string childElementName)
		{
			try {
				// Clear runs before the null check, so FromXml(null) leaves the collection empty.
				base.Clear();
				if ( xElement == null )
					return;
				XmlLib.InitObjectFromXmlElement( this, xElement );
				// The "./name" path selects only direct children with the given element name.
				foreach( XmlElement xWorker in xElement.SelectNodes( string.Format( "./{0}", childElementName ) ) ) {
					UnitClass unitClass = new UnitClass( UnitClassName.None );
					unitClass.FromXml( xWorker );
					// A class with no units and an empty RefUnitClassName is dropped rather than
					// added.
					if ( unitClass.Units.Count > 0 || unitClass.RefUnitClassName.Length > 0 ) {
						this.Add( unitClass );
					}
				}
			}
			catch( UnitSystemException ) {
				throw;
			}
			catch( Exception ex ) {
				// Non-UnitSystemException errors are wrapped so callers only see
				// UnitSystemException.
				throw new UnitSystemException( ex );
			}
		}
		#endregion IXmlIO Members

	}
}
