namespace Elrevia.Vcl.Design.ActnEdit {
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ComCtrls;

    public partial class TActionListDesigner {
        /// <summary>
        /// Brings an action into view: unless all categories are shown its own category is chosen
        /// (the "None" group for none) and the view rebuilt, then its row is selected, focused and
        /// scrolled to (no file held it; written from its callers, which call it after adding,
        /// pasting or moving actions).
        /// </summary>
        internal void FocusAction(TContainedAction Action) {
            if (Action == null) return;
            if (FCategoryKind != TCategoryKind.ckAll) {
                FCategory = Action.Category;
                FCategoryKind = string.IsNullOrEmpty(FCategory) ? TCategoryKind.ckNone : TCategoryKind.ckCategory;
            }
            UpdateView();
            for (int i = 0; i <= ListView1.Items.Count - 1; i++) {
                TListItem item = ListView1.Items[i];
                if (object.Equals(Actions[(int)item.Data], Action)) {
                    ListView1.Selected = item;
                    item.Focused = true;
                    item.MakeVisible(false);
                    break;
                }
            }
        }
    }
}
