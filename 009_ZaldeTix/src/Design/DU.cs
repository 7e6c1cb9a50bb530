namespace ZaldeTix.Design
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Collections;

  /// <summary>
  /// This class contains several static utility methods that are used by the
  /// designers.
  /// </summary>
  public class DU
  {
    ///////////////////// PRIVATE FIELDS
    static private string DefaultMesgDialogCaption = RM.GetString("DU_DefaultErrorCaption");

    ///////////////////// PRIVATE METHODS
    private DU()
    {
    }

    ///////////////////// PUBLIC METHODS

    /// <summary>
    /// Checks the existance of a value in a collection.  Returns true if 
    /// the value exists in the collection, false if not.
    /// </summary>
    /// <param name="collection">The collection which may or may not contain 
    /// <paramref name="value"/></param>
    /// <param name="value">The value to search for</param>
    /// <returns>true if <paramref name="value"/> is found in the 
    /// collection, false if not</returns>
    static public bool CollectionContains(IEnumerable collection, object value)
    {
      // Each element is compared with ==, which for object operands is reference identity, so an
      // equal but distinct instance (such as a second string with the same text) is not found.
      foreach (object obj in collection) 
      {
        // The loop stops at the first match, and an empty collection returns false.
        if (obj == value) 
          return true;
      }

      return false;
    }

    /// <summary>
    /// Gets the components from a container that match the given type
    /// <param name="collection">The collection from which to retrieve the array</param>
    /// <param name="componentType">Component type to compare against</param>
    /// </summary>
    static public IComponent[] GetComponents(IEnumerable collection, Type componentType)
    {
      ArrayList list = new System.Collections.ArrayList();
      // Every element is cast to IComponent as it is enumerated, so a non-component element throws
      // InvalidCastException instead of being skipped.
      foreach(IComponent comp in collection)
      {
        if (componentType.IsInstanceOfType(comp))
        {
          list.Add(comp);
        }
      }

      // The typed ToArray is needed for the cast to IComponent[] to succeed, and an empty
      // collection gives an empty array rather than null.
      return (IComponent[])(list.ToArray(typeof(IComponent)));
    }

    /// <summary>
    /// Gets an array of component names
    /// <param name="collection">The collection from which to retrieve the array</param>
    /// <param name="componentType">Component type to compare against</param>
    /// <param name="sorted">true to sort the array in ascending alpha order</param>
    /// <returns>An array of component names</returns>
    /// </summary>
    static public object[] GetComponentNames(IEnumerable collection, Type componentType, bool sorted)
    {
      ArrayList list = new System.Collections.ArrayList();
      foreach(IComponent comp in collection)
      {
        if (componentType.IsInstanceOfType(comp))
        {
          // Only sited components have a Site, so an unsited component of the matching type throws
          // NullReferenceException here.
          list.Add(comp.Site.Name);
        }
      }
      
      if (sorted)
      {
        // ArrayList.Sort compares the names with the default comparer, so the order follows the
        // current culture rather than being ordinal.
        list.Sort();
      }

      return list.ToArray();
    }

    /// <summary>
    /// Returns a unique name for a component in a container, built from the base name
    /// followed by a 1-based number.
    /// </summary>
    /// <param name="container">The container that holds the components.</param>
    /// <param name="baseName">the base string to build this unique name from</param>
    /// <returns>A string representing the unique name. Example: if baseName is 
    /// BdpConnection, the name might be BdpConnection1</returns>
    static public string GetUniqueName(IContainer container, string baseName) 
    {
      // Numbering starts at 1, so the bare baseName is never returned even when nothing in the
      // container uses it.
      int objIndex = 1;
      string objName = baseName + objIndex.ToString(); 
      // The loop probes baseName1, baseName2 and so on until a name is free, so with
      // BdpConnection1 and BdpConnection2 taken the result is BdpConnection3.
      while( container.Components[objName] != null) 
      {
        objIndex++;
        objName = baseName + objIndex.ToString(); 
      }
      return objName;
    }

    /// <summary>
    /// Helper method for getting a component's property value
    /// </summary>
    /// <param name="instance">The component instance (a component instance implements IComponent)</param>
    /// <param name="propertyName">The name of the property whose value you wish to retrieve</param>
    /// <returns>The property value wrapped in an object (it must be unwrapped to be used)</returns>
    static public object GetPropertyValue(Object instance, string propertyName)
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(instance);
      // An unknown property name makes the indexer return null, and the following GetValue call
      // then throws NullReferenceException.
      PropertyDescriptor pd = pdc[propertyName];
      return pd.GetValue(instance);
    }

    /// <summary>
    /// Helper method for setting a component's property value
    /// </summary>
    /// <param name="instance">The component instance (a component instance must implement IComponent)</param>
    /// <param name="propertyName">The name of the property whose value will be set</param>
    /// <param name="value">The wrapped value to be assigned to the property</param>
    static public void SetPropertyValue(Object instance, string propertyName, Object value)
    {
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(instance);
      // As with GetPropertyValue, a property name that does not exist makes pd null and the call
      // throws. Setting the value through the descriptor lets the designer see the change.
      PropertyDescriptor pd = pdc[propertyName];
      pd.SetValue(instance, value);
    }

    /// <summary>
    /// Change all the fonts on a window inheriting from a reference control to styled
    /// fonts with the same name as the reference control.
    /// </summary>
    static public void SetFontStyles(Control topControl, Control parent, System.Drawing.Font referenceFont)
    {
      foreach(Control control in parent.Controls)
      {
	// Children are visited before their own font is compared, so nested containers are restyled
	// depth-first.
	if(control.Controls != null && control.Controls.Count > 0)
	  SetFontStyles(topControl, control, referenceFont);
	// A control whose Font is the same object as the top control's Font keeps it. Any other
	// control gets referenceFont's family and size but keeps its own style, so bold or italic is
	// preserved.
	if(control.Font != topControl.Font)
	  control.Font = new System.Drawing.Font(referenceFont, control.Font.Style);
      }
    }

    /// <summary>
    /// Change all the fonts from the children controls inherited from the
    /// parent form's Font Name, to Font Styles with the parent's font name.
    /// </summary>
    static public void SetFontStyles(Control topControl)
    {
      // Send the window font name to all the children controls
      SetFontStyles(topControl, topControl, topControl.Font);
    }

    /// <summary>
    /// Draws a MS-Styled divider (rugged look)
    /// </summary>
    static public void DrawDivider(System.Windows.Forms.PaintEventArgs e, int top, int width)
    {
      // These pens are never disposed, so each paint call leaves two GDI pen objects for the
      // finalizer to release.
      System.Drawing.Pen p1 = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark);
      System.Drawing.Pen p2 = new System.Drawing.Pen(System.Drawing.SystemColors.ControlLightLight);

      // A dark line at top and a light line directly under it at top+1 together give the etched
      // divider look.
      e.Graphics.DrawLine(p1, 0, top, width, top);
      e.Graphics.DrawLine(p2, 0, top+1, width, top+1);
    }

  	/// <summary>
	  /// Helper method for F1 help on a control
	  /// </summary>
	  /// <param name="serviceProvider">A context that can give us handle to IHelpService</param>
	  /// <param name="keyword">keyword that will be handed to IHelpService</param>
	  static public void ShowKeywordHelp(IServiceProvider serviceProvider, String keyword)
  	{
      IHelpService helpService = (IHelpService)serviceProvider.GetService(typeof(IHelpService));
      // When the host offers no IHelpService, the request is silently dropped.
      if (helpService != null)
      {
        helpService.ShowHelpFromKeyword(keyword);
      }
	  }

    static public bool IsEmpty(string str)
    {
      return (str == null || str.Length == 0);
    }

    static public bool IsEmptyOrSpace(string str)
    {
      // Trim removes all white space, so a string made only of spaces or tabs also counts as
      // empty.
      return (str == null || str.Trim().Length == 0);
    }

    /// <summary>
    /// This method will ensure a correct String.Length() call
    /// <param name="str">string on which to perform the test</param>
    /// <returns>True if not null and not zero in length</returns>
    /// </summary>
    static public bool NotEmpty(string str)
    {
      return (str != null && str.Length > 0);
    }

    static public bool StringContains(string text, string subtext)
    {
      // A null text gives false, but a null subtext makes IndexOf throw ArgumentNullException.
      return (text != null && text.IndexOf(subtext) >= 0);
    }

    /// <summary>
    /// This method will perform a safe string comparaison, if both string
    /// are null then it will return true.
    /// <param name="str1">A string to be comparaed</param>
    /// <param name="str2">A string to be comparaed</param>
    /// <returns>True only if both string are same string or both null</returns>
    /// </summary>
    static public bool StringEqual(string str1, string str2)
    {
      // Equals performs an ordinal, case-sensitive comparison. When either string is null, == is
      // true only if both are null.
      return (str1 != null && str2 != null) ? str1.Equals(str2) : str1 == str2;
    }

    static private DialogResult InternalShowMessage(IServiceProvider serviceProvider, string message, 
      string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
      string helpLink)
    {
      // The dialog is parented to the designer's owner window only when no help link is given.
      // Otherwise, or when there is no service provider, it is shown with no owner.
      if (serviceProvider != null && IsEmptyOrSpace(helpLink))
      {
        IUIService uiService = (IUIService)serviceProvider.GetService(typeof(IUIService));
        IWin32Window handle = null;
        if (uiService != null)
        {
          handle = uiService.GetDialogOwnerWindow();
        }
        // A null handle from a host without IUIService is passed to MessageBox.Show, which then
        // shows the box without an owner.
        return MessageBox.Show(handle, message, caption, buttons, icon, defaultButton); 
      }

      // The helpLink value is used only to choose the owner and is never shown or linked in the
      // message box.
      return MessageBox.Show(null, message, caption, buttons, icon, defaultButton);

    }

    /// <summary>
    /// Display a message dialog with caption using the specified MessageBoxButtons, MessageBoxIcon
    /// and MessageBoxDefaultButton.
    /// </summary>
    /// <param name="sp">IServiceProvider</param>
    /// <param name="message">The message to show</param>
    /// <param name="caption">The message caption</param>
    /// <param name="buttons">The message buttons</param>
    /// <param name="icon">The message icon</param>
    /// <param name="defaultButton">The message default button</param>
    /// <returns>The DialogResult</returns>
    static public DialogResult ShowMessage(IServiceProvider sp, string message, string caption, MessageBoxButtons buttons, 
        MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
      return InternalShowMessage(sp, message, caption, buttons, icon, defaultButton, string.Empty);
    }


    /// <summary>
    /// Display a message dialog with caption using the specified MessageBoxButtons, MessageBoxIcon
    /// and with MessageBoxDefaultButton.Button1 as the default button
    /// </summary>
    /// <param name="sp">IServiceProvider</param>
    /// <param name="message">The message to show</param>
    /// <param name="caption">The message caption</param>
    /// <param name="buttons">The message buttons</param>
    /// <param name="icon">The message icon</param>
    /// <returns>The DialogResult</returns>
    static public DialogResult ShowMessage(IServiceProvider sp, string message, string caption, MessageBoxButtons buttons, 
      MessageBoxIcon icon)
    {
      return InternalShowMessage(sp, message, caption, buttons, icon,  MessageBoxDefaultButton.Button1, string.Empty);
    }

    /// <summary>
    /// Display a message dialog with the default dialog caption the default button (OK), and using 
    /// MessageBoxIcon.Asterisk
    /// </summary>
    /// <param name="sp">IServiceProvider</param>
    /// <param name="message">The message to show</param>
    /// <returns>The DialogResult</returns>
    static public DialogResult ShowMessage(IServiceProvider sp, string message)
    {
      return InternalShowMessage(sp, message, DefaultMesgDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, 
        MessageBoxDefaultButton.Button1, string.Empty);
    }


    /// <summary>
    /// Show an exception message in a message dialog.
    /// </summary>
    /// <param name="exception">The exception whose Message string will be displayed</param>
    static public void ShowException(Exception exception)
    {
      // With no service provider the error box has no owner window.
      ShowError(null, exception.Message);;
    }

    /// <summary>
    /// Show an exception message in a message dialog including a small user-defined message
    /// </summary>
    /// <param name="exception">The exception whose Message string will be displayed</param>
    /// <param name="Info">A user-defined message</param>
    static public void ShowException(Exception exception, string Info)
    {
      // The extra information is placed after the exception message, separated by one space.
      ShowError(null, exception.Message + " " + Info);;
    }


    /// <summary>
    /// Show an exception message in a message dialog.
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="exception">The exception whose Message string will be displayed</param>
    static public void ShowException(IServiceProvider sp, Exception exception)
    {
      ShowError(sp, exception.Message);
    }

    /// <summary>
    /// Show an error message dialog
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="errorMessage">The error message to display in the dialog</param>
    static public void ShowError(IServiceProvider sp, string errorMessage)
    {
      InternalShowMessage(sp, errorMessage, DefaultMesgDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand, 
        MessageBoxDefaultButton.Button1, string.Empty);
    }

    /// <summary>
    /// Show an error message dialog.  When a help link is given, the dialog is shown
    /// without an owner window.
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="errorMessage">The error message to display in the dialog</param>
    /// <param name="helpLink">The URL for the help</param>
    static public void ShowError(IServiceProvider sp, string errorMessage, string helpLink)
    {
      InternalShowMessage(sp, errorMessage, DefaultMesgDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand, 
        MessageBoxDefaultButton.Button1, helpLink);
    }


    /// <summary>
    /// Show an error message from a resource name
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="resourceName">The exception resource name (in .resx resource files)</param>
    static public void ShowErrorRes(IServiceProvider sp, string resourceName)
    {
      InternalShowMessage(sp, RM.GetString(resourceName), DefaultMesgDialogCaption, 
        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, string.Empty);
    }

    /// <summary>
    /// Show an error message from a resource name, and allows parameter substitution in the error
    /// message string.  The resource string can include {0}, {1}... place holders that will
    /// be replaced with the second, third, .... argument passed to this method
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="resourceName">The exception resource name (in .resx resource files)</param>
    static public void ShowErrorRes(IServiceProvider sp, string resourceName, params Object[] args)
    {
      // The arguments fill the {0}, {1} and later placeholders of the resource string.
      InternalShowMessage(sp, RM.GetString(resourceName, args), DefaultMesgDialogCaption, 
        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, string.Empty);
    }

    /// <summary>
    /// Show a warning message dialog
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="WarningMessage">The warning message to display in the dialog</param>
    static public void ShowWarning(IServiceProvider sp, string WarningMessage)
    {
      InternalShowMessage(sp, WarningMessage, DefaultMesgDialogCaption, MessageBoxButtons.OK, 
        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, string.Empty);
    }

    /// <summary>
    /// Show a warning message dialog
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="WarningMessage">The warning message to display in the dialog</param>
    /// <param name="helpLink">The URL for the help</param>
    static public void ShowWarning(IServiceProvider sp, string WarningMessage, string helpLink)
    {
      InternalShowMessage(sp, WarningMessage, DefaultMesgDialogCaption, MessageBoxButtons.OK, 
        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, helpLink);
    }

    /// <summary>
    /// Show a warning message from a resource name
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="resourceName">The warning resource name (in .resx resource files)</param>
    static public void ShowWarningRes(IServiceProvider sp, string resourceName)
    {
      InternalShowMessage(sp, RM.GetString(resourceName), DefaultMesgDialogCaption, MessageBoxButtons.OK, 
        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, string.Empty);
    }

    /// <summary>
    /// Show a warning message from a resource name, and allows parameter substitution in the warning
    /// message string.  The resource string can include {0}, {1}... place holders that will
    /// be replaced with the second, third, .... argument passed to this method
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="resourceName">The warning resource name (in .resx resource files)</param>
    static public void ShowWarningRes(IServiceProvider sp, string resourceName, params Object[] args)
    {
      InternalShowMessage(sp, RM.GetString(resourceName, args), DefaultMesgDialogCaption, 
        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, string.Empty);
      
    }

    /// <summary>
    /// Ask a confirmation to the user in a Yes/No message dialog from the resource name and arguments
    /// passed as parameters
    /// </summary>
    /// <param name="sp">An IServiceProvider</param>
    /// <param name="resourceName">The confirmation message resource name (in .resx resource files)</param>
    /// <param name="args">The parameters to substitute in the resource string</param>
    static public bool Confirm(IServiceProvider sp, string resourceName, params Object[] args)
    {
      // The Yes button is the default, so pressing Enter confirms the action.
      DialogResult result = InternalShowMessage(sp, RM.GetString(resourceName, args), 
        DefaultMesgDialogCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
        MessageBoxDefaultButton.Button1, string.Empty);

      // Closing the box any way other than choosing Yes counts as a refusal.
      return result == DialogResult.Yes;
    }

  }
} 
