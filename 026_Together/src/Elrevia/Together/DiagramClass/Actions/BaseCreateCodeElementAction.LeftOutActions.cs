/*
 * Code-creation and toggle actions for class diagrams, several of them tied to VB.NET. Delegate
 * and module creation are offered only when the subject, or its nearest enclosing package, has
 * $language equal to vbnet. The subroutine variants add $issubroutine = True to the creation
 * context before an operation or delegate is created. The operation-member action creates a
 * sibling of the subject that copies its $issubroutine flag, and it picks its menu label by
 * language. A separate toggle flips the $circleView flag of a reference whose parent reference is
 * a reference collection.
 */
using System;
using System.Text;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Actions;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.DiagramClass.Actions;

internal class CreateDelegateAction : BaseCreateCodeElementAction
{
	public CreateDelegateAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Delegate")
	{
	}

	public override bool IsApplicable(IActionContext context)
	{
		bool result = false;

		if(base.IsApplicable(context))
		{
			// A null real subject makes the action unavailable.
			Entity subject = base.GetRealSubject(context);

			if(subject != null)
			{
				Entity package = null;

				// A project or package subject stands for itself, and any other element is judged
				// by its nearest ancestor with the Package metaclass. For example, a class inside
				// a vbnet package qualifies, while a subject with no Package ancestor leaves
				// package null and the action disabled.
				switch(subject.getUniqueName().getMetaclass())
				{
					case "Project":
					case "Package":
						package = subject;
						break;
					default:
						package = ModelSearchHelper.FindParentByMetaclass(subject, "Package");
						break;
				}

				if(package != null)
				{
					// The comparison is exact and case-sensitive: only the literal vbnet matches,
					// and a missing $language yields false.
					result = "vbnet".Equals(package.getPropertyValue("$language"));
				}
			}
		}

		return result;
	}
}

namespace Elrevia.Together.DiagramClass.Actions
{
	public class LollyPopAction : Elrevia.Together.DiagramBasics.Actions.BaseDiagramAction 
	{
		public LollyPopAction(AbstractAction.ActionInitializer initializer) : base(initializer)
		{

		}

	  /// <summary>
	  /// Toggles the flag instead of setting it: any stored value other than the exact True string,
	  /// including a missing one, becomes True, and True becomes False. The method returns false
	  /// only when the subject is not a Reference.
	  /// </summary>
	  public override bool Apply(IActionContext context) 
		{
			bool result = false;

			Reference reference = context.Subject as Reference;

			if(reference != null)
			{
				bool newValue = !Boolean.TrueString.Equals(reference.getPropertyValue("$circleView"));
				reference.setPropertyValue("$circleView", newValue.ToString());

				result = true;
			}

			return result;
		}

	  /// <summary>
	  /// The check mark reads the same $circleView flag that Apply flips, using the same exact True
	  /// comparison.
	  /// </summary>
	  protected override bool IsCheckedState(IActionContext context)  
		{
			bool result = false;

			Reference reference = context.Subject as Reference;

			if(reference != null)
			{
				result = Boolean.TrueString.Equals(reference.getPropertyValue("$circleView"));
			}

			return result;
		}

		/// <summary>
		/// Offered only for references nested directly inside a reference collection.
		/// </summary>
		public override bool IsApplicable(IActionContext objContext)  
		{
			if(!base.IsApplicable(objContext))
			  return false;

			Reference reference = objContext.Subject as Reference;

			return reference != null && reference.getParentReference() is ReferenceCollection;
		}
	}
}

internal class CreateOperationMemberAction : CreateMemberAction
{
	public CreateOperationMemberAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Operation")
	{
	}

	/// <summary>
	/// The label key is text_add_method by default. For a vbnet subject it becomes
	/// text_add_procedure when $issubroutine is True and text_add_function otherwise, and the key
	/// is resolved through the caller's resource provider.
	/// </summary>
	public override IActionUIDescriptor GetUIDescriptor(IActionContext context)
	{
		ActionUIDescriptor descriptor = base.GetUIDescriptor(context) as ActionUIDescriptor;

		if(descriptor != null)
		{
			Entity subject = base.GetRealSubject(context);

			if(subject != null)
			{
				string textKey = "text_add_method";

				if("vbnet".Equals(subject.getPropertyValue("$language")))
				{
					if(Boolean.TrueString.Equals(subject.getPropertyValue("$issubroutine")))
					{
						textKey = "text_add_procedure";
					}
					else
					{
						textKey = "text_add_function";
					}
				}

				descriptor.SetUIResourceText(ActionUIResource.Text, ResourcesAccess.ResManager.CallerResourceProvider().GetString(textKey));
			}
		}

		return descriptor;
	}

	/// <summary>
	/// The properties are placed in the context before CreateNode, so the new operation starts
	/// public and with the subject's $issubroutine value. The node is created under the subject's
	/// parent, which makes it a sibling of the subject; without a parent nothing is created and
	/// false is returned.
	/// </summary>
	public override bool Apply(IActionContext context)
	{
		bool result = false;

		Entity subject = base.GetRealSubject(context);

		if(subject != null)
		{
			base.AddElementPropertyToContext(context, "Visibility", "public");
			base.AddElementPropertyToContext(context, "$issubroutine", subject.getPropertyValue("$issubroutine"));

			Entity parent = subject.getParent();

			if(parent != null)
			{
				result = base.CreateNode(parent, context);
			}
		}

		return result;
	}
}

internal class CreateModuleAction : BaseCreateCodeElementAction
{
	public CreateModuleAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Module")
	{
	}

	/// <summary>
	/// Uses the same availability rule as CreateDelegateAction: the subject, or its nearest
	/// package, must have $language equal to vbnet.
	/// </summary>
	public override bool IsApplicable(IActionContext context)
	{
		bool result = false;

		if(base.IsApplicable(context))
		{
			Entity subject = base.GetRealSubject(context);

			if(subject != null)
			{
				Entity package = null;

				switch(subject.getUniqueName().getMetaclass())
				{
					case "Project":
					case "Package":
						package = subject;
						break;
					default:
						package = ModelSearchHelper.FindParentByMetaclass(subject, "Package");
						break;
				}

				if(package != null)
				{
					result = "vbnet".Equals(package.getPropertyValue("$language"));
				}
			}
		}

		return result;
	}
}

internal class CreateSubroutineOperationAction : BaseCreateCodeElementAction
{
	public CreateSubroutineOperationAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Operation")
	{
	}

	/// <summary>
	/// The base preparation runs first, and $issubroutine = True is added after it, so the
	/// operation is created as a subroutine.
	/// </summary>
	protected override void PrepareContext(IActionContext context)
	{
		base.PrepareContext(context);
		base.AddElementPropertyToContext(context, "$issubroutine", Boolean.TrueString);
	}
}

internal class CreateSubroutineDelegateAction : BaseCreateCodeElementAction
{
	public CreateSubroutineDelegateAction(AbstractAction.ActionInitializer initializer) : base(initializer, "Delegate")
	{
	}

	/// <summary>
	/// Same order as the subroutine operation action, applied to a delegate.
	/// </summary>
	protected override void PrepareContext(IActionContext context)
	{
		base.PrepareContext(context);
		base.AddElementPropertyToContext(context, "$issubroutine", Boolean.TrueString);
	}
}
