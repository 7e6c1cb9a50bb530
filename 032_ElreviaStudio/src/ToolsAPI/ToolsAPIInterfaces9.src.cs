using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace  Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents the OTABasePaletteItem interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("91097078-4B81-47DC-A4DB-569EA5AC7194")]
    public interface IOTABasePaletteItem
    {
        /// <summary>
        /// Returns whether the item can be delete.
        /// </summary>
        bool CanDelete { get; }
        /// <summary>
        /// access an items HelpName
        /// </summary>
        string HelpName { get; set; }
        /// <summary>
        /// Access to an item's HintText
        /// </summary>
        string HintText { get; set;  }
        /// <summary>
        /// Unique identifier for a default item
        /// </summary>
        string IDString { get; }
        /// <summary>
        /// Accesses to the name of the item.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// the Image Index for the component or menu item
        /// </summary>
        int ImageIndex { get; set; }
        /// <summary>
        /// Determine if item is visible on the menu
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Runs the action of a palette item
        /// </summary>
        void Execute();
        /// <summary>
        /// Deletes a menu item
        /// </summary>
        void Delete();
    }
}
