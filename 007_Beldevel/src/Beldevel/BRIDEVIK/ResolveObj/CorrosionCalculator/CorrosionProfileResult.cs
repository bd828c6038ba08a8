/*
 * Declares an empty type whose only member is a parameterless constructor.
 */
using System.Runtime.CompilerServices;

namespace Beldevel.BRIDEVIK.ResolveObj.CorrosionCalculator;

public class CorrosionProfileResult
{
	public CorrosionProfileResult()
	{
	}
}
