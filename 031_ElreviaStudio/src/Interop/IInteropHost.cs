/*
 * Defines a COM-visible contract, under a fixed GUID, that reports one designer host's active
 * state, its view window and its menu commands.
 */
namespace Elrevia.Studio.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel.Design;

    /// <summary>
    /// A wrapper around an IDesignerHost.
    /// </summary>
    [Guid("EF95988B-A8F4-4E02-B4D6-273A71960D89"), ComVisible(true)]
    public interface IInteropHost
	{
        bool IsActive { get; }
        IInteropWindow DesignerView { get; }
        IInteropMenuCommand FindMenuCommand(string guid, int id);
        IDesignerHost DesignerHost { get; }
    }
}
