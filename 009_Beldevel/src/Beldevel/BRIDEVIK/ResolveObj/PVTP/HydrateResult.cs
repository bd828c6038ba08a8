/*
 * Holds a formation pressure and two integer codes for a hydrate result. Clone and CopyTo
 * duplicate all three fields from one instance into another.
 */
namespace Beldevel.BRIDEVIK.ResolveObj.PVTP
{
	public partial class HydrateResult
	{
		private double _formationPressure;

		private int _hydrateType;

		private int _hydrateWarning;

		public double FormationPressure
		{
			get
			{
				return _formationPressure;
			}
			set
			{
				_formationPressure = value;
			}
		}

		public int HydrateType
		{
			get
			{
				return _hydrateType;
			}
			set
			{
				_hydrateType = value;
			}
		}

		public int HydrateWarning
		{
			get
			{
				return _hydrateWarning;
			}
			set
			{
				_hydrateWarning = value;
			}
		}

		public HydrateResult()
		{
			_formationPressure = 0.0;
			// Both integer codes start at -1 and the pressure at 0.0 until a caller sets them.
			_hydrateType = -1;
			_hydrateWarning = -1;
		}

		public HydrateResult Clone()
		{
			HydrateResult hydrateResult = new HydrateResult();
			// CopyTo writes the target's private fields directly.
			CopyTo(hydrateResult);
			return hydrateResult;
		}

		public void CopyTo(HydrateResult target)
		{
			target._formationPressure = _formationPressure;
			target._hydrateType = _hydrateType;
			target._hydrateWarning = _hydrateWarning;
		}
	}
}
