/*
 * Resolves a dotted identifier to a designer component and a property name, and registers or
 * removes a single TStringsFileSystem with the IDE's module services. SplitComponentName cuts the
 * identifier into a fixed number of parts. FindFormAndComponent reads them as root, component and
 * property, opening the root through the active designer if it is not loaded yet. RegisterN and
 * Unregister share the three static StringsFileSystem fields, where an index of -1 means nothing
 * is registered.
 */
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Type = System.Type;

namespace Elrevia.Vcl.Design.Units
{
	public sealed class StFilSys
	{
		internal static void SplitComponentName([In] string Ident, ref string[] Idents)
		{
			string rest = Ident;
			// The array length sets how many parts are produced; a null array fills nothing.
			int count = Idents != null ? Idents.Length : 0;
			for (int index = 0; index < count; index++)
			{
				int dotPos = Elrevia.Delphi.Units.System.Pos(TypInfo.DotSep, rest);
				if (dotPos > 0)
				{
					// Pos is 1-based and returns 0 when the separator is missing; with a
					// one-character DotSep, "Form1.Button1.Lines" yields "Form1", then "Button1",
					// then "Lines".
					Idents[index] = Elrevia.Delphi.Units.System.Copy(rest, 1, dotPos - 1);
				}
				else
				{
					// With no separator left, the whole remainder goes in this slot, so "A.B.C.D"
					// split into three gives "C.D" last.
					Idents[index] = rest;
				}
				// The remainder is no longer needed after the last slot is filled.
				if (index < count - 1)
				{
					int dotSepLength = TypInfo.DotSep != null ? TypInfo.DotSep.Length : 0;
					Elrevia.Delphi.Units.System.Delete(ref rest, 1, dotPos + dotSepLength - 1);
				}
			}
		}

		internal static void FindFormAndComponent([In] string IDent, ref Component Component, ref string APropName)
		{
			string[] parts = new string[3];
			// Cleared first so callers see null on any failure; APropName is written only when a
			// component is found.
			Component = null;
			StFilSys.SplitComponentName(IDent, ref parts);
			IRoot root = ComponentDesigner.ActiveDesigner().FindRoot(parts[0]);
			if (root == null)
			{
				// Opens the missing root and looks it up again; if it is still absent, Component
				// stays null.
				ComponentDesigner.ActiveDesigner().Environment.OpenRoot(parts[0], false);
				root = ComponentDesigner.ActiveDesigner().FindRoot(parts[0]);
			}
			if (root != null)
			{
				Component = TComponentHelper.FindComponent(root.Root, parts[1]);
			}
			if (Component != null)
			{
				APropName = parts[2];
			}
		}

		/// <summary>
		/// Ensure IOTAModuleServices knows about this FS.
		/// </summary>
		public static void RegisterN()
		{
			IOTAModuleServices moduleServices = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
			// Registers only once; a negative index from AddFileSystem resets both references so a
			// later call can try again.
			if (StFilSys.StringsFileSystem == null && moduleServices != null)
			{
				StFilSys.StringsFileSystem = new TStringsFileSystem();
				StFilSys.StringsFileSystemCounter = StFilSys.StringsFileSystem;
				StFilSys.StringsFileSystemIndex = moduleServices.AddFileSystem(StFilSys.StringsFileSystem);
				if (StFilSys.StringsFileSystemIndex < 0)
				{
					StFilSys.StringsFileSystem = null;
					StFilSys.StringsFileSystemCounter = null;
				}
			}
		}

		/// <summary>
		/// Ensure IOTAModuleServices doesn't know about this FS.
		/// </summary>
		public static void Unregister()
		{
			IOTAModuleServices moduleServices = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
			// Resetting the index to -1 afterwards turns repeated calls into no-ops.
			if (StFilSys.StringsFileSystemIndex > -1 && moduleServices != null)
			{
				StFilSys.StringsFileSystem = null;
				StFilSys.StringsFileSystemCounter = null;
				moduleServices.RemoveFileSystem(StFilSys.StringsFileSystemIndex);
				StFilSys.StringsFileSystemIndex = -1;
			}
		}

		public const string sTStringsFileSystem = "Delphi.TStringsFileSystem";

		public static TStringsFileSystem StringsFileSystem;

		public static object StringsFileSystemCounter;

		public static int StringsFileSystemIndex = -1;

		[TResourceKeyString()]
		public const string SCantFindProperty = "Elrevia.Vcl.Design.StFilSys:SCantFindProperty";

		[TResourceKeyString()]
		public const string SStringsPropertyInvalid = "Elrevia.Vcl.Design.StFilSys:SStringsPropertyInvalid";

		[TResourceKeyString()]
		public const string SUnableToFindComponent = "Elrevia.Vcl.Design.StFilSys:SUnableToFindComponent";

		/// <summary>
		/// Runs the class constructors of dependent units before the empty InitializeFileSystem
		/// hook.
		/// </summary>
		static StFilSys()
		{
			RuntimeHelpers.RunClassConstructor(typeof(StFilSys).TypeHandle);
			StFilSys.StringsFileSystem = null;
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IStreams).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
			InitializeFileSystem();
		}

		public static void InitializeFileSystem()
		{
		}
	}
}
