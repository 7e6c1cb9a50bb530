using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;


namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// Represents a delegate for file notifications.
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="args">FileNotificationEventArgs</param>
    [ComVisible(true)]
    [Guid("10001403-EB28-480f-844D-69CFD7E615C9")]
    public delegate void FileNotificationHandler(object sender, FileNotificationEventArgs args);

    /// <summary>
    /// Handles the renaming of a component.
    /// </summary>
    public delegate void ComponentRenamedEventHandler(object sender, ComponentRenamedEventArgs args);

    /// <summary>
    /// Handles context events.
    /// </summary>
    public delegate void ContextEventHandler(object sender, ContextEventArgs args);

    /// <summary>
    /// The arguments passed when a component has been renamed.
    /// </summary>
    public class ComponentRenamedEventArgs : EventArgs
    {
        /// <summary>
        /// The event args keep a TOTAHandle, not the Component itself. The handle is built once in
        /// the constructor and then shared by every reader.
        /// </summary>
        private TOTAHandle component;
        /// <summary>
        /// oldName and newName are stored exactly as passed. No null or empty check is made, so
        /// either one can reach handlers as null.
        /// </summary>
        private string oldName;
        /// <summary>
        /// None of these fields has a setter. After construction the event args cannot be changed,
        /// so every handler sees the same values.
        /// </summary>
        private string newName;

        /// <summary>
        /// Creates the arguments for a renamed component.
        /// </summary>
        /// <param name="component">The renamed component.</param>
        /// <param name="oldName">The previous name.</param>
        /// <param name="newName">The new name.</param>
        public ComponentRenamedEventArgs(System.ComponentModel.Component component, string oldName, string newName)
        {
            // The handle is created from the component at construction time. If the component is
            // replaced later, this object is not affected. Every call to the Component getter
            // returns this same instance.
            this.component = new TOTAHandle(component);
            // The old and new names are not compared, so an event where they are equal is passed
            // through unchanged.
            this.oldName = oldName;
            this.newName = newName;
        }

        /// <summary>
        /// Returns the handle of the renamed component.
        /// </summary>
        public TOTAHandle Component
        {
            // This returns the stored handle and builds no new one, so callers can compare
            // references across handlers.
            get { return component; }
        }

        /// <summary>
        /// Returns the previous name.
        /// </summary>
        public string OldName
        {
            // This can be null if the constructor was given null.
            get { return oldName; }
        }

        /// <summary>
        /// Returns the new name.
        /// </summary>
        public string NewName
        {
            // This can be null if the constructor was given null.
            get { return newName; }
        }
    }

    /// <summary>
    /// The arguments passed when the visibility changes.
    /// </summary>
    public class VisibleEventArgs : EventArgs
    {
        /// <summary>
        /// The visibility is fixed when the object is constructed and has no setter. A handler
        /// cannot change what later handlers see.
        /// </summary>
        private bool visible;

        /// <summary>
        /// Creates the arguments for a visibility change.
        /// </summary>
        /// <param name="aVisible">The new visibility.</param>
        public VisibleEventArgs(bool aVisible)
        {
            // The value is stored as given. These args never compare it with the previous
            // visibility.
            visible = aVisible;
        }

        /// <summary>
        /// Returns the new visibility.
        /// </summary>
        public bool Visible
        {
            // This returns the new state only. The previous state is not recorded here.
            get { return visible; }
        }
    }

    /// <summary>
    /// Gives access to the services of the IDE.
    /// </summary>
    [ComVisible(true)]
    [Guid("6C120D3D-BD59-4e3f-97AE-1EA4C0E204ED")]
    public interface IElreviaIDEServices {
        /// <summary>
        /// Adds an extension.
        /// </summary>
        /// <param name="extension">The extension to add.</param>
        /// <returns>The index of the extension.</returns>
        int AddOTAExtension(object extension);
        /// <summary>
        /// Removes an extension.
        /// </summary>
        /// <param name="index">The index of the extension.</param>
        void RemoveOTAExtension(int index);
        /// <summary>
        /// Returns the service of the given type.
        /// </summary>
        /// <param name="serviceType">The type of the service.</param>
        /// <returns>The service.</returns>
        object GetService(Type serviceType);
    }

    /// <summary>
    /// This interface represents the arguments passed when a file 
    /// notification is sent and IOTAExtendedFileServices.AddNotifier() was called.
    /// </summary>
    [ComVisible(true)]
    [Guid("E3F325D2-1720-4c71-9239-E3CFBE0EB3E8")]
    public interface IFileNotificationEventArgs {
        /// <summary>
        /// Returns the OTAFileNotification constant for the file action.
        /// </summary>
        OTAFileNotification NotifyCode {
           // Read-only: handlers cannot change which notification is being reported.
           get;
        }
        /// <summary>
        /// Returns the filename of the file.
        /// </summary>
        string FileName {
            // Read-only: handlers cannot redirect the operation to a different file.
            get;
        }
        /// <summary>
        /// Returns true if the IOTAExtendedFileServices should abort the operation.
        /// Is only relevant in the OnBeforeXXX routines.
        /// </summary>
        bool Cancel {
            // This is the only member of these args that a handler can write to. It is how a
            // handler sends a result back to the file service.
            get;
            // Per the summary above, setting Cancel matters only in the OnBeforeXXX routines.
            // After the operation has happened, setting it has no effect on that operation.
            set;
        }
    }

    /// <summary>
    /// This interface can be used for external editors to implement and represent the 
    /// control of the external editor.
    /// </summary>
    [ComVisible(true)]
    [Guid("61CD4309-303E-4A23-B260-266C2AA391FA")]
    public interface IInteropCodeEditorControl
    {
        /// <summary>
        /// Gets or sets the text of the control.
        /// </summary>
        string Text
        {
            // This is a read-write property, unlike the setter methods below. The host can replace
            // the whole editor content in one assignment.
            get; set;
        }

        /// <summary>
        /// Sets the new parent of the window.
        /// </summary>
        /// <param name="parent">The window handle to become the parent of this control.</param>
        void SetParent(IntPtr parent);

        /// <summary>
        /// Moves the control to the specified coordinates and resizes it.
        /// </summary>
        /// <param name="left">Indicates the horizontal position of the editor.</param>
        /// <param name="top">Indicates the vertical position of the editor.</param>
        /// <param name="width">Indicates the horizontal size of the editor.</param>
        /// <param name="height">Indicates the vertical size of the editor.</param>
        void SetBounds(int left, int top, int width, int height);

        /// <summary>
        /// Sets the focus to this control.
        /// </summary>
        /// <returns>Returns true if succeeded.</returns>
        bool SetFocus();

        /// <summary>
        /// Moves the control to the specified coordinates but keeps its current size.
        /// </summary>
        /// <param name="left">Indicates the horizontal position of the editor.</param>
        /// <param name="top">Indicates the vertical position of the editor.</param>
        void SetLocation(int left, int top);

        /// <summary>
        /// Sets the control to the new size but keeps its location.
        /// </summary>
        /// <param name="width">Indicates the horizontal size of the editor.</param>
        /// <param name="height">Indicates the vertical size of the editor.</param>
        void SetSize(int width, int height);

    }

    /// <summary>
    /// This interface can be used for external editors to implement in order to 
    /// create the external editor control.
    /// </summary>
    [ComVisible(true)]
    [Guid("72A5E09B-A046-47D1-95AA-15A333C7131B")]
    public interface IInteropCodeEditorControlCreator
    {
        /// <summary>
        /// Should create and return an IInteropCodeEditorControl object.
        /// </summary>
        /// <returns>Returns an instance of IInteropCodeEditorControl.</returns>
        IInteropCodeEditorControl CreateControl();
    }

    /// <summary>
    /// This interface used to gain the context of a FormDesigner and can be used to call its methods directly.
    /// </summary>
    [ComVisible(true)]
    public interface INTAFormEditor {
        /// <summary>
        /// Get the context of the FormDesigner for the form.
        /// </summary>
        /// <param name="Stream">The desired stream context as documented.</param>
        void GetFormResource(object Stream);
        /// <summary>
        /// Returns the form designer.
        /// </summary>
        object FormDesigner {
          // This is typed as object, so callers must cast it to the concrete designer type
          // themselves.
          get;
        }
    }

    /// <summary>
    /// Provides a mechanism for plugins to paint the treeview nodes of content such as palette items, category items, ect.
    /// </summary>
    [Guid("18544EF7-B617-4225-9FD7-31FEFB77861E")]
    [ComVisible(true)]
    public interface INTAPalettePaintIcon
    {
        /// <summary>
        /// Supplies the IDE with the GDI+ graphics, x, y, widht, height, for the custom paint rendering
        /// </summary>
        /// <param name="graphics">graphics supplied by the IDE</param>
        /// <param name="x">x coordinate to draw the icon</param>
        /// <param name="y">y coordinate to draw the icon</param>
        /// <param name="iconSize">the size of the icon</param>
        void Paint(Graphics graphics, int x, int y, NTAPaintIconSize iconSize);
    }
}
