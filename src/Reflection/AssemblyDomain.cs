/*
 * Static helpers that list the assemblies loaded in the current domain and check whether a type
 * name resolves in any of them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ObreVik.Reflection
{
	public class AssemblyDomain
	{
		public static IEnumerable<Assembly> GetAssemblies()
		{
			return System.AppDomain.CurrentDomain.GetAssemblies();
		}

		public static Assembly GetCallingAssembly()
		{
			return Assembly.GetCallingAssembly();
		}

		/// <summary>
		/// Falls back to loading the assembly named Assembly-CSharp when the runtime reports no
		/// entry assembly.
		/// </summary>
		public static Assembly GetEntryAssembly()
		{
			return Assembly.GetEntryAssembly() ?? Assembly.Load(new AssemblyName("Assembly-CSharp"));
		}

		public static bool TypeExists(string aTypeName)
		{
			foreach (Assembly _Assembly in GetAssemblies())
			{
				if (_Assembly.GetType(aTypeName) != null)
				{
					return true;
				}
			}
			// C# keyword aliases are not names that Assembly.GetType resolves, so they are
			// accepted here explicitly; "int" succeeds in this switch, while "System.Int32"
			// already matched in the loop above.
			switch (aTypeName)
			{
				case "sbyte":
				case "byte":
				case "char":
				case "short":
				case "ushort":
				case "int":
				case "uint":
				case "long":
				case "ulong":
				case "decimal":
				case "float":
				case "double":
				case "bool":
				case "string":
					{
						return true;
					}
			}
			return false;
		}
	}
}
