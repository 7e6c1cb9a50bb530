/*
 * Supplies the form designer's IUIService on top of a COM host application, and declares the
 * COM-visible interfaces that the host and the managed side use to call each other. In
 * ElreviaUIService, dialogs, message boxes, errors and owner-window requests all get their owner
 * from GetParentWindow. That method picks the most recently opened modal form from a shared stack,
 * else the host's main window, else nothing. ShowDialog is the only method that pushes onto that
 * stack, and errors are shown through it. So any window opened while one of these dialogs is up is
 * owned by that dialog. Apart from the one without a Guid attribute, the interfaces below carry
 * fixed GUIDs and have no implementation here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Elrevia.Native;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.Interop
{
	#region ElreviaUIService

	/// <summary>
	/// Most members are explicit IUIService implementations, so callers reach them only through an
	/// IUIService reference. ShowDialog is the exception: it is public and can be called directly
	/// on the class.
	/// </summary>
	public class ElreviaUIService : IUIService
	{
		/// <summary>
		/// Read on every call rather than copied out in the constructor, so a ParentWindow or
		/// ToolWindows assigned after construction is still picked up. It is not null-checked; a
		/// null host fails at the first GetParentWindow call made with an empty dialog stack.
		/// </summary>
		private IInteropHostApplication hostApplication;
		/// <summary>
		/// Stays null until the Styles getter first runs; after that the same table is handed out
		/// on every access.
		/// </summary>
		private IDictionary	styles;
		/// <summary>
		/// Holds the forms currently shown through ShowDialog, innermost on top. Entries are Form
		/// objects, which implement IWin32Window, so the top entry can serve as a dialog owner.
		/// </summary>
		private Stack dialogStack;

		public ElreviaUIService(IInteropHostApplication hostApplication)
		{
			this.hostApplication = hostApplication;
			this.dialogStack = new Stack();
		}

		/// <summary>
		/// Owner choice runs in a fixed order: topmost open dialog, then the host's main window,
		/// then null. Example: with one settings form open, a message box gets that form as its
		/// owner; with no form open and ParentWindow set, it gets a wrapper around the main window.
		/// </summary>
		private IWin32Window GetParentWindow()
		{
			if (dialogStack.Count > 0)
				return dialogStack.Peek() as IWin32Window;

			// A new wrapper is made on each call, and its handle is read only when asked for, so
			// it reflects the main window as it is at that moment.
			if (hostApplication.ParentWindow != null)
				return new Win32Window(hostApplication.ParentWindow);

			return null;
		}

		#region IUIService Members
		IDictionary IUIService.Styles
		{
			get 
			{
				if (styles == null)
					styles = new HostStyles();

				return styles;
			}
		}

		/// <summary>
		/// Checks only that the component carries an EditorAttribute. ShowComponentEditor can still
		/// return false for such a component if the named type cannot be loaded, is not a
		/// UITypeEditor, or has no public parameterless constructor.
		/// </summary>
		bool IUIService.CanShowComponentEditor(object component)
		{
			return TypeDescriptor.GetAttributes(component)[typeof(EditorAttribute)] != null;
		}

		/// <summary>
		/// Uses the same owner order as dialogs and message boxes, so designer code that opens its
		/// own windows nests them under the current modal form.
		/// </summary>
		IWin32Window IUIService.GetDialogOwnerWindow()
		{
			return this.GetParentWindow();
		}

		void IUIService.SetUIDirty()
		{
		}

		/// <summary>
		/// Looks up the active designer host through IDesignerEventService, or uses null when the
		/// service is absent, and passes it to the editor as its service provider. Returns true as
		/// soon as EditValue returns, whatever value it produces.
		/// </summary>
		bool IUIService.ShowComponentEditor(object component, IWin32Window parent)
		{
			IDesignerHost host;
			IDesignerEventService des = (IDesignerEventService)ElreviaIDE.GetService(typeof(IDesignerEventService));
			if (des != null)
				host = des.ActiveDesigner;
			else
				host = null;

			EditorAttribute editor = (EditorAttribute)TypeDescriptor.GetAttributes(component)[typeof(EditorAttribute)];
			if (editor != null)
			{
				// Type.GetType with only a name returns null rather than throwing when the type is
				// not found, which sends the method to the false result.
				Type type = Type.GetType(editor.EditorTypeName);
				if (type != null && type.IsSubclassOf(typeof(System.Drawing.Design.UITypeEditor)))
				{
					System.Drawing.Design.UITypeEditor test;
					// An empty type array asks for the public parameterless constructor; an editor
					// that has only constructors with parameters yields null here.
					ConstructorInfo inf = type.GetConstructor(new Type[0]);
					if (inf != null)
					{
						test = (System.Drawing.Design.UITypeEditor)inf.Invoke(new object[0]);
						test.EditValue(host, component);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// The owner is computed before the form is pushed, so the form never becomes its own
		/// owner. The pop runs in finally, which keeps the stack balanced even when ShowDialog
		/// throws.
		/// </summary>
		public DialogResult ShowDialog(Form form)
		{
			IWin32Window owner = GetParentWindow();
			IntPtr oldFocus = IntPtr.Zero;

			// attempt to workaround issue where when owning
			// window is different to the thread which owns it
			// the window gets disabled even though the
			// active window is the form being shown
			if (dialogStack.Count == 0 && owner != null && owner.Handle != IntPtr.Zero)
			{
				// Only for the outermost dialog: the focused window is remembered only if
				// Win32.IsChild reports it inside the owner, and focus is given back to it after
				// the dialog closes. Nested dialogs skip this because oldFocus stays zero.
				oldFocus = Win32.GetFocus();
				if (oldFocus != IntPtr.Zero && !Win32.IsChild(owner.Handle, oldFocus))
					oldFocus = IntPtr.Zero;
			}

			// While the form is on the stack, message boxes, errors and further dialogs opened
			// from its handlers take it as their owner.
			dialogStack.Push(form);

			try
			{
				return form.ShowDialog(owner);
			}
			finally
			{
				dialogStack.Pop();

				if (oldFocus != IntPtr.Zero)
					Win32.SetFocus(oldFocus);
			}
		}

		void IUIService.ShowMessage(string message)
		{
			// The one-argument overload supplies an empty caption and an OK button; all three
			// overloads end in DoShowMessage.
			this.DoShowMessage(message, String.Empty, MessageBoxButtons.OK);
		}

		void IUIService.ShowMessage(string message, string caption)
		{
			this.DoShowMessage(message, caption, MessageBoxButtons.OK);
		}

		DialogResult IUIService.ShowMessage(string message, string caption, MessageBoxButtons buttons)
		{
			return this.DoShowMessage(message, caption, buttons);
		}

		private DialogResult DoShowMessage(string message, string caption, MessageBoxButtons buttons)
		{
			// Message boxes are not pushed onto dialogStack, so a dialog opened while one is
			// showing is owned by the dialog beneath it, not by the message box.
			return MessageBox.Show(this.GetParentWindow(), message, caption, buttons);
		}

		void IUIService.ShowError(string s)
		{
			// A message with no exception passes null for the exception; the exception-only
			// overload passes a null message, which DoShowError turns into an empty string.
			this.DoShowError(null, s);
		}

		void IUIService.ShowError(Exception e)
		{
			this.DoShowError(e, null);
		}

		void IUIService.ShowError(Exception e, string message)
		{
			this.DoShowError(e, message);
		}

		/// <summary>
		/// Routing through ShowDialog puts the error form on the stack and applies the same owner
		/// choice and focus restore as any other dialog.
		/// </summary>
		private void DoShowError(Exception e, string message)
		{
			if (message == null)
				message = "";

			ShowDialog(new ExceptionForm(e, message));
		}

		/// <summary>
		/// Each of the eight StandardToolWindows GUIDs maps to its matching host method, whose
		/// result is returned. An unknown GUID, or a host with no ToolWindows, returns false.
		/// </summary>
		bool IUIService.ShowToolWindow(Guid g)
		{
			if (hostApplication.ToolWindows != null)
			{
				if (g.Equals(StandardToolWindows.ObjectBrowser))
					return hostApplication.ToolWindows.ShowObjectBrowser();
				else if (g.Equals(StandardToolWindows.OutputWindow))
					return hostApplication.ToolWindows.ShowOutputWindow();	
				else if (g.Equals(StandardToolWindows.ProjectExplorer))
					return hostApplication.ToolWindows.ShowProjectExplorer();	
				else if (g.Equals(StandardToolWindows.PropertyBrowser))
					return hostApplication.ToolWindows.ShowPropertyBrowser();	
				else if (g.Equals(StandardToolWindows.RelatedLinks))
					return hostApplication.ToolWindows.ShowRelatedLinks();	
				else if (g.Equals(StandardToolWindows.ServerExplorer))
					return hostApplication.ToolWindows.ShowServerExplorer();	
				else if (g.Equals(StandardToolWindows.TaskList))
					return hostApplication.ToolWindows.ShowTaskList();	
				else if (g.Equals(StandardToolWindows.Toolbox))
					return hostApplication.ToolWindows.ShowToolbox();	
			}

			return false;
		}
		#endregion

		#region Win32Window

		/// <summary>
		/// Adapts IGetMainFormHandle to IWin32Window. The handle is fetched from the host on every
		/// Handle access, not cached.
		/// </summary>
		class Win32Window : IWin32Window
		{
			IGetMainFormHandle h;

			public Win32Window(IGetMainFormHandle h)
			{
				this.h = h;
			}

			IntPtr IWin32Window.Handle
			{
				get { return this.h.Handle; }
			}
		}

		#endregion

		#region HostStyles

		/// <summary>
		/// Seeded with two entries when first built. Only Remove is blocked, by throwing; the
		/// indexer setter and the inherited Add and Clear are not overridden, so entries can still
		/// be replaced, added or cleared.
		/// </summary>
		class HostStyles : Hashtable
		{
			public HostStyles() : base()
			{
				// Control.DefaultFont and SystemColors.ControlLightLight are read once, when the
				// table is built, so later system setting changes do not show up in these entries.
				Add("DialogFont", Control.DefaultFont);
				Add("HighlightColor", SystemColors.ControlLightLight);
			}

			public override void Remove(object key)
			{
				throw new Exception(GlobalResources.GetString("strReadOnlyStyles"));
			}

			/// <summary>
			/// Passes straight through to Hashtable. A missing key reads as null, and assigning to
			/// a new key adds it.
			/// </summary>
			public override object this[object key]
			{
				get
				{
					return base[key];
				}
				set
				{
					base[key] = value;
				}
			}
		}
		#endregion
	}
	#endregion ElreviaUIService
	/// <summary>
	/// COM clients bind to this interface by its GUID and member order. Renaming, reordering or
	/// inserting members changes what existing unmanaged callers reach.
	/// </summary>
	[ComVisible(true)]
	[Guid("E81940BD-572D-4a95-97F7-5471CDE6E567")]
	public interface IElreviaPaletteServices{
		IElreviaToolItem CurrentSelection { get; set; }
		void ItemAdded(IElreviaToolItem Item);
		void ItemRemoved(IElreviaToolItem Item);
		void Modified();
		void BeginUpdate();
		void EndUpdate();
		void ItemUsed(IElreviaToolItem Item);
		void Disposing();
	}
	[ComVisible(true)]
	[Guid("A4D02EC0-B83E-4d62-8441-0A4E65C190E9")]
	public interface IElreviaToolItem{
		string HelpName { get; set; }
		string IDString { get; }
		string Name { get; set; }
		string TypeName { get; }
		string AssemblyName { get; }
		string Category { get; }
		bool Visible { get; set; }

		void Execute();

		/// <summary>
		/// The byte array crosses to COM as a SAFEARRAY of unsigned bytes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
		byte[] Serialize();
		/// <summary>
		/// The device context arrives as a raw IntPtr handle; the bool result comes back to the
		/// unmanaged caller.
		/// </summary>
		bool DrawSmallBitmap(IntPtr hdc);
		bool DrawLargeBitmap(IntPtr hdc);
		bool SetCursor();
	}
	/// <summary>
	/// Each member is a distinct bit, so values combine with bitwise OR. For example, paValueList |
	/// paSortList is 0x21, or 33. There is no Flags attribute, so ToString on a combination prints
	/// the number rather than member names.
	/// </summary>
	public enum ElreviaPropertyAttributes
	{
		paValueList = 0x00001,
		paSubProperties = 0x00002,
		paDialog = 0x00004,
		paMultiSelect = 0x00008,
		paAutoUpdate = 0x00010,
		paSortList = 0x00020,
		paReadOnly = 0x00040,
		paRevertable = 0x00080,
		paFullWidthName = 0x00100,
		paVolatileSubProperties = 0x00200,
		paVCL = 0x00400,
		paNotNestable = 0x00800,
		paDisplayReadOnly = 0x01000,
		paCustomDropDown = 0x02000,
		paValueEditable = 0x04000
	}

	/// <summary>
	/// Takes a parent ObjectProperty together with an object array and a PropertyDescriptor array,
	/// and returns the ObjectProperty it builds.
	/// </summary>
	internal delegate ObjectProperty CreateObjectPropertyDelegate(ObjectProperty parentProp, Object[] aObjs, PropertyDescriptor[] aProps);

	[ComVisible(true)]
	[Guid("B44CD27A-AC86-4089-94E2-2DFDD20E017F")]
	public interface IClassNameUpdater{
		string GetRootComponentClassName(string fileName);
		string GetRootComponentBaseType(string fileName);
	}

	/// <summary>
	/// SetWin32CallBack hands over an IEmbeddedCallBackToWin32, giving the implementer a reference
	/// for calls in the opposite direction.
	/// </summary>
	[ComVisible(true)]
	[Guid("76545863-E095-4729-AA7E-FCD7851DC56A")]
	public interface IEmbeddedCallBackToDotNet{
		bool Save(bool ChangeName, bool ForceSave);
		void SetWin32CallBack(IEmbeddedCallBackToWin32 value);
		void Closed();
		void FocusedChanged(bool Focused);
	}

	[ComVisible(true),
	Guid("9FDDBC9E-C014-47B4-9C2C-A81A439F3265")]
	public interface IEmbeddedCallBackToWin32{
		void SetModified(bool value);
		bool GetModified();
		void SetTitle(string value);
		void SetName(string value);
		void FocusWindow();
	}

	[ComVisible(true),
	Guid("9FB3D72D-8DA9-4AD1-B848-2664C83D1CCE")]
	public interface IEmbeddedWindow{
		void EmbedWindow(IInteropWindow InteropWindow);
	}

	[ComVisible(true),
	Guid("A65989E7-47AC-4B66-A8FA-89CC63D89D6E")]
	public interface IEmbeddedWindowManager{
		/// <summary>
		/// Write-only: implementers receive the embedded window but expose no getter.
		/// </summary>
		IEmbeddedWindow EmbeddedWindow { set; }
	}

	[ComVisible(true),
	Guid("7682E2A6-2C9A-49D2-A781-F02C62CECE98")]
	public interface IEnvOptionsService{
		string GetCompilerEnvOption(string personality, int option);
	}

	/// <summary>
	/// Win32Window reads Handle through this interface each time an owner handle is needed.
	/// </summary>
	[ComVisible(true),
	Guid("A077EBC2-089B-4FFE-A814-57F3902A3BED")]
	public interface IGetMainFormHandle
	{
		IntPtr Handle { get; }
	}

	[ComVisible(true)]
	[Guid("CD93099E-E1A5-452d-B686-0B58A73843F5")]
	public interface IInheritanceFinderService
	{
        string[] GetInheritableForms();
		string[] GetInheritableUserControls();
	}

	[ComVisible(true)]
	[Guid("F91345F9-412A-4634-A85D-FEA90A0402E2")]
	public interface IInternalHelpServices{
		string GetPersonality();
		void ShowKeywordHelp(string keyword, string personality);
		bool UnderstandsKeyword(string keyword, string personality);
		void RegisterTrait(string personality, string filefilter, IOTAHelpTrait trait);
		void RegisterPersonalityTrait(string personality, IOTAPersonalityHelpTrait trait);
	}

	[ComVisible(true),
	Guid("F4CDD9F9-5F68-47df-BF62-767A7A12B71C")]
	public interface IInteropCategory{
		void GetCategoryName(out string value);
	}

	/// <summary>
	/// InterfaceIsIUnknown gives a vtable with only IUnknown before these methods, with no
	/// IDispatch, so callers must bind early in this declaration order. Rectangle is passed by
	/// value.
	/// </summary>
	[ComVisible(true), Guid("46AC2FEC-82D6-44B2-BAD9-7E600F7F6AF7"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInteropCustomPropertyDrawing {
		void PropDrawName(IntPtr hdc, Rectangle aRect, bool selected);
		void PropDrawValue(IntPtr hdc, Rectangle aRect, bool selected);
		Rectangle PropDrawNameRect(Rectangle aRect);
		Rectangle PropDrawValueRect(Rectangle aRect);
	}

	[ComVisible(true), Guid("2F212FF2-7F5E-4D38-A87D-F45B40B9F940"), 
	System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IInteropCustomPropertyListDrawing{
		/// <summary>
		/// The width and height are passed by ref, so the implementer receives the caller's current
		/// value and may change it in place.
		/// </summary>
		void ListMeasureWidth(string value, IntPtr hdc, ref int aWidth);
		void ListMeasureHeight(string value, IntPtr hdc, ref int aHeight);
		void ListDrawValue(string value, IntPtr hdc, Rectangle aRect, bool aSelected);
	}

	[ComVisible(true)]
	[Guid("0961E85B-AF8B-4E1F-9F45-A04A1093FE83")]
	public interface IInteropCustomPropertyUIItems {
		int Count { get; }
		string GetHint(int index);
		Rectangle GetItemRect(int index);
		void InvokeHandler(int index);
	}

	[ComVisible(true)]
	[Guid("40CA1953-4387-447e-A72F-357F54E17AB7")]
	public interface IInteropDesignerOptionService
	{
		object GetOptionValue(string pageName, string valueName);
		void SetOptionValue(string pageName, string valueName, object value);
	}

	[ComVisible(true)]
	[Guid("9E872368-A83E-4EFB-AF51-246FAC7CCFFB")]
	public interface IInteropEventArgsCreator
	{
		FileNotificationEventArgs CreateFileNotificationArgs(string fileName, OTAFileNotification notificationCode);
		BeforeCompileArgs CreateBeforeCompileArgs(IOTAProject project, bool isCodeInsight);
		AfterCompileArgs CreateAfterCompileArgs(IOTAProject project, bool succeeded, bool isCodeInsight);
		ViewActivatedEventArgs CreateViewActivatedEventArgs(IOTAEditView view);
		ViewNotificationEventArgs CreateViewNotificationEventArgs(IOTAEditView view, OTAOperation operation);
		ItemEventArgs CreateItemEventArgs(IOTAPaletteGroup group, IOTABasePaletteItem item);
		SelectedEventArgs CreateSelectedEventArgs(IOTABasePaletteItem item);
		ContextEventArgs CreateContextEventArgs(IOTAStructureContext context);
		NodeEventArgs CreateStructureNodeEventArgs(IOTAStructureNode node);
		VisibleEventArgs CreateStructureVisibleEventArgs(bool visible);
		ModuleAddedRemovedEventArgs CreateModuleAddedRemovedEventArgs(IOTAProject project, string filename);
		ModuleRenamedEventArgs CreateModuleRenamedEventArgs(IOTAProject project, string oldfilename, string newfilename);

	}

	[ComVisible(true)]
	[Guid("851F8B0E-D202-41AB-9EE3-F5AC3E21E899")]
	public interface IInteropFile{
		void EnsureDesigner();
		void Flush();
		bool IsDesignerCreated { get; }
		void ReloadDesigner(bool synchronous);
		bool DesignerDirty { get; set; }
		void Dispose();
		bool IsFlushingDesigner { get; }
		bool HasDesignableType { get; }
		string GetFileTypeString();
		string GetRootComponentClassName();
		bool LoadingDesigner();
		bool IsActive { get; }
		void Activate();
		IInteropWindow DesignerView { get; }
		IInteropMenuCommand FindMenuCommand(string guid, int id);
		IDesignerHost DesignerHost { get; }
	}

	[ComVisible(true),
	Guid("4F772378-876C-49d1-8EAE-273CCAAEBD58")]
	public interface IInteropGetProp{
		void GetPropProc(IInteropProperty property);
	}

	[ComVisible(true),
	Guid("245D43D7-10C8-4cc3-B969-C46E59873265")]
	public interface IInteropGetStr{
		/// <summary>
		/// The string is marshaled as a BSTR.
		/// </summary>
		void GetStrProc([MarshalAs(UnmanagedType.BStr)]string strValue);
	}

	[ComVisible(true)]
	[Guid("6FB03498-C50C-402B-B6FC-C198962371D2")]
	public interface IInteropGraphicsTranslator{
		Color Win32ColorToColor(int color);
		int ColorToWin32Color(Color color);
		Graphics GraphicsFromHDC(IntPtr hDC);
	}
	/// <summary>
	/// ElreviaUIService uses only ParentWindow and ToolWindows from this interface, and it reads
	/// them again on each call.
	/// </summary>
	[ComVisible(true)]
	[Guid("10FE6FE9-81F3-4E81-B040-A254B4308420")]
	public interface IInteropHostApplication{
		IElreviaPaletteServices PaletteServices { get; set; }
		IInteropToolWindows ToolWindows { get; set; }
		IToolboxServiceInterop ToolboxService { get; }
		IGetMainFormHandle ParentWindow { get; set; }
		IInteropNetProject CreateProject(IOTAProject project);
		IInteropPropInspServices PropInspServices { get; set; }
		IOTAPaletteServices OTAPaletteServices { get; set; }
		ILicenseService LicenseServices { get; set; }
		IEnvOptionsService EnvOptionsServices { get; set; }
		void DesignerDeactivated();
		void SetApplicationSettingsFile(string originalFileName, string dataFileName);
		void SetDesignerOptionService(IInteropDesignerOptionService service);
		void SetServiceImplementation(IElreviaIDEServices value);
		string GetFrameworkDirectory();
		void OnIdle();
		void LoadIDEAddIns();
		void ForceGarbageCollection();
		void EnvironmentOptionsChanged();
		bool IsVCLControl(int Handle);
		void CreateServices();

	}
	[ComVisible(true)]
	[Guid("230EF695-2A9B-4faa-BD03-A7D2A373AC6C")]
	public interface IInteropMenuCommand
	{
		bool Checked
		{
			get;
			set;
		}
		bool Enabled
		{
			get;
			set;
		}
		bool Visible
		{
			get;
			set;
		}
		string Text
		{
			get;
			set;
		}
		IntPtr GetHbitmap();
		void Invoke();
	}

	/// <summary>
	/// This interface has no Guid attribute, so the runtime generates its COM interface identifier
	/// instead of using a fixed one.
	/// </summary>
	[ComVisible(true)]
	public interface IInteropMessageNotifier : IInteropNotifier
	{
		void MessageGroupAdded(IOTAMessageGroup group);
		void MessageGroupDeleted(IOTAMessageGroup group);
	}

	/// <summary>
	/// Several methods here are overloads. A type library exported from this interface gives the
	/// later overloads suffixed names, so COM callers see distinct method names.
	/// </summary>
	[ComVisible(true),
	Guid("FF877130-F96F-3885-9A3E-3093A3C1D831")]
	public interface IInteropMessageService{
		IntPtr AddCustomMessage(IOTACustomMessage customMsg, IntPtr parent);
		IntPtr AddCustomMessage(IOTACustomMessage customMsg, IOTAMessageGroup messageGroup);
		void AddTitleMessage(string messageStr);
		void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber);
		void ClearAllMessages();
		void ClearCompilerMessages();
		void ClearSearchMessages();
		void ClearToolMessages();

		/// <summary>
		/// lineRef comes back as an IntPtr; the AddToolMessage overloads on this interface take a
		/// parent IntPtr parameter of the same type.
		/// </summary>
		void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, 
																IntPtr parent, out IntPtr lineRef);

		IOTAMessageGroup AddMessageGroup(string groupName);
		void AddTitleMessage(string messageStr, IOTAMessageGroup messageGroup);

		void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, 
																IntPtr parent, out IntPtr lineRef, IOTAMessageGroup messageGroup);
		void ClearMessageGroup(IOTAMessageGroup messageGroup);
		void ClearToolMessages(IOTAMessageGroup messageGroup);
		int MessageGroupCount{get;}
		IOTAMessageGroup GetMessageGroup(int index);
		IOTAMessageGroup GetGroup(string groupName);
		void ShowMessageView(IOTAMessageGroup messageGroup);
		void RemoveMessageGroup(IOTAMessageGroup messageGroup);

		void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind,
                            int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef);
        
		void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind,
                            int lineNumber, int columnNumber, string helpKeyword, IntPtr parent, out IntPtr lineRef);
        
		void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind,
                            int lineNumber, int columnNumber, int helpContext, IntPtr parent, out IntPtr lineRef);

		/// <summary>
		/// AddNotifier returns an int, and RemoveNotifer takes an int named index.
		/// </summary>
		int AddNotifier(IInteropMessageNotifier notifier);
        void RemoveNotifer(int index);
        void NextMessage(Boolean goForward);
        void NextErrorMessage(Boolean goForward, bool errorsOnly);

	}

	[ComVisible(true),
	Guid("B53A87B3-C809-4390-9BE2-6F1C168CF41D")]
	public interface IInteropModule{
		/// <summary>
		/// AddNotifier returns an int, and RemoveNotifier takes an int named index.
		/// </summary>
		int AddNotifier(IInteropModuleNotifier notifier);
		bool Close(bool forceClosed);
		void RemoveNotifier(int index);
		bool Save(bool changeName, bool forceSave);
		string FileName { get; set; }
		string FileSystem { get; set; }
		int ModuleFileCount { get; }
		IOTAEditor ModuleFileEditor(int index);
		IOTAEditor CurrentEditor { get; }
		void MarkModified();
		int OwnerModuleCount { get; }
		IInteropModule GetOwnerModule(int index);
		void AddService(object serviceHandler);
		void RemoveService(object serviceHandler);
		object GetService(Type serviceType);
		int HashCode { get; }
		void Show();
		void ShowFileName(string fileName);

	}

	[ComVisible(true)]
	[Guid("A96DA2C3-CF8D-4E90-81CB-EFDF1DB4BB67")]
	public interface IInteropModuleNotifier : IInteropNotifier
	{
		bool CheckOverwrite();
		void ModuleRenamed(string newName);
		void BeforeRename(string oldFileName, string newFileName);
		void AfterRename(string oldFileName, string newFileName);
	}

	[ComVisible(true),
	Guid("F3B98FBD-3FA7-4F0E-80B6-336FB329E861")]
	public interface IInteropModuleService
	{
		IOTAModule CreateModule(IInteropModule module);
		IInteropModule OTAModuleToInteropModule(IOTAModule module);
	}

	[ComVisible(true),
	Guid("E28696A6-F72F-4984-B097-115DD6D62E6A")]
	public interface IInteropNetProject{
		/// <summary>
		/// Open a file in the project
		/// </summary>
		/// <param name="fileModule">The OTA module to open</param>
		/// <returns>The file that owns the module or null</returns>
		IInteropFile OpenFile(IOTAModule fileModule);

		/// <summary>
		/// Notify the project that the references were modified.
		/// Needs to be called after calling GetAssembyFileEntry
		/// </summary>
		void ReferencesModified();
		/// <summary>
		/// The ref strings let the caller pass starting values in and receive whatever the
		/// implementer writes back; the bool reports the outcome.
		/// </summary>
		bool GetAssemblyFileEntry(string hintPath, bool canIgnoreDirectories, string simpleName, ref string fullPath, ref string culture, ref string version);
		bool GetComAssemblyFileEntry(string guid, string version, string lcid, ref string displayName, ref string fullPath, ref bool inGac, bool overwrite);
		bool GetAxAssemblyFileEntry (string guid, string version, string lcid, ref string displayName, ref string fullPath, bool overwrite);
		bool AssemblyInGAC(string fileName);
		void CheckValidAssembly(string fileName);
		void GenerateLicenses(string fileContents, string targetPE, string licensesFile);
		bool GetAssemblyFullName(string partialName, ref string fullName);
		/// <summary>
		/// dcpFileName is an out parameter, so the implementer must assign it on every return path.
		/// </summary>
		bool AssemblyIsDelphiAssembly (string path, out string dcpFileName);
		void AddDynamicAssembly (string asmFileName);
		void RemoveDynamicAssembly (string asmFileName);
		string GetFrameWorkDirectory(string version);	
	}

	/// <summary>
	/// Base for IInteropMessageNotifier and IInteropModuleNotifier, and, through the latter,
	/// IInteropProjectNotifier. Implementers of those also supply these four save and modification
	/// calls.
	/// </summary>
	[ComVisible(true),
	Guid("6D14537B-9BA2-4619-AEEB-95D55786866E")]
	public interface IInteropNotifier{
		void AfterSave();
		void BeforeSave();
		void Destroyed();
		void Modified();
	}

	[ComVisible(true),
    Guid("F0BDDFA6-2CF9-43EA-BD51-854AE7A5E46B")]
	public interface IInteropObjectTreeViewImageOffsets{
		int ImageOffset { get; }
		int StateImageOffset { get; }
		int ToolButtonImageOffset { get; }
    }

	[ComVisible(true)]
	[Guid("230EF695-2A9B-4faa-BD03-A7D2A373AC6D")]
	public interface IInteropPopupMenuService
	{
		void ShowPopupMenu(IList menuItems, int x, int y);
	}

	[ComVisible(true),
	Guid("886F5DF9-243D-4E15-AA60-A23124B64517")]
	public interface IInteropProject : IInteropModule{
		int ModuleCount { get; }
		IOTAModuleInfo GetModuleInfo(int index);
        string GetModuleFileName(int index);
        void AddFile(String fileName);
        void AddFile(String fileName, String parentFile);
        void AddFile(string fileName, bool isUnit);
        void RemoveFile(String fileName);
        bool FileInProject(string fileName);
        void Activate();
        IOTAProjectOptions ProjectOptions { get; }
        IOTAProjectBuilder ProjectBuilder { get; }
        System.Guid ProjectGUID { get; }
        string Personality { get; }
        void Rename(string OldFileName, string NewFileName);
        void SilentRemoveFile(string fileName);

		// Reads filenames of all modules in project
		//
		// count      -- number of files in FileNames array
		//               Allocates the array.  Caller must free the array
		// FileNames  -- returned filenames
		//returns - count of files in FileNames array
		int GetModuleFileNames (int count, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] ref string[] FileNames);

		/// <summary>
		/// Read-only from this interface.
		/// </summary>
		string CurrentConfiguration {
			get;
		}

		string CurrentPlatform {
			get;
		}

	}

	[ComVisible(true),
	Guid("88268810-357C-3961-808B-179A58041E74")]
	public interface IInteropProjectDependenciesList{
		void AddProject(IInteropProject project);
		int ProjectCount { get; }
		IInteropProject this[int index] { get; }
		void RemoveProject(IInteropProject project);
	}

	[ComVisible(true),
	Guid("DECA8D9E-3520-368B-8CB7-B82A73A2AA4B")]
	public interface IInteropProjectGroup : IInteropModule{
        void AddNewProject();
        void AddExistingProject();
        void RemoveProject(IInteropProject project);
        IInteropProject ActiveProject { get; set; }
        int ProjectCount { get; }
        IInteropProject this[int index] { get; }
	}

	[ComVisible(true),
	Guid("286D2F36-5FE7-3259-AFAD-DF85DA68A45A")]
	public interface IInteropProjectGroupProjectDependencies {
        IInteropProjectDependenciesList GetEmptyProjectDependenciesList();
        IInteropProjectDependenciesList GetProjectDependencies(IInteropProject project);
        IInteropProjectDependenciesList GetValidProjectDependencies(IInteropProject project);
        void SetProjectDependencies(IInteropProject project, IInteropProjectDependenciesList dependencies);
	}

	/// <summary>
	/// The two-string ModuleRenamed sits beside the one-string ModuleRenamed inherited from
	/// IInteropModuleNotifier, so implementers supply both overloads. Listing IInteropNotifier
	/// again adds no members, since IInteropModuleNotifier already derives from it.
	/// </summary>
	[ComVisible(true),
	Guid("1C638023-98D5-4824-9ACC-9D69C955E0C7")]
	public interface IInteropProjectNotifier : IInteropModuleNotifier, IInteropNotifier{
		void ModuleAdded(string filename);
		void ModuleRemoved(string filename);
		void ModuleRenamed(string oldfilename, string newfilename);
	}

	/// <summary>
	/// Commands are addressed by index: GetCommand, GetEnabled and CommandClicked all take an int
	/// index, and Count is exposed alongside them.
	/// </summary>
	[ComVisible(true),
	Guid("18C8047A-80E9-457B-A205-5B5577D4E736")]
	public interface IInteropPropInspHotCommands{
		int Count { get; }
		string GetCommand(int index);
		bool GetEnabled(int index);
		void CommandClicked(int index);
	}
}
