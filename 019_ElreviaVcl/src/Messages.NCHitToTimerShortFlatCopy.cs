namespace Elrevia.Vcl
{
    /// <summary>
    /// Represents a nonclient area hit-test message
    /// </summary>
    public class TWMNCHitMessage : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a nonclient area paint message
    /// </summary>
    public class TWMNCPaint : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a next dialog control message
    /// </summary>
    public class TWMNextDlgCtl : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a parent-window-notification message
    /// </summary>
    public class TWMNotify : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a notification format message
    /// </summary>
    public class TWMNotifyFormat : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a paint message, which requests that a window's client area be repainted
    /// </summary>
    public class TWMPaint : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a paint-clipboard message, which indicates that the Clipboard owner's client area requires repainting
    /// </summary>
    public class TWMPaintClipboard : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a palette changed message, which is broadcast to those windows that did not change the system palette, after the window that realized its logical palette and changed the system palette
    /// </summary>
    public class TWMPaletteChanged : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a palette-is-changing message, which is sent to all top-level and overlapped windows before realizing its logical palette. A window that relies on the system color entries of its logical palette must process this message; otherwise, its colors might not be realized correctly.
    /// </summary>
    public class TWMPaletteIsChanging : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a parent notification message
    /// </summary>
    public class TWMParentNotify : TWMNoParams
    {
    }

    /// <summary>
    /// Represents power management event message which is sent to applications that have requested notification of power management events
    /// </summary>
    public class TWMPower : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a query-end-session message, which defines when a Windows session ends
    /// </summary>
    public class TWMQueryEndSession : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a quit message, which indicates a request to terminate an application
    /// </summary>
    public class TWMQuit : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a render format message, which requests that the application actually render data for the specified format
    /// </summary>
    public class TWMRenderFormat : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a set-cursor message. This occurs if a mouse movement causes the cursor to move within a window and the mouse input is not captured
    /// </summary>
    public class TWMSetCursor : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a set-focus message, which occurs after the focus has been received
    /// </summary>
    public class TWMSetFocus : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a set-font message, which requests the window to use the specified font when drawing text
    /// </summary>
    public class TWMSetFont : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a set-hotkey message, which associates a hot key with a window
    /// </summary>
    public class TWMSetHotKey : TWMNoParams
    {
    }
    
    /// <summary>
    /// Represents a set-icon message, which is sent to a window to associate a new large or small icon with the window. The system displays the large icon in the ALT+TAB dialog box, and the small icon in the window caption
    /// </summary>
    public class TWMSetIcon : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a set-redraw message. An application sends the WM_SETREDRAW message to a window to allow changes in that window to be redrawn or to prevent changes in that window from being redrawn
    /// </summary>
    public class TWMSetRedraw : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a show-window message, which is sent to a window when the window is about to be hidden or shown
    /// </summary>
    public class TWMShowWindow : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a size message, which is sent to a window after its size has changed
    /// </summary>
    public class TWMSize : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a size-clipboard message, which is sent to the clipboard owner by a clipboard viewer window when the clipboard contains data in the CF_OWNERDISPLAY format and the clipboard viewer's client area has changed size
    /// </summary>
    public class TWMSizeClipboard : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a spooler status message, which indicates that a job has been queued into or removed from the Print Manager queue (spooler)
    /// </summary>
    public class TWMSpoolerStatus : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a style change message, which signals the window that one of its styles has changed
    /// </summary>
    public class TWMStyleChange : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a system command message, which occurs when the user selects a command from the Control menu or when the user chooses the Maximize or Minimize button
    /// </summary>
    public class TWMSysCommand : TWMNoParams
    {
    }

    /// <summary>
    /// Represents a system dead character message, which is posted to the window with the keyboard focus when a WM_SYSKEYDOWN message is translated by the TranslateMessage function. WM_SYSDEADCHAR specifies the character code of a system dead key - that is, a dead key that is pressed while holding down the alt key
    /// </summary>
    public class TWMSysDeadChar : TWMNoParams
    {
    }
    
    /// <summary>
    /// Represents a timer message, which is received when a window's timer expires
    /// </summary>
    public class TWMTimer : TWMNoParams
    {
    }
}
