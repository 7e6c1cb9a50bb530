/*
 * Adapts the IDE's interop design environment to the designer-side IDesignEnvironment interface,
 * and exposes a string list to the interop side as a dependency list. Each explicit interface
 * member forwards to a protected internal method. Most of those pass the call on to
 * InteropEnvironment, converting types where the two sides differ: rectangles, points, palette
 * items and streams. Creating a DesignEnvironment also installs its handle callbacks on the VCL
 * Application, so the main and active form handles come from the IDE unless a modal VCL form is
 * active. DependencyList wraps a TStrings so that RequestTemplate can hand the interop side a
 * count-and-index view of it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Design.VCLDesignerInvoker;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design
{
	internal partial class DesignEnvironment : IDesignEnvironment
		{
		/// <summary>
		/// Receives most calls made through this class; set by the constructor.
		/// </summary>
		internal IInteropDesignEnvironment InteropEnvironment;
		/// <summary>
		/// Cache for GetIDEOptions; it stays null until GetIDEOptions is first called.
		/// </summary>
		internal TCustomIniFile IdeOptions;
		/// <summary>
		/// Handler for Application.OnGetActiveFormHandle. It starts from the IDE's active form
		/// handle and replaces it with the active VCL form's own window handle when that form is
		/// modal.
		/// </summary>
		internal void GetActiveFormHandle([THandle] ref System.IntPtr c)
			{
				c = InteropEnvironment.GetActiveFormHandle();
				// The ActiveCustomForm null test runs first, so the FormState read never touches a
				// null form. FormState is a set held as bits, and the mask 1 << (int)fsModal
				// selects the fsModal flag: if fsModal has ordinal k, bit k being set means the
				// form is modal.
				if (Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm != null && ((int)Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm.FormState & (1 << (int)TFormState.fsModal)) != 0) {
					c = ((TWinControl)(Elrevia.Vcl.Units.Forms.Screen.ActiveCustomForm)).Handle;
				}
			}

		/// <summary>
		/// Handler for Application.OnGetMainFormHandle; it always reports the IDE's main window
		/// handle, whatever VCL form is active.
		/// </summary>
		internal void GetMainFormHandle([THandle] ref System.IntPtr c)
			{
				c = InteropEnvironment.GetMainFormHandle();
			}


		protected internal void ActiveRootModified()
			{
				InteropEnvironment.ActiveRootModified();
			}
		
		void IDesignEnvironment.ActiveRootModified() { ActiveRootModified(); }


		protected internal void ComponentRenamed([In] string CurName, [In] string NewName)
			{
				InteropEnvironment.ComponentRenamed(CurName, NewName);
			}
		
		void IDesignEnvironment.ComponentRenamed(string CurName, string NewName) { ComponentRenamed(CurName, NewName); }


		protected internal System.ComponentModel.Component FindComponent([In] string Name)
			{
				System.ComponentModel.Component Result = null;
				return Result;
			}
		
		System.ComponentModel.Component IDesignEnvironment.FindComponent(string Name) { return FindComponent(Name); }


		protected internal void ExecDesignDialog(TDesignDialog DesignDialog)
			{
				// The enum is converted through int to sbyte for the interop call, so its ordinal
				// must lie in -128..127 to arrive intact.
				InteropEnvironment.ExecDesignDialog((sbyte)((int)(DesignDialog)));
			}
		
		void IDesignEnvironment.ExecDesignDialog(TDesignDialog DesignDialog) { ExecDesignDialog(DesignDialog); }


		protected internal void RootActivated()
			{
				InteropEnvironment.RootActivated();
			}
		
		void IDesignEnvironment.RootActivated() { RootActivated(); }
		
		
		protected internal void RootDeactivated()
			{
				InteropEnvironment.RootDeactivated();
			}
		
		void IDesignEnvironment.RootDeactivated() { RootDeactivated(); }


		protected internal string GetPathAndBaseExeName()
			{
				string Result;
				Result = InteropEnvironment.GetPathAndBaseExeName();
				return Result;
			}
		
		string IDesignEnvironment.GetPathAndBaseExeName() { return GetPathAndBaseExeName(); }


		protected internal string GetPrivateDirectory()
			{
				string Result;
				Result = InteropEnvironment.GetPrivateDirectory();
				return Result;
			}
		
		string IDesignEnvironment.GetPrivateDirectory() { return GetPrivateDirectory(); }


		protected internal string GetBaseRegKey()
			{
				string Result;
				Result = InteropEnvironment.GetBaseRegKey();
				return Result;
			}
		
		string IDesignEnvironment.GetBaseRegKey() { return GetBaseRegKey(); }


		/// <summary>
		/// Built from the base registry key on the first call and then cached. Later calls return
		/// the same object even if GetBaseRegKey would now give a different key.
		/// </summary>
		protected internal TCustomIniFile GetIDEOptions()
			{
				TCustomIniFile Result;
				if (IdeOptions == null) {
					IdeOptions = new TRegistryIniFile(GetBaseRegKey());
				}
				Result = IdeOptions;
				return Result;
			}
		
		TCustomIniFile IDesignEnvironment.GetIDEOptions() { return GetIDEOptions(); }


		protected internal bool GetToolSelected()
			{
				bool Result;
				Result = InteropEnvironment.GetToolSelected();
				return Result;
			}
		
		bool IDesignEnvironment.GetToolSelected() { return GetToolSelected(); }


		/// <summary>
		/// Asks the IDE for the selected palette item and queries it for IInternalPaletteItem
		/// through Supports. The result is null unless the object Supports hands back is an
		/// IInternalPaletteItem.
		/// </summary>
		protected internal IInternalPaletteItem GetCurCompClass()
			{
				IInteropComponentPaletteItem TempPI;
				IInternalPaletteItem Result;
				object Supported;
				TempPI = InteropEnvironment.GetCurCompClass();
				Elrevia.Vcl.Units.SysUtils.Supports(TempPI, typeof(IInternalPaletteItem).TypeHandle, out Supported);
				Result = Supported as IInternalPaletteItem;
				return Result;
			}
		
		IInternalPaletteItem IDesignEnvironment.GetCurCompClass() { return GetCurCompClass(); }


		/// <summary>
		/// Returns null when no palette manager exists or ComponentClass is null. Otherwise it
		/// finds the item by the class's assembly-qualified type name and narrows it the same way
		/// GetCurCompClass does.
		/// </summary>
		protected internal IInternalPaletteItem GetPaletteItem([TAliasTypeAttribute(typeof(ClassReference))] ClassReference ComponentClass)
			{
				IInteropComponentPaletteItem TempPI;
				IInternalPaletteItem Result;
				object Supported;
				if (Elrevia.Vcl.Design.Units.Interop.ComponentPaletteManager != null && ComponentClass != null) {
					// The assembly-qualified name identifies the class across assemblies, so two
					// classes with the same short name in different assemblies map to different
					// palette items.
					TempPI = Elrevia.Vcl.Design.Units.Interop.ComponentPaletteManager.FindPaletteItem(TObjectHelper.ClassInfo(ComponentClass).AssemblyQualifiedName);
					Elrevia.Vcl.Units.SysUtils.Supports(TempPI, typeof(IInternalPaletteItem).TypeHandle, out Supported);
					Result = Supported as IInternalPaletteItem;
				}
				else {
					Result = null;
				}
				return Result;
			}
		
		IInternalPaletteItem IDesignEnvironment.GetPaletteItem(ClassReference ComponentClass) { return GetPaletteItem(ComponentClass); }


		protected internal int GetCurTime()
			{
				int Result;
				Result = InteropEnvironment.GetCurTime();
				return Result;
			}
		
		int IDesignEnvironment.GetCurTime() { return GetCurTime(); }


		protected internal void GetDesignerOptions(ref TDesignerOptions Options)
			{
				InteropEnvironment.GetDesignerOptions(ref Options);
			}
		
		void IDesignEnvironment.GetDesignerOptions(ref TDesignerOptions Options) { GetDesignerOptions(ref Options); }


		protected internal TRect GetMainWindowSize()
			{
				TRect Result;
				System.Drawing.Rectangle rect;
				rect = InteropEnvironment.GetMainWindowSize();
				// Rectangle holds a position plus a size, while TRect holds edges. For example,
				// X=10, Y=20, Width=300, Height=200 becomes Left 10, Top 20, Right 310, Bottom
				// 220.
				Result = Elrevia.Vcl.Units.Types.Rect(rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height);
				return Result;
			}
		
		TRect IDesignEnvironment.GetMainWindowSize() { return GetMainWindowSize(); }


		protected internal TPoint GetWorkspaceOrigin()
			{
				TPoint Result;
				System.Drawing.Point Origin;
				Origin = InteropEnvironment.GetWorkspaceOrigin();
				// TPoint is a value type, so setting both fields makes Result fully assigned
				// before it is returned, with no constructor call.
				Result.X = Origin.X;
				Result.Y = Origin.Y;
				return Result;
			}
		
		TPoint IDesignEnvironment.GetWorkspaceOrigin() { return GetWorkspaceOrigin(); }


		protected internal TEvent GetPackagesEvInstalled()
			{
				TEvent Result = null;
				return Result;
			}
		
		TEvent IDesignEnvironment.GetPackagesEvInstalled() { return GetPackagesEvInstalled(); }


		protected internal TEvent GetPackagesEvUninstalling()
			{
				TEvent Result = null;
				return Result;
			}
		
		TEvent IDesignEnvironment.GetPackagesEvUninstalling() { return GetPackagesEvUninstalling(); }


		[return: TAliasTypeAttribute(typeof(ClassReference))]
		protected internal ClassReference GetComponentClass([In] string ClassName)
			{
				ClassReference Result;
				// Resolves the name among the registered component classes in ComponentReg.
				Result = Elrevia.Vcl.Design.Units.ComponentReg.FindComponent(ClassName);
				return Result;
			}
		
		ClassReference IDesignEnvironment.GetComponentClass(string ClassName) { return GetComponentClass(ClassName); }


		protected internal void LoadCustomModuleClass([In] string ClassName, [In] IComponentDesigner Designer)
			{
			}
		
		void IDesignEnvironment.LoadCustomModuleClass(string ClassName, IComponentDesigner Designer) { LoadCustomModuleClass(ClassName, Designer); }


		protected internal void ModalEdit(char EditKey, [In] IActivatable ReturnWindow)
			{
				InteropEnvironment.ModalEdit(EditKey, ReturnWindow);
			}
		
		void IDesignEnvironment.ModalEdit(char EditKey, IActivatable ReturnWindow) { ModalEdit(EditKey, ReturnWindow); }


		protected internal void OpenRoot([In] string RootName, bool Show)
			{
				InteropEnvironment.OpenRoot(RootName, Show);
			}
		
		void IDesignEnvironment.OpenRoot(string RootName, bool Show) { OpenRoot(RootName, Show); }


		protected internal void ResetCompClass()
			{
				InteropEnvironment.ResetCompClass();
			}
		
		void IDesignEnvironment.ResetCompClass() { ResetCompClass(); }


		protected internal void SelectionChanged()
			{
				InteropEnvironment.SelectionChanged();
			}
		
		void IDesignEnvironment.SelectionChanged() { SelectionChanged(); }


		protected internal void SelectItemName([In] string PropertyName)
			{
				InteropEnvironment.SelectItemName(PropertyName);
			}
		
		void IDesignEnvironment.SelectItemName(string PropertyName) { SelectItemName(PropertyName); }


		protected internal string MakeBackupFileName([In] string FileName)
			{
				string Result;
				Result = InteropEnvironment.MakeBackupFileName(FileName);
				return Result;
			}
		
		string IDesignEnvironment.MakeBackupFileName(string FileName) { return MakeBackupFileName(FileName); }


		protected internal bool CreateBackupFile()
			{
				bool Result;
				Result = InteropEnvironment.CreateBackupFile();
				return Result;
			}
		
		bool IDesignEnvironment.CreateBackupFile() { return CreateBackupFile(); }


		protected internal void RequestTemplate([In] string UnitName, [In] string CompName, TStream Stream, TStrings Dependencies)
			{
				// soReference leaves ownership of Stream with the caller, so releasing the adapter
				// does not free it. DependencyList holds Dependencies by reference, so the interop
				// side reads the caller's list itself rather than a copy.
				InteropEnvironment.RequestTemplate(UnitName, CompName, new TStreamAdapter(Stream, TStreamOwnership.soReference), new DependencyList(Dependencies));
			}
		
		void IDesignEnvironment.RequestTemplate(string UnitName, string CompName, TStream Stream, TStrings Dependencies) { RequestTemplate(UnitName, CompName, Stream, Dependencies); }


		protected internal void ItemDeleted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
			{
			}
		
		void IDesignEnvironment.ItemDeleted(IDesigner ADesigner, System.MarshalByRefObject AItem) { ItemDeleted(ADesigner, AItem); }


		/// <summary>
		/// Installs both handle callbacks on the VCL Application, replacing any set before, so the
		/// most recently created DesignEnvironment answers handle requests.
		/// </summary>
		public DesignEnvironment([In] IInteropDesignEnvironment AInteropDesignEnvironment)
			{
				InteropEnvironment = AInteropDesignEnvironment;
				Elrevia.Vcl.Units.Forms.Application.OnGetMainFormHandle = new TGetHandleEvent(GetMainFormHandle);
				Elrevia.Vcl.Units.Forms.Application.OnGetActiveFormHandle = new TGetHandleEvent(GetActiveFormHandle);
			}


		public void Free()
			{
				TObjectHelper.Free(this);
			}


		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
			{
				return TObjectHelper.ClassType(this);
			}


		[TMethodAttribute(4)]
		public static string ClassName(DesignEnvironmentFactory Self)
			{
				return TObjectHelper.ClassName(Self);
			}


		[TMethodAttribute(4)]
		public static bool ClassNameIs(DesignEnvironmentFactory Self,[In] string Name)
			{
				return TObjectHelper.ClassNameIs(Self,Name);
			}


		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(DesignEnvironmentFactory Self)
			{
				return TObjectHelper.ClassParent(Self);
			}


		[TMethodAttribute(4)]
		public static System.Type ClassInfo(DesignEnvironmentFactory Self)
			{
				return TObjectHelper.ClassInfo(Self);
			}


		[TMethodAttribute(4)]
		public static bool InheritsFrom(DesignEnvironmentFactory Self, ClassReference AClass)
			{
				return TObjectHelper.InheritsFrom(Self,AClass);
			}


		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(DesignEnvironmentFactory Self, [In] string AName)
			{
				return TObjectHelper.MethodAddress(Self,AName);
			}


		[TMethodAttribute(4)]
		public static string MethodName(DesignEnvironmentFactory Self, System.Reflection.MemberInfo ACode)
			{
				return TObjectHelper.MethodName(Self,ACode);
			}


		public System.Object FieldAddress([In] string AName)
			{
				return TObjectHelper.FieldAddress(this,AName);
			}


		public void Dispatch(ref System.Object Message)
			{
				TObjectHelper.Dispatch(this,ref Message);
			}

		/// <summary>
		/// Forces the Interop unit's static constructor to run before any member of this type is
		/// used.
		/// </summary>
		static DesignEnvironment()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
			}

	}


	internal partial class DependencyList : IInteropDependencies
		{
		/// <summary>
		/// The wrapped list, stored as given and not copied, so changes made by its owner show
		/// through GetCount and GetDependency.
		/// </summary>
		internal TStrings Dependencies;

		protected internal int GetCount()
			{
				int Result;
				Result = Dependencies.Count;
				return Result;
			}
		
		int IInteropDependencies.GetCount() { return GetCount(); }


		/// <summary>
		/// Index goes straight to the TStrings indexer, so valid values run from 0 to GetCount() -
		/// 1.
		/// </summary>
		protected internal string GetDependency(int Index)
			{
				string Result;
				Result = Dependencies[Index];
				return Result;
			}
		
		string IInteropDependencies.GetDependency(int Index) { return GetDependency(Index); }


		/// <summary>
		/// Keeps the reference only; the list stays owned by whoever created it.
		/// </summary>
		public DependencyList(TStrings ADependencies)
			{
				Dependencies = ADependencies;
			}


		public void Free()
			{
				TObjectHelper.Free(this);
			}


		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
			{
				return TObjectHelper.ClassType(this);
			}


		[TMethodAttribute(4)]
		public static string ClassName(DependencyListFactory Self)
			{
				return TObjectHelper.ClassName(Self);
			}


		[TMethodAttribute(4)]
		public static bool ClassNameIs(DependencyListFactory Self,[In] string Name)
			{
				return TObjectHelper.ClassNameIs(Self,Name);
			}


		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(DependencyListFactory Self)
			{
				return TObjectHelper.ClassParent(Self);
			}


		[TMethodAttribute(4)]
		public static System.Type ClassInfo(DependencyListFactory Self)
			{
				return TObjectHelper.ClassInfo(Self);
			}


		[TMethodAttribute(4)]
		public static bool InheritsFrom(DependencyListFactory Self, ClassReference AClass)
			{
				return TObjectHelper.InheritsFrom(Self,AClass);
			}


		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(DependencyListFactory Self, [In] string AName)
			{
				return TObjectHelper.MethodAddress(Self,AName);
			}


		[TMethodAttribute(4)]
		public static string MethodName(DependencyListFactory Self, System.Reflection.MemberInfo ACode)
			{
				return TObjectHelper.MethodName(Self,ACode);
			}


		public System.Object FieldAddress([In] string AName)
			{
				return TObjectHelper.FieldAddress(this,AName);
			}


		public void Dispatch(ref System.Object Message)
			{
				TObjectHelper.Dispatch(this,ref Message);
			}

		/// <summary>
		/// Forces the Interop unit's static constructor to run before any member of this type is
		/// used.
		/// </summary>
		static DependencyList()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
			}

	}
}
