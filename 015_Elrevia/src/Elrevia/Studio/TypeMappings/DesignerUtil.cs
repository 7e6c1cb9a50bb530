namespace Elrevia.Studio.TypeMappings
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    using Elrevia.Studio.ToolsAPI;

    /// <summary>Static utility class.</summary>
    public sealed class DesignerUtil {
        private DesignerUtil() { }

        /// <summary>Returns true if specified <paramref name="value">object</paramref> is in the collection.</summary>
        public static bool CollectionContains(IEnumerable collection, object value) 
        {
            // Matching uses reference equality, so an equal but distinct instance, such as a
            // separately boxed number, is not found. The collection must not be null.
            foreach(object obj in collection) 
            {
                if (obj == value) 
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Returns true if specified <paramref name="str">string</paramref> is non-empty.</summary>
        public static bool NotEmpty(string str) {
            return ((str != null) && (str.Length > 0));
        }

        /// <summary>Returns true if specified <paramref name="obj">object</paramref> is non-null and has a non-empty string representation.</summary>
        public static bool NotEmpty(object obj) {
            // Any non-null object whose ToString text is empty counts as empty.
            return ((obj != null) && (obj.ToString().Length > 0));
        }

        /// <summary>Returns true if specified <paramref name="str">string</paramref> is 
        /// null, empty or consists of whitespace characters only.</summary>
        public static bool EmptyOrSpace(string str) {
            // Trim strips all whitespace, so "   " counts as empty, just like null or "".
            return ((str == null) || (str.Trim().Length == 0));
        }

        /// <summary>
        /// Sets the fonts for the children of the specified <paramref name="parent">contol</paramref>.
        /// </summary>
        public static void SetFontStyles(Control topControl, Control parent, Font referenceFont) {
            // Children are handled depth-first, so a nested container's own controls are updated
            // before its font is checked.
            foreach(Control c in parent.Controls) {
                if ((c.Controls != null) && (c.Controls.Count > 0)) 
                {
                    SetFontStyles(topControl, c, referenceFont);
                }
                // A control whose Font is the very instance the top control uses already follows
                // it and is left alone. Any other control gets the reference family and size but
                // keeps its own style, so a bold label stays bold.
                if (!ReferenceEquals(c.Font, topControl.Font))
                {
                    c.Font = new Font(referenceFont, c.Font.Style);
                }
            }
        }

        /// <summary>
        /// Sets the fonts for the children of the specified <paramref name="topControl">contol</paramref>.
        /// </summary>
        public static void SetFontStyles(Control topControl) {
            // The top control's own font is the reference, so every child font that was set
            // separately is realigned to it.
            SetFontStyles(topControl, topControl, topControl.Font);
        }
        /// <summary>
        /// Returns true if string contains supplied text.
        /// </summary>
        public static bool StringContains(string text, string subtext) {
            // Null text gives false, and an empty subtext gives true. Subtext must not be null.
            // IndexOf with a string compares using the current culture.
            return ((text != null) && (text.IndexOf(subtext) >= 0));
        }

        /// <summary>
        /// Compares two strings taking into account possible null strings.
        /// </summary>
        public static bool StringEqual(string str1, string str2) {
            if ((str1 != null) && (str2 != null)) {
                // Equals on strings is ordinal and case-sensitive.
                return str1.Equals(str2);
            }
            // This is reached only when at least one string is null, so it is true only when both
            // are.
            return (str1 == str2);
        }

        /// <summary>
        /// Returns derivative from <paramref name="baseName">baseName</paramref> 
        /// parameter string that is unique in the supplied context  <paramref name="container">container</paramref>.
        /// </summary>
        public static string GetUniqueName(IContainer container, string baseName) {
            // Numbering starts at 1, and the bare base name is never returned. "Relation" yields
            // "Relation1", or "Relation2" if a component already has that name.
            int index = 1;
            string curName = baseName + index;

            while (container.Components[curName] != null) {
                index++;
                curName = baseName + index;
            }
            return curName;
        }

        /// <summary>
        /// Gets the <paramref name="propertyName">value of a property</paramref>
        /// of specified <paramref name="instance">object</paramref>.
        /// </summary>
        public static object GetPropertyValue(object instance, string propertyName) {
            // Null is returned alike for a null instance, an unknown property name and a property
            // whose value is null.
            object value = null;
            if (instance != null) {
                PropertyDescriptor pd = TypeDescriptor.GetProperties(instance)[propertyName];
                if (pd != null) {
                    value = pd.GetValue(instance);
                }
            }
            return value;
        }

        /// <summary>
        /// Refers to value of specified <paramref name="propertyName">property</paramref> 
        /// as to the <see cref="string" />.
        /// </summary>
        public static string GetPropertyValueAsString(object instance, string propertyName) {
            string strValue = null;
            if (instance != null) {
                object oValue = GetPropertyValue(instance, propertyName);
                if (oValue != null) {
                    strValue = oValue.ToString();
                }
            }
            return strValue;
        }

        /// <summary>Set the specified <paramref name="value">value</paramref> to the specified <paramref name="propertyName">property</paramref> of the specified <paramref name="instance">instance</paramref>.</summary>
        public static void SetPropertyValue(object instance, string propertyName, object value) 
        {
            // propertyName must name an existing property of instance.
            TypeDescriptor.GetProperties(instance)[propertyName].SetValue(instance, value);
        }

        /// <summary>Replaces the specified <paramref name="propName">property</paramref> in the <see cref="System.Collections.IDictionary">dictionary</see> <paramref name="properties">properties</paramref> with a copy marked as <paramref name="browsable">browsable</paramref> or not.</summary>
        public static void SetPropertyBrowsable(IDictionary properties, string propName, Type instanceType, bool browsable) 
        {
            // The entry must already be in the dictionary. The copy keeps its name and type, with
            // Browsable overridden, and replaces the original entry.
            PropertyDescriptor pd = (PropertyDescriptor)properties[propName];
            pd = TypeDescriptor.CreateProperty(instanceType, pd, browsable ? BrowsableAttribute.Yes : BrowsableAttribute.No);
            properties[propName] = pd;
        }

        /// <summary>Returns the <see cref="IOTAProject">IOTAProject</see> object found in the specified <paramref name="serviceProvider">service provider.</paramref></summary>
        public static IOTAProject GetProject(IServiceProvider serviceProvider) {
            // Null when the provider offers no such service.
            return (IOTAProject)serviceProvider.GetService(typeof(IOTAProject));
        }

        /// <summary>Returns the <see cref="IOTADotNetProject">IOTADotNetProject</see> object found in the specified <paramref name="serviceProvider">service provider.</paramref></summary>
        public static IOTADotNetProject GetDotNetProject(IServiceProvider serviceProvider) {
            return (IOTADotNetProject)serviceProvider.GetService(typeof(IOTADotNetProject));
        }

        /// <summary>Returns the <see cref="IOTAProject">IOTAProject</see> object found in the designer that currently has the focus.</summary>
        public static IOTAProject GetActiveDesignerProject() {
            IOTAProject otaProject = null;

            // Null is returned when the service is missing or no designer is active.
            IDesignerEventService des = ElreviaIDE.GetService(typeof(IDesignerEventService)) as IDesignerEventService;
            if (des != null) {
                IDesignerHost designerHost = des.ActiveDesigner;
                if (designerHost != null) {
                    // The designer host serves as the service provider for the project lookup.
                    otaProject = GetProject(designerHost);
                }
            }
            return otaProject;
        }

        /// <summary>Returns a <see cref="object">object</see> representation of the default namespace for the project being worked on.</summary>
        public static object GetProjectDefaultNamespace(IServiceProvider serviceProvider)
        {
            // The provider must supply a project here.
            return GetProject(serviceProvider).ProjectOptions.GetOptionValue("DefaultNamespace");
        }

        /// <summary>
        /// Ensure project is saved. Returns false if project save fails.
        /// </summary>
        /// <param name="project">the project the user is working on</param>
        /// <returns>true if no errors were encountered during save operation.</returns>
        public static bool EnsureProjectSaved(IOTAProject project) {
            // A null project reports failure without attempting a save.
            return ((project != null) && project.Save(false, true)) ;
        }

        /// <summary>
        /// Sets the selection state of the <paramref name="components">components</paramref> 
        /// specified using the <see cref="IDesignerHost">IDesignerHost</see> selection service.
        /// </summary>
        public static void SelectComponents(IDesignerHost designerHost, params IComponent[] components)
        {
            ISelectionService selService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
            if (selService != null) {
                ArrayList selection = new ArrayList();
                foreach (IComponent c in components) {
                    selection.Add(c);
                }
                // Replace discards the previous selection, and an empty list clears it. Without a
                // selection service nothing changes.
                selService.SetSelectedComponents(selection, SelectionTypes.Replace);
            }
        }

        /// <summary>
        /// Adds the <paramref name="components">components</paramref> for the <paramref name="designerHost">designer host</paramref>
        /// using a transaction.
        /// </summary>
        public static void TransactedContainerAdd(IDesignerHost designerHost, params IComponent[] components)
        {
            // Use a transaction
            DesignerTransaction trans = designerHost.CreateTransaction();
            // All adds share one designer transaction. It is committed in finally, so it is closed
            // even if an add throws, and components added before that remain.
            try {
                foreach (IComponent component in components)
                    designerHost.Container.Add(component);
            }
            finally
            {
                trans.Commit();
            }
        }

        private static DialogResult ShowMessage(IServiceProvider sp, 
                                                string message, 
                                                string caption, 
                                                MessageBoxButtons buttons,
                                                MessageBoxIcon icon, 
                                                MessageBoxDefaultButton defaultButton, 
                                                string helpLink) {
            // Use the UISERVICE to show the dialog.
            // If the IUIService is not available, use MessageBox.Show to show the dialog.
            // Otherwise, we could end up crashing the designer

            if ((sp != null) && EmptyOrSpace(helpLink)) {
                // Parenting the box to the IDE's dialog owner keeps it above the designer. Without
                // the service the owner stays null.
                IUIService uiSvc = (IUIService)sp.GetService(typeof(IUIService));
                IWin32Window iwin32 = null;
                if (uiSvc != null) {
                    iwin32 = uiSvc.GetDialogOwnerWindow();
                }
                return MessageBox.Show(iwin32, message, caption, buttons, icon, defaultButton);
            }
            // Reached without a provider or when a help link is given; the box then has no owner.
            return MessageBox.Show(null, message, caption, buttons, icon, defaultButton);
        }

        public static DialogResult ShowMessage(IServiceProvider sp, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) {
            return ShowMessage(sp, message, caption, buttons, icon, (MessageBoxDefaultButton)defaultButton, string.Empty);
        }

        public static DialogResult ShowMessage(IServiceProvider sp, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
            return ShowMessage(sp, message, caption, buttons, icon, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1 , string.Empty);
        }

        /// <summary>Show an error message box.</summary>
        public static void ShowError(IServiceProvider sp, string errorMessage) {
            // Every error and warning here uses the MSG_DefaultCaption resource as its caption.
            ShowMessage(sp, errorMessage, RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1, string.Empty);
        }

        /// <summary>Show an error message box.</summary>
        public static void ShowError(IServiceProvider sp, string errorMessage, string helpLink) {
            ShowMessage(sp, errorMessage, RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1, helpLink);
        }

        /// <summary>Show an error message box using the res file to generate a message.</summary>
        public static void ShowErrorRes(IServiceProvider sp, string resourceName, params object[] args) {
            // The resource text is a format string filled from args. With no args it is shown
            // unformatted.
            ShowMessage(sp, RM.GetString(resourceName, args), RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1, string.Empty);
        }

        public static void ShowException(IServiceProvider sp, Exception exception) {
            // Only the message is shown; inner exceptions and the stack trace are not.
            ShowError(sp, exception.Message);
        }

        public static void ShowWarning(IServiceProvider sp, string WarningMessage) {
            ShowMessage(sp, WarningMessage, RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1, string.Empty);
        }

        public static void ShowWarning(IServiceProvider sp, string WarningMessage, string helpLink) {
            ShowMessage(sp, WarningMessage, RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1, helpLink);
        }
        public static void ShowWarningRes(IServiceProvider sp, string resourceName, params object[] args) {
            ShowMessage(sp, RM.GetString(resourceName, args), RM.GetString("MSG_DefaultCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning, (MessageBoxDefaultButton)MessageBoxDefaultButton.Button1, string.Empty);
        }
    }

    /// <summary>
    /// Type descriptor that wraps an object, reports it as read-only and forwards names, events,
    /// properties and editors to it.
    /// </summary>
    internal class ReadOnlyObject : ICustomTypeDescriptor
    {
        private object currentobj;

        /// <summary>
        /// CurrentObj must be set before any descriptor method is called. GetConverter calls
        /// GetType on it, and the others hand it to TypeDescriptor.
        /// </summary>
        public ReadOnlyObject() {}
        public ReadOnlyObject(object obj)
        {
            currentobj = obj;
        }
     
        public object CurrentObj
        {
            get { return currentobj; }
            set { currentobj = value; }
        }


        public AttributeCollection GetAttributes()
        {
            // Only ReadOnlyAttribute.Yes is reported; the wrapped object's own class attributes
            // are left out.
            Attribute[] attrs = new Attribute[1];
            attrs[0] = ReadOnlyAttribute.Yes;
            return new AttributeCollection(attrs);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(currentobj);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(currentobj);
        }

        public TypeConverter GetConverter()
        {
            // The converter is looked up by type, so a converter attached only to this instance is
            // not returned.
            return TypeDescriptor.GetConverter(currentobj.GetType());
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(currentobj);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(currentobj);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(currentobj, editorBaseType);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(currentobj);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attrs)
        {
            return TypeDescriptor.GetEvents(currentobj, attrs);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return TypeDescriptor.GetProperties(currentobj);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attrs)
        {
            return TypeDescriptor.GetProperties(currentobj, attrs);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Property reads and writes go to the wrapped object, not to this wrapper.
            return currentobj;
        }
    }
}
