/*
 * Presents a TComponentRoot to the tools API as a form editor. The file name, modified state,
 * owning module, content stream, selection, and component lookup and creation all read or drive
 * the one ComponentRoot passed to the constructor. Most interface members are explicit
 * implementations that forward to protected internal methods of the same role. Root-side changes
 * reach clients through the public FormModified and Notify methods, each of which raises its event
 * first and then calls the internal notifier, if one is set. Content replacement parks the root in
 * a dormant state, swaps its module stream and revives it, restoring the old stream on failure.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Studio.DesignIntf;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Types.Corlib;
using Wintypes = Elrevia.Vcl.Units.Windows;

namespace Elrevia.Vcl.Design {
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public class TOTAFormEditor : TOTAClass, IOTAEditor, IOTAEditorContent, IOTAFormEditor, INTAFormEditor, IInternalFormEditor {
		/// <summary>
		/// Every editor operation reads or changes this root; it is set only by the constructor, so
		/// the editor is usable only with a non-null root.
		/// </summary>
		private TComponentRoot ComponentRoot;

		/// <summary>
		/// The root itself serves as the designer, via a cast that throws if it does not implement
		/// IDesigner.
		/// </summary>
		internal IDesigner GetDesigner() {
			IDesigner Result;
			Result = ((IDesigner)ComponentRoot);
			return Result;
		}

		/// <summary>
		/// Copies the root's module stream into the caller's stream, which must be a TStream or the
		/// cast throws, then rewinds the destination so the caller reads from its start.
		/// </summary>
		internal void INTAFormEditor_GetFormResource(object Stream) {
			TStream VStream = (TStream)Stream;
			VStream.CopyFrom(ComponentRoot.GetModuleStream(), 0);
			VStream.Position = 0;
		}

		void INTAFormEditor.GetFormResource(object Stream) {
			INTAFormEditor_GetFormResource(Stream);
		}

		// -- IOTAEditor -------------------------------------------------------
		
		protected internal string FileName {
			get {
				string Result;
				Result = ComponentRoot.GetFileName();
				return Result;
			}
		}

		protected internal bool IsModified {
			get {
				bool Result;
				// Reported as modified exactly when the root's modify time differs from its time
				// at load.
				Result = !(ComponentRoot.GetTimeAtLoad() == ComponentRoot.GetModifyTime());
				return Result;
			}
		}

		protected internal IOTAModule Module {
			get {
				IOTAModule Result;
				// Goes through the root's module wrapper to reach its tools API module.
				Result = ComponentRoot.Module.Module;
				return Result;
			}
		}

		protected internal void MarkModified() {
			ComponentRoot.Modified();
		}

		void IOTAEditor.MarkModified() {
			MarkModified();
		}

		/// <summary>
		/// Show is reached through the root's IRoot interface; the cast throws if the root lacks
		/// it.
		/// </summary>
		protected internal void Show() {
			((IRoot)ComponentRoot).Show();
		}

		void IOTAEditor.Show() {
			Show();
		}

		// -- Modified Event ---------------------------------------------------

		private EventHandler ModifiedEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal EventHandler get_Modified() {
			EventHandler Result;
			Result = ModifiedEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_Modified(EventHandler Value) {
			ModifiedEvent = Value;
		}

		/// <summary>
		/// Each event keeps a single handler: adding replaces the previous one, and removing clears
		/// it only if the delegate held equals it (same target and method). The same rule applies
		/// to all events below.
		/// </summary>
		protected internal event EventHandler Modified {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_Modified(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_Modified() == value) set_Modified(null);
			}
		}

		// -- Closed Event -----------------------------------------------------

		private EventHandler ClosedEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal EventHandler get_Closed() {
			EventHandler Result;
			Result = ClosedEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_Closed(EventHandler Value) {
			ClosedEvent = Value;
		}

		protected internal event EventHandler Closed {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_Closed(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_Closed() == value) set_Closed(null);
			}
		}

		// -- AfterSave Event --------------------------------------------------

		private EventHandler AfterSaveEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal EventHandler get_AfterSave() {
			EventHandler Result;
			Result = AfterSaveEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_AfterSave(EventHandler Value) {
			AfterSaveEvent = Value;
		}

		protected internal event EventHandler AfterSave {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_AfterSave(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_AfterSave() == value) set_AfterSave(null);
			}
		}

		// -- BeforeSave Event -------------------------------------------------

		private EventHandler BeforeSaveEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal EventHandler get_BeforeSave() {
			EventHandler Result;
			Result = BeforeSaveEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_BeforeSave(EventHandler Value) {
			BeforeSaveEvent = Value;
		}

		protected internal event EventHandler BeforeSave {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_BeforeSave(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_BeforeSave() == value) set_BeforeSave(null);
			}
		}

		// -- IOTAEditorContent ------------------------------------------------

		protected internal UCOMIStream get_Content() {
			UCOMIStream Result;
			Result = new TStreamAdapter(ComponentRoot.GetModuleStream(), TStreamOwnership.soReference);
			return Result;
		}

		protected internal void set_Content(UCOMIStream AStream) {
			// A root that was not already dormant is made dormant for the swap and revived
			// afterwards; one that was dormant stays so.
			bool WasDormant = ComponentRoot.IsDormant();
			if (!WasDormant) ComponentRoot.GoDormant();
			TStream OldStream = ComponentRoot.ModuleStream;
			try {
				// On success the outer finally frees the old stream. On any failure the inner
				// catch frees the new memory stream, and the outer catch puts the old stream back
				// and nulls OldStream so the finally leaves it alive.
				ComponentRoot.ModuleStream = new TMemoryStream();
				try {
					TStream WStream = new TUCOMIStreamAdapter(AStream);
					try {
						// Copies the incoming COM stream into the fresh memory stream and rewinds
						// it before the root is revived.
						ComponentRoot.ModuleStream.CopyFrom(WStream, 0);
						ComponentRoot.ModuleStream.Position = 0;
						if (!WasDormant) ComponentRoot.Resurrect();
						// Marks the root modified but restores its State afterwards, even if
						// Modified throws, so the marking outlives the call while the State value
						// does not change.
						int OldState = ComponentRoot.State;
						try {
							ComponentRoot.Modified();
						} finally {
							ComponentRoot.State = OldState;
						}
					} finally {
						WStream.Free();
					}
				} catch {
					ComponentRoot.ModuleStream.Free();
					throw;
				}
			} catch {
				ComponentRoot.ModuleStream = OldStream;
				OldStream = null;
				throw;
			} finally {
				OldStream.Free();
			}
		}

		protected internal DateTime get_ContentAge() {
			DateTime Result;
			// The modify time packs a DOS date in its high 16 bits and a DOS time in its low 16
			// bits. A value of -1, or any failed Windows conversion, makes the result the current
			// time instead.
			int WModifyTime = ComponentRoot.GetModifyTime();
			_FILETIME WFileTime, WLocalFileTime; _SYSTEMTIME WSysTime;
			// Converts the DOS date and time to a FILETIME, then to local FILETIME, then to
			// SYSTEMTIME fields, which are encoded as a date plus a time of day.
			if ((WModifyTime != -1) && ((Wintypes.DosDateTimeToFileTime((ushort)(WModifyTime >> 16), (ushort)(WModifyTime & 65535), out WFileTime) != 0)) && ((Wintypes.FileTimeToLocalFileTime( ref WFileTime, out WLocalFileTime ) != 0)) && ((Wintypes.FileTimeToSystemTime( ref WLocalFileTime, out WSysTime ) != 0))) Result = (DateTime)(Elrevia.Vcl.Units.SysUtils.EncodeDate(WSysTime.wYear, WSysTime.wMonth, WSysTime.wDay) + Elrevia.Vcl.Units.SysUtils.EncodeTime(WSysTime.wHour, WSysTime.wMinute, WSysTime.wSecond, WSysTime.wMilliseconds));
			else Result = (DateTime)SysUtils.Now();
			return Result;
		}

		protected internal void ResetDiskAge() {
			// Records the current modify time as the module's disk time.
			ComponentRoot.ModuleTime = ComponentRoot.GetModifyTime();
		}

		void IOTAEditorContent.ResetDiskAge() {
			ResetDiskAge();
		}

		// -- IOTAFormEditor ---------------------------------------------------

		protected internal IOTAComponent GetRootComponent() {
			IOTAComponent Result;
			// Each call builds a new TOTAComponent wrapper, so results are distinct objects even
			// for the same component.
			Result = new TOTAComponent(ComponentRoot.GetRoot(), ComponentRoot);
			return Result;
		}

		IOTAComponent IOTAFormEditor.GetRootComponent() {
			return GetRootComponent();
		}

		protected internal IOTAComponent FindComponent(string Name) {
			IOTAComponent Result;
			// Looks the name up under the root component; when the helper finds nothing the result
			// is null.
			System.ComponentModel.Component WComponent = TComponentHelper.FindComponent(ComponentRoot.GetRoot(), Name);
			if (WComponent != null) Result = new TOTAComponent(WComponent, ComponentRoot);
			else Result = null;
			return Result;
		}

		IOTAComponent IOTAFormEditor.FindComponent(string Name) {
			return FindComponent(Name);
		}

		protected internal IOTAComponent GetComponentFromHandle(TOTAHandle ComponentHandle) {
			IOTAComponent Result;
			// A null handle gives null; any other handle must be a MarshalByRefObject or the cast
			// throws.
			if (ComponentHandle != null) Result = new TOTAComponent((System.MarshalByRefObject)ComponentHandle, ComponentRoot);
			else Result = null;
			return Result;
		}

		IOTAComponent IOTAFormEditor.GetComponentFromHandle(TOTAHandle ComponentHandle) {
			return GetComponentFromHandle(ComponentHandle);
		}

		protected internal int GetSelCount() {
			int Result;
			Result = (ComponentRoot.Selections.Count);
			return Result;
		}

		int IOTAFormEditor.GetSelCount() {
			return GetSelCount();
		}

		protected internal IOTAComponent GetSelComponent(int Index) {
			IOTAComponent Result;
			System.MarshalByRefObject WComponent;
			// With a non-empty selection, indices 0 to Count-1 return selected components. With an
			// empty selection, index 0 returns the root, so index 0 always yields a component.
			// Other indices give null. Example: Count 0 with Index 0 gives the root; Count 2 with
			// Index 2 gives null.
			if ( ((ComponentRoot.Selections.Count > 0) && (Index >= 0)) && (Index < ComponentRoot.Selections.Count) ) WComponent = ComponentRoot.Selections[Index];
			else if (Index == 0) WComponent = ComponentRoot.GetRoot();
			else WComponent = null;
			if (WComponent != null) Result = new TOTAComponent(WComponent, ComponentRoot);
			else Result = null;
			return Result;
		}

		IOTAComponent IOTAFormEditor.GetSelComponent(int Index) {
			return GetSelComponent(Index);
		}

		protected internal IOTAComponent GetCreateParent() {
			IOTAComponent Result;
			// FindCurrentParent is called once to test and again to wrap; a null parent gives
			// null.
			if (ComponentRoot.FindCurrentParent() != null) Result = new TOTAComponent(ComponentRoot.FindCurrentParent(), ComponentRoot);
			else Result = null;
			return Result;
		}

		IOTAComponent IOTAFormEditor.GetCreateParent() {
			return GetCreateParent();
		}

		protected internal IOTAComponent CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H) {
			ClassReference WClass;
			System.ComponentModel.Component WParent, WComponent; IOTAComponent Result = null;
			// TypeName must resolve through Classes.GetClass to a class deriving from Component;
			// otherwise the result is null and nothing is created.
			WClass = Elrevia.Vcl.Units.Classes.GetClass(TypeName);
			if ( ((WClass != null) && (Elrevia.Delphi.TObjectHelper.InheritsFrom(WClass, Elrevia.Delphi.Units.System.GetTypeObject(typeof(System.ComponentModel.Component).TypeHandle)))) ) {
				WParent = null;
				// The container becomes the parent only if it wraps a Component; it must implement
				// INTAComponent or the cast throws. A null or non-Component container falls back
				// to the root.
				if (Container != null) {
					INTAComponent VINTAComponent = ((INTAComponent)Container);
					if (VINTAComponent.GetPersistent() is System.ComponentModel.Component) WParent = VINTAComponent.GetComponent();
				}
				if (WParent == null) WParent = ComponentRoot.GetRoot();
				// Position and size are passed through unchanged; a null from the root's
				// CreateComponent yields a null result.
				WComponent = ComponentRoot.CreateComponent(WClass, WParent, X, Y, W, H);
				if (WComponent != null) Result = new TOTAComponent(WComponent, ComponentRoot);
			}
			return Result;
		}

		IOTAComponent IOTAFormEditor.CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H) {
			return CreateComponent(Container, TypeName, X, Y, W, H);
		}

		protected internal void GetFormResource(System.IO.Stream Stream) {
			// Wraps the .NET stream in a TVirtualStream so the shared copy routine can write to
			// it; the wrapper is freed afterwards whatever happens.
			TVirtualStream WStream = new TVirtualStream(Stream);
			try {
				INTAFormEditor_GetFormResource(WStream);
			} finally {
				WStream.Free();
			}
		}

		void IOTAFormEditor.GetFormResource(System.IO.Stream Stream) {
			GetFormResource(Stream);
		}

		// -- FormActivated Event ----------------------------------------------

		private EventHandler FormActivatedEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal EventHandler get_FormActivated() {
			EventHandler Result;
			Result = FormActivatedEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_FormActivated(EventHandler Value) {
			FormActivatedEvent = Value;
		}

		protected internal event EventHandler FormActivated {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_FormActivated(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_FormActivated() == value) set_FormActivated(null);
			}
		}

		// -- FormSaving Event -------------------------------------------------

		private EventHandler FormSavingEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal EventHandler get_FormSaving() {
			EventHandler Result;
			Result = FormSavingEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_FormSaving(EventHandler Value) {
			FormSavingEvent = Value;
		}

		protected internal event EventHandler FormSaving {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_FormSaving(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_FormSaving() == value) set_FormSaving(null);
			}
		}

		// -- ComponentRenamed Event -------------------------------------------

		private ComponentRenamedEventHandler ComponentRenamedEvent;

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal ComponentRenamedEventHandler get_ComponentRenamed() {
			ComponentRenamedEventHandler Result;
			Result = ComponentRenamedEvent;
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)] protected internal void set_ComponentRenamed(ComponentRenamedEventHandler Value) {
			ComponentRenamedEvent = Value;
		}

		protected internal event ComponentRenamedEventHandler ComponentRenamed {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				set_ComponentRenamed(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (get_ComponentRenamed() == value) set_ComponentRenamed(null);
			}
		}

		/// <summary>
		/// Returns the root's designer as a plain object.
		/// </summary>
		protected internal object get_FormDesigner() {
			object Result;
			Result = ComponentRoot.Designer;
			return Result;
		}

		/// <summary>
		/// Optional second listener called after each event; null until SetInternalNotifier is
		/// called, and every notification method checks for null.
		/// </summary>
		private IInternalFormEditorNotifier InternalFormEditorNotifier;

		protected internal void SetInternalNotifier([In] IInternalFormEditorNotifier InternalFormEditorNotifier) {
			this.InternalFormEditorNotifier = InternalFormEditorNotifier;
		}

		void IInternalFormEditor.SetInternalNotifier(IInternalFormEditorNotifier InternalFormEditorNotifier) {
			SetInternalNotifier(InternalFormEditorNotifier);
		}

		// -- Non Interface Methods --------------------------------------------

		public TOTAFormEditor(TComponentRoot AComponentRoot) {
			ComponentRoot = AComponentRoot;
		}

		/// <summary>
		/// Raises Modified, then tells the internal notifier; either target may be absent.
		/// </summary>
		public void FormModified() {
			if (ModifiedEvent != null) ModifiedEvent(this, System.EventArgs.Empty);
			if (InternalFormEditorNotifier != null) InternalFormEditorNotifier.NotifyFormModified();
		}

		public void NotifyFormSaving() {
			if (FormSavingEvent != null) FormSavingEvent(this, System.EventArgs.Empty);
			if (InternalFormEditorNotifier != null) InternalFormEditorNotifier.NotifyFormSaving();
		}

		public void NotifyActivate() {
			if (FormActivatedEvent != null) FormActivatedEvent(this, System.EventArgs.Empty);
			if (InternalFormEditorNotifier != null) InternalFormEditorNotifier.NotifyActivate();
		}

		/// <summary>
		/// Closing is reported through the Closed event, then through NotifyDestruct on the
		/// internal notifier.
		/// </summary>
		public void NotifyDestruct() {
			if (ClosedEvent != null) ClosedEvent(this, System.EventArgs.Empty);
			if (InternalFormEditorNotifier != null) InternalFormEditorNotifier.NotifyDestruct();
		}

		public void NotifyRenamed(System.ComponentModel.Component Component, [In] string OldName, [In] string NewName) {
			if (ComponentRenamedEvent != null) ComponentRenamedEvent(this, new ComponentRenamedEventArgs(Component, OldName, NewName));
			// The event gets the raw component, while the internal notifier gets a new
			// TOTAComponent wrapper for it.
			if (InternalFormEditorNotifier != null) InternalFormEditorNotifier.NotifyRenamed(new TOTAComponent(Component, ComponentRoot), OldName, NewName);
		}

		/// <summary>
		/// Runs ComponentDesigner's static initialisation before this type is first used.
		/// </summary>
		static TOTAFormEditor() {
			Type T = typeof(Elrevia.Vcl.Design.Units.ComponentDesigner);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FormEditorFactory : TOTAClass.TOTAClassFactory {
			internal static FormEditorFactory FormEditorFactoryPrototype;

			public FormEditorFactory() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.TOTAFormEditor).TypeHandle;
				FClassParent = TOTAClass.TOTAClassFactory.TOTAClassFactoryPrototype;
			}

			/// <summary>
			/// Creates the prototype, then forces TOTAFormEditor's static initialisation.
			/// </summary>
			static FormEditorFactory() {
				FormEditorFactoryPrototype = new TOTAFormEditor.FormEditorFactory();
				Type T = typeof(Elrevia.Vcl.Design.TOTAFormEditor);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(T.TypeHandle);
			}

			/// <summary>
			/// Builds an editor over the given root.
			/// </summary>
			public override object CreateInstance(TComponentRoot AComponentRoot) {
				object Result;
				Result = new Elrevia.Vcl.Design.TOTAFormEditor(AComponentRoot);
				return Result;
			}
		}
	}
}
