/*
 * Runs the body of a service. It reports start pending and lets OnStart cancel the start, then
 * reports running and either hands control to OnExecute or loops over the message queue until
 * terminated. ProcessRequests turns each message 1025 into a call of the matching Do method on
 * TService. It restores the old status when that call refuses or throws.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.SvcMgr
{
	
	/// <summary>
	/// SvcMgr
	/// </summary>
	public class TServiceThread : TWin32Thread
	{
		private TService FService;
		
		#region Delphi Event Methods
		
		protected override void Execute()
		{
			tagMSG Msg;
			// Calling PeekMessage makes Windows create this thread's message queue, so codes
			// posted by Controller are not lost.
			Windows.Unit.PeekMessage(out Msg, 0, 1024, 1024, 0);
			try {
				FService.Status = TCurrentStatus.csStartPending;
				bool PauseStart = true;
				if (FService.get_OnStart() != null) FService.get_OnStart()(FService, ref PauseStart);
				// OnStart can set the flag to false to end the thread at once; DoStart then
				// reports stopped.
				if (!PauseStart) {
					return;
				}
				
				#region Thread Execution Loop
				try {
					FService.Status = TCurrentStatus.csRunning;
					if (FService.get_OnExecute() != null)
						FService.get_OnExecute()(FService);
					else
						ProcessRequests(true);
					// A non-waiting pass drains messages still queued after OnExecute returns or
					// the waiting loop ends.
					ProcessRequests(false);
				} catch (System.Exception E) {
					FService.LogMessage(Elrevia.Vcl.Units.SysUtils.Format(Consts.Unit.SServiceFailed, new object[]{Consts.Unit.SExecute, E.Message}), 1U, 0, 0);
				}
				#endregion
				
			} catch (System.Exception E) {
				FService.LogMessage(Elrevia.Vcl.Units.SysUtils.Format(Consts.Unit.SServiceFailed, new object[]{Consts.Unit.SStart, E.Message}), 1U, 0, 0);
			}
		}
		#endregion
		
		#region Delphi/Elrevia Published-Properties
		protected internal bool Terminated {
			get { return base.Terminated; }
		}
		#endregion
		
		#region Miscellaneous Delphi Methods Ported
		public TServiceThread(TService Service) : base(true)
		{
			FService = Service;
		}
		
		public void ProcessRequests(bool WaitForMessage)
		{
			while (true) {
				// Terminated only ends a waiting loop; a non-waiting pass keeps going until the
				// queue is empty.
				if (Terminated & WaitForMessage) break;
				bool HaveMessage;
				tagMSG Message;
				if (WaitForMessage)
					HaveMessage = Windows.Unit.GetMessage(out Message, 0, 0, 0) != 0;
				else
					HaveMessage = Windows.Unit.PeekMessage(out Message, 0, 0, 0, 1) != 0;
				if (!HaveMessage) break;
				if (Message.hwnd == 0) {
					if (Message.message == 1025) {
						
						#region Check Message ID 1025
						TCurrentStatus OldStatus = FService.Status;
						try {
							bool ReturnCode = true;
							// The codes are those passed to Controller: 1 stop, 2 pause, 3
							// continue, 4 interrogate and 5 shutdown. Any other value goes to
							// DoCustomControl.
							switch (Message.wParam) {
								case 1: 
									ReturnCode = FService.DoStop();
									break;
								case 2: 
									ReturnCode = FService.DoPause();
									break;
								case 3: 
									ReturnCode = FService.DoContinue();
									break;
								case 5: 
									FService.DoShutdown();
									break;
								case 4: 
									FService.DoInterrogate();
									break;
								default: 
									ReturnCode = FService.DoCustomControl((uint) Message.wParam);
									break;
							}
							if (!ReturnCode) 
								FService.Status = OldStatus;
						} catch (System.Exception E) {
							// Shutdown keeps its stop-pending status even on failure. ControlNames
							// is indexed from 0, so code 1 uses entry 0.
							if (Message.wParam != 5) 
								FService.Status = OldStatus;
							switch (Message.wParam) {
								case 1: 
								case 2: 
								case 3: 
								case 4: 
								case 5: 
									FService.LogMessage(Elrevia.Vcl.Units.SysUtils.Format(Consts.Unit.SServiceFailed, new object[]{Unit.ControlNames[Message.wParam - 1], E.Message}), 1U, 0, 0);
									break;
								default: 
									FService.LogMessage(Elrevia.Vcl.Units.SysUtils.Format(Consts.Unit.SCustomError, new object[]{(object) Message.wParam, E.Message}), 1U, 0, 0);
									break;
							}
						}
						#endregion
						
					} else
						Windows.Unit.DispatchMessage(ref Message);
				} else
					Windows.Unit.DispatchMessage(ref Message);
			}
		}
		#endregion
	}
}
