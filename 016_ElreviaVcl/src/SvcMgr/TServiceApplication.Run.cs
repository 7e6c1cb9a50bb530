using System;
using global::System.Runtime.InteropServices;
using global::System.IO;
using global::System.Collections;
using global::System.ComponentModel;
using global::Elrevia.Delphi;
using global::Elrevia.Delphi.System;
using global::Elrevia.Vcl;
using global::Elrevia.Vcl.SysUtils;
using global::Elrevia.Vcl.Classes;
using global::Elrevia.Vcl.Types;
using global::Elrevia.Vcl.SvcMgr;
using global::Elrevia.Vcl.Messages;
using global::Elrevia.Vcl.Consts;
using global::Elrevia.Vcl.WinSvc;
using global::Elrevia.Vcl.Forms;
using global::Elrevia.Vcl.Dialogs;
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.SvcMgr
{
	public partial class TServiceApplication
	{
		/// <summary>
		/// Installs or uninstalls every owned TService against one service manager handle. A
		/// failure on one service does not stop the rest.
		/// </summary>
		protected internal void RegisterServices(bool/*Boolean*/ Install, bool/*Boolean*/ Silent)
		{
			int /*Integer*/ i = default(int);
			int /*Integer*/ iTemp_1 = default(int);
			int ManagerHandle = default(int);
			bool/*Boolean*/ Successful = default(bool/*Boolean*/);
			global::System.Exception E = null;
			Successful = true;
			ManagerHandle = global::Elrevia.Vcl.WinSvc.Unit.OpenSCManager("", global::System.IntPtr.Zero, (uint)983103);
			// A zero handle means the manager could not be opened. The OS error is raised and no
			// service is touched.
			if (ManagerHandle==0)
			{
				global::Elrevia.Vcl.Units.SysUtils.RaiseLastOSError();
			}
			else
			{
				try
				{
					iTemp_1 = global::Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(this)-1;
					i = 0;
					if (i<=iTemp_1)
					{
						iTemp_1++;
						do
						{
							if (global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) is TService)
							{
								try
								{
									if (Install)
										InstallService(global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) as TService, ManagerHandle);
									else
										UninstallService(global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) as TService, ManagerHandle);
								}
								catch(global::System.Exception e)
								{
									// The failure is recorded and reported per service. Error
									// dialogs appear even when Silent is set; Silent only
									// suppresses the success message.
									global::Elrevia.Delphi.Units.System.CurrentException = e;
									E = e;
									Successful = false;
									string/*String*/ S = default(string);
									if (Install)
										S = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SServiceInstallFailed");
									else
										S = global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SServiceUninstallFailed");
									global::Elrevia.Vcl.Dialogs.Unit.MessageDlg(global::Elrevia.Vcl.Units.SysUtils.Format(S, new object[] { (global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) as TService).DisplayName, E.Message }), global::Elrevia.Vcl.Dialogs.TMsgDlgType.mtError, global::Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbOK, 0);
									global::Elrevia.Delphi.Units.System.CurrentException = null;
								}
							}
							i = i+1;
						}
						while(!(i==iTemp_1));
					}
					// The success message shows only when every service succeeded. One failure
					// hides it.
					if (Successful)
					{
						if (!Silent)
						{
							if (Install)
								global::Elrevia.Vcl.Dialogs.Unit.MessageDlg(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SServiceInstallOK"), global::Elrevia.Vcl.Dialogs.TMsgDlgType.mtInformation, global::Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbOK, 0);
							else
								global::Elrevia.Vcl.Dialogs.Unit.MessageDlg(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SServiceUninstallOK"), global::Elrevia.Vcl.Dialogs.TMsgDlgType.mtInformation, global::Elrevia.Vcl.Dialogs.TMsgDlgButtons.mbOK, 0);
						}
					}
				}
				finally
				{
					// The manager handle is released even if a dialog or a handler throws.
					global::Elrevia.Vcl.WinSvc.Unit.CloseServiceHandle(ManagerHandle);
				}
			}
		}
		/// <summary>
		/// Command-line switches decide the mode. INSTALL is checked before UNINSTALL, and SILENT
		/// only affects those two. Without either switch, the services are dispatched.
		/// </summary>
		public virtual void Run()
		{
			int /*Integer*/ i = default(int);
			int /*Integer*/ j = default(int);
			int /*Integer*/ iTemp_1 = default(int);
			int /*Integer*/ iTemp_2 = default(int);
			global::Elrevia.Vcl.WinSvc._SERVICE_TABLE_ENTRY/*TServiceTableEntry*/[] ServiceTable = default(global::Elrevia.Vcl.WinSvc._SERVICE_TABLE_ENTRY/*TServiceTableEntry*/[]);
			int /*Integer*/ idx = default(int);
			global::Elrevia.Vcl.SvcMgr.TServiceStartThread/*TServiceStartThread*/ StartThread = default(global::Elrevia.Vcl.SvcMgr.TServiceStartThread/*TServiceStartThread*/);
			if (FindSwitch("INSTALL"))
				RegisterServices(true, FindSwitch("SILENT"));
			else if (FindSwitch("UNINSTALL"))
				RegisterServices(false, FindSwitch("SILENT"));
			else
			{
				// From here on, unhandled application exceptions go to the event log instead of a
				// dialog.
				global::Elrevia.Vcl.Forms.Unit.Application.set_OnException(new global::Elrevia.Vcl.Forms.TExceptionEvent/*TExceptionEvent*/(this.HandleApplicationException));
				// First pass counts the services, so the table can be sized before the second pass
				// fills it.
				j = 0;
				iTemp_1 = global::Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(this)-1;
				i = 0;
				// Guards the empty case. With no components the loop body never runs and the count
				// stays zero.
				if (i<=iTemp_1)
				{
					// The limit is raised by one, so the loop stops after handling the last index.
					// It has the same effect as an inclusive for loop.
					iTemp_1++;
					do
					{
						if (global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) is TService)
						{
							j = j+1;
						}
						i = i+1;
					}
					while(!(i==iTemp_1));
				}
				// One slot more than the number of services. The last entry keeps its default
				// value and ends the table, as the service control dispatcher requires. Two
				// services give a table of three entries, with index 2 left empty.
				ServiceTable = new global::Elrevia.Vcl.WinSvc._SERVICE_TABLE_ENTRY/*TServiceTableEntry*/[j+1];
				// Write position in ServiceTable. It advances only for TService components, so
				// non-service components leave no gaps in the table.
				iTemp_2 = 0;
				idx = global::Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(this)-1;
				i = 0;
				if (i<=idx)
				{
					idx++;
					do
					{
						if (global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i) is TService)
						{
							ServiceTable[iTemp_2].lpServiceName = global::Elrevia.Vcl.Classes.TComponentHelper.get_Name(global::Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, i));
							// Every service shares one entry procedure. That procedure reaches
							// DispatchServiceMain, which picks the service by name, so
							// lpServiceName must equal the component Name.
							ServiceTable[iTemp_2].lpServiceProc = global::Elrevia.Vcl.SvcMgr.Unit.ServiceMainProc;
							iTemp_2 = iTemp_2+1;
						}
						i = i+1;
					}
					while(!(i==idx));
				}
				// Dispatching runs on this worker thread so that this thread stays free to pump
				// messages below.
				StartThread = new TServiceStartThread/*TServiceStartThread*/(ServiceTable);
				try
				{
					// Pump messages until the application is told to terminate.
					while(!global::Elrevia.Vcl.Forms.Unit.Application.Terminated)
						global::Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
					global::Elrevia.Vcl.Forms.Unit.Application.Terminate();
					// Services are finalized only after the message loop has ended.
					global::Elrevia.Vcl.SvcMgr.Unit.DoneServiceApplication();
					// A nonzero ReturnValue from the start thread is taken as an OS error code. It
					// is logged as that code's system message text.
					if (StartThread.ReturnValue!=0)
						FEventLogger.LogMessage(global::Elrevia.Vcl.Units.SysUtils.SysErrorMessage(StartThread.ReturnValue), 0x0001, 0, 0);
				}
				finally
				{
					// The start thread is freed whether the loop ends normally or by an exception.
					StartThread.Free();
				}
			}
		}
	}
}
