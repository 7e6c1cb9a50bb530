using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Actions
{
    /// <summary>
    /// Creates a member (a part, a collaboration occurrence) inside the selected collaboration or
    /// class, which owns it (in no file before; written from ActionProvider's calls).
    /// </summary>
    internal class CreateClassMemberAction : BaseCreateNodeAction
    {
        public CreateClassMemberAction(AbstractAction.ActionInitializer initializer, string metaclass)
            : base(initializer, metaclass)
        {
        }
    }

    /// <summary>
    /// The referenced-part action: a Part20 member; ActionProvider gives it its own image and texts.
    /// </summary>
    internal class CreateReferencedPartAction : CreateClassMemberAction
    {
        public CreateReferencedPartAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "Part20")
        {
        }
    }
}
