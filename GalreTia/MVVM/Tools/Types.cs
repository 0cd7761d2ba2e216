/*
 * Reflection checks on types: ImplementsInterface accepts any type assignable to interfaceType;
 * IsGenericList matches List<T> itself, not subclasses.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.MVVM.Tools
{
	public static class Types
	{
		public static bool ImplementsInterface(Type type, Type interfaceType)
		{
			return interfaceType.IsAssignableFrom(type);
		}

		public static bool IsGenericList(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}
	}
}
