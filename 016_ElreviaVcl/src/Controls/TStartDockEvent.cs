namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// OnStartDock: the handler may hand its own dock drag object through the ref parameter, as
    /// TStartDragEvent does for a drag. No file declared it; its callers re-publish it.
    /// </summary>
    public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
}
