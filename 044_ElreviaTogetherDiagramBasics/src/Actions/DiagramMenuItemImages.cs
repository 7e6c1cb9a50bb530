/*
 * Image name for the add-new-diagram menu item, visible only inside this assembly.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal struct DiagramMenuItemImages
    {
        public const string ADD_NEW_DIAGRAM = "tp_project16";
    }
}
