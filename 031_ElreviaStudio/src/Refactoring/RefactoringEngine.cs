using System;
using System.Windows.Forms;
using System.Xml;

namespace Elrevia.Studio.Refactoring
{
	#region Class RefactoringEngine
	public class RefactoringEngine : IRefactoringEngine
	{
		#region Private fields 

		static private Control	invoker;			// Control to use for Invoke calls
		static private System.Threading.Thread	uiThread;	// Thread that raises Idle

		#endregion

		#region Private properties

		/// <summary>
		/// Every read checks the handle again, so Invoke never uses a control whose handle was
		/// destroyed.
		/// </summary>
		static private Control Invoker
		{
			get
			{
				CreateInvoker();

				return invoker;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The control is created, and the idle handler hooked, only once; a later call only
		/// recreates a missing handle, and only on the thread that raises Idle. The handle must
		/// exist before Invoke, or InvokeRequired reports false from any thread and the call would
		/// run on the wrong one.
		/// </summary>
		static private void CreateInvoker()
		{
			// Create invoker control
			if (invoker == null)
			{
				invoker = new Control();
				invoker.HandleDestroyed += new EventHandler(OnHandleDestroyed);

				// Assign idle handler
				Elrevia.Studio.ToolsAPI.IOTAIdleNotifier idleHandler = (Elrevia.Studio.ToolsAPI.IOTAIdleNotifier) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAIdleNotifier));
				idleHandler.Idle += new EventHandler(OnIdle);
			}

			// Make sure the invoker has a handle
			if (!invoker.IsHandleCreated && System.Threading.Thread.CurrentThread == uiThread)
				invoker.CreateControl();
		}
		/// <summary>
		/// Idle runs on the user-interface thread, so a handle made here belongs to that thread.
		/// </summary>
		static private void OnIdle (object s, EventArgs a)
		{
			uiThread = System.Threading.Thread.CurrentThread;

			// Make sure the invoker has a handle
			if (invoker != null && !invoker.IsHandleCreated)
				invoker.CreateControl();
		}
		/// <summary>
		/// Recreates the handle at once so cross-thread calls keep a target; OnIdle retries if this
		/// leaves none.
		/// </summary>
		static private void OnHandleDestroyed (object s, EventArgs a)
		{
			invoker.CreateControl();
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Runs on first use of the class; the handle itself is made on the thread that raises
		/// Idle, which is the user-interface thread.
		/// </summary>
		static RefactoringEngine()
		{
			// Create invoker control
			CreateInvoker();
		}

		#endregion

		#region Static methods

		static public void Invoke(Delegate method)
		{
			Invoke(method, null);
		}
		/// <summary>
		/// Runs the delegate on the thread that owns the invoker's handle: Control.Invoke blocks
		/// the caller until it returns, and on that thread the call is direct. Either way a
		/// listener's exception reaches the caller.
		/// </summary>
		static public void Invoke(Delegate method, params object[] args)
		{
			// Is this the invoker thread?
			if (Invoker.InvokeRequired)
				Invoker.Invoke(method, args);
			else
				method.DynamicInvoke(args);
		}

		#endregion


		#region IRefactoringEngine Members

		public event RefactoringEvent BeforeRefactoringSetup;
		public event RefactoringEvent AfterRefactoringSetup;
		public event RefactoringEvent BeforeRefactoring;
		public event RefactoringEvent AfterRefactoring;
		public event RefactoringEvent RefactoringUndone;
		public event RefactoringEvent RefactoringClosed;
		public event RefactoringEvent RefactoringCancelled;
	
		#endregion

		#region Public methods

		public void OnBeforeRefactoringSetup(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode)
		{
			// With no listeners nothing is marshalled; a listener removed after this test leaves a
			// null delegate for Invoke.
			if (BeforeRefactoringSetup != null)
				Invoke(BeforeRefactoringSetup, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode)});
		}
		public void OnAfterRefactoringSetup(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode, System.Collections.IEnumerable bufferPositions)
		{
			if (AfterRefactoringSetup != null)
				Invoke(AfterRefactoringSetup, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode, bufferPositions)});
		}
		public void OnBeforeRefactoring(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode)
		{
			if (BeforeRefactoring != null)
				Invoke(BeforeRefactoring, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode)});
		}
		public void OnAfterRefactoring(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode, System.Collections.IEnumerable bufferPositions)
		{
			if (AfterRefactoring != null)
				Invoke(AfterRefactoring, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode, bufferPositions)});
		}
		public void OnRefactoringUndone(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode)
		{
			if (RefactoringUndone != null)
				Invoke(RefactoringUndone, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode)});
		}
		public void OnRefactoringClosed(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode)
		{
			if (RefactoringClosed != null)
				Invoke(RefactoringClosed, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode)});
		}
		public void OnRefactoringCancelled(IRefactoring refactoring, XmlNode refactoringNode, IRefactoringUserInterface refactoringUI, IRefactoringNode rootNode)
		{
			if (RefactoringCancelled != null)
				Invoke(RefactoringCancelled, new object[] {this, new RefactoringEventArgs(refactoring, refactoringNode, refactoringUI, rootNode)});
		}

		#endregion
	}
	#endregion
}
