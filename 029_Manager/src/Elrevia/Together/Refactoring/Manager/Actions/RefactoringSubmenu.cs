/*
 * Provides the refactoring submenu whose entries are computed each time it is shown. It reads the
 * invoked subjects through ActionUtils.getContext and settles on one language for them. It then
 * asks each registered refactoring that handles that language for an action bound to the context,
 * and wraps the enabled ones as DynamicRefactoringAction entries. Any failure is traced and yields
 * an empty submenu rather than an exception.
 */
using System;
using System.Collections;
using System.Reflection;
using com.elrevia.refactoring.api;
using com.elrevia.tg.sci;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using IAction = Elrevia.Together.OpenAPI3.Actions.IAction;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	/// <summary>
	/// Dynamic Submenu for OpenAPI3 
	/// </summary>
	internal class RefactoringSubmenu : AbstractAction, IDynamicAction {
		public RefactoringSubmenu() {
			Initialize(initializeAction());
		}

		/// <summary>
		/// The subject list decides which element kinds show the submenu, including package
		/// diagrams and namespaces as well as types and members.
		/// </summary>
		private ActionInitializer initializeAction() {
			ActionInitializer initializer = new ActionInitializer();
			ActionUIDescriptor uidescriptor = new ActionUIDescriptor("$refactoring", 20);
			uidescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "dcm_text_refactoring", ResProvider);
			uidescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "refactoring", ResProvider);

			initializer.Id = "$refactoring.dynamic";
			initializer.Kind = ActionKind.Universal;
			initializer.UIDescriptor = uidescriptor;
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_CLASS);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_ASSOC_CLASS);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_DELEGATE);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_ENUM);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_ENUM_VALUE);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_STRUCT);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_EVENT);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_INDEXER);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_PROPERTY);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_INTERFACE);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_METHOD);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_FIELD);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_NAMESPACE);
			initializer.Subjects.Add(RefactoringActionsIDs.TOGETHER_PACKAGE_DIAGRAM);

			return initializer;
		}

		/// <summary>
		/// Resources come from the calling assembly, so captions and images resolve against
		/// whichever assembly performs the lookup.
		/// </summary>
		protected IResProvider ResProvider {
			get { return Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetCallingAssembly()); }
		}

		/**
		 * If context is for SciFile then return file's language.
		 * If context is for SciElements then return language of elements if all are from the
		 * same project, otherwise return null.
		 */
		private string getLanguage(RefactoringInvocationContext context) {
			// The returned language is the project's language, not each element's, and an empty
			// object array yields null because no project is found.
			SciFile file = context.getFile();
			if (file != null) {
				return file.getLanguage();
			} else {
				SciObject[] objects = context.getSciObjects();
				if (objects != null) {
					SciProject proj = null;
					foreach (SciObject obj in objects) {
						if (proj == null) {
							proj = obj.getProject();
						} else {
							if (!proj.Equals(obj.getProject())) {
								return null;
							}
						}
					}
					if (proj != null) {
						return proj.getLanguage();
					}
					return null;
				}
				return null;
			}
		}

		/// <summary>
		/// For each query, returns an empty array when there is no context or when the subjects
		/// span projects. Otherwise it builds one entry per refactoring that accepts the language
		/// and whose bound action is enabled.
		/// </summary>
		public IAction[] Actions(IActionContext objContext) {
			try {
				RefactoringInvocationContext context = ActionUtils.getContext(objContext);
				String language;
				if (context != null) {
					language = getLanguage(context);
				} else {
					return new IAction[0];
				}

				if (language == null) {
					return new IAction[0];
				}

				IRefactoring[] refactorings = RefactoringManager.Instance.getRefactoringList();
				ArrayList actions = new ArrayList();
				int priority = 0;
				foreach (IRefactoring refactoring in refactorings) {
					// ChangeParameters and ExtractMethod are left out of this submenu for Delphi
					// projects. StaticRefactoringAction applies the matching rule only in the main
					// menu.
					if ((refactoring.getId().Equals("ChangeParameters") ||
						refactoring.getId().Equals("ExtractMethod")) &&
						language.Equals("delphi")
						) {
						continue;
					}

					if (refactoring.canProcessLanguage(language)) {
						com.elrevia.refactoring.api.IAction sciAction = refactoring.getAction(context);
						if (sciAction.isEnabled()) {
							// The priority increases only for entries actually added. For example,
							// if the first and third refactorings qualify, they get priorities 0
							// and 1 in list order.
							ActionUIDescriptor uidescriptor = new ActionUIDescriptor(RefactoringActionsIDs.GROUP, priority++);
							uidescriptor.SetUIResourceText(ActionUIResource.MenuCaption, sciAction.getText(), null);

							// The entry id is "$refactoring.context." plus the refactoring id,
							// which keeps the ids unique within the submenu.
							ActionInitializer init = new ActionInitializer("$refactoring.context." + refactoring.getId(), uidescriptor);

							actions.Add(new DynamicRefactoringAction(init, sciAction));
						}
					}
				}
				return (IAction[])actions.ToArray(typeof(IAction));
			} catch (Exception exc) {
				DebugMonitor.TraceException(this, exc);
				return new IAction[0];
			}
		}

		/// <summary>
		/// The submenu is only a container; its generated entries do the work.
		/// </summary>
		public override bool Apply(IActionContext objContext) {
			return false;
		}
	}
}
