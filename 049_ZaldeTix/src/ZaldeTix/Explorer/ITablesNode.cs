using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// A tables node of the explorer's tree, handed to the table designer so that a saved table
    /// shows in the tree: Refresh reloads the node's tables or columns (TVTablesData).
    /// </summary>
    [ComVisible(true)]
    public interface ITablesNode
    {
        void Refresh();
    }
}
