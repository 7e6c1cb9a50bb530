/*
 * Exposes a designer or viewer window to COM clients. Init builds the window; in design mode it
 * subscribes to the host's component-change and selection services and forwards those events to
 * the notifier given by SetNotifier, and events raised before that call are dropped. GenerateForm
 * loads resource entries either through the designer view or, without a designer, through a loader
 * with no host, and then embeds the resulting control. ChangeProperty sets a property from a
 * string by name. After Dispose, every member returns its default.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.ITE
{
    [ComVisible(true), Guid("8082E2B9-AF00-4EFE-A143-33AD4830AD35")]
    public class ITEInteropWinFormDesignerWindow : IITEInteropWinFormDesignerWindow
    {
        /// <summary>
        /// The root control from the last GenerateForm; it stays null if the root component is not
        /// a Control.
        /// </summary>
        private Control theRootControl;
        private ISelectionService selSvc;
        private ITEWinFormDesignerWindow ITEDesignerForm;
        /// <summary>
        /// Null until SetNotifier; every forwarding handler checks for it.
        /// </summary>
        private IITEWinFormDesignerNotifier notifier;

        #region PInvoke to allow in-process dotnet controls to avoid the impact of reparenting

        /// <summary>
        /// Used by GenerateForm for root controls that are neither Form nor UserControl, to make
        /// the window a child of the designer form at the window level only.
        /// </summary>
        [DllImport("User32.DLL", EntryPoint = "SetParent")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        #endregion

        /// <summary>
        /// The parameterless constructor, used by COM activation, always builds a design-mode
        /// window.
        /// </summary>
        public ITEInteropWinFormDesignerWindow()
        {
            Init(true);
        }

        protected ITEInteropWinFormDesignerWindow(bool designMode)
        {
            Init(designMode);
        }
        /// <summary>
        /// Reading DesignerHost here creates the view's host, so the subscriptions attach to it.
        /// The first LoadResource keeps that host, because Clear(false) does nothing while no root
        /// component exists.
        /// </summary>
        protected void Init(bool designMode)
        {
            ITEDesignerForm = new ITEWinFormDesignerWindow(designMode);
            ITEDesignerForm.VisibleChanged += new EventHandler(OnVisibleChanged);

            if (designMode)
            {
                IComponentChangeService compChangeSvc = (IComponentChangeService)ITEDesignerForm.DesignerHost.GetService(typeof(IComponentChangeService));
                if (compChangeSvc != null)
                    compChangeSvc.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
                selSvc = (ISelectionService)ITEDesignerForm.DesignerHost.GetService(typeof(ISelectionService));
                if (selSvc != null)
                    selSvc.SelectionChanged += new System.EventHandler(OnSelectionChanged);
            }
        }

        public IntPtr Handle
        {
            get
            {
                // Reading Form.Handle creates the native window if it does not exist yet.
                if (ITEDesignerForm != null)
                    return ITEDesignerForm.Handle;
                return System.IntPtr.Zero;
            }
        }

        /// <summary>
        /// Zero until GenerateForm has set a root control.
        /// </summary>
        public IntPtr RootControlHandle
        {
            get
            {
                if (theRootControl != null)
                    return theRootControl.Handle;
                return System.IntPtr.Zero;
            }
        }

        public bool ShowPropertyGrid
        {
            get
            {
                return ITEDesignerForm != null &&
                       ITEDesignerForm.DesignerView != null &&
                       ITEDesignerForm.DesignerView.ShowPropertyGrid;
            }
            set
            {
                if (ITEDesignerForm != null &&
                    ITEDesignerForm.DesignerView != null)
                    ITEDesignerForm.DesignerView.ShowPropertyGrid = value;
            }
        }

        public bool TopMost
        {
            get
            {
                return ITEDesignerForm != null && ITEDesignerForm.TopMost;
            }
            set
            {
                if (ITEDesignerForm != null)
                    ITEDesignerForm.TopMost = value;
            }
        }

        public bool Visible
        {
            get
            {
                return ITEDesignerForm != null && ITEDesignerForm.Visible;
            }
            set
            {
                if (ITEDesignerForm != null)
                    ITEDesignerForm.Visible = value;
            }
        }
        /// <summary>
        /// VisibleChanged is unhooked before hiding, so disposal does not notify the client. The
        /// field is then nulled, so other members fall back to their defaults.
        /// </summary>
        public void Dispose()
        {
            if (ITEDesignerForm != null)
            {
                ITEDesignerForm.VisibleChanged -= new EventHandler(OnVisibleChanged);
                ITEDesignerForm.Visible = false;
                ITEDesignerForm.Dispose();
                ITEDesignerForm = null;
            }
        }

        /// <summary>
        /// Returns false in viewer mode. "$this" maps to the root component, and any other name is
        /// looked up among the container's components. For example, ("$this", "Text", "Hello") sets
        /// the root's Text. A failed cast, a failed conversion or a setter that throws all yield
        /// false.
        /// </summary>
        public bool ChangeProperty(string compName, string propName, string newValue)
        {
            if ((ITEDesignerForm == null) ||
                !ITEDesignerForm.HasDesigner)
                return false;
            IComponent comp;
            if (compName.Equals("$this"))
                comp = ITEDesignerForm.DesignerHost.RootComponent;
            else
                comp = ITEDesignerForm.DesignerHost.Container.Components[compName];
            if (comp != null)
            {
                try
                {
                    Component tempComp = (Component)comp;
                    PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(tempComp);
                    if (pdc != null)
                    {
                        // The second argument makes the lookup ignore case.
                        PropertyDescriptor pd = pdc.Find(propName, true);
                        if (pd != null)
                        {
                            pd.SetValue(tempComp, DotNetUtils.StringToObject(pd, newValue));
                            return true;
                        }
                    }
                }
                catch
                { 
                    return false; 
                }
            }
            return false;
        }

        /// <summary>
        /// Forwards only when both the component's site name and the member name are known. The new
        /// value is turned into a string through the same descriptor, mirroring ChangeProperty.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs ccea)
        {
            if (notifier != null)
            {
                string compName = String.Empty;
                string propName = String.Empty;
                Component comp = (Component)ccea.Component;
                if ((comp != null) &&
                    (comp.Site != null) &&
                    (comp.Site.Name != null))
                {
                    compName = comp.Site.Name;
                }
                if ((ccea.Member != null) &&
                    (ccea.Member.Name != null))
                {
                    propName = ccea.Member.Name;
                }
                if ((compName != String.Empty) &&
                    (propName != String.Empty))
                {
                    PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(comp);
                    if (pdc != null)
                    {
                        PropertyDescriptor pd = pdc.Find(propName, true);
                        if (pd != null)
                        {
                            notifier.PropertyChanged(compName, propName, DotNetUtils.ObjectToString(pd, ccea.NewValue));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attached only to a root Form in viewer mode; it cancels any close attempt unless the
        /// designer window is being disposed.
        /// </summary>
        private void OnDesignerFormClosing(object sender, CancelEventArgs e)
        {
            if ((ITEDesignerForm != null) &&
                (!ITEDesignerForm.Disposing))
                e.Cancel = true;
        }

        /// <summary>
        /// Forwards only when exactly one component with a non-empty site name is selected.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if ((notifier != null) &&
                (selSvc != null) &&
                (selSvc.SelectionCount == 1) &&
                (selSvc.PrimarySelection is IComponent))
            {
                string compName = String.Empty;
                IComponent ic = (IComponent)selSvc.PrimarySelection;
                if ((ic != null) &&
                    (ic.Site != null) &&
                    (ic.Site.Name != null))
                {
                    compName = ic.Site.Name;
                }
                if (compName != String.Empty)
                    notifier.ComponentSelected(compName);
            }
        }

        /// <summary>
        /// Fires on both show and hide, including the hide done in place of WM_CLOSE.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (notifier != null)
                notifier.VisibleChanged();
        }

        /// <summary>
        /// The stream's enumerator is read once. A failed load calls Dispose, so the wrapper is
        /// unusable afterwards. An exception is shown in a message box and returns false without
        /// disposing.
        /// </summary>
        public bool GenerateForm(IITEResourceStream resourceStream)
        {
            IDictionaryEnumerator enu = resourceStream.GetEnumerator();

	        try 
	        {
		        if (ITEDesignerForm.HasDesigner)
                {
                    if (!ITEDesignerForm.DesignerView.LoadResource(enu))
                    {
                        Dispose();
                        return false;
                    }
                    // The window title becomes the root component's class name.
                    ITEDesignerForm.Text = ITEDesignerForm.DesignerHost.RootComponentClassName;
                    if (ITEDesignerForm.DesignerHost.RootComponent is Control)
                        theRootControl = (Control)ITEDesignerForm.DesignerHost.RootComponent;
                }
                else // if no designer, ASSUME form or control...
                {
                    ITEBaseResourceLoader loader = new ITEResXLoader((IDesignerHost)null);
                    if (!loader.Load(enu) || !(loader.RootComponent is Control))
                    {
                        Dispose();
                        return false;
                    }
                    ITEDesignerForm.Text = loader.RootComponentName;
                    theRootControl = (Control)loader.RootComponent;
                    if ((theRootControl is Form) ||
                        (theRootControl is UserControl))
                    {
                        // A Form must stop being top-level before WinForms accepts it as a child
                        // control.
                        if (theRootControl is Form)
                            ((Form)theRootControl).TopLevel = false;
                        ITEDesignerForm.Controls.Add(theRootControl);
                    }
                    else
                    {
                        SetParent(theRootControl.Handle, ITEDesignerForm.Handle);
                    }
                    // A 16-pixel margin that matches the 32 added to ClientSize below.
                    theRootControl.Location = new Point(16, 16);
                    if (theRootControl is Form)
                        ((Form)theRootControl).Closing += new CancelEventHandler(OnDesignerFormClosing);
                }
	        }
	        catch (Exception E) 
	        {
		        MessageBox.Show(E.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		        return false;
	        }

	        if (theRootControl != null) 
	        {
				theRootControl.Visible = true;
				// For example, a 300x200 root control gives a 332x232 client area, a 16-pixel
				// border on each side.
				ITEDesignerForm.ClientSize = new Size(theRootControl.Size.Width + 32, theRootControl.Size.Height + 32);
	        }

	        return true;
        }
    
        /// <summary>
        /// Returns false with zeros after Dispose.
        /// </summary>
        public bool GetLocation(out int left, out int top)
        {
            if (ITEDesignerForm != null)
            {
                left = ITEDesignerForm.Location.X;
                top = ITEDesignerForm.Location.Y;
                return true;
            }
            left = top = 0;
            return false;
        }

        public bool GetSize(out int width, out int height)
        {
            if (ITEDesignerForm != null)
            {
                width = ITEDesignerForm.Size.Width;
                height = ITEDesignerForm.Size.Height;
                return true;
            }
            width = height = 0;
            return false;
        }

        public void SetLocation(int left, int top)
        {
            if (ITEDesignerForm != null)
                ITEDesignerForm.Location = new Point(left, top);
        }

        /// <summary>
        /// Passing null stops all notifications.
        /// </summary>
        public void SetNotifier(IITEWinFormDesignerNotifier notifier)
        {
            this.notifier = notifier;
        }

        public void SetSize(int width, int height)
        {
            if (ITEDesignerForm != null)
                ITEDesignerForm.Size = new Size(width, height);
        }
    }

    /// <summary>
    /// Passes false, so Init skips the service subscriptions and GenerateForm takes the loader
    /// path. ClassInterfaceType.None exposes only the implemented interfaces to COM.
    /// </summary>
    [ComVisible(true), Guid("109846FC-0C29-4C43-BA75-7C144FFE80F2"), ClassInterface(ClassInterfaceType.None)]
    public class ITEInteropWinFormViewerWindow : ITEInteropWinFormDesignerWindow
    {
        public ITEInteropWinFormViewerWindow()
            : base(false)
        {
        }
    }
}
