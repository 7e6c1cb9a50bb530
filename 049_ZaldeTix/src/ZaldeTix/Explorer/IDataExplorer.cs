/*
 * Declares a COM-visible contract for getting an explorer window, listing and running menu
 * commands by index, and disposing that control.
 */
using System;
using Elrevia.Studio.Interop;
using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    //---------------------------------------------------------
    // IDataExplorer
    //---------------------------------------------------------
    [ComVisible(true)]
    [Guid("048C2403-899D-4D29-96EA-F6674DB2688E")]
    public interface IDataExplorer
    {
        /// <summary>
        /// COM callers bind to these members by their declaration order and to the Guid above, so
        /// reordering members or changing the Guid breaks existing callers.
        /// </summary>
        IInteropWindow GetDataExplorerControl();
        IInteropMenuCommand GetMenuCommand(int index);
        void ExecuteMenuCommand(int index);
        int GetMenuCommandCount();
        void DisposeDataExplorerControl();
    }
}
