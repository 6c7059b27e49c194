/*
 * Tests the reflection helpers, using the library assembly as a fixed reference point.
 * DownloadClient must show up when that one assembly is scanned. This test class must show up only
 * when every loaded assembly is scanned, which tells the single-assembly overloads apart from the
 * all-assembly ones. Other tests cover case-insensitive name lookup, keyword aliases, call-context
 * storage and finding an interface by its full name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ObreVik.Net;
using ObreVik.Reflection;
using Xunit;

namespace ObreVik.Tests
{
	public class ReflectionTests
	{
		/// <summary>
		/// Any library type would serve; ReflectionUtil just anchors the library assembly.
		/// </summary>
		private static readonly Assembly s_Library = typeof(ReflectionUtil).Assembly;

		[Fact]
		public void IterateTypes_VisitsOneAssemblyOrAllAndRejectsNull()
		{
			List<Type> _One = new List<Type>();
			ReflectionUtil.IterateTypes(s_Library, (aAssembly, aType, aError) =>
			{
				Assert.Same(s_Library, aAssembly);
				_One.Add(aType);
			});
			Assert.Contains(typeof(DownloadClient), _One);
			// Shows that the one-assembly overload does not take in types from the calling test
			// assembly.
			Assert.DoesNotContain(typeof(ReflectionTests), _One);

			List<Type> _All = new List<Type>();
			ReflectionUtil.IterateTypes((aAssembly, aType, aError) => _All.Add(aType));
			Assert.Contains(typeof(DownloadClient), _All);
			Assert.Contains(typeof(ReflectionTests), _All);

			// Every overload must reject a null callback or a null assembly with
			// ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => ReflectionUtil.IterateTypes(null));
			Assert.Throws<ArgumentNullException>(() => ReflectionUtil.IterateTypes(null, (aAssembly, aType, aError) => { }));
			Assert.Throws<ArgumentNullException>(() => ReflectionUtil.IterateTypes(s_Library, null));
		}

		[Fact]
		public void AvailableTypes_ListsTheTypesOfOneAssemblyOrAll()
		{
			// AvailableTypes yields items whose type member holds the Type, so the check projects
			// that member out.
			Assert.Contains(typeof(DownloadClient), ReflectionUtil.AvailableTypes(s_Library).Select(aItem => aItem.type));
			Assert.Contains(typeof(ReflectionTests), ReflectionUtil.AvailableTypes().Select(aItem => aItem.type));
		}

		[Fact]
		public void FindFirstMatchingType_ReturnsTheMatchOrNull()
		{
			Assert.Equal(typeof(DownloadClient), ReflectionUtil.FindFirstMatchingType(s_Library, aType => aType.Name == "DownloadClient"));
			// A predicate that matches nothing gives null, not an exception.
			Assert.Null(ReflectionUtil.FindFirstMatchingType(s_Library, aType => false));
		}

		[Fact]
		public void GetType_IgnoresCase()
		{
			// Mixed case in both the namespace and the type name shows that the lookup ignores
			// case throughout.
			Assert.Equal(typeof(string), ReflectionUtil.GetType("system.STRING"));
		}

		[Fact]
		public void TypeExists_KnowsFullNamesAndKeywordAliases()
		{
			Assert.True(AssemblyDomain.TypeExists("ObreVik.Net.DownloadClient"));
			// int is a C# keyword, not a CLR type name, so this passes only if keyword aliases are
			// recognised.
			Assert.True(AssemblyDomain.TypeExists("int"));
			Assert.False(AssemblyDomain.TypeExists("No.Such.Type"));
		}

		[Fact]
		public void CallContextUtils_GetsWhatWasSet()
		{
			CallContextUtils.SetData("ObreVik.Tests.Key", 42);
			Assert.Equal(42, CallContextUtils.GetData("ObreVik.Tests.Key"));
			// A key that was never set reads back as null.
			Assert.Null(CallContextUtils.GetData("ObreVik.Tests.Unset"));
		}

		[Fact]
		public void GetInterfaceExt_FindsAnInterfaceByName()
		{
			// The interface is named with its namespace included.
			Assert.Equal(typeof(IDownloadClient), typeof(DownloadClient).GetInterfaceExt("ObreVik.Net.IDownloadClient"));
		}
	}
}
