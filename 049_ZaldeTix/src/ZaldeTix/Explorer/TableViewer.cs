/*
 * Creates and hosts three editing controls for a COM host (a table viewer, a stored procedure view
 * and a table designer), and routes show, close and edit commands to them. Each Get call
 * constructs a fresh control, keeps it in a field and wraps it for the host; the matching Show
 * call does nothing until that Get call has run. Both close calls save the control and dispose it
 * only when saving succeeds. Edit actions go to one control chosen by a fixed priority, table
 * viewer first, so the order of creating and closing controls decides which one receives them.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms;


using Elrevia.Studio.Interop;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// Hosts the table viewer, stored procedure and table designer controls
    /// </summary>
    [Guid("062EB67B-A172-3007-AFA7-8514807ECBED"), ComVisibleAttribute(true), ClassInterface(ClassInterfaceType.None)]
    public class TableViewer : ITableViewer, IDataExplorerEditActions
    {
        #region ManagedMembers

        /// <summary>
        /// Top-priority target for every edit action while non-null; set by GetTableViewerControl
        /// and cleared only by a successful CloseTableViewerTab.
        /// </summary>
        private TableViewerControl m_tv = null;        
        /// <summary>
        /// Set by GetStoredProcControl; receives edit actions only while no table viewer is held.
        /// </summary>
        private StoredProcControl m_spc = null;
        /// <summary>
        /// Set by GetTableDesignerControl; third in edit-action priority.
        /// </summary>
        private TableDesignControl m_td = null;
        /// <summary>
        /// Declared as UserControl, so the edit actions test it with is before casting and reach it
        /// last.
        /// </summary>
        private UserControl m_dm = null;
        
        #endregion
       public TableViewer()
            : base()
        {

        }
       #region ITableViewer Members
        /// <summary>
       /// Gets the Table Viewer Control
       /// </summary>
       /// <returns></returns>
       IInteropWindow ITableViewer.GetTableViewerControl()
       {
           // Each call builds a new viewer and the field then points at it, so ShowTable and the
           // edit actions reach the most recent one.
           m_tv  = new TableViewerControl();
           return new InteropWindow(m_tv, true);
            
       }
       /// <summary>
       /// Gets the Stored Procedure control
       /// </summary>
       /// <param name="Connection"></param>
       /// <param name="schemaName"></param>
       /// <param name="ProcedureName"></param>
       /// <returns></returns>
       IInteropWindow ITableViewer.GetStoredProcControl(ConnWrapper Connection, string schemaName, string ProcedureName)
       {
           // ShowProcedure later passes its own connection, schema and name to this same control.
           m_spc = new StoredProcControl(Connection, schemaName, ProcedureName);
           return new InteropWindow(m_spc, true);
            
       }
       /// <summary>
       /// Gets the Table Designer Control
       /// </summary>
       /// <returns></returns>
       IInteropWindow ITableViewer.GetTableDesignerControl()
       {
           // The field holds the latest designer, which ShowTableDesign and CloseTableDesignTab
           // act on.
           m_td = new TableDesignControl();
           return new InteropWindow(m_td, true);
       }
       /// <summary>
       /// Data migration is not supported
       /// </summary>
       /// <returns></returns>
       IInteropWindow ITableViewer.GetDataMigrationControl()
       {
           // The field is cleared before throwing, so no earlier migration control stays an
           // edit-action target.
           m_dm = null;
           throw new NotSupportedException();
       }
        
       /// <summary>
       /// Method to call showtable on the Tableviewer control
       /// </summary>
       /// <param name="connection"></param>
       /// <param name="schemaName"></param>
       /// <param name="tableName"></param>
       /// <param name="quotedName"></param>
       public void ShowTable(ConnWrapper connection, string schemaName, string tableName, string quotedName, bool showSQL)
       {
          // Ignored when GetTableViewerControl has not run or the viewer was closed, since m_tv is
          // then null.
          if (m_tv != null)
              m_tv.ShowTable(connection, schemaName, tableName, quotedName, showSQL);
       }
       /// <summary>
       /// Method to call showprocedure on the Storeprod control
       /// </summary>
       /// <param name="connection"></param>
       /// <param name="schemaName"></param>
       /// <param name="procedureName"></param>
       public void ShowProcedure(ConnWrapper connection, string schemaName, string procedureName)
       {
           // No-op until GetStoredProcControl has created the control; the arguments are forwarded
           // unchanged.
           if (m_spc != null)
               m_spc.ShowProcedure(connection, schemaName, procedureName);

       }
       
       /// <summary>
       /// Method to call Showtabledesign on the Tabledesign control
       /// </summary>
       /// <param name="connection"></param>
       /// <param name="tabName"></param>
       /// <param name="schemaName"></param>
       /// <param name="tableName"></param>
       /// <param name="tablesNode"></param>
       public void ShowTableDesign(ConnWrapper connection, string tabName, string schemaName, string tableName, ITablesNode tablesNode)
       {
           // No-op until GetTableDesignerControl has run; tablesNode is passed through unchanged.
           if (m_td != null)
               m_td.ShowTableDesign(connection, tabName, schemaName, tableName, tablesNode);

       }
       /// <summary>
       /// Data migration is not supported
       /// </summary>
       /// <param name="tabName"></param>
       public void ShowDataMigration(string tabName)
       {
           // Always throws, like GetDataMigrationControl.
           throw new NotSupportedException();
       }

       /// <summary>
       /// Method to call Save on the TableDesignControl
       /// </summary>
       /// <returns></returns>
       public bool CloseTableDesignTab()
       {
           // Returns true when no designer exists, so a host can treat that case as already
           // closed.
           if (m_td != null)
           {
               // A failed save leaves the designer undisposed and returns false; a successful one
               // disposes it, while m_td keeps its reference.
               bool success = m_td.Save();
               if (success)
                   m_td.Dispose();
               return success;
           }
           else
               return true;

       }
       /// <summary>
       /// Method to call Save on the Tableviewer control
       /// </summary>
       /// <returns></returns>
       public bool CloseTableViewerTab()
       {
           // Returns true with nothing to save when no viewer is held.
           if (m_tv != null)
           {
               bool success = m_tv.Save();
               if (success)
               {
                   m_tv.Dispose();
                   // Clearing the field lets edit actions fall through to the stored procedure or
                   // designer control and makes ShowTable a no-op until a new viewer is created.
                   m_tv = null;
               }
               return success;
           }
           else
               return true;
       }
       #endregion
       #region IDataExplorerEditActions

       #region CanCopy
       /// <summary>
       /// A held viewer answers even if other controls also exist; the rest are tested with is,
       /// which is false for null fields, and false is returned when none applies. With only a
       /// designer created, m_tv and m_spc are null, so the designer's CanCopy decides.
       /// </summary>
       public bool CanCopy()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanCopy();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanCopy();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanCopy();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanCopy();
           else
               return false;
       }
       #endregion
       #region Copy
       /// <summary>
       /// Copy reaches the same control that CanCopy consults, because both use the identical
       /// priority chain; nothing happens when no control applies.
       /// </summary>
       public void Copy()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).Copy();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).Copy();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).Copy();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).Copy();
       }
       #endregion
       #region CanCut
       /// <summary>
       /// Same chain as CanCopy; keep the order of the four checks in step with Cut so the query
       /// and the action address one control.
       /// </summary>
       public bool CanCut()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanCut();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanCut();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanCut();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanCut();
           else
               return false;
       }
       #endregion
       #region Cut
       /// <summary>
       /// Mirrors CanCut's order; with no eligible control the call does nothing.
       /// </summary>
       public void Cut()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).Cut();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).Cut();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).Cut();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).Cut();
       }
       #endregion
       #region CanPaste
       /// <summary>
       /// Returns false when no control is held or none implements the interface.
       /// </summary>
       public bool CanPaste()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanPaste();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanPaste();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanPaste();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanPaste();
           else
               return false;
       }
       #endregion
       #region Paste
       /// <summary>
       /// Forwards to the control CanPaste consulted; this method does not check CanPaste itself.
       /// </summary>
       public void Paste()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).Paste();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).Paste();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).Paste();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).Paste();
       }
       #endregion
       #region CanSelectAll
       /// <summary>
       /// The viewer is cast directly rather than tested with is, so while m_tv is non-null it must
       /// implement IDataExplorerEditActions.
       /// </summary>
       public bool CanSelectAll()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanSelectAll();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanSelectAll();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanSelectAll();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanSelectAll();
           else
               return false;
       }
       #endregion
       #region SelectAll
       /// <summary>
       /// Dispatch matches CanSelectAll; with only the stored procedure control present, that
       /// control receives the call.
       /// </summary>
       public void SelectAll()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).SelectAll();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).SelectAll();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).SelectAll();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).SelectAll();
       }
       #endregion
       #region CanUndo
       /// <summary>
       /// The answer comes from whichever single control wins the priority, not from all held
       /// controls.
       /// </summary>
       public bool CanUndo()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanUndo();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanUndo();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanUndo();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanUndo();
           else
               return false;
       }
       #endregion
       #region Undo
       /// <summary>
       /// Acts only on the winning control; other held controls are not touched.
       /// </summary>
       public void Undo()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).Undo();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).Undo();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).Undo();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).Undo();
       }
       #endregion
       #region CanRedo
       /// <summary>
       /// Same priority chain and false default as CanUndo.
       /// </summary>
       public bool CanRedo()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanRedo();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanRedo();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanRedo();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanRedo();
           else
               return false;
       }
       #endregion
       #region Redo
       /// <summary>
       /// Reaches the same control as Undo, so an Undo followed by a Redo addresses one control.
       /// </summary>
       public void Redo()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).Redo();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).Redo();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).Redo();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).Redo();
       }
       #endregion
       #region CanDelete
       /// <summary>
       /// False when no control is eligible; otherwise the top-priority control's CanDelete answer.
       /// </summary>
       public bool CanDelete()
       {
           if (m_tv != null)
               return ((IDataExplorerEditActions)m_tv).CanDelete();
           else if (m_spc is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_spc).CanDelete();
           else if (m_td is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_td).CanDelete();
           else if (m_dm is IDataExplorerEditActions)
               return ((IDataExplorerEditActions)m_dm).CanDelete();
           else
               return false;
       }
       #endregion
       #region Delete
       /// <summary>
       /// Reaches the same control as CanDelete, and does nothing when none is eligible.
       /// </summary>
       public void Delete()
       {
           if (m_tv != null)
               ((IDataExplorerEditActions)m_tv).Delete();
           else if (m_spc is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_spc).Delete();
           else if (m_td is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_td).Delete();
           else if (m_dm is IDataExplorerEditActions)
               ((IDataExplorerEditActions)m_dm).Delete();
       }
       #endregion
       #endregion
    }
}
