/*
 * Offers the change-signature refactoring for a single selected operation. getAction checks the
 * selection and returns either a dummy action carrying the menu text or a ChangeSignatureAction
 * bound to the operation. Running that action refuses read-only operations and operations with any
 * parameter that has property 45, then builds ChangeSignatureParameters from the operation, wraps
 * them in a ChangeSignatureWorker and hands the worker to the owning refactoring's run. Error and
 * menu texts are loaded from I18n by key.
 */
using System.ComponentModel;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.@base;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changesign
{
	public class ChangeSignature : RefactoringBase
	{
		[JavaFlags(32)]
		[InnerAttribute]
		public class ChangeSignatureAction : AbstractRefactoring.ActionBase
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ChangeSignature refactoring;

			[JavaFlags(16)]
			public readonly SciOperation operation;

			[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
			public override void actionPerformed()
			{
				if (this.operation.isReadOnly())
				{
					throw new RefactoringException(I18n.getInstance().loadString("ChangeSignature.error.readonly"));
				}
				// Every parameter is checked before any work starts, so one disqualifying
				// parameter stops the whole refactoring with an exception.
				SciParameterEnumeration sciParameterEnumeration = ((SciFunction)this.operation).getParameterList().parameters();
				while (((java.util.Enumeration)sciParameterEnumeration).hasMoreElements())
				{
					SciParameter sciParameter = sciParameterEnumeration.nextSciParameter();
					if (((SciElement)sciParameter).hasProperty(45))
					{
						throw new RefactoringException(I18n.getInstance().loadString("ChangeSignature.CantProcessParams"));
					}
				}
				ChangeSignatureParameters parameters = new ChangeSignatureParameters(this.operation);
				ChangeSignatureWorker changeSignatureWorker = new ChangeSignatureWorker(parameters);
				this.refactoring.run(changeSignatureWorker);
			}

			public ChangeSignatureAction(ChangeSignature owner, string text, SciOperation operation) : base(text)
			{
				this.refactoring = owner;
				if (owner == null)
				{
					ObjectImpl.getClass(owner);
				}
				this.operation = operation;
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		public override IAction getAction(RefactoringInvocationContext context)
		{
			SciObject[] sciObjectsFromContext = RefactoringUtils.getSciObjectsFromContext(context);
			// More or fewer than one selected object, or a single object that is not an operation,
			// yields a dummy action rather than null.
			if (sciObjectsFromContext.Length != 1 || !(sciObjectsFromContext[0] is SciOperation))
			{
				return base.getDummyAction(this.getMenuItemText());
			}
			SciOperation sciOperation = (SciOperation)sciObjectsFromContext[0];
			// The operation must also be of kind 20 and lack property 21; otherwise the same dummy
			// action is returned.
			if (((SciElement)sciOperation).getKind() != 20 || ((SciElement)sciOperation).hasProperty(21))
			{
				return base.getDummyAction(this.getMenuItemText());
			}
			return new ChangeSignature.ChangeSignatureAction(this, this.getMenuItemText(), sciOperation);
		}

		private string getMenuItemText()
		{
			return I18n.getInstance().loadString("ChangeSignature.menuitem.text");
		}

		[JavaFlags(4)]
		public override string getWrongSelectionMessage()
		{
			return I18n.getInstance().loadString("ChangeSignature.invalid.selection");
		}

		public override string getId()
		{
			return "ChangeParameters";
		}

		public ChangeSignature()
		{
		}
	}
}
