/*
 * Resolves metadata tokens to runtime type and field handles against the first module of the
 * assembly that declares ModuleLoader, whose handle the static constructor caches once.
 */
using System;
using System.Reflection;
namespace ModuleReflection
{
	class ModuleLoader
	{
		internal static ModuleHandle ThisModuleHandle;

		static ModuleLoader()
		{
			ThisModuleHandle = typeof(ModuleLoader).Assembly.GetModules()[0].ModuleHandle;
		}

		internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
		{
			return ThisModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		internal static RuntimeFieldHandle GetFieldHandleFromToken(int token)
		{
			return ThisModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}
	}
}
