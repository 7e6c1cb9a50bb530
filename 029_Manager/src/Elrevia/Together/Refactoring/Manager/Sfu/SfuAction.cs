/*
 * Provides a "search for usages" action for the text editor and the model-view context menu,
 * offered only for the element kinds listed in the descriptor. IsApplicable enables it only when
 * the active document's project is in the supported project group. Apply builds search parameters
 * from the first selected element and lets the user adjust them in a dialog. It then runs the
 * engine with a progress indicator and shows the results in a pane, logging any exception instead
 * of throwing it.
 */
namespace Elrevia.Together.Refactoring.Manager.Sfu
{
	using System;
	using System.Windows.Forms;
	using Elrevia.Together.Refactoring.Manager.Actions;

	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.IDECore.Project;
	using Elrevia.Together.OpenAPI3.Resources;
	using Elrevia.Together.InternalAPI.IDEInterop;

	using com.elrevia.refactoring.api;
	using com.elrevia.tg.sci;
	using com.elrevia.refactoring.service.sfu;
	using com.elrevia.refactoring.service.ui;
	using com.elrevia.refactoring.service;
	using com.elrevia.refactoring.plugins.util;

	public class SfuAction : AbstractAction
	{
		public SfuAction()
		{
			// The descriptor sets the id, the menu caption and image, the use areas, and the model
			// element kinds this action applies to.
			Initialize(Descriptor());
		}

		private ActionInitializer Descriptor()
		{
			ActionInitializer action = new ActionInitializer();
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$search_for_usages.grp", 20);
			descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "dcm_text_search_for_usages", ResProvider);
			descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "search_for_usages", ResProvider);
			action.Id = "$search_for_usages.id";
			action.Kind = ActionKind.Universal;
			action.UIDescriptor = descriptor;
			action.UseAreas.Add(ActionUseArea.InTextEditor);
			action.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			action.Subjects.Add("rc:Class");
			action.Subjects.Add("rc:AssociationClass");
			action.Subjects.Add("rc:Delegate");
			action.Subjects.Add("rc:Enum");
			action.Subjects.Add("rc:EnumValue");
			action.Subjects.Add("rc:Struct");
			action.Subjects.Add("rc:Event");
			action.Subjects.Add("rc:Indexer");
			action.Subjects.Add("rc:Property");
			action.Subjects.Add("rc:Interface");
			action.Subjects.Add("rc:Operation");
			action.Subjects.Add("rc:Constructor");
			action.Subjects.Add("rc:Attribute");
			action.Subjects.Add("rc:Module");
			action.Subjects.Add("rc:Namespace");

			return action;
		}

		protected IResProvider ResProvider
		{
			get
			{
                // Resources are looked up through the assembly that calls this getter.
                return ResourcesAccess.ResManager.AssemblyResourceProvider(System.Reflection.Assembly.GetCallingAssembly());
			}
		}

		public override bool IsApplicable(IActionContext objContext)
		{
			// The base check runs only in the text editor, so the model-view context menu skips
			// it.
			if (objContext.UseArea == ActionUseArea.InTextEditor && !base.IsApplicable(objContext))
			{
				return false;
			}
			// A null project name, or a name matching no supported project, makes the action
			// unavailable.
			string activeProject = IdeService.Instance.GetActiveDocumentProjectName();
			if (activeProject != null)
			{
				IIdeProjectEnumerator iter = ProjectManagerAccess.Instance.SupportedGroup.ProjectEnumerator;
				while (iter.MoveNext())
				{
					if (iter.CurrentProject.Name.Equals(activeProject))
					{
						return true;
					}
				}
			}

			return false;
		}

		public override bool Apply(IActionContext objContext)
		{
			try
			{
				Find();
			}
			catch (Exception e)
			{
				Logger.getLogger().severe(new Elrevia.Together.Refactoring.Platform.Diagnostic.JavaThrowable(e));
			}
			// Returns false whether or not the search succeeded.
			return false;
		}

		private void Find()
		{
			RefactoringInvocationContext ctx = ActionUtils.getContextForEditor();
			SciObject[] objects = RefactoringUtils.getSciObjectsFromContext(ctx);
			if (objects != null && objects.Length > 0)
			{
				SfuParameters parameters = new SfuParameters();
				foreach (SciObject obj in objects)
				{
					// Only the first selected object is used, because the loop breaks after one
					// pass. If that object is not a SciElement, the method returns without showing
					// the dialog.
					if (!(obj is SciElement)) return;

					// The file comes from the editor context first, then from the element's
					// containing file. If neither exists, FakeFile is used and the scope is fixed
					// to the whole solution.
					SciFile file = ctx.getFile();
					if (file == null)
					{
						file = obj.getContainingFile();
						if (file == null)
						{
							file = FakeFile.Instance;
							parameters.setScope(SfuParameters.Scope.SOLUTION);
							parameters.setScopeEnabled(false);
						}
					}
					parameters.addElement((SciElement) obj, file);
					break;
				}

				SfuDialog dlg = new SfuDialog();
				dlg.set(parameters);
				DialogResult result = dlg.ShowDialog();
				// The search runs only on OK, and it is skipped if no engine instance is
				// available.
				if (result == DialogResult.OK)
				{
					SfuEngine engine = SfuEngine.getInstance();
					if (engine != null)
					{
						ProgressIndicator indicator = UiFactoryAccess.getFactory().createProgressIndicator(I18n.getInstance().loadString("sfu.progress.message"));
						SfuResultSet resultSet = engine.search(parameters, indicator);
						// A cancelled search is still shown when ShowCancelledMessage returns
						// true.
						if (!resultSet.isCancelled() || ShowCancelledMessage(resultSet))
						{
							display(resultSet);
						}
					}
				}
			}
		}

		private void display(SfuResultSet resultSet)
		{
			SfuPane pane = new SfuPane(resultSet);
			pane.show();
		}

		private bool ShowCancelledMessage(SfuResultSet resultSet)
		{
			// Short-circuit evaluation means the question box appears only when the cancelled
			// search already found references. Its OK button means "show them".
			return resultSet.getReferenceSearchResults().hasNext()
				&& (System.Windows.Forms.MessageBox.Show(null, I18n.getInstance().loadString("show.cancelled.message"), I18n.getInstance().loadString("show.cancelled.title"),
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK);
		}
	}
}
