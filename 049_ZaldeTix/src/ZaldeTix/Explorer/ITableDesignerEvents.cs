using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// The IDE's side of a table designer page (in no file; written from its callers,
    /// TableDesignControl and TableDesignerImpl, which finds it as an IDE service): told when a new
    /// table is named, so the page's caption follows it.
    /// </summary>
    [ComVisible(true)]
    public interface ITableDesignerEvents
    {
        void PageNameChanged(string pageName, string tableName);
    }

    /// <summary>The table designer's access to its page's events (TableDesignerImpl).</summary>
    [ComVisible(true)]
    public interface ITableDesignerImpl
    {
        ITableDesignerEvents GetTableDesignerEvents();
    }
}
