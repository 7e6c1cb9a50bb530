/*
 * Editor kinds, numbered Simple = 0, Modal = 1 and Combo = 2.
 */
namespace Elrevia.Together.OpenAPI3.Inspector
{
    public enum PropertyEditorType
    {
        Simple =    0,
        Modal,
        Combo
    }
}
