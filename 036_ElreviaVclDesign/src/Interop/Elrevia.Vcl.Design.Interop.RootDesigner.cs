/*
 * Wraps one design-time root (IRoot) so the IDE can drive it through its interop and Tools API
 * interfaces. Each explicit interface member calls a protected internal method of the same name,
 * and that method forwards to the root held in xa. Some results are first converted into interop
 * wrappers such as TInteropCompInfo and TInteropCustomModule, and some optional root interfaces
 * are probed with Supports before use. Enumerations take a callback: the caller's proc is parked
 * in a field, and one of this class's own methods is passed to the root as the delegate. Disabling
 * warning 109 silences the notice that a `new` modifier hides nothing.
 */
#pragma warning disable 109
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignWindows;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Design.DesignIntf;
namespace Elrevia.Vcl.Design.Interop
{
	public partial class TVCLDotNetRootDesigner : IInteropFile, IInteropRoot, Elrevia.Studio.ToolsAPI.IOTAAlignable, Elrevia.Studio.ToolsAPI.IOTAScaleable, Elrevia.Studio.ToolsAPI.IOTATabOrderable, Elrevia.Studio.ToolsAPI.IOTACreateOrderable, Elrevia.Studio.ToolsAPI.IOTAAlignableState
	{
		
		#region Internal Type Declarations
		
		/// <summary>
		/// Metaclass for the designer, standing in for a class reference; its factory method builds
		/// a designer around a given root.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TVCLDotNetRootDesignerClass : ClassReference
		{
			
			/// <summary>
			/// Every instance stands for TVCLDotNetRootDesigner; the shared one is kept in aga.
			/// </summary>
			public TVCLDotNetRootDesignerClass() : base()
			{
				FInstanceTypeHandle = typeof(TVCLDotNetRootDesigner).TypeHandle;
			}
			
			/// <summary>
			/// Virtual factory: it builds a new designer around the given root, so a subclass of
			/// this metaclass can override it to produce a different designer type.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307([In] Elrevia.Vcl.Design.ComponentDesigner.IRoot AVCLDotNetRoot)
			{
				return new TVCLDotNetRootDesigner(AVCLDotNetRoot);
			}
			
			/// <summary>
			/// Creating the shared metaclass instance and then running the designer's static
			/// constructor makes sure both exist before either is used.
			/// </summary>
			static TVCLDotNetRootDesignerClass()
			{
				aga = new TVCLDotNetRootDesigner.TVCLDotNetRootDesignerClass();
				// Forces the designer's static constructor, which in turn runs Unit's static
				// constructor, so both types are initialized before the metaclass is used.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TVCLDotNetRootDesigner).TypeHandle);
			}
		}
		
		#endregion
		
		/// <summary>
		/// Passed to the root as a TGetRootProc delegate during GetDependentRoots and
		/// GetDependencies. It is called once for each root the enumeration reports.
		/// </summary>
		internal void GetRootCallback(Elrevia.Vcl.Design.ComponentDesigner.IRoot ARoot)
		{
			// Null when no enumeration is in progress, so a late callback is dropped rather than
			// raising. Each root is wrapped through Unit.InteropRoot before it reaches the interop side.
			if (xb != null)
			xb.GetRootProc(Unit.InteropRoot(ARoot));
		}
		
		/// <summary>
		/// Delegate target for GetUnits. Each unit name is passed to the caller's IInteropGetStr
		/// unchanged, and a call that arrives while xc is null is dropped.
		/// </summary>
		internal void GetStrCallback([In] string S)
		{
			if (xc != null)
			xc.GetStrProc(S);
		}
		
		/// <summary>
		/// Each call builds a new TRootStream over the same root. The `as` cast then hands that
		/// stream to the interop side under the COM stream interface.
		/// </summary>
		protected internal System.Runtime.InteropServices.UCOMIStream FormFileOpen()
			{
			return new TRootStream(xa)
			as System.Runtime.InteropServices.UCOMIStream;
			}
		
		/// <summary>
		/// Like every explicit member below, this only calls the protected internal method of the
		/// same name, so code in this assembly or a subclass can reach the logic without an
		/// interface cast.
		/// </summary>
		System.Runtime.InteropServices.UCOMIStream IInteropFile.FormFileOpen()
		{
			return this.FormFileOpen();
		}
		
		/// <summary>
		/// Reads the name straight from the root on each call and caches nothing, so a Rename shows
		/// up at once.
		/// </summary>
		protected internal string GetFileName()
			{
			return xa.FileName;
				}
		
		string IInteropFile.FileName
		{
			get { return this.GetFileName(); }
		}
		
		/// <summary>
		/// Together with GetModifyTime, this passes the root's two timestamps through as plain ints
		/// without converting them.
		/// </summary>
		protected internal int GetTimeAtLoad()
			{
			return xa.TimeAtLoad;
					}
		
		int IInteropFile.TimeAtLoad
		{
			get { return this.GetTimeAtLoad(); }
		}
		
		protected internal int GetModifyTime()
			{
			return xa.ModifyTime;
					}
		
		int IInteropFile.ModifyTime
		{
			get { return this.GetModifyTime(); }
		}
		
		/// <summary>
		/// The check itself is done by the root; this method returns the root's answer unchanged.
		/// </summary>
		protected internal bool CheckFileDate()
			{
			return xa.CheckFileDate();
				}
		
		bool IInteropFile.CheckFileDate()
		{
			return this.CheckFileDate();
		}
		
		/// <summary>
		/// The new name goes straight to the root, which decides what renaming means.
		/// </summary>
		protected internal void Rename([In] string NewFileName)
			{
				xa.Rename(NewFileName);
				}
		
		void IInteropFile.Rename(string NewFileName)
		{
			this.Rename(NewFileName);
		}
		
		/// <summary>
		/// Saving is delegated to the root, and any exception it raises reaches the interop caller.
		/// </summary>
		protected internal void Save()
			{
				xa.Save();
				}
		
		void IInteropFile.Save()
		{
			this.Save();
		}
		
		protected internal void Close()
			{
			// The root is closed first, then disposed if it supports IDisposable, so Close never
			// runs on a disposed object. A root without IDisposable is only closed.
			xa.Close(); {
				object rootObj = (object)xa as object;
				_ = typeof(System.IDisposable);
				System.IDisposable disposable;
				bool supported;
				{
						object intf;
					// Supports reports whether the root exposes IDisposable and returns the
					// interface through intf. The interface is used only when supported is true,
					// so a null intf is never dereferenced.
					supported = Elrevia.Vcl.Units.SysUtils.Supports(
						rootObj, typeof(System.IDisposable).TypeHandle, out intf);
					disposable = intf as System.IDisposable;
				}
				if (supported)
					disposable.Dispose();
			}
			}
		
		void IInteropRoot.Close()
		{
			this.Close();
		}
		
		/// <summary>
		/// Palette items that do not expose IInternalPaletteItem are ignored: no component is
		/// created and no error is raised.
		/// </summary>
		protected internal void CreateComponent([In] IInteropComponentPaletteItem Item)
			{ {
				object itemObj = (object)Item as object;
				_ = typeof(Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem);
				Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem paletteItem;
				bool supported;
				{
						object intf;
					supported = Elrevia.Vcl.Units.SysUtils.Supports(
						itemObj, typeof(Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem).TypeHandle, out intf);
					paletteItem = intf as Elrevia.Vcl.Design.ComponentDesigner.IInternalPaletteItem;
				}
				if (supported)
					xa.CreateComponent(paletteItem);
			}
			}
		
		void IInteropRoot.CreateComponent(IInteropComponentPaletteItem Item)
		{
			this.CreateComponent(Item);
		}
		
		/// <summary>
		/// Maps a component name to its class name, with the lookup done by the root.
		/// </summary>
		protected internal string FindCompClass([In] string CompName)
			{
			return xa.FindCompClass(CompName);
				}
		
		string IInteropRoot.FindCompClass(string CompName)
		{
			return this.FindCompClass(CompName);
		}
		
		protected internal string GetAncestorName()
			{
			return xa.GetAncestorName();
				}
		
		string IInteropRoot.GetAncestorName()
		{
			return this.GetAncestorName();
		}
		
		/// <summary>
		/// One method backs two interfaces, so IOTACreateOrderable.GetCompCount and
		/// IInteropRoot.GetCompCount always report the same count.
		/// </summary>
		protected internal int GetCompCount()
			{
			return xa.GetCompCount();
				}
		
		int Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompCount()
		{
			return this.GetCompCount();
		}
		
		int IInteropRoot.GetCompCount()
		{
			return this.GetCompCount();
		}
		
		protected internal void GetDependentRoots([In] IInteropGetRootProc AGetRootProc)
			{
			// The caller's callback is parked in a field only for the duration of this call so
			// GetRootCallback can forward each root to it; the finally clears it even if
			// enumeration throws, so a later stray callback finds null and does nothing. This
			// makes the method non-reentrant: a nested GetDependentRoots or GetDependencies call
			// would overwrite the callback and then clear it for the outer enumeration.
			xb = AGetRootProc;
			try {
// A new delegate over GetRootCallback is built on every call. The root never sees the caller's
// proc directly, only this wrapper.
xa.GetDependentRoots(new Elrevia.Vcl.Design.ComponentDesigner.TGetRootProc(GetRootCallback));
			}
			finally {
// Clearing xb here is what lets GetRootCallback tell that no enumeration is active.
xb = null;
			}
			}
		
		void IInteropRoot.GetDependentRoots(IInteropGetRootProc AGetRootProc)
		{
			this.GetDependentRoots(AGetRootProc);
		}
		
		protected internal string GetDesignClassName()
			{
			return xa.GetDesignClassName();
				}
		
		string IInteropRoot.GetDesignClassName()
		{
			return this.GetDesignClassName();
		}
		
		protected internal void GetDependencies([In] IInteropGetRootProc AGetRootProc)
			{
			// Same pattern as GetDependentRoots, sharing the same field, so the two enumerations
			// must never run nested or at the same time on one instance.
			xb = AGetRootProc;
			try {
// The root reports its dependencies through the same GetRootCallback. Each root is therefore
// wrapped the same way as in GetDependentRoots.
xa.GetDependencies(new Elrevia.Vcl.Design.ComponentDesigner.TGetRootProc(GetRootCallback));
			}
			finally {
xb = null;
			}
			}
		
		void IInteropRoot.GetDependencies(IInteropGetRootProc AGetRootProc)
		{
			this.GetDependencies(AGetRootProc);
		}
		
		/// <summary>
		/// A null ICompInfo from the root becomes a null result rather than a wrapper around null.
		/// Any range check on Index is left to the root.
		/// </summary>
		protected internal IInteropCompInfo GetCompInfo(int Index)
			{ {
				Elrevia.Vcl.Design.ComponentDesigner.ICompInfo compInfo = xa.GetCompInfo(Index);
				if (compInfo != null)
					return new TInteropCompInfo(compInfo)
					as IInteropCompInfo;
				else
					return null;
			}
				}
		
		IInteropCompInfo IInteropRoot.GetCompInfo(int Index)
		{
			return this.GetCompInfo(Index);
		}
		
		/// <summary>
		/// Returns null on every call, so the Module property further down also always yields null.
		/// </summary>
		protected internal IInteropDesignerModule GetModule()
			{
				return null;
			}
		
		/// <summary>
		/// Shared by IOTACreateOrderable and IInteropRoot, so both interfaces read names from the
		/// root by the same index.
		/// </summary>
		protected internal string GetCompName(int Index)
			{
			return xa.GetCompName(Index);
				}
		
		string Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompName(int Index)
		{
			return this.GetCompName(Index);
		}
		
		string IInteropRoot.GetCompName(int Index)
		{
			return this.GetCompName(Index);
		}
		
		/// <summary>
		/// Like GetCompName, this backs two interfaces with one call to the root.
		/// </summary>
		protected internal string GetCompType(int Index)
			{
			return xa.GetCompType(Index);
				}
		
		string Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetCompType(int Index)
		{
			return this.GetCompType(Index);
		}
		
		string IInteropRoot.GetCompType(int Index)
		{
			return this.GetCompType(Index);
		}
		
		/// <summary>
		/// Paired with SetFileSystem, and both pass the value straight to the root.
		/// </summary>
		protected internal string GetFileSystem()
			{
			return xa.GetFileSystem();
				}
		
		string IInteropRoot.GetFileSystem()
		{
			return this.GetFileSystem();
		}
		
		/// <summary>
		/// Roots that do not expose IInternalRoot yield null. Otherwise the root's Designer is cast
		/// with `as`, so a Designer that is not an IComponentDesigner reaches Unit.InteropDesigner
		/// as null.
		/// </summary>
		protected internal IInteropComponentDesigner GetDesigner()
			{ {
				object rootObj = (object)xa as object;
				_ = typeof(Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot);
				Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot internalRoot;
				bool supported;
				{
						object intf;
					supported = Elrevia.Vcl.Units.SysUtils.Supports(
						rootObj, typeof(Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot).TypeHandle, out intf);
					internalRoot = intf as Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot;
				}
				if (supported) {
					return Unit.InteropDesigner(
						(Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner)
						(internalRoot.Designer
						as Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner));
				}
				else
					return null;
			}
			}
		
		IInteropComponentDesigner IInteropRoot.GetDesigner()
		{
			return this.GetDesigner();
		}
		
		/// <summary>
		/// Returns null whatever the root holds; nothing in this class calls it.
		/// </summary>
		protected internal System.ComponentModel.Component GetRoot()
			{
				return null;
			}
		
		/// <summary>
		/// Reads the root name from the root on each call; SetRootName further down writes it.
		/// </summary>
		protected internal string GetRootName()
			{
			return xa.GetRootName();
				}
		
		string IInteropRoot.GetRootName()
		{
			return this.GetRootName();
		}
		
		protected internal void GetUnits([In] Elrevia.Studio.Interop.IInteropGetStr GetStrProc)
			{
			// The string callback lives in its own field, separate from the root callback, so
			// GetUnits can run while a root enumeration is active without disturbing it; it is
			// still cleared in finally and is not reentrant with itself.
			xc = GetStrProc;
			try {
// Unit names come back one by one through GetStrCallback while this call is still running.
xa.GetUnits(new Elrevia.Vcl.Classes.TGetStrProc(GetStrCallback));
			}
			finally {
xc = null;
			}
			}
		
		void IInteropRoot.GetUnits(Elrevia.Studio.Interop.IInteropGetStr GetStrProc)
		{
			this.GetUnits(GetStrProc);
		}
		
		/// <summary>
		/// Returns the root's designer state unchanged.
		/// </summary>
		protected internal Elrevia.Vcl.Design.DesignerTypes.TDesignerState GetState()
			{
			return xa.GetState();
				}
		
		Elrevia.Vcl.Design.DesignerTypes.TDesignerState IInteropRoot.GetState()
		{
			return this.GetState();
		}
		
		protected internal void Hide()
			{
				xa.Hide();
				}
		
		void IInteropRoot.Hide()
		{
			this.Hide();
		}
		
		/// <summary>
		/// Hide and GoDormant both forward to the root, and any difference between the two is
		/// decided there.
		/// </summary>
		protected internal void GoDormant()
			{
				xa.GoDormant();
				}
		
		void IInteropRoot.GoDormant()
		{
			this.GoDormant();
		}
		
		protected internal void RenameRootMethod([In] string CurName, [In] string NewName)
			{
				xa.RenameRootMethod(CurName, NewName);
				}
		
		void IInteropRoot.RenameRootMethod(string CurName, string NewName)
		{
			this.RenameRootMethod(CurName, NewName);
		}
		
		/// <summary>
		/// The root's boolean result is returned unchanged, so a rename the root refuses shows up
		/// as false.
		/// </summary>
		protected internal bool RenameComponent([In] string CurName, [In] string NewName)
			{
			return xa.RenameComponent(CurName, NewName);
				}
		
		bool IInteropRoot.RenameComponent(string CurName, string NewName)
		{
			return this.RenameComponent(CurName, NewName);
		}
		
		protected internal void RemoveDependentLinks()
			{
				xa.RemoveDependentLinks();
				}
		
		void IInteropRoot.RemoveDependentLinks()
		{
			this.RemoveDependentLinks();
		}
		
		/// <summary>
		/// Design objects without IGetPersistent are ignored. Otherwise the root is cast with `as`
		/// to IDesigner and then cast to IDesigner60: a root that is not an IDesigner leads to
		/// NullReferenceException, and an IDesigner that is not an IDesigner60 leads to
		/// InvalidCastException.
		/// </summary>
		protected internal void SelectComponent([In] IInteropDesignObject ADesignObject)
			{ {
				object designObj = (object)ADesignObject as object;
				_ = typeof(IGetPersistent);
				IGetPersistent getPersistent;
				bool supported;
				{
						object intf;
					supported = Elrevia.Vcl.Units.SysUtils.Supports(
						designObj, typeof(IGetPersistent).TypeHandle, out intf);
					getPersistent = intf as IGetPersistent;
				}
				if (supported)
					((Elrevia.Vcl.Design.DesignIntf.IDesigner60)
						(xa as Elrevia.Vcl.Design.DesignIntf.IDesigner))
						.SelectComponent(getPersistent.Persistent);
			}
			}
		
		void IInteropRoot.SelectComponent(IInteropDesignObject ADesignObject)
		{
			this.SelectComponent(ADesignObject);
		}
		
		protected internal void SetFileSystem([In] string FileSystem)
			{
				xa.SetFileSystem(FileSystem);
				}
		
		void IInteropRoot.SetFileSystem(string FileSystem)
		{
			this.SetFileSystem(FileSystem);
		}
		
		protected internal void SetRootName([In] string AName)
			{
				xa.SetRootName(AName);
				}
		
		void IInteropRoot.SetRootName(string AName)
		{
			this.SetRootName(AName);
		}
		
		/// <summary>
		/// The method carries the interface name as a prefix, and IInteropRoot.SetSelection below
		/// forwards to it.
		/// </summary>
		protected internal void IInteropRoot_SetSelection([In] string Name)
			{
				xa.SetSelection(Name);
				}
		
		void IInteropRoot.SetSelection(string Name)
		{
			this.IInteropRoot_SetSelection(Name);
		}
		
		protected internal void Show()
			{
				xa.Show();
				}
		
		void IInteropRoot.Show()
		{
			this.Show();
		}
		
		/// <summary>
		/// The requested show state is passed to the root unchanged.
		/// </summary>
		protected internal void ShowAs(Elrevia.Vcl.Design.DesignerTypes.TShowState ShowState)
			{
				xa.ShowAs(ShowState);
				}
		
		void IInteropRoot.ShowAs(Elrevia.Vcl.Design.DesignerTypes.TShowState ShowState)
		{
			this.ShowAs(ShowState);
		}
		
		/// <summary>
		/// Has no body, so a component help request from the IDE does nothing here.
		/// </summary>
		protected internal void ShowComponentHelp()
			{
			}
		
		void IInteropRoot.ShowComponentHelp()
		{
			this.ShowComponentHelp();
		}
		
		/// <summary>
		/// Always returns false, sets both strings to empty and sets the help type to its default.
		/// Member is never read, so no property gets special help.
		/// </summary>
		protected internal bool SpecialPropertyHelp([In] string Member, out string HelpFile, out string Context, out Elrevia.Vcl.Classes.THelpType HelpType)
			{
			HelpFile = string.Empty;
			Context = string.Empty;
			HelpType = default(Elrevia.Vcl.Classes.THelpType);
			return false;
				}
		
		bool IInteropRoot.SpecialPropertyHelp(string Member, out string HelpFile, out string Context, out Elrevia.Vcl.Classes.THelpType HelpType)
		{
			return this.SpecialPropertyHelp(Member, out HelpFile, out Context, out HelpType);
		}
		
		/// <summary>
		/// Returns the root's form editor as is, without an interop wrapper.
		/// </summary>
		protected internal Elrevia.Studio.ToolsAPI.IOTAFormEditor GetFormEditor()
			{
			return xa.GetFormEditor();
				}
		
		Elrevia.Studio.ToolsAPI.IOTAFormEditor IInteropRoot.GetFormEditor()
		{
			return this.GetFormEditor();
		}
		
		IInteropCustomModule IInteropRoot.CustomModule
		{
			get { return this.get_CustomModule(); }
		}

		/// <summary>
		/// Probes for IInternalRoot the same way GetDesigner does. When it is found, each call
		/// wraps the root's CustomModule in a new TInteropCustomModule; when it is not, the result
		/// is null.
		/// </summary>
		protected internal IInteropCustomModule get_CustomModule()
		{
				{
					object rootObj = (object)xa as object;
					_ = typeof(Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot);
					Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot internalRoot;
					bool supported;
					{
							object intf;
						supported = Elrevia.Vcl.Units.SysUtils.Supports(
							rootObj, typeof(Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot)
							.TypeHandle, out intf);
						internalRoot = intf as Elrevia.Vcl.Design.ComponentDesigner.IInternalRoot;
					}
					if (supported) {
						return new TInteropCustomModule(
							internalRoot.CustomModule)
						as IInteropCustomModule;
					}
					else
						return null;
				}
		}
		
		/// <summary>
		/// The root must implement IOTAAlignable. If it does not, the `as` cast yields null and the
		/// Align call throws NullReferenceException.
		/// </summary>
		protected internal void Align(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
			{ {
				Elrevia.Studio.ToolsAPI.IOTAAlignable alignable = (Elrevia.Studio
				.ToolsAPI.IOTAAlignable)
					(xa as Elrevia.Studio.ToolsAPI.IOTAAlignable);
				alignable.Align(Affect);
			}
				}
		
		void Elrevia.Studio.ToolsAPI.IOTAAlignable.Align(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
		{
			this.Align(Affect);
		}
		
		/// <summary>
		/// Has the same requirement as Align. Affect and Value go to the root's Size unchanged.
		/// </summary>
		protected internal void Size(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect, int Value)
			{ {
				Elrevia.Studio.ToolsAPI.IOTAAlignable alignable = (Elrevia.Studio
				.ToolsAPI.IOTAAlignable)
					(xa as Elrevia.Studio.ToolsAPI.IOTAAlignable);
				alignable.Size(Affect, Value);
			}
				}
		
		void Elrevia.Studio.ToolsAPI.IOTAAlignable.Size(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect, int Value)
		{
			this.Size(Affect, Value);
		}
		
		/// <summary>
		/// The root must implement IOTAScaleable. Factor is passed through unchanged, so its
		/// meaning is the root's.
		/// </summary>
		protected internal void Scale(int Factor)
			{ {
				Elrevia.Studio.ToolsAPI.IOTAScaleable scaleable = (Elrevia.Studio
				.ToolsAPI.IOTAScaleable)
					(xa as Elrevia.Studio.ToolsAPI.IOTAScaleable);
				scaleable.Scale(Factor);
			}
				}
		
		void Elrevia.Studio.ToolsAPI.IOTAScaleable.Scale(int Factor)
		{
			this.Scale(Factor);
		}
		
		/// <summary>
		/// Goes straight through an `as` cast, so a root that is not tab-orderable throws
		/// NullReferenceException here.
		/// </summary>
		protected internal int GetTabCompCount()
			{
			return (xa as Elrevia.Studio.ToolsAPI.IOTATabOrderable)
				.GetTabCompCount();
				}
		
		int Elrevia.Studio.ToolsAPI.IOTATabOrderable.GetTabCompCount()
		{
			return this.GetTabCompCount();
		}
		
		/// <summary>
		/// Public, unlike its neighbours. All three out values come straight from the root's
		/// tab-orderable interface.
		/// </summary>
		public bool GetTabCompInfo(int Order, out string Name, out string ClassName, out object Comp)
			{
			return (xa as Elrevia.Studio.ToolsAPI.IOTATabOrderable)
				.GetTabCompInfo(Order, out Name, out ClassName, out Comp);
				}
		
		/// <summary>
		/// Comp and Order go to the root unchanged, so the root's own rules decide what a valid
		/// order is.
		/// </summary>
		protected internal void SetTabCompOrder(object Comp, int Order)
			{ {
				Elrevia.Studio.ToolsAPI.IOTATabOrderable tabOrderable = (Elrevia.Studio
				.ToolsAPI.IOTATabOrderable)
					(xa as Elrevia.Studio.ToolsAPI.IOTATabOrderable);
				tabOrderable.SetTabCompOrder(Comp, Order);
			}
				}
		
		void Elrevia.Studio.ToolsAPI.IOTATabOrderable.SetTabCompOrder(object Comp, int Order)
		{
			this.SetTabCompOrder(Comp, Order);
		}
		
		/// <summary>
		/// Both state queries need the root to implement IOTAAlignableState.
		/// </summary>
		protected internal Elrevia.Studio.ToolsAPI.OTAAlignableState GetAlignAffectState(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
			{
			return (xa as Elrevia.Studio.ToolsAPI.IOTAAlignableState)
				.GetAlignAffectState(Affect);
				}
		
		Elrevia.Studio.ToolsAPI.OTAAlignableState Elrevia.Studio.ToolsAPI.IOTAAlignableState.GetAlignAffectState(Elrevia.Studio.ToolsAPI.OTAAffect Affect)
		{
			return this.GetAlignAffectState(Affect);
		}
		
		protected internal Elrevia.Studio.ToolsAPI.OTAAlignableState GetSizeAffectState(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect)
			{
			return (xa as Elrevia.Studio.ToolsAPI.IOTAAlignableState)
				.GetSizeAffectState(Affect);
				}
		
		Elrevia.Studio.ToolsAPI.OTAAlignableState Elrevia.Studio.ToolsAPI.IOTAAlignableState.GetSizeAffectState(Elrevia.Studio.ToolsAPI.OTASizeAffect Affect)
		{
			return this.GetSizeAffectState(Affect);
		}

		/// <summary>
		/// Reads through the root's IOTACreateOrderable, which is separate from the GetCompName and
		/// GetCompType lookups above.
		/// </summary>
		protected internal object GetNVComp(int Index)
			{
			return (xa as Elrevia.Studio.ToolsAPI.IOTACreateOrderable)
				.GetNVComp(Index);
				}
		
		object Elrevia.Studio.ToolsAPI.IOTACreateOrderable.GetNVComp(int Index)
		{
			return this.GetNVComp(Index);
		}
		
		/// <summary>
		/// SetNVComp is the write side of GetNVComp and goes through the same cast.
		/// </summary>
		protected internal void SetNVComp(object Comp, int Order)
			{ {
				Elrevia.Studio.ToolsAPI.IOTACreateOrderable createOrderable = (Elrevia
				.Studio.ToolsAPI.IOTACreateOrderable)
					(xa as Elrevia.Studio.ToolsAPI.IOTACreateOrderable);
				createOrderable.SetNVComp(Comp, Order);
			}
				}
		
		void Elrevia.Studio.ToolsAPI.IOTACreateOrderable.SetNVComp(object Comp, int Order)
		{
			this.SetNVComp(Comp, Order);
		}

		#region "Методы Object"
		/// <summary>
		/// Each member in this region delegates to TObjectHelper; instance members pass this.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class methods are static and take the metaclass as Self, which is cast to ClassReference
		/// before being passed on.
		/// </summary>
		public static string ClassName(TVCLDotNetRootDesignerClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference)(Self));
		}
		
		public static bool ClassNameIs(TVCLDotNetRootDesignerClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference)(Self), Name);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TVCLDotNetRootDesignerClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference)(Self));
		}
		
		public static System.Type ClassInfo(TVCLDotNetRootDesignerClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference)(Self));
		}
		
		/// <summary>
		/// Compares this designer's metaclass with AClass through TObjectHelper.
		/// </summary>
		public static bool InheritsFrom(TVCLDotNetRootDesignerClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference)(Self), AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TVCLDotNetRootDesignerClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference)(Self), AName);
		}
		
		public static string MethodName(TVCLDotNetRootDesignerClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference)(Self), ACode);
		}
		
		/// <summary>
		/// Looks up a field by name on this instance through TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by reference, so the handler can replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		#endregion
		
		
		/// <summary>
		/// Always null, because GetModule returns null on every call.
		/// </summary>
		protected internal IInteropDesignerModule Module
		{
			get { return GetModule(); }
		}
		#region Interop

		
		/// <summary>
		/// The root is stored as given, and every forwarding member then depends on it.
		/// </summary>
		public TVCLDotNetRootDesigner([In] Elrevia.Vcl.Design.ComponentDesigner.IRoot AVCLDotNetRoot) : base()
		{
			xa = AVCLDotNetRoot;
		}
		
		/// <summary>
		/// BrowsableAttribute(false) hides Root from property browsers while still exposing the
		/// wrapped root to code.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public Elrevia.Vcl.Design.ComponentDesigner.IRoot Root
		{
			get { return xa; }
		}
		#endregion
		
		/// <summary>
		/// Runs Unit's static constructor before the designer is first used, because several
		/// members call Unit.InteropRoot and Unit.InteropDesigner.
		/// </summary>
		static TVCLDotNetRootDesigner()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// Property wrapper that also answers whether a reference property should show its referenced
	/// object's properties.
	/// </summary>
	public partial class TInteropReferenceProperty : TInteropProperty, Elrevia.Studio.Interop.IInteropShowReferenceProperty
	{
		
		/// <summary>
		/// Derives from the base property metaclass, so a factory call through a
		/// TInteropPropertyClass reference can produce this subclass.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TInteropReferencePropertyClass : TInteropProperty.TInteropPropertyClass
		{
			
			public TInteropReferencePropertyClass() : base()
			{
				FInstanceTypeHandle = typeof(TInteropReferenceProperty).TypeHandle;
				// Records the base property metaclass as parent so class-parent queries walk the
				// right chain.
				FClassParent = TInteropProperty.TInteropPropertyClass.Instance;
			}
			
			/// <summary>
			/// Overrides the base factory, so a caller holding only the base metaclass gets a
			/// TInteropReferenceProperty.
			/// </summary>
			public override object Create([In] Elrevia.Vcl.Design.DesignIntf.IProperty AProperty)
			{
				return new TInteropReferenceProperty(AProperty);
			}
			
			/// <summary>
			/// Sets agj, then forces TInteropReferenceProperty's own static constructor, which in
			/// turn runs Unit's.
			/// </summary>
			static TInteropReferencePropertyClass()
			{
				agj = new TInteropReferenceProperty.TInteropReferencePropertyClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropReferenceProperty).TypeHandle);
			}
		}
		
		/// <summary>
		/// Asks the wrapped property through IGetProperty. A property without
		/// IShowReferenceProperty answers false rather than raising.
		/// </summary>
		protected internal bool ShowReferenceProperty()
			{
			int result;
			{
				object propObj = (object)((IGetProperty)this).GetProperty() as object;
				_ = typeof(Elrevia.Vcl.Design.DesignIntf.IShowReferenceProperty);
				Elrevia.Vcl.Design.DesignIntf.IShowReferenceProperty showReference;
				bool supported;
				{
						object intf;
					supported = Elrevia.Vcl.Units.SysUtils.Supports(
						propObj, typeof(Elrevia.Vcl.Design.DesignIntf.IShowReferenceProperty)
						.TypeHandle, out intf);
					showReference = intf as Elrevia.Vcl.Design.DesignIntf.IShowReferenceProperty;
				}
				// The int result is only 1 or 0, and the return statement turns it back into a
				// bool.
				if (supported
				&& (showReference.ShowReferenceProperty() != false))
					result = 1;
				else
					result = 0;
			}
			return (result != 0);
				}
		
		bool Elrevia.Studio.Interop.IInteropShowReferenceProperty.ShowReferenceProperty()
		{
			return this.ShowReferenceProperty();
		}

		
		/// <summary>
		/// All state lives in the base wrapper; this class adds only the reference-display query.
		/// </summary>
		public TInteropReferenceProperty([In] Elrevia.Vcl.Design.DesignIntf.IProperty AProperty) : base(AProperty)
		{
		}

		/// <summary>
		/// Ensures Unit is initialized before any wrapper of this kind is used.
		/// </summary>
		static TInteropReferenceProperty()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
