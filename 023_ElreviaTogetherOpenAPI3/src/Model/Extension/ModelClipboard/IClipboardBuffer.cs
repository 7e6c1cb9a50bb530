namespace Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard
{
    /// <summary>
    /// Bookkeeping of one copy or paste: the ids created for each original, the outgoing links
    /// and the shortcuts met on the way, so links can be rebound after the nodes are copied.
    /// </summary>
    public interface IClipboardBuffer
    {
        void addOutgoingLink(int id);
        int OutgoingLinkCount { get; }
        int getOutgoingLinkAt(int index);
        void setCreatedId(int oldId, int newId);
        int getCreatedId(int oldId);
        int getOriginId(int newId);
        int ShortcutCount { get; }
        int getShortcutAt(int index);
        void addShortcut(int id);
    }
}
