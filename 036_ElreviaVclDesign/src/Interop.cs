/*
 * Wraps a VCL windowed control so the studio host can drive it through its interop window and
 * control interfaces, and gives a set of design-time types each a class-reference factory.
 * TInteropWindow keeps the wrapped control in its Handle field. Most explicit interface members
 * forward to a protected internal method that reads or moves that control, so the host sees only
 * the interfaces while code in this assembly and subclasses use the inner methods. Every nested
 * factory records the runtime type it stands for and creates its singleton Instance in its static
 * constructor. Most factories build objects through CreateInstance overloads that match the
 * target's constructors, and some link to a parent factory through FClassParent, forming a chain
 * that follows the class hierarchy.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
namespace Elrevia.Vcl.Design
{
	/// <summary>
	/// interoperable wrapper of any VCL-control
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public partial class TInteropWindow : IInteropWindow, IInteropVCLControl
	{
		
		/// <summary>
		/// Asks the wrapped control for a window handle through HandleNeeded; the host reaches this
		/// only through IInteropVCLControl.CreateWnd below.
		/// </summary>
		protected internal void CreateWnd()
		{
			Handle.HandleNeeded();
		}
		
		/// <summary>
		/// Explicit interface members are callable only through the interface, so the host goes
		/// through these while the protected internal methods stay the override and in-assembly
		/// entry points.
		/// </summary>
		void IInteropVCLControl.CreateWnd()
		{
			CreateWnd();
		}
		
		protected internal void DestroyWnd()
		{
		}
		
		void IInteropVCLControl.DestroyWnd()
		{
			DestroyWnd();
		}
		
		/// <summary>
		/// interop host wants to recreate the window-handle
		/// </summary>
		protected internal void RecreateWnd()
		{
		}
		
		void IInteropVCLControl.RecreateWnd()
		{
			RecreateWnd();
		}
		
		/// <summary>
		/// set the host corresponding to the control
		/// </summary>
		protected internal void SetControlHost([In] IInteropVCLControlHost AControlHost)
		{
			// Replaces any earlier host; a null argument leaves FControlHost null.
			FControlHost = AControlHost;
		}
		
		void IInteropVCLControl.SetControlHost(IInteropVCLControlHost AControlHost)
		{
			SetControlHost(AControlHost);
		}
		
		
		
		/// <summary>
		/// Inside this class the simple name Handle means the field holding the control, not this
		/// interface property, so Handle.Handle reads the control's native window handle and hands
		/// it to the host as an IntPtr.
		/// </summary>
		IntPtr Elrevia.Studio.Interop.IInteropWindow.Handle
		{
			get
			{
				return Handle.Handle;
			}
			
		}
		
		/// <summary>
		/// process and translate any keystrokes, etc for the VCL control
		/// </summary>
		protected internal virtual IntPtr PreProcessMessage(IntPtr hwnd, int msg, IntPtr lparam, IntPtr wparam)
		{
			// Sends the message straight to hwnd and returns the window procedure's result.
			// SendMessageW is used when IsWindowUnicode reports a Unicode window and the ANSI
			// SendMessage otherwise, so the message reaches the window in the character form it
			// was created for. The pointer arguments go on in the order they were received.
			IntPtr result;
			// LongBool is compared against zero, so any nonzero result from IsWindowUnicode counts
			// as a Unicode window.
			if (Elrevia.Vcl.Units.Windows.IsWindowUnicode(hwnd) != (LongBool)0)
				result = Elrevia.Vcl.Design.Units.Interop.SendMessageW(hwnd, (uint)msg, lparam, wparam);
			else
				result = Elrevia.Vcl.Design.Units.Interop.SendMessage(hwnd, (uint)msg, lparam, wparam);
			return result;
		}
		
		IntPtr Elrevia.Studio.Interop.IInteropWindow.PreProcessMessage(IntPtr hwnd, int msg, IntPtr lparam, IntPtr wparam)
		{
			return PreProcessMessage(hwnd, msg, lparam, wparam);
		}
		
		protected internal bool GetLocation(out int left, out int top)
		{
			// The result is whether a window handle already exists. With no handle the method
			// reports false with left and top both 0, so callers can tell a control that has no
			// window yet from one really placed at the origin. With a handle at (12, 40) it gives
			// (true, 12, 40).
			bool result = Handle.HandleAllocated();
			// Out parameters must be assigned on every path, so both are zeroed before the handle
			// check.
			left = 0;
			top = 0;
			if (result)
			{
				left = Handle.Left;
				top = Handle.Top;
			}
			return result;
		}
		
		protected internal bool GetSize(out int width, out int height)
		{
			// Same rule as GetLocation: with no handle allocated it yields (false, 0, 0),
			// otherwise (true, Width, Height) read from the control.
			bool result = Handle.HandleAllocated();
			width = 0;
			height = 0;
			if (result)
			{
				width = Handle.Width;
				height = Handle.Height;
			}
			return result;
		}
		
		/// <summary>
		/// The result is true on every call; whether the control really took focus is not checked.
		/// </summary>
		protected internal bool SetFocus()
		{
			bool result = true;
			Handle.SetFocus();
			return result;
		}
		
		bool Elrevia.Studio.Interop.IInteropWindow.SetFocus()
		{
			return SetFocus();
		}
		
		protected internal void SetLocation(int left, int top)
		{
			// Keeps the current width and height so only the origin moves. A 200x100 control at
			// (10, 10) moved with (50, 60) ends at (50, 60), still 200x100. SetBounds applies all
			// four values in one call.
			Handle.SetBounds(left, top, Handle.Width, Handle.Height);
		}
		
		void Elrevia.Studio.Interop.IInteropWindow.SetLocation(int left, int top)
		{
			SetLocation(left, top);
		}
		
		protected internal void SetSize(int width, int height)
		{
			// Mirror of SetLocation: keeps Left and Top and changes only the extent. A control at
			// (50, 60) sized with (300, 120) stays at (50, 60).
			Handle.SetBounds(Handle.Left, Handle.Top, width, height);
		}
		
		void Elrevia.Studio.Interop.IInteropWindow.SetSize(int width, int height)
		{
			SetSize(width, height);
		}
		
		bool Elrevia.Studio.Interop.IInteropWindow.IsVCLControl
		{
			get
			{
				// Always true for this wrapper, so the host can tell that the window behind the
				// interface is a VCL control.
				bool result = true;
				return result;
			}
			
		}
		
		/// <summary>
		/// Simple constructor with just initializes the control hande
		/// </summary>
		public TInteropWindow([In] TWinControl AControl) : base()
		{
			// The control passed in becomes the Handle field that every other member dereferences,
			// so it must not be null.
			Handle = AControl;
		}
		
		public void Free()
		{
			// Free, ClassType, FieldAddress and Dispatch pass this instance to the matching
			// TObjectHelper member and return its result unchanged.
			TObjectHelper.Free(this);
		}
		
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These class-level members take the factory as Self instead of an instance, so they can
		/// be asked of the class before any wrapper exists. Each one forwards Self and its other
		/// arguments to TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(InteropWindowFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(InteropWindowFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(InteropWindowFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(InteropWindowFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(InteropWindowFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(InteropWindowFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(InteropWindowFactory Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			// Message is passed by reference, so any change TObjectHelper.Dispatch makes to it is
			// seen by the caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TInteropWindow()
		{
			// RunClassConstructor makes sure the static initialization of
			// Elrevia.Vcl.Design.Units.Interop has completed before any TInteropWindow member
			// runs, including PreProcessMessage, which calls SendMessage and SendMessageW on that
			// type.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class InteropWindowFactory : ClassReference
		{
			
			
			
			public InteropWindowFactory() : base()
			{
				// Records the runtime type this factory stands for. Every factory in this file
				// sets FInstanceTypeHandle the same way in its instance constructor.
				FInstanceTypeHandle = typeof(TInteropWindow).TypeHandle;
			}
			
			static InteropWindowFactory()
			{
				// The static constructor first creates the singleton Instance, then forces
				// TInteropWindow's class constructor, which in turn runs the Interop unit's. After
				// this completes, both the factory and the wrapper's static setup are ready.
				Instance = new InteropWindowFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInteropWindow).TypeHandle);
			}
			
			public virtual object CreateInstance([In] TWinControl AControl)
			{
				// The return type is object, so a caller holding only a ClassReference-typed
				// factory can still construct a wrapper around AControl.
				object result = new TInteropWindow(AControl);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TEventInfo : IEventInfo
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class EventInfoFactory : ClassReference
		{
			
			
			
			public EventInfoFactory() : base()
			{
				// This factory has no FClassParent assignment, so it is not linked into a parent
				// chain.
				FInstanceTypeHandle = typeof(TEventInfo).TypeHandle;
			}
			
			static EventInfoFactory()
			{
				Instance = new EventInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventInfo).TypeHandle);
			}
			
			/// <summary>
			/// The three CreateInstance overloads map one to one onto TEventInfo constructors
			/// taking a MemberInfo, a TTypeData, or nothing.
			/// </summary>
			public virtual object CreateInstance(MemberInfo APropInfo)
			{
				object result = new TEventInfo(APropInfo);
				return result;
			}
			
			public virtual object CreateInstance(TTypeData ATypeData)
			{
				object result = new TEventInfo(ATypeData);
				return result;
			}
			
			public virtual object CreateInstance()
			{
				object result = new TEventInfo();
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public abstract partial class TBasePropertyEditor
	{
		
		[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
		[ComVisible(false), CLSCompliant(false)]
		public partial class BasePropertyEditorFactory : ClassReference
		{
			
			
			
			public BasePropertyEditorFactory() : base()
			{
				// Root of the property-editor factory chain: it sets no FClassParent, and the
				// derived factories point back to it or to one of its descendants.
				FInstanceTypeHandle = typeof(TBasePropertyEditor).TypeHandle;
			}
			
			static BasePropertyEditorFactory()
			{
				Instance = new BasePropertyEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBasePropertyEditor).TypeHandle);
			}
			
			public virtual object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				// TBasePropertyEditor is abstract and cannot be constructed, so this returns null.
				// The derived property-editor factories override it, so a call through a
				// BasePropertyEditorFactory reference builds whatever editor type the actual
				// factory stands for.
				object result = null;
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TBaseComponentEditor
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class BaseComponentEditorFactory : ClassReference
		{
			
			
			
			public BaseComponentEditorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TBaseComponentEditor).TypeHandle;
			}
			
			static BaseComponentEditorFactory()
			{
				Instance = new BaseComponentEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseComponentEditor).TypeHandle);
			}
			
			public virtual object CreateInstance(System.ComponentModel.Component AComponent, IDesigner ADesigner)
			{
				// Passes the component and designer through unchanged to the TBaseComponentEditor
				// constructor.
				object result = new TBaseComponentEditor(AComponent, ADesigner);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TBaseSelectionEditor
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class BaseSelectionEditorFactory : ClassReference
		{
			
			
			
			public BaseSelectionEditorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TBaseSelectionEditor).TypeHandle;
			}
			
			static BaseSelectionEditorFactory()
			{
				Instance = new BaseSelectionEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseSelectionEditor).TypeHandle);
			}
			
			public virtual object CreateInstance([In] IDesigner ADesigner)
			{
				// Builds a TBaseSelectionEditor bound to the given designer.
				object result = new TBaseSelectionEditor(ADesigner);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TBaseCustomModule
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class BaseCustomModuleFactory : ClassReference
		{
			
			
			
			public BaseCustomModuleFactory() : base()
			{
				FInstanceTypeHandle = typeof(TBaseCustomModule).TypeHandle;
			}
			
			static BaseCustomModuleFactory()
			{
				Instance = new BaseCustomModuleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseCustomModule).TypeHandle);
			}
			
			public virtual object CreateInstance(System.ComponentModel.Component ARoot, [In] IDesigner Designer)
			{
				// The module is built from its root component and the designer, in that order.
				object result = new TBaseCustomModule(ARoot, Designer);
				return result;
			}
			
			[return: TAliasType(typeof(ClassReference))]
			public virtual ClassReference DesignClass()
			{
				// This factory names no design class and returns null.
				ClassReference result = null;
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TDesignerSelections : IDesignerSelections, IDisposable
	{
		
		
		
		
		
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DesignerSelectionsFactory : ClassReference
		{
			
			
			
			public DesignerSelectionsFactory() : base()
			{
				FInstanceTypeHandle = typeof(TDesignerSelections).TypeHandle;
			}
			
			static DesignerSelectionsFactory()
			{
				Instance = new DesignerSelectionsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDesignerSelections).TypeHandle);
			}
			
			/// <summary>
			/// The overload with no arguments builds an empty selection set through the
			/// parameterless TDesignerSelections constructor.
			/// </summary>
			public virtual object CreateInstance()
			{
				object result = new TDesignerSelections();
				return result;
			}
			
			/// <summary>
			/// Builds a selection set from an existing one. copyMode carries
			/// default(SelectionCopyMode) as its declared default and is passed straight to the
			/// constructor.
			/// </summary>
			public virtual object CreateInstance([In] IDesignerSelections Selections, [In, DefaultParameterValue(default(SelectionCopyMode))] SelectionCopyMode copyMode)
			{
				object result = new TDesignerSelections(Selections, copyMode);
				return result;
			}
		}
	}
	
	internal partial class DesignObject : IDesignObject, IDesignPersistent
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DesignPersistentObjectFactory : ClassReference
		{
			
			
			
			public DesignPersistentObjectFactory() : base()
			{
				FInstanceTypeHandle = typeof(DesignObject).TypeHandle;
			}
			
			static DesignPersistentObjectFactory()
			{
				Instance = new DesignPersistentObjectFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignObject).TypeHandle);
			}
			
			public virtual object CreateInstance(MarshalByRefObject APersistent)
			{
				// Wraps the given persistent object in a DesignObject; the factory's type handle
				// is DesignObject even though the factory is named for the persistent interface.
				object result = new DesignObject(APersistent);
				return result;
			}
		}
	}
	
	internal partial class ClassProxy : IClass
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ClassHandle : ClassReference
		{
			
			
			
			public ClassHandle() : base()
			{
				FInstanceTypeHandle = typeof(ClassProxy).TypeHandle;
			}
			
			static ClassHandle()
			{
				Instance = new ClassHandle();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassProxy).TypeHandle);
			}
			
			public virtual object CreateInstance([TAliasType(typeof(ClassReference))] ClassReference AClass)
			{
				// Builds a ClassProxy over the given class reference.
				object result = new ClassProxy(AClass);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public abstract partial class TDragTarget
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DragTargetFactory : ClassReference
		{
			
			
			
			public DragTargetFactory() : base()
			{
				FInstanceTypeHandle = typeof(TDragTarget).TypeHandle;
			}
			
			static DragTargetFactory()
			{
				Instance = new DragTargetFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDragTarget).TypeHandle);
			}
			
			public virtual object CreateInstance([In] IDesigner ADesigner)
			{
				// TDragTarget is abstract, so this base factory cannot build one and returns null.
				object result = null;
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public abstract partial class TBaseComponentGuidelines
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class BaseComponentGuidelinesFactory : ClassReference
		{
			
			
			
			public BaseComponentGuidelinesFactory() : base()
			{
				FInstanceTypeHandle = typeof(TBaseComponentGuidelines).TypeHandle;
			}
			
			static BaseComponentGuidelinesFactory()
			{
				Instance = new BaseComponentGuidelinesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseComponentGuidelines).TypeHandle);
			}
			
			public virtual object CreateInstance([In] IDesigner ADesigner)
			{
				// TBaseComponentGuidelines is abstract, so this returns null.
				object result = null;
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.Proxies")]
	public partial class EProxyError : Exception
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ProxyErrorFactory : ClassReference
		{
			
			
			
			public ProxyErrorFactory() : base()
			{
				FInstanceTypeHandle = typeof(EProxyError).TypeHandle;
			}
			
			static ProxyErrorFactory()
			{
				Instance = new ProxyErrorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EProxyError).TypeHandle);
			}
			
			/// <summary>
			/// The three overloads mirror the usual Exception constructors: no arguments, a
			/// message, and a message with an inner exception.
			/// </summary>
			public virtual object CreateInstance()
			{
				object result = new EProxyError();
				return result;
			}
			
			public virtual object CreateInstance(string message)
			{
				object result = new EProxyError(message);
				return result;
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				object result = new EProxyError(message, innerException);
				return result;
			}
		}
	}
	
	internal partial class DelegatingProxyType : System.Reflection.TypeDelegator
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DelphiSelf : ClassReference
		{
			
			
			
			public DelphiSelf() : base()
			{
				FInstanceTypeHandle = typeof(DelegatingProxyType).TypeHandle;
			}
			
			static DelphiSelf()
			{
				Instance = new DelphiSelf();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelegatingProxyType).TypeHandle);
			}
			
			public virtual object CreateInstance(Type Ancestor, [In] string AClassName, [In] string AUnitName)
			{
				// Passes the ancestor type together with the class and unit names straight to the
				// DelegatingProxyType constructor.
				object result = new DelegatingProxyType(Ancestor, AClassName, AUnitName);
				return result;
			}
		}
	}
	
	internal partial class DesignPlaceholder
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DesignPlaceholderFactory : ClassReference
		{
			
			
			
			public DesignPlaceholderFactory() : base()
			{
				FInstanceTypeHandle = typeof(DesignPlaceholder).TypeHandle;
			}
			
			static DesignPlaceholderFactory()
			{
				Instance = new DesignPlaceholderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignPlaceholder).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Each call builds a new DesignPlaceholder with no arguments.
				object result = new DesignPlaceholder();
				return result;
			}
		}
	}
	
	internal partial class ProxyMember : MemberInfo
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ProxyMemberFactory : ClassReference
		{
			
			
			
			public ProxyMemberFactory() : base()
			{
				FInstanceTypeHandle = typeof(ProxyMember).TypeHandle;
			}
			
			static ProxyMemberFactory()
			{
				Instance = new ProxyMemberFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ProxyMember).TypeHandle);
			}
			
			public virtual object CreateInstance(DelegatingProxyType AProxyType, [In] string AName)
			{
				// Builds a member bound to the given proxy type under AName.
				object result = new ProxyMember(AProxyType, AName);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TIntegerProperty : TOrdinalProperty
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class IntegerPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory
		{
			
			
			
			public IntegerPropertyFactory() : base()
			{
				// base() first runs OrdinalPropertyFactory's constructor. That constructor runs
				// PropertyEditorFactory's first, which sets TPropertyEditor and
				// BasePropertyEditorFactory.Instance, and then sets TOrdinalProperty and
				// PropertyEditorFactory.Instance. These two lines then overwrite both fields, so
				// the finished factory holds TIntegerProperty with OrdinalPropertyFactory.Instance
				// as its parent. Without them it would report its parent's type.
				FInstanceTypeHandle = typeof(TIntegerProperty).TypeHandle;
				FClassParent = OrdinalPropertyFactory.Instance;
			}
			
			static IntegerPropertyFactory()
			{
				// Every factory's static constructor follows the same order: create Instance, then
				// run the target class's constructor.
				Instance = new IntegerPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIntegerProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				// Overrides the base factory's method, so a call through an OrdinalPropertyFactory
				// or BasePropertyEditorFactory reference that holds this factory builds a
				// TIntegerProperty.
				object result = new TIntegerProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TOrdinalProperty : TPropertyEditor
	{
		
		
		
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class OrdinalPropertyFactory : TPropertyEditor.PropertyEditorFactory
		{
			
			
			
			public OrdinalPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TOrdinalProperty).TypeHandle;
				// Links this factory to the PropertyEditorFactory singleton, one step below the
				// root of the chain.
				FClassParent = PropertyEditorFactory.Instance;
			}
			
			static OrdinalPropertyFactory()
			{
				Instance = new OrdinalPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOrdinalProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				// TOrdinalProperty is concrete here, so unlike the root factory this override
				// builds a real editor.
				object result = new TOrdinalProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TPropertyEditor : TBasePropertyEditor, IProperty, IPropertyKind, IProperty70, IDisposable
	{
		
		
		
		
		
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class PropertyEditorFactory : TBasePropertyEditor.BasePropertyEditorFactory
		{
			
			
			
			public PropertyEditorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPropertyEditor).TypeHandle;
				// Parent link to the root BasePropertyEditorFactory. The chain is Integer, Char,
				// Enum or Set, then Ordinal, then PropertyEditor, then BasePropertyEditor.
				FClassParent = BasePropertyEditorFactory.Instance;
			}
			
			static PropertyEditorFactory()
			{
				Instance = new PropertyEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropertyEditor).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				// First override in the chain that returns an object; the root factory returns
				// null.
				object result = new TPropertyEditor(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	internal partial class DesignStringList : TStringList
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class DesignStringListFactory : TStringList.__nc06299aa81f37dc9f40982cd
		{
			
			
			
			public DesignStringListFactory() : base()
			{
				FInstanceTypeHandle = typeof(DesignStringList).TypeHandle;
				// Links to the factory nested in TStringList, named __nc06299aa81f37dc9f40982cd,
				// so this chain follows DesignStringList's base class rather than the
				// property-editor chain.
				FClassParent = TStringList.__nc06299aa81f37dc9f40982cd.Instance;
			}
			
			static DesignStringListFactory()
			{
				Instance = new DesignStringListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignStringList).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object result = new DesignStringList();
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TCharProperty : TOrdinalProperty
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class CharPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory
		{
			
			
			
			public CharPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCharProperty).TypeHandle;
				// Same pattern as IntegerPropertyFactory: the char editor hangs off the ordinal
				// factory.
				FClassParent = OrdinalPropertyFactory.Instance;
			}
			
			static CharPropertyFactory()
			{
				Instance = new CharPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCharProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TCharProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TEnumProperty : TOrdinalProperty
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class EnumPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory
		{
			
			
			
			public EnumPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TEnumProperty).TypeHandle;
				// The enum editor's factory also hangs off the ordinal factory.
				FClassParent = OrdinalPropertyFactory.Instance;
			}
			
			static EnumPropertyFactory()
			{
				Instance = new EnumPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEnumProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TEnumProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TFloatProperty : TPropertyEditor
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class FloatPropertyFactory : TPropertyEditor.PropertyEditorFactory
		{
			
			
			
			public FloatPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TFloatProperty).TypeHandle;
				// The float editor derives directly from TPropertyEditor, so its parent is
				// PropertyEditorFactory rather than the ordinal factory.
				FClassParent = PropertyEditorFactory.Instance;
			}
			
			static FloatPropertyFactory()
			{
				Instance = new FloatPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFloatProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TFloatProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TStringProperty : TPropertyEditor
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class StringPropertyFactory : TPropertyEditor.PropertyEditorFactory
		{
			
			
			
			public StringPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TStringProperty).TypeHandle;
				// The string editor also hangs directly off PropertyEditorFactory.
				FClassParent = PropertyEditorFactory.Instance;
			}
			
			static StringPropertyFactory()
			{
				Instance = new StringPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TStringProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TSetProperty : TOrdinalProperty
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class SetPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory
		{
			
			
			
			public SetPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TSetProperty).TypeHandle;
				// The set editor's factory hangs off the ordinal factory.
				FClassParent = OrdinalPropertyFactory.Instance;
			}
			
			static SetPropertyFactory()
			{
				Instance = new SetPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSetProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TSetProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TSetElementProperty : TNestedProperty
	{
		
		
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class SetElementPropertyFactory : TNestedProperty.NestedPropertyFactory
		{
			
			
			
			public SetElementPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TSetElementProperty).TypeHandle;
				// Parent is NestedPropertyFactory, matching TSetElementProperty's base class
				// TNestedProperty.
				FClassParent = NestedPropertyFactory.Instance;
			}
			
			static SetElementPropertyFactory()
			{
				Instance = new SetElementPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSetElementProperty).TypeHandle);
			}
			
			/// <summary>
			/// A new overload rather than an override. It takes the owning editor, the element and
			/// the bit, and is visible only to derived types and this assembly.
			/// </summary>
			protected internal virtual object CreateInstance(TPropertyEditor Parent, int AElement, int ABit)
			{
				object result = new TSetElementProperty(Parent, AElement, ABit);
				return result;
			}
		}
	}
	
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TNestedProperty : TPropertyEditor
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class NestedPropertyFactory : TPropertyEditor.PropertyEditorFactory
		{
			
			
			
			public NestedPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TNestedProperty).TypeHandle;
				FClassParent = PropertyEditorFactory.Instance;
			}
			
			static NestedPropertyFactory()
			{
				Instance = new NestedPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNestedProperty).TypeHandle);
			}
			
			/// <summary>
			/// Builds a nested editor owned by the given parent editor; this one-argument overload
			/// sits alongside the inherited designer-based one.
			/// </summary>
			public virtual object CreateInstance(TPropertyEditor Parent)
			{
				object result = new TNestedProperty(Parent);
				return result;
			}
		}
	}
	
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TClassProperty : TPropertyEditor
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ClassPropertyFactory : TPropertyEditor.PropertyEditorFactory
		{
			
			
			
			public ClassPropertyFactory() : base()
			{
				FInstanceTypeHandle = typeof(TClassProperty).TypeHandle;
				// The class editor's factory hangs directly off PropertyEditorFactory.
				FClassParent = PropertyEditorFactory.Instance;
			}
			
			static ClassPropertyFactory()
			{
				Instance = new ClassPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClassProperty).TypeHandle);
			}
			
			public override object CreateInstance([In] IDesigner ADesigner, int APropCount)
			{
				object result = new TClassProperty(ADesigner, APropCount);
				return result;
			}
		}
	}
	
	internal partial class PropInfoList
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class PropInfoListClass : ClassReference
		{
			
			
			
			public PropInfoListClass() : base()
			{
				FInstanceTypeHandle = typeof(PropInfoList).TypeHandle;
			}
			
			static PropInfoListClass()
			{
				Instance = new PropInfoListClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PropInfoList).TypeHandle);
			}
			
			/// <summary>
			/// The parameter named Instance hides the factory's static Instance inside this method,
			/// so here Instance means the object whose properties are listed, filtered by Filter.
			/// </summary>
			public virtual object CreateInstance(MarshalByRefObject Instance, TTypeKinds Filter)
			{
				object result = new PropInfoList(Instance, Filter);
				return result;
			}
			
			/// <summary>
			/// Builds a list from an existing PropInfoList through the matching PropInfoList
			/// constructor.
			/// </summary>
			public virtual object CreateInstance(PropInfoList APropInfoList)
			{
				object result = new PropInfoList(APropInfoList);
				return result;
			}
			
			public virtual object CreateInstance()
			{
				object result = new PropInfoList();
				return result;
			}
		}
	}
	
	
	internal partial class ComponentCache
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ComponentCacheFactory : ClassReference
		{
			
			
			
			public ComponentCacheFactory() : base()
			{
				FInstanceTypeHandle = typeof(ComponentCache).TypeHandle;
			}
			
			static ComponentCacheFactory()
			{
				Instance = new ComponentCacheFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentCache).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Each call returns a new, separate ComponentCache.
				object result = new ComponentCache();
				return result;
			}
		}
	}
	
	
	internal partial class DesignHost
	{
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class DesignHostFactory : ClassReference
		{
			
			
			
			public DesignHostFactory() : base()
			{
				FInstanceTypeHandle = typeof(DesignHost).TypeHandle;
			}
			
			static DesignHostFactory()
			{
				Instance = new DesignHostFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignHost).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				// Each call returns a new DesignHost built with no arguments.
				object result = new DesignHost();
				return result;
			}
		}
	}
}
