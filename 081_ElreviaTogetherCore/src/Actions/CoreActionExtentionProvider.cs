/*
 * Adds an editor action that selects, in the model view, the model element for the code member at
 * the caret. The provider's constructor registers the global action group and then the action.
 * CanApply enables the action only when the active document's project is found as a source project
 * and the project manager supports it. Apply only returns true, so the work happens in PostApply.
 * PostApply first synchronizes the model with external changes, then maps the caret position to a
 * member and its model element, selects that element's ID and shows the model explorer; any
 * exception there is swallowed.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.Core.Actions
{
	public class CoreActionExtentionProvider : ActionExtensionProvider
	{
		public CoreActionExtentionProvider(string group) : base(group)
		{
			CreateActionGroups();
			AddAction(CreateSynchronizeModelActionAction());
		}

		private void CreateActionGroups()
		{
			AddActionGroup(new ActionGroup("$ide_global_group", 101));
		}

		private IAction CreateSynchronizeModelActionAction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$ide_sce_group", 10);
			descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_synchronize_model_view", base.ResProvider);
			// The initializer limits the action to the text editor use area, and its caption text
			// comes from the provider's resources.
			SynchronizeModelViewAction action = new SynchronizeModelViewAction(
				new AbstractAction.ActionInitializer("$synchronize_model_view", descriptor)
				{
					UseAreas = { ActionUseArea.InTextEditor}
				}
			);
			return action;
		}
	}

	internal class SynchronizeModelViewAction : AbstractAction
	{
		public SynchronizeModelViewAction(ActionInitializer initializer) : base(initializer)
		{
		}

		public override bool Apply(IActionContext context)
		{
			return true;
		}

		public override void PostApply(IActionContext context)
		{
			try
			{
            	ModelAccess.getInstance().synchronizeExternalChanges();
				string currentProjectName = IdeService.Instance.GetActiveDocumentProjectName();
				SciProject proj = SciHelperAccess.SciHelper.FindSciProject(currentProjectName); 
				// The same project check as CanApply is repeated because the active document may
				// have changed since the action was enabled.
				if (proj != null && IdeCoreAccess.ProjectManager.IsSupported(currentProjectName))
				{
	            	OpenAPI3.IDECore.SourceCodeEditor.IIdeSourceCodeEditor sourceCodeEditor = IdeCoreAccess.IdeSourceCodeEditor;
					SciFile file = proj.FindFile(sourceCodeEditor.GetActiveDocumentFullName());
					// The lookup works at member level, using the absolute character offset of the
					// current selection in the active document.
					SciObject obj = file.ObjectAtPosition(SciObjectAtPositionLevel.Member,sourceCodeEditor.GetActiveDocumentSelectionAbsoluteCharOffset());
					// A class part is replaced by its class, so the model lookup and the selection
					// target the whole class.
					if (obj is SciClassPart)
					{
						obj = ((SciClassPart)obj).CorrespondingClass;
					}
					Element modelElem =  SciHelperAccess.SciHelper.FindModelNode(obj);
					((IModelTree)ModelViewAccess.GetInstance().ModelViewTree).Selection.SetSelection(modelElem.getUniqueName().getID() );
					IdeService.Instance.ShowModelExplorer(true);
				}
            }
			catch(Exception)
			{
			}
		}

		public override bool IsApplicable(IActionContext objContext)
		{
			return true;
		}
				
		public override bool CanApply(IActionContext objContext)
		{
			string currentProjectName = IdeService.Instance.GetActiveDocumentProjectName();
			SciProject proj = null;
			// If SciHelper is missing, proj stays null and the action is disabled.
			if (SciHelperAccess.SciHelper != null)
			{
				proj = SciHelperAccess.SciHelper.FindSciProject(currentProjectName);
			}
			return proj != null && IdeCoreAccess.ProjectManager.IsSupported(currentProjectName);
		}
	}
}
