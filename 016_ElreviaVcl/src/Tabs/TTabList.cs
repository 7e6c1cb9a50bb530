namespace Elrevia.Vcl.Tabs
{
    /// <summary>
    /// A tab set's tab list (written from its callers: the tab set makes it in CreateTabs and
    /// binds it through FOwner). Each
    /// change repaints the tab set and keeps its selection on the same tab: a tab inserted at or
    /// before the selected one moves the selection on, a deleted tab before it moves it back,
    /// deleting the selected tab selects the one now at its place (the last, or none, at the
    /// end), and clearing the list leaves no selection.
    /// </summary>
    public partial class TTabList : Elrevia.Vcl.Classes.TStringList
    {
        internal TTabSet FOwner;

        public TTabList() { }

        public TTabList(TTabSet ATabSet) { FOwner = ATabSet; }

        public override void Insert(int Index, string S)
        {
            base.Insert(Index, S);
            if (FOwner == null) return;
            if (FOwner.FTabIndex >= Index) FOwner.FTabIndex++;
        }

        public override void Delete(int Index)
        {
            base.Delete(Index);
            if (FOwner == null) return;
            if (FOwner.FTabIndex > Index || FOwner.FTabIndex >= Count) FOwner.FTabIndex--;
        }

        protected override void Changed()
        {
            base.Changed();
            if (FOwner != null) FOwner.Invalidate();
        }

        public override void Clear()
        {
            base.Clear();
            if (FOwner == null) return;
            FOwner.FTabIndex = -1;
        }
    }

    /// <summary>A tab's start and width along the strip (TTabSet's position lists).</summary>
    public struct TTabPos
    {
        public ushort StartPos;
        public ushort Size;
    }
}
