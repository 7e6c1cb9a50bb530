using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Elrevia.Native;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Registers assemblies for COM and builds interop assemblies from type libraries, through
	/// the framework's registration services and type library converter.
	/// </summary>
	public class RegistrationService : IOTARegistrationService
	{
		bool IOTARegistrationService.RegisterAssemblyWithRegistry(string FileName)
		{
			return new RegistrationServices().RegisterAssembly(Assembly.LoadFrom(FileName), AssemblyRegistrationFlags.SetCodeBase);
		}

		bool IOTARegistrationService.UnregisterAssemblyFromRegistry(string FileName)
		{
			return new RegistrationServices().UnregisterAssembly(Assembly.LoadFrom(FileName));
		}

		bool IOTARegistrationService.GenerateInteropAssembly(string FileName, out string Files)
		{
			return ((IOTARegistrationService)this).GenerateInteropAssembly(FileName, out Files, null);
		}

		/// <summary>
		/// Without an output name the assembly is Interop.&lt;library&gt;.dll beside the type library.
		/// </summary>
		bool IOTARegistrationService.GenerateInteropAssembly(string FileName, out string Files, string AssemblyFileName)
		{
			Files = "";
			object typeLib;
			if (Win32.LoadTypeLibEx(FileName, RegKind.RegKind_None, out typeLib) != 0 || typeLib == null)
				return false;
			if (AssemblyFileName == null)
				AssemblyFileName = Path.Combine(Path.GetDirectoryName(FileName), "Interop." + Marshal.GetTypeLibName((ITypeLib)typeLib) + ".dll");
			AssemblyBuilder builder = new TypeLibConverter().ConvertTypeLibToAssembly(typeLib, AssemblyFileName, 0, new TypeLibNotifySink(null, null), null, null, null, null);
			builder.Save(Path.GetFileName(AssemblyFileName));
			Files = AssemblyFileName;
			return true;
		}
	}
}
