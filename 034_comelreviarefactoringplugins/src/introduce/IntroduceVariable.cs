/*
 * Registers the introduce-variable refactoring: getAction returns an action that, when performed,
 * builds parameters from the invocation context's file and selection and runs an
 * IntroduceVariableWorker through this refactoring.
 */
namespace com.elrevia.refactoring.plugins.introduce
{
	using IAction = com.elrevia.refactoring.api.IAction;
	using RefactoringInvocationContext = com.elrevia.refactoring.api.RefactoringInvocationContext;
	using RefactoringException = com.elrevia.refactoring.service.RefactoringException;
	using AbstractRefactoring = com.elrevia.refactoring.@base.AbstractRefactoring;
	using RefactoringBase = com.elrevia.refactoring.plugins.@base.RefactoringBase;
	using RefactoringWorker = com.elrevia.refactoring.service.RefactoringWorker;
	using I18n = com.elrevia.refactoring.service.I18n;
	
	public class IntroduceVariable : RefactoringBase
	{
		public override IAction getAction(RefactoringInvocationContext context)
		{
			// Without a context or a file there is nothing to act on, so a dummy action with the
			// same menu text is returned instead.
			if (context != null && context.getFile() != null)
			{
				return new IntroduceVariableAction(this, this.getMenuItemText(), context);
			}
			return this.getDummyAction(this.getMenuItemText());
		}

		private string getMenuItemText()
		{
			return I18n.getInstance().loadString("IntroduceVariable.menuitem.text");
		}

		public class IntroduceVariableAction : AbstractRefactoring.ActionBase
		{
			private IntroduceVariable refactoring;

			public readonly RefactoringInvocationContext context;
			
			public override void actionPerformed()
			{
				IntroduceVariableParameters p = new IntroduceVariableParameters(this.context.getFile(), this.context.getSelectionStart(), this.context.getSelectionEnd());
				this.refactoring.run(new IntroduceVariableWorker(p));
			}
			
			public IntroduceVariableAction(IntroduceVariable enclosingInstance, string text, RefactoringInvocationContext context) : base(text)
			{
				this.refactoring = enclosingInstance;
				this.context = context;
			}

			public override object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
		}

		public override string getWrongSelectionMessage()
		{
			return I18n.getInstance().loadString("IntroduceVariable.selectionShould");
		}

		public override string getId()
		{
			// Fixed identifier of this refactoring, independent of the localized menu text.
			return "IntroduceVariable";
		}

		public IntroduceVariable()
		{
		}
	}
}
