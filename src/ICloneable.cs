/*
 * Contract for types that return a copy of themselves as an object.
 */
namespace ObreVik
{
	public interface ICloneable
	{
		object Clone();
	}
}
