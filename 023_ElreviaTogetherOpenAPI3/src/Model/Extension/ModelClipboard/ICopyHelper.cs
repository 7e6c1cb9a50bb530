/*
 * Declares operations that move or copy model elements into a container entity without going
 * through a clipboard. Each operation is paired with a Can* query that takes the same arguments,
 * and every call also takes a template entity.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard
{
    /// <summary>
    /// Moves and copies elements between containers without the clipboard
    /// (Model.getCopyHelper).
    /// </summary>
    public interface ICopyHelper
    {
        bool CanMoveTo(Element element, Entity container, Entity template);
        Element MoveTo(Element element, Entity container, Entity template);
        /// <summary>
        /// Only the single-element copy takes an IClipboardBuffer. Single-element moves and copies
        /// return the resulting Element, while the array forms return a bool.
        /// </summary>
        bool CanCopyTo(Element element, Entity container, IClipboardBuffer buffer, Entity template);
        Element CopyTo(Element element, Entity container, IClipboardBuffer buffer, Entity template);
        bool CanMoveTo(Element[] elements, Entity container, Entity template);
        bool MoveTo(Element[] elements, Entity container, Entity template);
        bool CanCopyTo(Element[] elements, Entity container, Entity template);
        bool CopyTo(Element[] elements, Entity container, Entity template);
        bool CanPasteShortcut(Element[] elements, Entity container, Entity template);
        bool PasteShortcut(Element[] elements, Entity container, Entity template);
    }
}
