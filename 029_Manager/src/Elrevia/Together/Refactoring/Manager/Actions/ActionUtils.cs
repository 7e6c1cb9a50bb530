/*
 * Gathers what refactoring actions need from the IDE and checks that a refactoring can run on it.
 * getContextForEditor and getContext turn the active text editor, the model selection or an
 * action's subjects into a RefactoringInvocationContext. checkContext then checks that every
 * object belongs to one project and to a language the refactoring accepts. If a check fails, it
 * shows a localized error box under the shared title from getErrorTitle. isActionAllowed is the
 * license gate that the actions check before offering or running anything.
 */
using System;
using System.Collections;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.InternalAPI.License;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	/// <summary>
	/// Utility methods shared by refactoring actions
	/// </summary>
	internal class ActionUtils {
		/// <summary>
		/// Builds the "language not supported" error for the object's project. It prefers the
		/// language helper's presentable name and falls back to the project's raw language string
		/// when that name is null.
		/// </summary>
		private static void showWarningMessage(SciObject context) {
			SciProject project = context.getProject();
			SciLanguageHelper languageHelper = project.getLanguageHelper();

			string language = languageHelper.getPresentableLanguageName();
			if (language == null) {
				language = context.getProject().getLanguage();
			}

			string warning = String.Format(I18n.getInstance().loadString("lang.not.supported"), language);

			UiUtils.messageBox(warning, getErrorTitle(), MessageBox.Type.ERROR);
		}

		/// <summary>
		/// Every refactoring and hierarchy action asks this first; when the license feature is not
		/// allowed they all stay disabled.
		/// </summary>
		internal static bool isActionAllowed() {
			String featureName = "license.refactorings";
			return LicenseManagerAccess.LicenseManager.IsFeatureAllowed(featureName);
		}

		/// <summary>
		/// Returns false for a null context. A file context is checked only against the file's
		/// language. An element context is walked in order, and the first object from a different
		/// project or in an unsupported language shows its message and stops the walk. A null or
		/// empty object array passes as true.
		/// </summary>
		internal static bool checkContext(RefactoringInvocationContext context, IRefactoring refactoring) {
			if (context == null) {
				return false;
			}
			SciFile file = context.getFile();
			if (file != null) {
				String language = file.getLanguage();
				if (!refactoring.canProcessLanguage(language)) {
					showWarningMessage(file);
					return false;
				}
			} else {
				SciObject[] sciObjects = context.getSciObjects();
				if (sciObjects != null) {
					SciProject project = null;
					// The first object fixes the project that every later object is compared with
					// using Equals.
					foreach (SciObject obj in sciObjects) {
						if (project == null) {
							project = obj.getProject();
						} else {
							if (!project.Equals(obj.getProject())) {
								UiUtils.messageBox(I18n.getInstance().loadString("err.different.projects"), getErrorTitle(), MessageBox.Type.ERROR);
								return false;
							}
						}

						String language = obj.getLanguage();
						if (!refactoring.canProcessLanguage(language)) {
							showWarningMessage(obj);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Has two sources. With a text editor active, it returns a file context with the selection
		/// offsets, or null when the path, project or file cannot be resolved. Otherwise it maps
		/// the model selection's element ids to Sci elements, and it can return a context with an
		/// empty array when none of them map.
		/// </summary>
		internal static RefactoringInvocationContext getContextForEditor() {
			if (IdeService.Instance.IsTextEditorActive()) {
				// The source is synchronized before the editor is read so that the SCI model
				// matches the text being refactored.
				Elrevia.SCI.SciModelAccess.Model.SynchronizeSource();

				string path;
				int selectionStart;
				int selectionEnd;
				IdeService.Instance.GetTextEditorContext(out path, out selectionStart, out selectionEnd);

				if (path != null) {
					string projectName = IdeService.Instance.GetActiveDocumentProjectName();
					SciProject sciProject = SciHelperAccess.SciHelper.FindSciProject(projectName) as SciProject;

					if (sciProject != null) {
						SciFile file = sciProject.findFile(path);
						if (file != null) {
							return new RefactoringInvocationContext(file, selectionStart, selectionEnd);
						}
					}
				}
				return null;
			} else {
				ISelection selection = SelectionManagerAccess.Manager.Selection;
				IIdCollection ids = selection == null ? null : selection.SelectedElementIds;

				// An absent or empty selection gives null rather than an empty context.
				if (ids == null || ((ICollection)ids).Count == 0) {
					return null;
				}

				ArrayList collection = new ArrayList();
				foreach (int id in (IEnumerable)ids) {
					Element element = ModelAccess.getInstance().findElement(id);
					if (element != null) {
						Entity entity = ModelSearchHelper.GetEntity(element);
						if (entity != null) {
							SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(entity) as SciElement;
							if (sciElement != null) {
								collection.Add(sciElement);
							}
						}
					}
				}
				return new RefactoringInvocationContext((SciObject[])collection.ToArray(typeof(SciObject)));
			}
		}

		/// <summary>
		/// Unlike getContextForEditor, this reads the subjects the action was invoked on. It
		/// returns null when no subject maps to a Sci element, so callers never get an empty
		/// context from here.
		/// </summary>
		internal static RefactoringInvocationContext getContext(IActionContext context) {
			ArrayList selected = new ArrayList();
			IElementEnumerator it = context.GetSubjects();
			while (it.MoveNext()) {
				Element element = it.CurrentElement;
				Entity entity = ModelSearchHelper.GetEntity(element);
				SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(entity) as SciElement;
				if (sciElement != null) {
					selected.Add(sciElement);
				}
			}

			if (selected.Count > 0) {
				SciObject[] selectedArray = (SciObject[])selected.ToArray(typeof(SciObject));
				return new RefactoringInvocationContext(selectedArray);
			}
			return null;
		}

		/// <summary>
		/// The shared title for every refactoring error box in these actions.
		/// </summary>
		internal static String getErrorTitle() {
			return I18n.getInstance().loadString("cant.perform.refactoring");
		}

	}
}
