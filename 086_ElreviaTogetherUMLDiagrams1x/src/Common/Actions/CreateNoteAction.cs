/*
 * Creates a "Note" node through the base node action, then writes an empty "$note_text" property
 * on the created entity.
 */
namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
    using Elrevia.Together.Diagram.Basics.Actions;
    using Elrevia.Together.OpenAPI3.Actions;
    using Elrevia.Together.OpenAPI3.Actions.Utils;
    using Elrevia.Together.OpenAPI3.Model.Elements;

    internal class CreateNoteAction : BaseCreateNodeAction
    {
        public CreateNoteAction(AbstractAction.ActionInitializer initializer)
          : base(initializer, "Note")
        {
        }
        
        public override bool Apply(IActionContext context)
        {
            bool _res = base.Apply(context);
            if (CreatedEntity != null)
            {
                try
                {
                    // This write runs only if the base created an entity, and a VetoException from
                    // it is ignored. The base Apply result is returned unchanged either way.
                    CreatedEntity.setPropertyValue("$note_text", "");
                }
                catch (VetoException)
                {
                }
            }
            return _res;
        }
    }
}
