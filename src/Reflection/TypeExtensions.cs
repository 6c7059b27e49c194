/*
 * Extension that finds an interface a type implements, looked up by name.
 */
using System;

namespace ObreVik.Reflection
{
	public static class TypeExtensions
	{
		public static Type GetInterfaceExt(this Type aType, string aInterfaceTypeName)
		{
			return aType.GetInterface(aInterfaceTypeName);
		}
	}
}
