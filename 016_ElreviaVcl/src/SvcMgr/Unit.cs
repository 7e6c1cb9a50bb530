/*
 * Sets up the service unit's module state and owns the lifetime of its TServiceApplication. The
 * static constructor fills the control, status and transition tables, and starts CurrentStatus at
 * csStartPending. It wraps ServiceMain in a delegate, runs the dependency units' static
 * constructors and registers Finalization with the system unit. Initialization then creates the
 * application, and Finalization later frees it and clears the field.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.WinSvc;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static Elrevia.Vcl.Windows.Unit;
using static Elrevia.Vcl.Consts.Unit;
namespace Elrevia.Vcl.SvcMgr
{
	public partial class Unit
	{
		public const ushort CM_SERVICE_CONTROL_CODE = 0x0401;
		internal static string[] ControlNames;

		internal static int[] AcceptedControls;

		internal static int[] StatusValues;

		internal static TCurrentStatus CurrentStatus;

		internal static int[] StatusTransitions;

		internal static vp PendingStatuses;

		internal static Elrevia.Vcl.WinSvc.LPSERVICE_MAIN_FUNCTION ServiceMainProc;

		static Unit()
		{
			Application = null;
			ControlNames = new string[] { SStop, SPause, SContinue, SInterrogate, SShutdown };
			AcceptedControls = new int[] { 16, 1, 2 };
			StatusValues = new int[] { 0, 1, 2, 3, 4 };
			CurrentStatus = TCurrentStatus.csStartPending;
			StatusTransitions = new int[] { 1, 2, 3, 4, 5, 6, 7 };
			PendingStatuses = vp.csStartPending | vp.csStopPending | vp.csContinuePending | vp.csPausePending;
			// Holding the delegate in a static field keeps the object reachable for as long as the
			// field refers to it.
			ServiceMainProc = new Elrevia.Vcl.WinSvc.LPSERVICE_MAIN_FUNCTION(ServiceMain);
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.WinSvc.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			// Finalization is registered before Initialization creates the application, so the
			// teardown hook is already recorded once the application exists.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			Initialization();
		}

		/// <summary>
		/// Passes argc and argv through unchanged; Application must be non-null, which holds
		/// between Initialization and Finalization.
		/// </summary>
		internal static void ServiceMain(uint argc, IntPtr argv)
		{
			Application.DispatchServiceMain(argc, argv);
		}

		/// <summary>
		/// Tears down the forms application first and the service application second. Owned popups
		/// are hidden only when the forms application has a nonzero handle, and hints are switched
		/// off before any components are destroyed.
		/// </summary>
		internal static void DoneServiceApplication()
		{
			if (Elrevia.Vcl.Forms.Unit.Application.Handle != 0)
				ShowOwnedPopups(Elrevia.Vcl.Forms.Unit.Application.Handle, (LongBool)0);
			Elrevia.Vcl.Forms.Unit.Application.ShowHint = false;
			Elrevia.Vcl.Forms.Unit.Application.Destroying();
			Elrevia.Vcl.Forms.Unit.Application.DestroyComponents();
			Application.Destroying();
			Application.DestroyComponents();
		}

		internal static void InitApplication()
		{
			Application = new TServiceApplication(null);
		}

		internal static void DoneApplication()
		{
			Application.Free();
			// Setting the field to null means later code sees no application rather than a freed
			// one.
			Application = null;
		}

		public static void Finalization()
		{
			DoneApplication();
		}

		public static void Initialization()
		{
			InitApplication();
		}
	}
}
