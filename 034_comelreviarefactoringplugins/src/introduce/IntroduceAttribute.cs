/*
 * Exposes the Introduce attribute refactoring as a menu action. getAction returns a working
 * ActionImpl when the context has a file, and otherwise a dummy action with the same text. When
 * ActionImpl runs, it packs the file and selection bounds into IntroduceAttributeParameters and
 * hands a worker built from them to the enclosing refactoring's run.
 */
using System;
using com.elrevia.refactoring.@base;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.plugins.introduce;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
namespace com.elrevia.refactoring.plugins.introduce
{
	
	
	public class IntroduceAttribute:RefactoringBase
	{
		override public IAction getAction(RefactoringInvocationContext context)
		{
			// A null context, or one without a file, yields only a dummy action.
			if (context != null && context.getFile() != null)
			{
				return new ActionImpl(this, displayName, context);
			}
			else
			{
				return getDummyAction(displayName);
			}
		}

		/// <summary> Returns menu item text (without hotkeys) from resources 
		/// 
		/// </summary>
		private System.String displayName
		{
			get
			{
				return I18n.getInstance().loadString("IntroduceAttribute.menuitem.text");
			}
			
		}
		
		override public System.String getWrongSelectionMessage()
		{
			return I18n.getInstance().loadString("IntroduceAttribute.selectionShould");
		}

		override public System.String getId()
		{
			return "IntroduceAttribute";
		}
		
		/// <summary> Action for the Introduce attribute refactoring, which is applicable when the
		/// invocation context has a file.
		/// 
		/// </summary>
		public class ActionImpl:AbstractRefactoring.ActionBase
		{
			
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private IntroduceAttribute enclosingInstance;
			
			public readonly RefactoringInvocationContext context;
			
			/// <summary> Performs Introduce attribute </summary>
			public override void  actionPerformed()
			{
				// The selection bounds are read when the action runs, from the context captured at
				// creation.
				IntroduceAttributeParameters parameters = new IntroduceAttributeParameters(context.getFile(), context.getSelectionStart(), context.getSelectionEnd());
				enclosingInstance.run(new IntroduceAttributeWorker(parameters));
			}
			public ActionImpl(IntroduceAttribute introduceAttribute, System.String text, RefactoringInvocationContext c):base(text)
			{
				// The refactoring is kept so that actionPerformed can call its run.
				enclosingInstance = introduceAttribute;
				context = c;
			}
		}
	}
}
