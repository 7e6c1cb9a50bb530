/// <summary>
/// Deletes or replaces the text between two EnvDTE text points, bracketing each edit with
/// EditSuppression.BeginEdit on the document's project item and EditSuppression.Resume in a finally
/// block.
/// </summary>
internal class TextRangeEditor {
    private EnvDTE.TextPoint start;
    private EnvDTE.TextPoint end;
    internal TextRangeEditor(EnvDTE.TextPoint start, EnvDTE.TextPoint end) {
        this.start = start;
        this.end = end;
    }
    internal void DeleteRange() {
        // start.Parent.Parent goes from the text point to its text document and then to its
        // document, whose ProjectItem is passed on.
        EditSuppression.BeginEdit(start.Parent.Parent.ProjectItem);
        try {
            start.CreateEditPoint().ReplaceText(this.end, "", 0);
        } finally {
            EditSuppression.Resume();
        }
    }
    internal void ReplaceRange(string text) {
        EditSuppression.BeginEdit(start.Parent.Parent.ProjectItem);
        try {
            start.CreateEditPoint().ReplaceText(this.end, text, 0);
        } finally {
            EditSuppression.Resume();
        }
    }
}
