namespace Elrevia.Vcl.Design.DBConnEd
{
    /// <summary>
    /// RefreshConnectionList, in no file; written from its callers (FormShow, DriverChange, the add,
    /// delete and rename actions): the list holds the connections of the driver chosen in Driver
    /// (item 0, "All", lists every one), and the one at an index or by a name is selected and its
    /// values loaded.
    /// </summary>
    public partial class TConnEditForm
    {
        internal void RefreshConnectionList(int Index)
        {
            FConnectionAdmin.GetConnectionNames(ConnectionList.Items, Driver.ItemIndex > 0 ? Driver.Text : "");
            if (Index >= ConnectionList.Items.Count)
                Index = ConnectionList.Items.Count - 1;
            ConnectionList.ItemIndex = Index;
            FModifiedConnection = "";
            ConnectionListClick(null);
        }

        internal void RefreshConnectionList(string Name)
        {
            FConnectionAdmin.GetConnectionNames(ConnectionList.Items, Driver.ItemIndex > 0 ? Driver.Text : "");
            RefreshConnectionList(ConnectionList.Items.IndexOf(Name));
        }
    }
}
