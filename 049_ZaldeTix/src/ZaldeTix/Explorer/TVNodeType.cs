/*
 * Lists tree-view node kinds, mostly pairing a Root grouping node with its item kind.
 */
using System;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// Values are implicit from Unknown = 0 and the enum is serializable, so inserting a member
    /// mid-list renumbers every later one.
    /// </summary>
    [Serializable]
    enum TVNodeType
    {
        Unknown,
        ProviderRoot,
        Provider,
        ConnectionRoot,
        Connection,
        TableRoot,
        Table,
        ViewRoot,
        View,
        ColumnRoot,
        Column,
        ProcedureRoot,
        Procedure,
        FunctionRoot,
        Function,
        IndexRoot,
        Index,
        SynonymRoot,
        Synonym,
        DbxProviderRoot,
        AdoNetProviderRoot
    };
}
