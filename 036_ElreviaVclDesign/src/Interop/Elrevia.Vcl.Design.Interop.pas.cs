/*
 * Connects the host's component palette to .NET components and to streamed designs.
 * TInteropComponentPaletteManager registers itself as the single Unit.ComponentPaletteManager and
 * receives the host manager through Initialize. On each ComponentRegistered call it stores a
 * TInteropComponentPaletteItem in a table keyed by qualified name, then forwards the registration
 * to the host; ComponentUnregistered reverses both steps. Initialize has to come before these
 * calls, since they use the host manager directly. Component items instantiate a registered class,
 * while frame and template wrappers copy a host stream into memory and paste it into the active
 * designer.
 */
#pragma warning disable 1591
namespace Elrevia.Vcl.Design.Interop {
	
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Types;
	using System.ComponentModel;
	using System.Drawing;
	using Elrevia.Vcl.Design.ComponentDesigner;
	using Elrevia.Vcl.Design.IStreams;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl.Design.ComponentReg;

	[Guid("2F17A4FE-D6A8-4E26-A5C0-4822667AA690")]
	[System.Runtime.InteropServices.ComVisible(true)]
	public partial class TInteropComponentPaletteManager : IInteropDotNetComponentPaletteManager, IDisposable {
		
		/// <summary>
		/// Host-side manager that is told about each registration and unregistration. It is null
		/// until Initialize runs and is null again after Dispose, and ComponentRegistered and
		/// ComponentUnregistered dereference it without a check.
		/// </summary>
		internal IInteropComponentPaletteManager FInteropComponentPaletteManager;
		/// <summary>
		/// Maps a qualified class name to its palette item wrapper. It is created in the
		/// constructor and emptied in Dispose. Registering the same qualified name again replaces
		/// the earlier entry, because the indexer assignment overwrites it.
		/// </summary>
		internal System.Collections.Hashtable FPaletteItems;
		/// <summary>
		/// Set by Dispose so that a second Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Only stores the host manager. It has to be called before any component is registered or
		/// unregistered.
		/// </summary>
		protected internal void Initialize([In] IInteropComponentPaletteManager AComponentPaletteManager) {
			FInteropComponentPaletteManager = AComponentPaletteManager;
		}

        /// <summary>
        /// Explicit interface member that forwards to the protected internal method, so callers
        /// that hold the interface reach the same code.
        /// </summary>
        void IInteropDotNetComponentPaletteManager.Initialize(IInteropComponentPaletteManager AComponentPaletteManager)
        {
            this.Initialize(AComponentPaletteManager);
        }

        /// <summary>
        /// Looks the ID up in FPaletteItems. An unknown ID gives null, because the Hashtable
        /// indexer returns null for a missing key and the 'as' cast also yields null. A null ID
        /// makes the Hashtable throw ArgumentNullException.
        /// </summary>
        protected internal IInteropComponentPaletteItem FindPaletteItem([In] string AIDString) {
			IInteropComponentPaletteItem result = default(IInteropComponentPaletteItem);
			result = FPaletteItems[AIDString] as IInteropComponentPaletteItem;
			return result;
		}

        IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.FindPaletteItem(string AIDString)
        {
            return this.FindPaletteItem(AIDString);
        }

        /// <summary>
        /// Builds a new wrapper around the host frame item on every call. The wrapper is not added
        /// to FPaletteItems, so FindPaletteItem cannot return it later.
        /// </summary>
        protected internal IInteropComponentPaletteItem CreateFramePaletteItem([In] IInteropFramePaletteItem FramePaletteItem) {
			IInteropComponentPaletteItem result = default(IInteropComponentPaletteItem);
			result = (IInteropComponentPaletteItem) (new TInteropFramePaletteItem(FramePaletteItem));
			return result;
		}

        IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.CreateFramePaletteItem(IInteropFramePaletteItem FramePaletteItem)
        {
            return this.CreateFramePaletteItem(FramePaletteItem);
        }

        /// <summary>
        /// Like CreateFramePaletteItem, this returns a fresh, unstored wrapper, here around a host
        /// component template item.
        /// </summary>
        protected internal IInteropComponentPaletteItem CreateComponentTemplateItem([In] IInteropComponentTemplateItem ACompTemplateItem) {
			IInteropComponentPaletteItem result = default(IInteropComponentPaletteItem);
			result = (IInteropComponentPaletteItem) (new TInteropComponentTemplateItem(ACompTemplateItem));
			return result;
		}

        IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.CreateComponentTemplateItem(IInteropComponentTemplateItem ACompTemplateItem)
        {
            return this.CreateComponentTemplateItem(ACompTemplateItem);
        }

		/// <summary>
		/// Forces Unit's class constructor to run first, because the instance constructor reads and
		/// writes Unit.ComponentPaletteManager.
		/// </summary>
		static TInteropComponentPaletteManager() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// The first instance claims the global Unit.ComponentPaletteManager slot. A later instance
		/// hits the assertion and leaves the registered instance in place, but it still gets its
		/// own item table.
		/// </summary>
		public TInteropComponentPaletteManager() {
			if (Unit.ComponentPaletteManager == null) Unit.ComponentPaletteManager = this; else Elrevia.Delphi.Units.System._Assert("ComponentPaletteManager already assigned. Must be a singleton instance", "C:\\Builds\\TP\\app\\dotnetdesign\\Elrevia.Vcl.Design.Interop.pas", 2676);
			FPaletteItems = new System.Collections.Hashtable();
		}

        /// <summary>
        /// Releases the host manager, empties the global slot so another instance can claim it, and
        /// clears the item table. Disposed_ makes repeated calls do nothing.
        /// </summary>
        public virtual void Dispose() {
			if (!Disposed_) {
                FInteropComponentPaletteManager = null;
				Unit.ComponentPaletteManager = null;
				FPaletteItems.Clear();
				Disposed_ = true;
			}
		}

		public object AddComponentTemplate([In] string APage, [In] string AName, [In] System.Runtime.InteropServices.UCOMIStream AStream, IntPtr ABitmap, [In] params string[] AUnitDependencies) {
			object result = default(object);
			return result;
		}

		/// <summary>
		/// Wraps the registration record in a TInteropComponentPaletteItem and stores it under the
		/// qualified name before notifying the host. The entry therefore already exists when the
		/// host receives the page, class, qualified, unit and package names.
		/// </summary>
		public void ComponentRegistered(TRegClass ARegClass) {
			TInteropComponentPaletteItem PaletteItem = new TInteropComponentPaletteItem(ARegClass);
			FPaletteItems[ARegClass.QualifiedName] = PaletteItem;
			FInteropComponentPaletteManager.ComponentRegistered(ARegClass.get_Page(), ARegClass.ClassName, ARegClass.QualifiedName, ARegClass.UnitName, ARegClass.PackageName);
		}

		/// <summary>
		/// Drops the entry for this qualified name, which does nothing if the name is absent, and
		/// then passes the qualified and unit names to the host.
		/// </summary>
		public void ComponentUnregistered(TRegClass ARegClass) {
			FPaletteItems.Remove(ARegClass.QualifiedName);
			FInteropComponentPaletteManager.ComponentUnregistered(ARegClass.QualifiedName, ARegClass.UnitName);
		}

		/// <summary>
		/// This method and the members below it delegate to TObjectHelper, passing either this
		/// instance or the MetaClass, to give the type its object-style class API.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TInteropComponentPaletteManager.MetaClass Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TInteropComponentPaletteManager.MetaClass Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TInteropComponentPaletteManager.MetaClass Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TInteropComponentPaletteManager.MetaClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TInteropComponentPaletteManager.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TInteropComponentPaletteManager.MetaClass Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TInteropComponentPaletteManager.MetaClass Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

	}
	
	internal partial class TInteropFramePaletteItem : IInteropComponentPaletteItem, IInternalPaletteItem, IDisposable {
		
		/// <summary>
		/// Host-side frame item that supplies the frame's design as a COM stream.
		/// </summary>
		internal IInteropFramePaletteItem FInteropFramePaletteItem;
		protected internal bool Disposed_;
		/// <summary>
		/// Asks the host for the frame stream, copies it into a memory stream through the COM
		/// adapter, rewinds it, and pastes it into Parent at Rect in the active designer. Owner is
		/// used only for its name and Module is unused. result is never assigned, so the method
		/// always returns null; the pasted components reach the designer only through
		/// PasteSelectionFromStream.
		/// </summary>
		protected internal System.ComponentModel.Component CreateComponent([In] System.ComponentModel.Component Owner, [In] System.ComponentModel.Component Parent, [In] IDesignerModule Module, [In] Elrevia.Vcl.Types.TRect Rect) {
			System.ComponentModel.Component result = default(System.ComponentModel.Component);
			Elrevia.Vcl.Classes.TMemoryStream Stream;
			Elrevia.Vcl.Design.IStreams.TComIStreamAdapter OleStream;
			// Converts the edge-based TRect to the x, y, width, height form of Rectangle. For
			// example, Left 10, Top 20, Right 110, Bottom 70 becomes (10, 20, 100, 50). A null
			// stream from the host skips the paste entirely.
			System.Runtime.InteropServices.UCOMIStream ComStream = FInteropFramePaletteItem.GetFrameStream(Elrevia.Vcl.Classes.TComponentHelper.get_Name(Owner), new System.Drawing.Rectangle(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top));
			if (ComStream != null) {
				Stream = new Elrevia.Vcl.Classes.TMemoryStream();
				try {
					OleStream = new Elrevia.Vcl.Design.IStreams.TComIStreamAdapter(ComStream);
					try {
						Stream.CopyFrom(OleStream, 0);
						// After the copy, the position sits at the end of the stream. Rewinding
						// lets the paste read the data from the start.
						Stream.Position = 0;
						Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().PasteSelectionFromStream(Stream, Parent, Rect);
					} finally {
						// The nested finally blocks free the adapter and then the memory stream,
						// even when the copy or the paste throws.
						OleStream.Free();
					}
				} finally {
					Stream.Free();
				}
			}
			return result;
		}

        System.ComponentModel.Component IInternalPaletteItem.CreateComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent, IDesignerModule Module, Elrevia.Vcl.Types.TRect Rect)
        {
            return this.CreateComponent(Owner, Parent, Module, Rect);
        }

        /// <summary>
        /// Frame items supply no bitmap, so this always returns a zero handle.
        /// </summary>
        protected internal IntPtr GetImage() {
			IntPtr result = default(IntPtr);
			result = new IntPtr(0);
			return result;
		}

        IntPtr IInteropComponentPaletteItem.GetImage()
        {
            return this.GetImage();
        }

        /// <summary>
        /// True only when a module is given, a designer is active, and that designer's extension
        /// matches "nfm" under SameText. Because &amp;&amp; short-circuits, GetExtension is called
        /// only after ActiveDesigner has been seen to be non-null.
        /// </summary>
        protected internal bool CheckValid([In] IInteropCustomModule CustomModule) {
			bool result = default(bool);
			result = (CustomModule != null) && (Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner() != null) && (Elrevia.Vcl.Units.SysUtils.SameText("nfm", Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().GetExtension()));
			return result;
		}

        bool IInteropComponentPaletteItem.CheckValid(IInteropCustomModule CustomModule)
        {
            return this.CheckValid(CustomModule);
        }

        protected internal void Invalidate() {
		}

        void IInteropComponentPaletteItem.Invalidate()
        {
            this.Invalidate();
        }

		static TInteropFramePaletteItem() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Keeps the host frame item for later calls to CreateComponent.
		/// </summary>
		public TInteropFramePaletteItem([In] IInteropFramePaletteItem AFramePaletteItem) {
			FInteropFramePaletteItem = AFramePaletteItem;
		}

        /// <summary>
        /// Drops the reference to the host item once. The flag turns later calls into no-ops.
        /// </summary>
        public virtual void Dispose() {
			if (!Disposed_) {
                FInteropFramePaletteItem = null;
				Disposed_ = true;
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TInteropFramePaletteItem.MetaClass Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TInteropFramePaletteItem.MetaClass Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TInteropFramePaletteItem.MetaClass Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TInteropFramePaletteItem.MetaClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TInteropFramePaletteItem.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TInteropFramePaletteItem.MetaClass Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TInteropFramePaletteItem.MetaClass Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

	}
	
	internal partial class TInteropComponentTemplateItem : IInteropComponentPaletteItem, IInternalPaletteItem, IDisposable {
		
		/// <summary>
		/// Host-side component template item whose saved components arrive as a COM stream.
		/// </summary>
		internal IInteropComponentTemplateItem FInteropComponentTemplateItem;
		protected internal bool Disposed_;
		/// <summary>
		/// Does nothing when no designer is active. Otherwise it copies the host's template stream
		/// into memory, rewinds it, and pastes it into Parent at Rect. Unlike the frame item, the
		/// stream request carries no owner name or rectangle, so Rect is used only by the paste.
		/// Owner and Module are unused, and the result is always null.
		/// </summary>
		protected internal System.ComponentModel.Component CreateComponent([In] System.ComponentModel.Component Owner, [In] System.ComponentModel.Component Parent, [In] IDesignerModule Module, [In] Elrevia.Vcl.Types.TRect Rect) {
			System.ComponentModel.Component result = default(System.ComponentModel.Component);
			Elrevia.Vcl.Classes.TMemoryStream LoadingStream;
			System.Runtime.InteropServices.UCOMIStream templateStream;
			Elrevia.Vcl.Classes.TStream OleStream;
			if (Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner() != null) {
				LoadingStream = new Elrevia.Vcl.Classes.TMemoryStream();
				try {
					templateStream = FInteropComponentTemplateItem.GetTemplateStream();
					OleStream = new Elrevia.Vcl.Design.IStreams.TComIStreamAdapter(templateStream);
					try {
						// The copy fills LoadingStream and leaves its position at the end, so the
						// next line rewinds it before the designer reads it.
						LoadingStream.CopyFrom(OleStream, 0);
						LoadingStream.Position = 0;
						Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().PasteSelectionFromStream(LoadingStream, Parent, Rect);
					} finally {
						// The adapter is held as a TStream, and it is freed before LoadingStream
						// even when copying or pasting fails.
						OleStream.Free();
					}
				} finally {
					LoadingStream.Free();
				}
			}
			return result;
		}

        System.ComponentModel.Component IInternalPaletteItem.CreateComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent, IDesignerModule Module, Elrevia.Vcl.Types.TRect Rect)
        {
            return this.CreateComponent(Owner, Parent, Module, Rect);
        }

        /// <summary>
        /// Returns a zero handle, so template items show no bitmap from this wrapper.
        /// </summary>
        protected internal IntPtr GetImage() {
			IntPtr result = default(IntPtr);
			result = new IntPtr(0);
			return result;
		}

        IntPtr IInteropComponentPaletteItem.GetImage()
        {
            return this.GetImage();
        }

        /// <summary>
        /// Uses the same test as the frame item: a non-null module plus an active designer whose
        /// extension matches "nfm".
        /// </summary>
        protected internal bool CheckValid([In] IInteropCustomModule CustomModule) {
			bool result = default(bool);
			result = (CustomModule != null) && (Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner() != null) && (Elrevia.Vcl.Units.SysUtils.SameText("nfm", Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().GetExtension()));
			return result;
		}

        bool IInteropComponentPaletteItem.CheckValid(IInteropCustomModule CustomModule)
        {
            return this.CheckValid(CustomModule);
        }

        protected internal void Invalidate() {
		}

        void IInteropComponentPaletteItem.Invalidate()
        {
            this.Invalidate();
        }

		static TInteropComponentTemplateItem() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Keeps the host template item that CreateComponent reads from.
		/// </summary>
		public TInteropComponentTemplateItem([In] IInteropComponentTemplateItem AComponentTemplateItem) {
			FInteropComponentTemplateItem = AComponentTemplateItem;
		}

        /// <summary>
        /// Clears the host item reference once and marks the wrapper as disposed.
        /// </summary>
        public virtual void Dispose() {
			if (!Disposed_) {
                FInteropComponentTemplateItem = null;
				Disposed_ = true;
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TInteropComponentTemplateItem.MetaClass Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TInteropComponentTemplateItem.MetaClass Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TInteropComponentTemplateItem.MetaClass Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TInteropComponentTemplateItem.MetaClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TInteropComponentTemplateItem.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TInteropComponentTemplateItem.MetaClass Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TInteropComponentTemplateItem.MetaClass Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

	}
	
	internal partial class TInteropComponentPaletteItem : IInteropComponentPaletteItem, IInternalPaletteItem, INTAPalettePaintIcon, IDisposable {
		
		/// <summary>
		/// Registration record for the class; it provides ClassRef, the image, and the page and
		/// naming data.
		/// </summary>
		internal TRegClass FRegClass;
		protected internal bool Disposed_;
		/// <summary>
		/// Instantiates the registered class with Owner. If a Parent is given and the instance is
		/// not a TWinControl, the Parent is attached through SetParentComponent. When the module
		/// has an underlying module, the component's assembly name is added as a reference to each
		/// owner module treated as an IOTAProject. Two owner modules, for example, mean I = 0 and
		/// 1, so AddReferencesToProject is called twice.
		/// </summary>
		protected internal System.ComponentModel.Component CreateComponent([In] System.ComponentModel.Component Owner, [In] System.ComponentModel.Component Parent, [In] IDesignerModule Module, [In] Elrevia.Vcl.Types.TRect Rect) {
			System.ComponentModel.Component result = default(System.ComponentModel.Component);
			result = Elrevia.Vcl.Classes.TComponentHelper.CreateInstance(FRegClass.ClassRef, Owner);
			try {
				if ((result != null) && (Parent != null) && !(result is Elrevia.Vcl.Controls.TWinControl)) Elrevia.Vcl.Classes.TComponentHelper.SetParentComponent(result, Parent);
				if ((result != null) && (Module != null) && (Module.Module != null)) {
					System.Reflection.AssemblyName ComponentAssemblyName = result.GetType().Assembly.GetName();
					for (int I = 0; I <= Module.Module.OwnerModuleCount - 1; I++)
						Elrevia.Vcl.Design.ComponentDesigner.Unit.AddReferencesToProject(Module.Module.GetOwnerModule(I) as Elrevia.Studio.ToolsAPI.IOTAProject, ComponentAssemblyName);
				}
			} catch (System.Exception exc) {
				// A thrown object that is not an Exception arrives wrapped in
				// RuntimeWrappedException. Unwrapping it stores the object that was actually
				// thrown in ExceptObject.
				object frozen = exc is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) exc).WrappedException : exc;
				Elrevia.Delphi.Units.System.ExceptObject = frozen;
				// Frees the instance built so far before rethrowing. If CreateInstance itself
				// threw, result is still null when it reaches this call. The bare throw rethrows
				// the original exception with its stack trace.
				TObjectHelper.Free(result);
				throw;
			}
			return result;
		}

        System.ComponentModel.Component IInternalPaletteItem.CreateComponent(System.ComponentModel.Component Owner, System.ComponentModel.Component Parent, IDesignerModule Module, Elrevia.Vcl.Types.TRect Rect)
        {
            return this.CreateComponent(Owner, Parent, Module, Rect);
        }

        /// <summary>
        /// Returns a handle made from the registered image, or a zero handle when the record has
        /// none.
        /// </summary>
        protected internal IntPtr GetImage() {
			IntPtr result = default(IntPtr);
			if (FRegClass.get_Image() != null) result = FRegClass.get_Image().GetHbitmap(); else result = new IntPtr(0);
			return result;
		}

        IntPtr IInteropComponentPaletteItem.GetImage()
        {
            return this.GetImage();
        }

        /// <summary>
        /// False when there is no registration or class reference. Otherwise it is true only if the
        /// module supports Iget_CustomModule and that custom module's ValidateComponentClass
        /// accepts ClassRef. Unlike frame and template items, this test does not depend on the
        /// designer's extension.
        /// </summary>
        protected internal bool CheckValid([In] IInteropCustomModule CustomModule) {
			bool result = default(bool);
			object CustomModuleIntf;
			if ((FRegClass == null) || (FRegClass.ClassRef == null)) result = false; else {
				if ((CustomModule != null) && Elrevia.Vcl.Units.SysUtils.Supports(CustomModule as object, typeof(Iget_CustomModule).TypeHandle, out CustomModuleIntf) && (CustomModuleIntf as Iget_CustomModule).CustomModule.ValidateComponentClass(FRegClass.ClassRef))
					result = true; else
					result = false;
			}
			
			return result;
		}

        bool IInteropComponentPaletteItem.CheckValid(IInteropCustomModule CustomModule)
        {
            return this.CheckValid(CustomModule);
        }

        protected internal void Invalidate() {
		}

        void IInteropComponentPaletteItem.Invalidate()
        {
            this.Invalidate();
        }

		/// <summary>
		/// Draws the registered image scaled into a square at (x, y), or draws nothing when there
		/// is no image. For example, pi24x24 gives 24 × 24 pixels, and any size not listed falls
		/// back to 16.
		/// </summary>
		protected internal void Paint(System.Drawing.Graphics graphics, int x, int y, Elrevia.Studio.ToolsAPI.NTAPaintIconSize iconSize) {
			int BitmapSize;
			if (FRegClass.get_Image() != null) {
				switch (iconSize) {
				case NTAPaintIconSize.pi16x16:
					BitmapSize = 16;
					break;
				case NTAPaintIconSize.pi24x24:
					BitmapSize = 24;
					break;
				case NTAPaintIconSize.pi32x32:
					BitmapSize = 32;
					break;
                default:
					BitmapSize = 16;
					break;
				}
				graphics.DrawImage(FRegClass.get_Image(), x, y, BitmapSize, BitmapSize
				);
			}
		}

        void INTAPalettePaintIcon.Paint(System.Drawing.Graphics graphics, int x, int y, Elrevia.Studio.ToolsAPI.NTAPaintIconSize iconSize)
        {
            this.Paint(graphics, x, y, iconSize);
        }

		static TInteropComponentPaletteItem() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Stores the registration record. ComponentRegistered keeps the new item in FPaletteItems.
		/// </summary>
		public TInteropComponentPaletteItem([In] TRegClass ARegClass) {
			FRegClass = ARegClass;
		}

        /// <summary>
        /// Drops the registration record once. After this call, RegClass returns null.
        /// </summary>
        public virtual void Dispose() {
			if (!Disposed_) {
                FRegClass = null;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Exposes the registration record. BrowsableAttribute(false) keeps the property out of
		/// property browsers.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public TRegClass RegClass {
			get {
				return FRegClass;
			}
		}

		/// <summary>
		/// These members forward to TObjectHelper with this instance or with the MetaClass, as the
		/// other wrappers in this file do.
		/// </summary>
		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TInteropComponentPaletteItem.MetaClass Self) {
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TInteropComponentPaletteItem.MetaClass Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TInteropComponentPaletteItem.MetaClass Self) {
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TInteropComponentPaletteItem.MetaClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TInteropComponentPaletteItem.MetaClass Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TInteropComponentPaletteItem.MetaClass Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TInteropComponentPaletteItem.MetaClass Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}

	}
}
#pragma warning restore 1591
