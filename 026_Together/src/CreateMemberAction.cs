/*
 * Two diagram actions that take the user from a diagram element to the IDE. One opens the source
 * file of the selected element and is refused for library elements. The other is offered only when
 * the element has a non-blank Instantiates value; it resolves that value as a fully qualified
 * class name, selects the class in the model view tree and then shows the model explorer. Both
 * fetch the IDE service from the shared service provider each time they run.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Inspector.Utils;

internal class OpenSourceFileAction : Elrevia.Together.DiagramBasics.Actions.BaseDiagramAction
{
	public OpenSourceFileAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer)  : base(initializer)
	{
	}

	/// <summary>
	/// Library elements are excluded and every other subject passes; PostApply separately skips a
	/// null subject.
	/// </summary>
	public override bool CanApply(IActionContext context)  
	{
		return !Elrevia.Together.InternalAPI.Util.LibraryUtils.IsLibraryElement(context.Subject);
	}

	public override void PostApply(IActionContext context)  
	{
		Element element = context.Subject;

		if(element != null)
		{
		  Elrevia.Together.InternalAPI.IDEInterop.IIdeService ideService = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.IDEInterop.IIdeService)) as Elrevia.Together.InternalAPI.IDEInterop.IIdeService;

			ideService.OpenSourceFileFor(element);
		}
	}
}

internal class ShowInstantiatedClassAction : Elrevia.Together.DiagramBasics.Actions.BaseDiagramAction
{
	public ShowInstantiatedClassAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer)  : base(initializer)
	{
	}

  /// <summary>
  /// Enabled only when the base check passes and the Instantiates value is neither null nor blank;
  /// for example, a value of two spaces trims to length 0 and leaves the action disabled.
  /// </summary>
  public override bool IsApplicable(IActionContext context)  
	{
		bool result = false;

		if(base.IsApplicable(context))
		{
		  Element element = context.Subject;

		  if(element != null)
		  {
		    string realizedClassPuin = element.getPropertyValue("Instantiates");
			  if(realizedClassPuin != null && realizedClassPuin.Trim().Length > 0)
			  {
			    result = true;
			  }
		  }
		}

		return result;
	}

	public override void PostApply(IActionContext context)  
	{
		Element element  = context.Subject;

		if(element != null)
		{
		  // The value is read again at apply time instead of being carried over from IsApplicable,
		  // so it reflects the property as it is when the action runs.
		  string realizedClassPuin = element.getPropertyValue("Instantiates");

			// The name is resolved relative to the element; if no class is found, nothing is
			// selected and the explorer is not shown.
			Entity instantiatedClass = Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindClassByFQName(realizedClassPuin, element);

		  if(instantiatedClass != null)
		  {
			  // The class is selected by its unique ID before the model explorer is made visible.
			  Elrevia.Together.OpenAPI3.ModelView.ModelViewAccess.GetInstance().ModelViewTree.Selection.SetSelection(instantiatedClass.getUniqueName().getID());
				Elrevia.Together.InternalAPI.IDEInterop.IIdeService ideService = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.IDEInterop.IIdeService)) as Elrevia.Together.InternalAPI.IDEInterop.IIdeService;

			  ideService.ShowModelExplorer(true);
		  }
		}
	}
}
