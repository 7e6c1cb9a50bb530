using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.@base {
	/// <summary>
	/// <p>This abstract class implements the <code>IRefactoring</code> interface. By
	/// subclassing this class, the minimal implementation of the
	/// <code>IRefactoring</code> interface will handle some of the work, such
	/// as displaying the refactoring dialog, reporting errors in message boxes, showing the preview pane
	/// and performing the refactoring as an undoable command. Thus, you need only to consider
	/// the main parameters that are to be configured for a refactoring and implement the
	/// refactoring performing steps in a worker.
	/// </summary>
	/// <seealso cref="com.elrevia.refactoring.api.IRefactoring">
	/// </seealso>
	/// <seealso cref="com.elrevia.refactoring.api.IRefactoring.getAction()">
	/// </seealso>
	[JavaInterfaces("1;com/elrevia/refactoring/api/IRefactoring;")]
	public abstract class AbstractRefactoring : com.elrevia.refactoring.api.IRefactoring
	{
		/// <summary> Runs a refactoring: initializes the worker, displays the refactoring dialog,
		/// prepares the worker and then either shows the preview or performs the refactoring.
		/// Refactoring exceptions are reported to the user when needed.
		/// </summary>
		/// <param name="worker">refactoring worker.
		/// </param>
		[JavaFlags(4)]
		public virtual void  run(com.elrevia.refactoring.service.RefactoringWorker worker)
		{
			try
			{
				// Order matters: init runs before the dialog is built, because the dialog is
				// created from worker.getParameters().
				worker.init();

				com.elrevia.refactoring.service.ui.RefactoringDialog dialog = com.elrevia.refactoring.service.ui.RefactoringDialogFactoryAccess.getFactory().createRefactoringDialog(worker.getParameters());
				// With no dialog the run is aborted silently for the user; only the logger records
				// it.
				if (dialog == null)
				{
					com.elrevia.refactoring.api.Logger.getLogger().severe("Error creating refactoring dialog");
					return ;
				}
				dialog.setWorker(worker);
				// display the customizer dialog box and exit if the user chooses to cancel this refactoring
				if (!dialog.display())
				{
					return ;
				}

				// prepare runs only after the user confirmed the dialog, so cancelling never
				// reaches prepare or refactor.
				worker.prepare();
				// Preview is shown instead of refactoring when both the worker allows it and the
				// parameters ask for it.
				if (worker.canPreview() && worker.getParameters().getShowPreview())
				{
					startPreview(worker);
				}
				else
				{
					// askUser is true here, so performRefactor opens a preview after refactoring
					// if the worker can preview.
					startProgress(worker, true);
				}
			}
			catch (com.elrevia.refactoring.service.RefactoringException e)
			{
				// Exceptions flagged as not needing a report are swallowed with no message and no
				// log entry.
				if (e.doesNeedReport())
				{
					com.elrevia.refactoring.service.ui.UiUtils.messageBox(e.getLocalizedMessage(), AbstractRefactoring_cant_perform_refactoring(), com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR);
				}
			}
		}
		
		private static System.String AbstractRefactoring_cant_perform_refactoring()
		{
			return com.elrevia.refactoring.service.I18n.getInstance().loadString("cant.perform.refactoring");
		}
		/// <summary>
		/// Performs the refactoring without asking the user (used by the refactoring IDE).
		/// </summary>
		/// <param name="worker"></param>
		public static void  performRefactoring(com.elrevia.refactoring.service.RefactoringWorker worker)
		{
			// askUser is false, so no preview pane opens after the refactoring runs.
			startProgress(worker, false);
		}

		private static void  startProgress(com.elrevia.refactoring.service.RefactoringWorker worker, bool askUser)
		{
			// When canRefactor is false nothing happens and no message is shown.
			if (worker.canRefactor())
			{
				// The work runs inside a Performer so the platform can register it as one undoable
				// command with the worker's description.
				com.elrevia.refactoring.gate.PlatformGateAccess.getGate().wrapIntoUndoableCommand(new Performer(worker, askUser), worker.getDescription());
			}
		}
		private static void  performRefactor(com.elrevia.refactoring.service.RefactoringWorker worker, bool askUser)
		{
			try
			{
				worker.refactor();
				// The preview here shows what was done after the change, unlike the preview in
				// run, which comes before.
				if (askUser && worker.canPreview())
				{
					startPreview(worker);
				}
			}
			catch (com.elrevia.refactoring.service.RefactoringException e)
			{
				// Exceptions inside the undoable command are reported here, so they do not
				// propagate out of the gate call.
				if (e.doesNeedReport())
				{
					com.elrevia.refactoring.service.ui.UiUtils.messageBox(e.getLocalizedMessage(), AbstractRefactoring_cant_perform_refactoring(), com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR);
				}
			}
		}
		private static void  startPreview(com.elrevia.refactoring.service.RefactoringWorker worker)
		{
			com.elrevia.refactoring.service.ui.RefactoringPreviewPane pane = com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createPreviewPane();
			pane.init(worker);
			pane.show();
		}
		/// <summary> Returns a default action where "wrong selection" exception will be raised.
		/// 
		/// </summary>
		[JavaFlags(4)]
		public virtual com.elrevia.refactoring.api.IAction getDummyAction(System.String menuItemText)
		{
			// The action is created disabled; invoking it anyway throws with
			// getWrongSelectionMessage().
			return new DummyAction(this, menuItemText, false);
		}
		/// <summary> Returns a default action where an exception with the given text will be raised.</summary>
		[JavaFlags(4)]
		public virtual com.elrevia.refactoring.api.IAction getDummyAction(System.String menuItemText, System.String exceptionText)
		{
			// Also created disabled; invoking it throws a RefactoringException carrying
			// exceptionText.
			return new DummyMessageAction(this, menuItemText, false, exceptionText);
		}
		/// <summary> Returns the message to be shown to the user for an inplace refactoring where the user selection
		/// is not appropriate
		/// </summary>
		[JavaFlags(1028)]
		public abstract System.String getWrongSelectionMessage();
		public abstract bool canProcessLanguage(System.String language);
		public abstract com.elrevia.refactoring.api.IAction getAction(com.elrevia.refactoring.api.RefactoringInvocationContext context);
		public abstract System.String getId();
		
		/// <summary> The default <code>AbstractRefactoring</code> action.
		/// The action is used in cases when the user requested functionality
		/// is not applicable for his selection.<br>
		/// This action is also useful while integration refactoring in environments
		/// where actions can be grayed instead of throwing exceptions.
		/// </summary>
		[JavaFlags(44)]
		[JavaInterfaces("1;com/elrevia/refactoring/api/IAction;")]
		public class ActionBase : com.elrevia.refactoring.api.IAction
		{
			/// <summary> Default constructor creates enabled action.</summary>
			[JavaFlags(4)]
			public ActionBase(System.String text):this(text, true)
			{
			}
			
			/// <summary> Creates an action with the given text and enabled state.</summary>
			[JavaFlags(4)]
			public ActionBase(System.String text, bool enabled)
			{
				this.text = text;
				this.enabled = enabled;
			}

			public virtual System.String getText()
			{
				return text;
			}
			
			public virtual bool isEnabled()
			{
				return enabled;
			}
			
			[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
			public virtual void  actionPerformed()
			{
			}

			public override System.String ToString()
			{
				// Gives, for example, "[ActionBase text=Rename enabled=true]".
				return "[ActionBase text=" + text + " enabled=" + (enabled ? "true" : "false") + ']';
			}
			private System.String text;
			private bool enabled;
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		/// <summary>
		/// Performs the refactoring when run inside an undoable command.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;java/lang/Runnable;")]
		public class Performer : java.lang.Runnable
		{
			[JavaFlags(16)]
			public readonly bool askUser;
			[JavaFlags(16)]
			public readonly com.elrevia.refactoring.service.RefactoringWorker worker;
			public virtual void  run()
			{
				// Runs on the platform's undoable-command path; askUser decides whether a preview
				// follows.
				performRefactor(worker, askUser);
			}
			public Performer(com.elrevia.refactoring.service.RefactoringWorker worker, bool askUser)
			{
				this.worker = worker;
				this.askUser = askUser;
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary> Default action to show a message in a active menu item to tell the user that the selection was wrong.
		/// </summary>
		[JavaFlags(32)]
		public class DummyAction : ActionBase
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AbstractRefactoring refactoring;
			[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
			public override void  actionPerformed()
			{
				// Reads the message at invocation time, so it reflects the refactoring's state
				// when the action is used.
				throw new com.elrevia.refactoring.service.RefactoringException(refactoring.getWrongSelectionMessage());
			}
			public DummyAction(AbstractRefactoring abstractRefactoring, System.String text, bool enabled):base(text, enabled)
			{
				this.refactoring=abstractRefactoring;
				// A null refactoring reaches getClass here, so construction fails at once instead
				// of at actionPerformed.
				if (abstractRefactoring == null)
				{
					System.Object tmpObject;
					tmpObject = abstractRefactoring;
					com.ms.vjsharp.lang.ObjectImpl.getClass(tmpObject);
				}
			}
		}
		
		/// <summary> Default action raising a refactoring exception with a given text.
		/// </summary>
		[JavaFlags(32)]
		public class DummyMessageAction : ActionBase
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private AbstractRefactoring refactoring;
			[JavaFlags(16)]
			public readonly System.String exceptionText;
			[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
			public override void  actionPerformed()
			{
				throw new com.elrevia.refactoring.service.RefactoringException(exceptionText);
			}
			public DummyMessageAction(AbstractRefactoring abstractRefactoring, System.String text, bool enabled, System.String s):base(text, enabled)
			{
				this.refactoring=abstractRefactoring;
				// Same null check as DummyAction, although actionPerformed here uses only
				// exceptionText.
				if (abstractRefactoring == null)
				{
					System.Object tmpObject;
					tmpObject = abstractRefactoring;
					com.ms.vjsharp.lang.ObjectImpl.getClass(tmpObject);
				}
				this.exceptionText = s;
			}
		}
		public AbstractRefactoring() {}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
