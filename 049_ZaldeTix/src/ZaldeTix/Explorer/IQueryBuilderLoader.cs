namespace ZaldeTix.Explorer
{
    /// <summary>
    /// The entry of the optional query builder assembly that the table viewer's SQL tab loads by
    /// name: it places the query builder on the viewer over the viewer's connection.
    /// </summary>
    public interface IQueryBuilderLoader
    {
        void LoadQueryBuilder(TableViewerControl viewer, ConnWrapper connection);
    }
}
