namespace Elrevia.Vcl.Design.VCLEditors
{
    /// <summary>
    /// The selection editors of a selection that take its messages (VCLEditors.SelectionMessageListOf
    /// builds it; TSelectionMessageList implements it). Written from those two.
    /// </summary>
    public interface ISelectionMessageList
    {
        ISelectionMessage Get(int Index);
        int GetCount();
        int Count { get; }
        ISelectionMessage this[int Index] { get; }
    }
}
