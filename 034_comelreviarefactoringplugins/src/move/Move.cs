/*
 * Builds the Move menu action from the current selection by choosing a worker that moves either
 * members or classes. Members of one class must all have property 7. Classes must all be top
 * level, with none of kind 27. If either rule fails, a dummy action carrying an explanatory
 * message is returned instead. A selection that fits neither shape gets a dummy action with the
 * plain menu text.
 */
using System.ComponentModel;

using com.elrevia.refactoring.api;
using com.elrevia.refactoring.@base;
using com.elrevia.refactoring.plugins.@base;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.move
{
	public class Move : RefactoringBase
	{
		public class MoveAction : AbstractRefactoring.ActionBase
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Move owner;

			public readonly RefactoringWorker worker;

			/// <summary>
			/// Hands the stored worker to the owning Move's run method.
			/// </summary>
			public override void actionPerformed()
			{
				this.owner.run(worker);
			}

			public MoveAction(Move owner, string text, bool enabled, RefactoringWorker worker) : base(text, enabled)
			{
				this.owner = owner;
				this.worker = worker;
			}
		}

		public override IAction getAction(RefactoringInvocationContext context)
		{
			SciObject[] selection = RefactoringUtils.getSciObjectsFromContext(context);
			RefactoringWorkerBase worker = null;
			string text = getMenuText();
			if (SciTools.areMembersOfOneClass(selection)) {
				text = I18n.getInstance().loadString("Move.members.menuitem.text");
				SciMember[] members = new SciMember[selection.Length];
				Util.arrayCopy(selection, members);
				if (SciTools.allHasProperty(members, 7)) {
					worker = new MoveMemberWorker(new MoveMemberParameters(members));
				} else {
					return getDummyAction(text, I18n.getInstance().loadString("Move.members.nonstatic"));
				}
			}
			// When a selection passes both tests, this branch runs second, so its worker and text
			// replace the member ones.
			if (Util.areAllOfClass(selection, java.lang.Class.FromType(typeof(SciClass)))) {
				text = I18n.getInstance().loadString("Move.classes.menuitem.text");
				SciClass[] classes = new SciClass[selection.Length];
				Util.arrayCopy(selection, classes);
				if (SciTools.areAllTopLevel(classes) && !SciTools.anyHasKind(classes, 27)) {
					worker = new MoveClassWorker(new MoveClassParameters(classes));
				} else {
					return getDummyAction(text, I18n.getInstance().loadString("Move.classes.notoplevel"));
				}
			}
			// worker is still null only when the selection matched neither shape.
			return worker != null ? createAction(worker, text) : getDummyAction(text);
		}

		private IAction createAction(RefactoringWorker worker, string text)
		{
			return new MoveAction(this, text, worker != null, worker);
		}

		private string getMenuText()
		{
			return I18n.getInstance().loadString("Move.menuitem.text");
		}

		public override string getWrongSelectionMessage()
		{
			return I18n.getInstance().loadString("Move.selectionShould");
		}

		public override string getId()
		{
			return "Move";
		}

		public Move()
		{
		}
	}
}
