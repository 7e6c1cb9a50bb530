/*
 * Defines the callback interface through which a listener receives explorer events: opening a tab
 * of a given type, closing tabs for an object, selection changes and drag-drop requests.
 */
using System;
using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    //---------------------------------------------------------
    // EventSink interface
    //---------------------------------------------------------
    [ComVisible(true)]
    [Guid("4D6D1401-0657-4527-9123-ADB9B849D031"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] // IDataExplorerEvents
    public interface IDataExplorerEvents
    {
        /// <summary>
        /// InterfaceIsIUnknown exposes only an IUnknown-based vtable without IDispatch, so callers
        /// bind early and each member's position fixes its slot.
        /// </summary>
        void ShowTabControl(ConnWrapper connection, string tabName, string schemaName, string tableName, string quotedName, string prefix, 
                            bool showSQL, TabControlType vtype, ITablesNode tablesNode);
        void CloseOpenTabs(string ObjectName);
        void NewSelection();
        void DoDBXDragDrop(string szNodeName, string szParentNodeName, string szObjectType, string szParams);
    }
}
