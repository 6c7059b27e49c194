/*
 * Enumerates types from loaded assemblies while tolerating partial load failures. SafeGetTypes
 * calls GetTypes and, on a ReflectionTypeLoadException, keeps the partial type array and the
 * loader exceptions. AvailableTypes turns those arrays into TypeItem records that hold a type, an
 * exception or both. IterateTypes passes every such record to a callback, and
 * FindFirstMatchingType returns the first non-null type that a predicate accepts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace ObreVik
{
	/// <summary>
	/// One enumeration result: the assembly, plus a loaded type or the exception that stopped a
	/// type from loading; either of the two may be null.
	/// </summary>
	public struct TypeItem
	{
		public Assembly typeAssembly;
		public Type type;
		public Exception loaderException;

		public TypeItem(Assembly aTypeAssembly, Type aType, Exception aLoaderException)
		{
			typeAssembly = aTypeAssembly;
			type = aType;
			loaderException = aLoaderException;
		}
	}

	public static class ReflectionUtil
	{
		public static void IterateTypes(Action<Assembly, Type, Exception> aProcessType)
		{
			if (aProcessType == null)
			{
				throw new ArgumentNullException("aProcessType");
			}

			// Null entries are skipped, because the per-assembly overload throws on a null
			// assembly.
			IEnumerable<Assembly> _Assemblies = Reflection.AssemblyDomain.GetAssemblies();

			foreach (Assembly _Assembly in _Assemblies)
			{
				if (_Assembly != null)
				{
					IterateTypes(_Assembly, aProcessType);
				}
			}
		}

		public static void IterateTypes(Assembly aAssembly, Action<Assembly, Type, Exception> aProcessType)
		{
			if (aAssembly == null)
			{
				throw new ArgumentNullException("aAssembly");
			}

			if (aProcessType == null)
			{
				throw new ArgumentNullException("aProcessType");
			}

			foreach (TypeItem _Item in AvailableTypes(aAssembly))
			{
				aProcessType(aAssembly, _Item.type, _Item.loaderException);
			}
		}

		public static Type FindFirstMatchingType(Assembly aAssembly, Predicate<Type> aTypeValidator)
		{
			foreach (TypeItem _Item in AvailableTypes(aAssembly))
			{
				if (_Item.type != null && aTypeValidator(_Item.type))
				{
					return _Item.type;
				}
			}
			return null;
		}

		/// <summary>
		/// Walks the loaded assemblies lazily, so each one is read only as the caller advances the
		/// enumeration.
		/// </summary>
		public static IEnumerable<TypeItem> AvailableTypes()
		{
			var _Assemblies = Reflection.AssemblyDomain.GetAssemblies();
			foreach (Assembly _Assembly in _Assemblies)
			{
				if (_Assembly == null)
				{
					continue;
				}
				foreach (var _Type in AvailableTypes(_Assembly))
					yield return _Type;
			}
		}

		/// <summary>
		/// Because this is an iterator, the null check runs only when enumeration starts, not when
		/// the method is called.
		/// </summary>
		public static IEnumerable<TypeItem> AvailableTypes(Assembly aAssembly)
		{
			if (aAssembly == null)
			{
				throw new ArgumentNullException("aAssembly");
			}
			Type[] _AssemblyTypes;
			Exception[] _LoaderExceptions;
			SafeGetTypes(aAssembly, out _AssemblyTypes, out _LoaderExceptions);
			// Arrays of equal length are paired by index, yielding one record for each slot that
			// has a type, an exception or both; for example, types [A, null] with exceptions
			// [null, E] yield (A, null) and then (null, E).
			if (_AssemblyTypes != null && _LoaderExceptions != null && _AssemblyTypes.Length == _LoaderExceptions.Length)
			{
				for (int _i = 0; _i < _AssemblyTypes.Length; _i++)
				{
					if (_AssemblyTypes[_i] == null && _LoaderExceptions[_i] == null)
					{
						continue;
					}
					yield return new TypeItem(aAssembly, _AssemblyTypes[_i], _LoaderExceptions[_i]);
				}
				yield break;
			}
			// Otherwise types and exceptions are reported separately: first every non-null type,
			// then every non-null exception. After a successful GetTypes only the type loop runs,
			// because the exception array stays null.
			if (_AssemblyTypes != null)
			{
				for (int _i = 0; _i < _AssemblyTypes.Length; _i++)
				{
					if (_AssemblyTypes[_i] == null)
					{
						continue;
					}
					yield return new TypeItem(aAssembly, _AssemblyTypes[_i], null);
				}
			}
			if (_LoaderExceptions != null)
			{
				for (int _i = 0; _i < _LoaderExceptions.Length; _i++)
				{
					if (_LoaderExceptions[_i] == null)
					{
						continue;
					}
					yield return new TypeItem(aAssembly, null, _LoaderExceptions[_i]);
				}
			}
		}

		private static void SafeGetTypes(Assembly aAssembly, out Type[] aAssemblyTypes, out Exception[] aLoaderExceptions)
		{
			if (aAssembly == null)
			{
				throw new ArgumentNullException("aAssembly");
			}

			// Both outputs start as null, so a successful call leaves the exception array null;
			// exceptions of any other type propagate to the caller.
			aAssemblyTypes = null;
			aLoaderExceptions = null;

			try
			{
				aAssemblyTypes = aAssembly.GetTypes();
			}
			catch (ReflectionTypeLoadException _ReflectionTypeLoadException)
			{
				aAssemblyTypes = _ReflectionTypeLoadException.Types;
				aLoaderExceptions = _ReflectionTypeLoadException.LoaderExceptions;
			}
		}

		/// <summary>
		/// Forwards to Type.GetType; with the defaults here it returns null instead of throwing and
		/// ignores case.
		/// </summary>
		public static Type GetType(string aTypeName, bool aThrowOnError = false, bool aIgnoreCase = true)
		{
			return Type.GetType(aTypeName, aThrowOnError, aIgnoreCase);
		}
	}
}
