/*
 * Hosts one inner connection-fields control that is chosen from the driver name held in the
 * connection properties. Initialize wraps the incoming properties in the nested adapter and
 * records its driver name before anything touches ConnectionFieldsControl. That property builds
 * the inner control lazily on first access and adds it to this control's children. A driver name
 * of DATASNAP in any letter case selects the DataSnap control, and every other name, including
 * null or empty, selects the AdoDbx control. The adapter passes each field straight through to the
 * object returned by CreateAdoDbxConnectionProperties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Studio.AdoDesign
{
  /// <summary>
  /// A general class that allows the user to select an AdoDbx driver that supports DataSnap
  /// </summary>
  public class AdoDbxConnectionFieldsContainerControl : UserControl, IDataConnectionUIControl
  {
    private UserControl _connectionFieldsControl; // The control itself
    private String _driverName; // The name of the driver selected for DataSnap                              
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Standard constructor
    /// </summary>
    public AdoDbxConnectionFieldsContainerControl()
    {

      InitializeComponent();


    }

    
    /// <summary>
    /// Reading ConnectionFieldsControl here creates the inner control, so a call that comes before
    /// Initialize builds it with no driver name.
    /// </summary>
    public override Size GetPreferredSize(Size proposedSize)
    {
      return ConnectionFieldsControl.GetPreferredSize(proposedSize);
    }

    /// <summary>
    /// Determines the type of control that needed to be created
    /// </summary>
    /// <returns>A standard or DataSnap ConnectionFieldsContainerControl </returns>
    private UserControl CreateInnerControl()
    {
      //Initialize the control
      UserControl theControl;

      // Works on a local copy so that null can become empty without changing the stored field.
      string driverName = _driverName;

      if (driverName == null)
        driverName = string.Empty;

      //Set the correct type
      if (driverName.ToUpper() == "DATASNAP")
      {
        // The comparison uses ToUpper, so "DataSnap" and "datasnap" both reach this branch.
        theControl = new DataSnapConnectionFieldsControl();
      }
      else
      {
        // This is true when the control is built before Initialize has recorded a driver name, or
        // when the recorded name is empty.
        bool isUninitialized = String.IsNullOrEmpty(driverName);
        theControl = new AdoDbxDataConnectionUIControl(
          AdoDbxDataConnectionUIControl.DriverNameToDriverType(driverName), 
          isUninitialized);
      }

      //Resize and reposition
      Width = theControl.Width;
      // The container takes the inner control's size and minimum size so that it opens at the
      // inner layout's dimensions.
      Height = theControl.Height;
      MinimumSize = theControl.MinimumSize;
      theControl.Top = 0;
      // Placing the control at 0,0 and anchoring all four sides makes it stretch with the
      // container when the container is resized.
      theControl.Left = 0;
      theControl.Anchor = AnchorStyles.Left
                              | AnchorStyles.Top
                              | AnchorStyles.Right
                              | AnchorStyles.Bottom;

      // Adding the control to Controls is what makes it display inside this container.
      Controls.Add(theControl);

      return theControl;
    }

    /// <summary>
    /// A accessor for the ConnectionFieldsControl to make it easier
    /// </summary>
    private UserControl ConnectionFieldsControl
    {
      get
      {
        // The control is created only once, so a later change to _driverName does not replace it.
        if (_connectionFieldsControl == null)
        {
          _connectionFieldsControl = CreateInnerControl();
        }
        return _connectionFieldsControl;
      }
    }


    #region IDataConnectionUIControl Members

    void IDataConnectionUIControl.Initialize(IDataConnectionProperties connectionProperties)
    {
      // The adapter's constructor casts the properties to IAdoDbxDataConnectionProperties, so any
      // other implementation throws InvalidCastException here.
      IAdoDbxConnectionFieldsControlProperties adbx = new DataSnapConnectionFieldProperties(connectionProperties);
      // This must come before the next statement, because the first access to
      // ConnectionFieldsControl reads _driverName to choose the control type.
      _driverName = adbx.DriverName;
      (ConnectionFieldsControl as IAdoDbxConnectionFieldsControl).Initialize(adbx);

    }

    void IDataConnectionUIControl.LoadProperties()
    {
      (ConnectionFieldsControl as IAdoDbxConnectionFieldsControl).LoadProperties();
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdoDbxConnectionFieldsContainerControl));
      this.SuspendLayout();
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "DataSnapConnectionFieldsContainerControl";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Each property reads or writes the matching member of _controlProperties and keeps no state
    /// of its own.
    /// </summary>
    private class DataSnapConnectionFieldProperties : IAdoDbxConnectionFieldsControlProperties
    {
      IAdoDbxConnectionControlProperties _controlProperties;

      public DataSnapConnectionFieldProperties(IDataConnectionProperties connectionProperties)
      {
        // Creates one control-properties object per adapter, which every accessor below shares.
        _controlProperties = ((IAdoDbxDataConnectionProperties)connectionProperties).CreateAdoDbxConnectionProperties();
      }

      string IAdoDbxConnectionFieldsControlProperties.ServerName
      {
        
        get { return _controlProperties.ServerName; }


        set { _controlProperties.ServerName = value; }
        
      }

      string IAdoDbxConnectionFieldsControlProperties.DatabaseName
      {
        get { return _controlProperties.DatabaseName; }


        set { _controlProperties.DatabaseName = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.UserName
      {
        get { return _controlProperties.UserName; }


        set { _controlProperties.UserName = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.Password
      {
        get { return _controlProperties.Password; }


        set { _controlProperties.Password = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.DriverName
      {
        get { return _controlProperties.DriverName; }


        set { _controlProperties.DriverName = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.ServerConnection
      {
        get { return _controlProperties.ServerConnection; }


        set { _controlProperties.ServerConnection = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.Port
      {
        get { return _controlProperties.Port; }


        set { _controlProperties.Port = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.CommunicationProtocol
      {
        get { return _controlProperties.CommunicationProtocol; }


        set { _controlProperties.CommunicationProtocol = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.URLPath
      {
        get { return _controlProperties.URLPath; }


        set { _controlProperties.URLPath = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.DSAuthenticationUser
      {
        get { return _controlProperties.DSAuthenticationUser; }


        set { _controlProperties.DSAuthenticationUser = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.DSAuthenticationPassword
      {
        get { return _controlProperties.DSAuthenticationPassword; }


        set { _controlProperties.DSAuthenticationPassword = value; }
      }

      string IAdoDbxConnectionFieldsControlProperties.ConnectionString
      {
        // Read-only, and rebuilt from the full property string on every read, so it always
        // reflects the fields set so far.
        get { return _controlProperties.Properties.ToFullString(); }
      }

    }
  }
}
