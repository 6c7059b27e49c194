/*
 * Three caching modes, stored as integers zero to two: none, temporary or permanent.
 */
namespace ObreVik.Collections.Generic
{
	public enum CacheStrategy
	{
		None = 0,
		Temporary = 1,
		Permanent = 2
	}
}
