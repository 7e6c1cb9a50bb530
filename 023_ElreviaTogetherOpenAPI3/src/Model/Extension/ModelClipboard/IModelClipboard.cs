using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard
{
    /// <summary>
    /// The model's clipboard (Model.getModelClipboard): copy or cut elements, then paste them or
    /// shortcuts to them into a container.
    /// </summary>
    public interface IModelClipboard
    {
        bool CanCopy(Element[] elements);
        bool Copy(Element[] elements);
        bool CanCut(Element[] elements);
        bool Cut(Element[] elements);
        bool Paste(Entity container, Entity template);
        bool PasteShortcut(Entity container, Entity template);
        bool CanPaste(Entity container, Entity template);
        bool CanPasteShortcut(Entity container, Entity template);
        bool IsEmpty { get; }
        bool IsCopied { get; }
        void Clear();
    }
}
