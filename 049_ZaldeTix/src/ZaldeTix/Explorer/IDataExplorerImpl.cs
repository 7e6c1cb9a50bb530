/*
 * Declares a managed-only interface, hidden from COM, for drag-drop handling, returning the event
 * sink, attaching an owning control, locating procedure source and copying connection strings into
 * configuration.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    //---------------------------------------------------------
    // IDataExplorerImpl
    //---------------------------------------------------------
    [ComVisible(false)]
    public interface IDataExplorerImpl
    {
        void DragDrop(object Sender, ItemDragEventArgs Event);
        IDataExplorerEvents GetDataExplorerEvents();
        void set_owner(DataExplorerControl owner);
        void LocateProcedureImplementation(string procedureSource);

        void CopyConnectionStringToConfig(string connectionName, string connectionString, string providerName);
        bool CanCopyToConfig();
    }
}
