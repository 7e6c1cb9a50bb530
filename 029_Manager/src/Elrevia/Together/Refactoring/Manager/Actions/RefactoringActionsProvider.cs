/*
 * Registers the refactoring menu groups and actions with the action framework when it is
 * constructed. This covers the refactoring submenu group with its dynamic submenu, and the
 * search-for-usages group with its action. It also adds one StaticRefactoringAction per
 * refactoring the RefactoringManager lists. A failure while listing or wrapping refactorings is
 * logged, so the groups and actions added before the failure stay registered.
 */
using System;
using com.elrevia.refactoring.api;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using Elrevia.Together.Refactoring.Manager.Sfu;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	/// <summary>
	/// Action provider. Encapsulates the cration of refactoring actions.
	/// </summary>
	internal class RefactoringActionsProvider : ActionExtensionProvider {

		public RefactoringActionsProvider(string group)
			: base(group) {

			// The "$refactoring" group id matches the group used by RefactoringSubmenu and
			// StaticRefactoringAction, so their entries gather under this submenu.
			this.AddActionGroup(new ActionGroup("$refactoring", 43, true, this.ResProvider.GetString("dcm_text_refactoring_submenu")));

			this.AddAction(new RefactoringSubmenu());

			this.AddActionGroup(new ActionGroup("$search_for_usages.grp", 44));

			this.AddAction(new SfuAction());

			// static actions
			try {
				IRefactoring[] refactorings = RefactoringManager.Instance.getRefactoringList();

				int priority = 1;

				// Every static action gets the same priority value, because the counter is not
				// changed inside the loop.
				foreach (IRefactoring refactoring in refactorings) {
					refactoring.getAction(null);

					AddAction(new StaticRefactoringAction(refactoring, priority));
				}
			} catch (Exception e) {
				Logger.getLogger().severe(new JavaThrowable(e));
			}
		}
	}
}
