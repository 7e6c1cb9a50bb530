/*
 * Creates a UseCase20 through the base UML node action and then gives it an owned Behavior child
 * joined to it by a classifierBehavior link, returning true only when that link is created.
 */
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using ActionInitializer = Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Actions
{
	public class CreateUsecaseAction : CreateUmlNodeAction
	{
		public CreateUsecaseAction(ActionInitializer initializer)
			: base(initializer,
			"UseCase20",
			"uml20")
		{
		}

		/// <summary>
		/// The return of base.Apply is ignored and CreatedEntity decides; a VetoException or a null
		/// Behavior gives false, and the use case made by base.Apply is not removed here.
		/// </summary>
		public override bool Apply(IActionContext context)
		{
			bool successfullyApplied = false;
			base.Apply(context);
			if (this.CreatedEntity != null)
			{
				try
				{
					Entity behavior = ((Container)this.CreatedEntity).createChildEntity("Behavior", null);
					if (behavior != null)
					{
						// The template is filled with the use case and the behavior as link ends
						// before the link child is created from it.
						Entity template = ModelAccess.getInstance().createEntityTemplate();
						Elrevia.Together.OpenAPI3.Model.Utils.TemplateHelper
							.FillTemplateForLink(template, this.CreatedEntity, behavior);
						Entity entity = ((Container)this.CreatedEntity).createChildEntity("classifierBehavior", template);
						successfullyApplied = (entity != null);
						return successfullyApplied;
					}
				}
				catch (VetoException)
				{
				}
			}
			return successfullyApplied;
		}
	}
}
