/*
 * Exposes a designer's TComponentRoot to the tools API as a form editor; most members read or
 * change that one root and wrap its components in TOTAComponent objects bound to the same root.
 * Form content moves as streams: the form stream is copied out or adapted for reading, and
 * set_Content swaps in a new dormant stream, reviving the root if it was live. Each event is a
 * single delegate field behind synchronized accessors, and the public Notify methods raise it and
 * then forward to an optional internal notifier. A nested factory holds a static instance and
 * builds editors for a given root.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.CodeDom;
using System.CodeDom.Compiler;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	/// <summary>
	/// Explicit interface members forward to protected internal methods of the same name, so code
	/// in this assembly and subclasses run the same logic the tools API reaches.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Vcl.Design.ComponentDesigner")]
	public class TOTAFormEditor:TOTAClass,IOTAEditor,IOTAEditorContent,IOTAFormEditor,INTAFormEditor,IInternalFormEditor
	{
		/// <summary>
		/// Set only by the constructor and used without null checks by nearly every member, so it
		/// must be non-null.
		/// </summary>
		private TComponentRoot componentRoot;
		private EventHandler beforeSave;
		private EventHandler modified;
		private EventHandler afterSave;
		private EventHandler formActivated;
		private EventHandler formSaving;
		private EventHandler closed;
		private ComponentRenamedEventHandler componentRenamed;
		/// <summary>
		/// Null until SetInternalNotifier is called; each Notify method skips it while it is null.
		/// </summary>
		private IInternalFormEditorNotifier internalNotifier;
		
		internal IDesigner GetDesigner()
		{
			// A direct cast, so it throws InvalidCastException if the root does not implement
			// IDesigner.
			IDesigner loc1 = (IDesigner) componentRoot;
			return loc1;
		}
		
		internal void INTAFormEditor_GetFormResource(object Stream)
		{
			TStream loc1 = (TStream) Stream;
			// A count of 0 makes the Delphi-style CopyFrom copy the whole form stream from its
			// start; the destination is then rewound so the caller reads from the first byte.
			loc1.CopyFrom(componentRoot.GetFormStream(),0);
			loc1.Position = 0;
		}
		
		void Elrevia.Studio.ToolsAPI.INTAFormEditor.GetFormResource(object Stream)
		{
			INTAFormEditor_GetFormResource(Stream);
		}
		
		protected internal string get_FileName()
		{
			string loc1 = componentRoot.GetFileName();
			return loc1;
		}
		
		protected internal bool get_IsModified()
		{
			TComponentRoot loc1 = componentRoot;
			// The form counts as modified whenever the recorded load time and the current modify
			// time differ, whichever is larger.
			bool loc2 = !(loc1.GetTimeAtLoad() == loc1.GetModifyTime());
			return loc2;
		}
		
		protected internal IOTAModule get_Module()
		{
			IOTAModule loc1 = componentRoot.Module.Module;
			return loc1;
		}
		
		protected internal void MarkModified()
		{
			componentRoot.Modified();
		}
		
		void Elrevia.Studio.ToolsAPI.IOTAEditor.MarkModified()
		{
			MarkModified();
		}
		
		protected internal void Show()
		{
			((IRoot) componentRoot).Show();
		}
		
		void Elrevia.Studio.ToolsAPI.IOTAEditor.Show()
		{
			Show();
		}
		/// <summary>
		/// Synchronized locks the instance for each accessor, so reads and writes of the delegate
		/// fields serialize with each other and with the other event accessors below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal EventHandler get_Modified()
		{
			EventHandler loc1 = modified;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_Modified(EventHandler Value)
		{
			modified = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_Modified(EventHandler Value)
		{
			set_Modified(Value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal EventHandler get_Closed()
		{
			EventHandler loc1 = closed;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_Closed(EventHandler Value)
		{
			closed = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_Closed(EventHandler Value)
		{
			set_Closed(Value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal EventHandler get_AfterSave()
		{
			EventHandler loc1 = afterSave;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_AfterSave(EventHandler Value)
		{
			afterSave = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_AfterSave(EventHandler Value)
		{
			set_AfterSave(Value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal EventHandler get_BeforeSave()
		{
			EventHandler loc1 = beforeSave;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_BeforeSave(EventHandler Value)
		{
			beforeSave = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_BeforeSave(EventHandler Value)
		{
			set_BeforeSave(Value);
		}
		
		protected internal UCOMIStream get_Content()
		{
			// soReference means the adapter does not take ownership of the form stream, so
			// releasing the adapter leaves the root's stream alive.
			UCOMIStream loc1 = new TStreamAdapter(componentRoot.GetFormStream(), TStreamOwnership.soReference);
			return loc1;
		}
		
		protected internal void set_Content(UCOMIStream AStream)
		{
			TStream loc2;
			// Remembers whether the root was live so it can be brought back only in that case
			// after the new content is loaded.
			bool loc3 = componentRoot.IsDormant();
			if(!loc3) {
				try {
					// ClosingFlag is held true only for the duration of GoDormant and cleared in
					// finally even if GoDormant throws.
					componentRoot.ClosingFlag = true;
					componentRoot.GoDormant();
				} finally {
					componentRoot.ClosingFlag = false;
				}
			}
			// Keeps the previous dormant stream so it can be restored on failure or freed on
			// success.
			loc2 = componentRoot.DormantStream;
			try {
				try {
					componentRoot.DormantStream = new TMemoryStream();
					try {
						TStream loc4 = new TUCOMIStreamAdapter(AStream);
						try {
							// Count 0 copies the whole incoming stream; rewinding afterward lets
							// Resurrect read it from the beginning.
							componentRoot.DormantStream.CopyFrom(loc4,0);
							componentRoot.DormantStream.Position = 0;
							if(!loc3) {
								componentRoot.Resurrect();
							}
							// Modified still runs its side effects, but ModifyTime2 is put back to
							// its prior value afterward, even if Modified throws.
							int loc5 = componentRoot.ModifyTime2;
							try {
								componentRoot.Modified();
							} finally {
								componentRoot.ModifyTime2 = loc5;
							}
						} finally {
							loc4.Free();
						}
					} catch(Exception) {
						// Frees the half-filled new stream before the outer handler puts the old
						// one back.
						componentRoot.DormantStream.Free();
						throw;
					}
				} catch(Exception) {
					componentRoot.DormantStream = loc2;
					// Clearing loc2 stops the finally block from freeing the stream that was just
					// restored into the root.
					loc2 = null;
					throw;
				}
			} finally {
				// On success this frees the replaced dormant stream; on failure loc2 is null here.
				loc2.Free();
			}
		}
		
		protected internal DateTime get_ContentAge()
		{
			int loc2 = componentRoot.GetModifyTime();
			DateTime loc1;
			_FILETIME loc3;
			_FILETIME loc4;
			_SYSTEMTIME loc5;
			// -1 means no modify time; otherwise the value is split into its high and low 16-bit
			// halves, for example 0x12345678 gives 0x1234 and 0x5678, and passed through three
			// calls, each of which must return true for the _SYSTEMTIME fields to be used.
			if(loc2 != -1 && Elrevia.Vcl.Units.Windows.a((ushort) (loc2 >> 16),(ushort) (loc2 & 65535),out loc3) != false && Elrevia.Vcl.Units.Windows.a(ref loc3,out loc4) != false && Elrevia.Vcl.Units.Windows.a(ref loc4,out loc5) != false) {
				// Date and time parts are encoded separately and added to form one DateTime.
				loc1 = Elrevia.Vcl.Units.SysUtils.EncodeDate(loc5.wYear,loc5.wMonth,loc5.wDay) + Elrevia.Vcl.Units.SysUtils.EncodeTime(loc5.wHour,loc5.wMinute,loc5.wSecond,loc5.wMilliseconds);
			} else {
				// Any failure, or a missing modify time, reports the current time instead.
				loc1 = Elrevia.Vcl.Units.SysUtils.Now();
			}
			return loc1;
		}
		
		protected internal void ResetDiskAge()
		{
			// Records the current modify time as the load time, the same pair of times
			// get_IsModified compares.
			componentRoot.TimeAtLoad2 = componentRoot.GetModifyTime();
		}
		
		void Elrevia.Studio.ToolsAPI.IOTAEditorContent.ResetDiskAge()
		{
			ResetDiskAge();
		}
		
		protected internal IOTAComponent GetRootComponent()
		{
			IOTAComponent loc1 = new TOTAComponent(componentRoot.GetRoot(),componentRoot);
			return loc1;
		}
		
		IOTAComponent Elrevia.Studio.ToolsAPI.IOTAFormEditor.GetRootComponent()
		{
			return GetRootComponent();
		}
		
		protected internal IOTAComponent FindComponent(string Name)
		{
			// Returns null rather than throwing when no component under the root has that name.
			System.ComponentModel.Component loc1 = TComponentHelper.FindComponent(componentRoot.GetRoot(),Name);
			IOTAComponent loc2;
			if(loc1 != null) {
				loc2 = new TOTAComponent(loc1,componentRoot);
			} else {
				loc2 = null;
			}
			return loc2;
		}
		
		IOTAComponent Elrevia.Studio.ToolsAPI.IOTAFormEditor.FindComponent(string Name)
		{
			return FindComponent(Name);
		}
		
		protected internal IOTAComponent GetComponentFromHandle(TOTAHandle ComponentHandle)
		{
			IOTAComponent loc1;
			// The object cast forces a reference null check, bypassing any operator overload on
			// TOTAHandle.
			if((object) ComponentHandle != null) {
				loc1 = new TOTAComponent((MarshalByRefObject) ComponentHandle,componentRoot);
			} else {
				loc1 = null;
			}
			return loc1;
		}
		
		IOTAComponent Elrevia.Studio.ToolsAPI.IOTAFormEditor.GetComponentFromHandle(TOTAHandle ComponentHandle)
		{
			return GetComponentFromHandle(ComponentHandle);
		}
		
		protected internal int GetSelCount()
		{
			int loc1 = componentRoot.Selections.Count;
			return loc1;
		}
		
		int Elrevia.Studio.ToolsAPI.IOTAFormEditor.GetSelCount()
		{
			return GetSelCount();
		}
		
		protected internal IOTAComponent GetSelComponent(int Index)
		{
			MarshalByRefObject loc2;
			// With a non-empty selection only in-range indexes return a component; for example
			// Index 2 with 2 selections gives null.
			if(componentRoot.Selections.Count > 0 && Index >= 0 && Index < componentRoot.Selections.Count) {
				loc2 = componentRoot.Selections[Index];
			} else if(Index == 0) {
				loc2 = componentRoot.GetRoot();
			} else {
				loc2 = null;
			}
			IOTAComponent loc1;
			if(loc2 != null) {
				loc1 = new TOTAComponent(loc2,componentRoot);
			} else {
				loc1 = null;
			}
			return loc1;
		}
		
		IOTAComponent Elrevia.Studio.ToolsAPI.IOTAFormEditor.GetSelComponent(int Index)
		{
			return GetSelComponent(Index);
		}
		
		protected internal IOTAComponent GetCreateParent()
		{
			IOTAComponent loc1;
			// FindCurrentParent is called twice, once to test for null and once to wrap the
			// result.
			if(componentRoot.FindCurrentParent() != null) {
				loc1 = new TOTAComponent(componentRoot.FindCurrentParent(),componentRoot);
			} else {
				loc1 = null;
			}
			return loc1;
		}
		
		IOTAComponent Elrevia.Studio.ToolsAPI.IOTAFormEditor.GetCreateParent()
		{
			return GetCreateParent();
		}
		
		protected internal IOTAComponent CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H)
		{
			ClassReference loc1;
			System.ComponentModel.Component loc2;
			System.ComponentModel.Component loc3;
			IOTAComponent loc4 = null;
			// The type name is resolved through the registered class list; an unknown name or a
			// class not derived from Component makes the method return null without creating
			// anything.
			loc1 = Elrevia.Vcl.Units.Classes.GetClass(TypeName);
			if((object) loc1 != null && TObjectHelper.InheritsFrom(loc1,Elrevia.Delphi.Units.System.GetClassReference(typeof(System.ComponentModel.Component).TypeHandle))) {
				loc2 = null;
				if(Container != null) {
					// Container must implement INTAComponent or this cast throws; a container
					// whose persistent object is not a Component is ignored.
					INTAComponent loc5 = (INTAComponent) Container;
					if(loc5.GetPersistent() is System.ComponentModel.Component) {
						loc2 = loc5.GetComponent();
					}
				}
				if(loc2 == null) {
					// Without a usable container the new component is parented to the root.
					loc2 = componentRoot.GetRoot();
				}
				loc3 = componentRoot.CreateComponent(loc1,loc2,X,Y,W,H);
				// The root may decline to create the component, in which case null is returned.
				if(loc3 != null) {
					loc4 = new TOTAComponent(loc3,componentRoot);
				}
			}
			return loc4;
		}
		
		IOTAComponent Elrevia.Studio.ToolsAPI.IOTAFormEditor.CreateComponent(IOTAComponent Container, string TypeName, int X, int Y, int W, int H)
		{
			return CreateComponent(Container,TypeName,X,Y,W,H);
		}
		
		protected internal void GetFormResource(Stream Stream)
		{
			// The .NET stream is wrapped so the TStream-based copy can write into it; the wrapper
			// is freed in finally whether or not the copy succeeds.
			TVirtualStream loc1 = new TVirtualStream(Stream);
			try {
				INTAFormEditor_GetFormResource(loc1);
			} finally {
				loc1.Free();
			}
		}
		
		void Elrevia.Studio.ToolsAPI.IOTAFormEditor.GetFormResource(Stream Stream)
		{
			GetFormResource(Stream);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal EventHandler get_FormActivated()
		{
			EventHandler loc1 = formActivated;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_FormActivated(EventHandler Value)
		{
			formActivated = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_FormActivated(EventHandler Value)
		{
			set_FormActivated(Value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal EventHandler get_FormSaving()
		{
			EventHandler loc1 = formSaving;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_FormSaving(EventHandler Value)
		{
			formSaving = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_FormSaving(EventHandler Value)
		{
			set_FormSaving(Value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal ComponentRenamedEventHandler get_ComponentRenamed()
		{
			ComponentRenamedEventHandler loc1 = componentRenamed;
			return loc1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_ComponentRenamed(ComponentRenamedEventHandler Value)
		{
			componentRenamed = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void add_ComponentRenamed(ComponentRenamedEventHandler Value)
		{
			set_ComponentRenamed(Value);
		}
		
		protected internal object get_FormDesigner()
		{
			object loc1 = componentRoot.Designer;
			return loc1;
		}
		
		protected internal void SetInternalNotifier([In] IInternalFormEditorNotifier InternalFormEditorNotifier)
		{
			internalNotifier = InternalFormEditorNotifier;
		}
		
		void Elrevia.Vcl.Design.IInternalFormEditor.SetInternalNotifier(IInternalFormEditorNotifier InternalFormEditorNotifier)
		{
			SetInternalNotifier(InternalFormEditorNotifier);
		}
		
		public TOTAFormEditor(TComponentRoot AComponentRoot)
		{
			componentRoot = AComponentRoot;
		}
		
		/// <summary>
		/// Raises the Modified event first, then informs the internal notifier; either may be
		/// absent.
		/// </summary>
		public void FormModified()
		{
			if(modified != null) {
				modified(this,new EventArgs());
			}
			if(internalNotifier != null) {
				internalNotifier.NotifyFormModified();
			}
		}
		
		public void NotifyFormSaving()
		{
			if(formSaving != null) {
				formSaving(this,new EventArgs());
			}
			if(internalNotifier != null) {
				internalNotifier.NotifyFormSaving();
			}
		}
		
		public void NotifyActivate()
		{
			if(formActivated != null) {
				formActivated(this,new EventArgs());
			}
			if(internalNotifier != null) {
				internalNotifier.NotifyActivate();
			}
		}
		
		public void NotifyDestruct()
		{
			if(closed != null) {
				closed(this,new EventArgs());
			}
			if(internalNotifier != null) {
				internalNotifier.NotifyDestruct();
			}
		}
		
		/// <summary>
		/// Event subscribers get the raw component, while the internal notifier gets it wrapped as
		/// a TOTAComponent on this editor's root.
		/// </summary>
		public void NotifyRenamed(System.ComponentModel.Component Component, [In] string OldName, [In] string NewName)
		{
			if(componentRenamed != null) {
				componentRenamed(this,new ComponentRenamedEventArgs(Component,OldName,NewName));
			}
			if(internalNotifier != null) {
				internalNotifier.NotifyRenamed(new TOTAComponent(Component,componentRoot),OldName,NewName);
			}
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class FormEditorFactory:TOTAClass.OTAClassFactory
		{
			/// <summary>
			/// Created once by the static constructor and shared by every caller.
			/// </summary>
			internal static FormEditorFactory Instance;
			
			public FormEditorFactory()
			{
				// Records the editor type and the parent factory, which the base factory class
				// uses.
				FInstanceTypeHandle = typeof(TOTAFormEditor).TypeHandle;
				FClassParent = TOTAClass.OTAClassFactory.amf;
			}
			
			static FormEditorFactory()
			{
				Instance = new FormEditorFactory();
			}
			
			/// <summary>
			/// Each call builds a new editor around the given root; no instances are cached.
			/// </summary>
			public virtual object CreateInstance(TComponentRoot AComponentRoot)
			{
				object loc1 = new TOTAFormEditor(AComponentRoot);
				return loc1;
			}
		}
	}
}
