using System;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ActnList;

namespace Elrevia.Vcl
{
	namespace AppEvnts
	{
		/// <remarks>
		///   <para>Properties for <c>TApplicationEvents</c>.</para>
		/// </remarks>
		public partial class TApplicationEvents : TCustomApplicationEvents
		{
			#region Event Properties

			/// <summary>
			/// Every accessor in this region only forwards to the base class; Synchronized locks on
			/// this instance, so a get, set, add or remove on one component waits for any other
			/// such call to it to finish.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TActionEvent get_OnActionExecute()
			{
				// The base class keeps the handler, and this class adds no storage of its own.
				return base.get_OnActionExecute();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnActionExecute(TActionEvent Value)
			{
				// Assigning null clears the handler, as the base setter decides.
				base.set_OnActionExecute(Value);
			}
			/// <summary>
			///   <para>This event is triggered whenever an action associated with this <c>TApplication</c> is executed.</para>
			/// </summary>
			public new event TActionEvent OnActionExecute {
			    // The new keyword hides the base event so that it is declared on this class, and
			    // each accessor still goes to the base event, so handlers added through either
			    // name are shared.
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    // Handlers combine, so adding the same delegate twice registers it twice.
                    base.OnActionExecute += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					// Removal goes through the base event; removing a handler that was never added
					// is up to the base accessor.
					base.OnActionExecute -= value;
				}
			}
			/// <summary>
			/// Same pattern as OnActionExecute: a synchronized pass-through to the base.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TActionEvent get_OnActionUpdate()
			{
				return base.get_OnActionUpdate();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnActionUpdate(TActionEvent Value)
			{
				base.set_OnActionUpdate(Value);
			}
			/// <summary>
			///   <para>This event is triggered when an associated action updates its state.</para>
			/// </summary>
			public new event TActionEvent OnActionUpdate {
			    // Locks on this instance, like the accessors of every event below.
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnActionUpdate += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnActionUpdate -= value;
				}
			}
			/// <summary>
			/// OnActivate and the events after it follow the same forwarding pattern; only the
			/// delegate type changes.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnActivate()
			{
				return base.get_OnActivate();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnActivate(TNotifyEvent Value)
			{
				base.set_OnActivate(Value);
			}
			/// <summary>
			///   <para>This event is triggered when the application is activated.</para>
			/// </summary>
			public new event TNotifyEvent OnActivate {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnActivate += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnActivate -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnDeactivate()
			{
				return base.get_OnDeactivate();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnDeactivate(TNotifyEvent Value)
			{
				base.set_OnDeactivate(Value);
			}
			/// <summary>
			///   <para>This event is triggered when the application is deactivated.</para>
			/// </summary>
			public new event TNotifyEvent OnDeactivate {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnDeactivate += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnDeactivate -= value;
				}
			}
			/// <summary>
			/// The handler type is TExceptionEvent, so handlers take that shape and not
			/// TNotifyEvent.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TExceptionEvent get_OnException()
			{
				return base.get_OnException();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnException(TExceptionEvent Value)
			{
				base.set_OnException(Value);
			}
			/// <summary>
			///   <para>This event is triggered when the application cannot automatically handle an exception that is raised when your application is running.</para>
			/// </summary>
			public new event TExceptionEvent OnException {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnException += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnException -= value;
				}
			}
			/// <summary>
			/// TIdleEvent has its own delegate shape, separate from the plain notify events.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TIdleEvent get_OnIdle()
			{
				return base.get_OnIdle();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnIdle(TIdleEvent Value)
			{
				base.set_OnIdle(Value);
			}
			/// <summary>
			///   <para>This event, which is triggered in the <c>Idle</c> method, is used when your application has no events to process.</para>
			/// </summary>
			public new event TIdleEvent OnIdle {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnIdle += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnIdle -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public THelpEvent get_OnHelp()
			{
				return base.get_OnHelp();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnHelp(THelpEvent Value)
			{
				base.set_OnHelp(Value);
			}
			/// <summary>
			///   <para> Generated when a help request is issued in an application.</para>
			/// </summary>
			public new event THelpEvent OnHelp {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnHelp += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnHelp -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnHint()
			{
				return base.get_OnHint();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnHint(TNotifyEvent Value)
			{
				base.set_OnHint(Value);
			}
			/// <summary>
			///   <para>This event is triggered whenever a new component hint appears in the status bar.</para>
			/// </summary>
			public new event TNotifyEvent OnHint {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnHint += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnHint -= value;
				}
			}
			/// <summary>
			/// TMessageEvent handlers get the message; what a handler may do with it is set by the
			/// base class.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TMessageEvent get_OnMessage()
			{
				return base.get_OnMessage();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnMessage(TMessageEvent Value)
			{
				base.set_OnMessage(Value);
			}
			/// <summary>
			///   <para>This event is triggered when the application receives a message.</para>
			/// </summary>
			public new event TMessageEvent OnMessage {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnMessage += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnMessage -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnMinimize()
			{
				return base.get_OnMinimize();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnMinimize(TNotifyEvent Value)
			{
				base.set_OnMinimize(Value);
			}
			/// <summary>
			///   <para>This event is generated when the main form of your application is minimized .</para>
			/// </summary>
			public new event TNotifyEvent OnMinimize {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnMinimize += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnMinimize -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnModalBegin()
			{
				return base.get_OnModalBegin();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnModalBegin(TNotifyEvent Value)
			{
				base.set_OnModalBegin(Value);
			}
			/// <summary>
			///   <para> Generated when a modal form is shown.</para>
			/// </summary>
			public new event TNotifyEvent OnModalBegin {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnModalBegin += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnModalBegin -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnModalEnd()
			{
				return base.get_OnModalEnd();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnModalEnd(TNotifyEvent Value)
			{
				base.set_OnModalEnd(Value);
			}
			/// <summary>
			///   <para> Generated when a modal dialog is closed.</para>
			/// </summary>
			public new event TNotifyEvent OnModalEnd {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnModalEnd += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnModalEnd -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnRestore()
			{
				return base.get_OnRestore();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnRestore(TNotifyEvent Value)
			{
				base.set_OnRestore(Value);
			}
			/// <summary>
			///   <para>This event is generated when the application's main form is returned to its previous size from a minimized or maximized state.</para>
			/// </summary>
			public new event TNotifyEvent OnRestore {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnRestore += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnRestore -= value;
				}
			}
			/// <summary>
			/// TShowHintEvent is a distinct delegate type, so a TNotifyEvent handler cannot be
			/// attached here.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TShowHintEvent get_OnShowHint()
			{
				return base.get_OnShowHint();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnShowHint(TShowHintEvent Value)
			{
				base.set_OnShowHint(Value);
			}
			/// <summary>
			///   <para>This event is triggered immediately before the new component hint is displayed.</para>
			/// </summary>
			public new event TShowHintEvent OnShowHint {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnShowHint += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnShowHint -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TShortCutEvent get_OnShortCut()
			{
				return base.get_OnShortCut();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnShortCut(TShortCutEvent Value)
			{
				base.set_OnShortCut(Value);
			}
			/// <summary>
			///   <para>This event is called when user presses a shortcut key.</para>
			/// </summary>
			public new event TShortCutEvent OnShortCut {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnShortCut += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnShortCut -= value;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnShutDown()
			{
				return base.get_OnShutDown();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnShutDown(TNotifyEvent Value)
			{
				base.set_OnShutDown(Value);
			}
			/// <summary>
			///   <para>This event is generated when an application closes.</para>
			/// </summary>
			public new event TNotifyEvent OnShutDown {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnShutDown += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnShutDown -= value;
				}
			}
			/// <summary>
			/// TSettingChangeEvent is the last forwarded event; a new event needs the same get, set
			/// and event trio.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TSettingChangeEvent get_OnSettingChange()
			{
				return base.get_OnSettingChange();
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnSettingChange(TSettingChangeEvent Value)
			{
				base.set_OnSettingChange(Value);
			}
			/// <summary>
			///   <para>This event is triggered when the application processes a change in its environment or system settings.</para>
			/// </summary>
			public new event TSettingChangeEvent OnSettingChange {
			    [MethodImpl(MethodImplOptions.Synchronized)]
				add {
                    base.OnSettingChange += value;
				}
			    [MethodImpl(MethodImplOptions.Synchronized)]
				remove {
					base.OnSettingChange -= value;
				}
			}

			#endregion

			/// <summary>
			/// Runs the Unit class constructor first so that unit-level setup is done before this
			/// type is used.
			/// </summary>
			static TApplicationEvents()
			{
				// Perform class construction for our parent classes
				RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
			}

			/// <summary>
			/// The owner goes straight to the base constructor, which decides what a null owner
			/// means.
			/// </summary>
			public TApplicationEvents(System.ComponentModel.Component AOwner) : base(AOwner)
			{
			}

			#region Event delegate class

			/// <summary>
			/// Per-type class record for TApplicationEvents; it records the instance type and the
			/// parent record so the framework can create this component by class.
			/// </summary>
			[CLSCompliant(false)]
			[ComVisible(false)]
			public partial class sv : TCustomApplicationEvents.MetaClass
			{
				/// <summary>
				/// FClassParent links to the TCustomApplicationEvents record, which forms the
				/// parent chain.
				/// </summary>
				public sv()
				{
					// Initialize the fields inherited from System.Object
					FInstanceTypeHandle = typeof (TApplicationEvents).TypeHandle;
					// Initialize the fields inherited from TCustomApplicationEvents
					FClassParent = MetaClass.Instance;
				}

			    static sv()
			    {
					// Stores the single record in cxm before running the component's static
					// constructor.
					cxm = new TApplicationEvents.sv();
					RuntimeHelpers.RunClassConstructor(typeof (TApplicationEvents).TypeHandle);
			    }

                /// <summary>
                /// Factory override: it always builds a TApplicationEvents with the given owner.
                /// </summary>
                public override object Create(System.ComponentModel.Component AOwner)
				{
					return new TApplicationEvents(AOwner);
				}
			}

			#endregion
		}
	}
}
