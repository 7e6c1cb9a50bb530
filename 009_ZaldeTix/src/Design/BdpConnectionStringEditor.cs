namespace ZaldeTix.Design
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Windows.Forms.Design;
  using System.Drawing.Design;

  using ZaldeTix.Common;
  using ZaldeTix.Provider;

  /// <summary>
  /// This is the drop-down list that the connection string editor shows. It lists the stored
  /// connections, with an extra last entry for adding a new connection.
  /// </summary>
  class ConnectionsListBox : ListBox 
  {
    IServiceProvider serviceProvider;
    IWindowsFormsEditorService editorService;
    int                    addNewConnectionIndex;
    int                    oldConnectionIndex;
    int                    newConnectionIndex;    

    BdpConnection connection;

    internal ConnectionsListBox(IServiceProvider serviceProvider, BdpConnection connection) 
    {
      this.serviceProvider = serviceProvider;
      this.connection = connection;
      editorService = (IWindowsFormsEditorService)serviceProvider.GetService(typeof(IWindowsFormsEditorService));
      SelectionMode = SelectionMode.One;

      InitList();
      SelectedIndexChanged += new EventHandler(OnSelectionChanged);
      Click += new EventHandler(OnListClick);
      KeyDown += new KeyEventHandler(this.OnListKeyDown);
    }
    
    /// <summary>
    /// Initializes the combo box to all the available connections in the manager.
    /// Adds the last option of "Add Connection..." field.
    /// </summary>
    private void InitList() 
    {
      this.Items.Clear();
      this.Items.AddRange(BdpConnectionManager.ConnectionStrings.ToArray());
      // The "new connection" entry is added last, so its index is one past the last stored
      // connection.
      this.addNewConnectionIndex = this.Items.Add(RM.GetString("SGB_NewConnection"));
      this.newConnectionIndex = -1;
      // A connection that matches no stored entry gives -1 here, which leaves the list with
      // nothing selected.
      this.oldConnectionIndex = BdpConnectionManager.IndexOfConnectionProps(connection);
      this.SelectedIndex = oldConnectionIndex;
      this.DisplayMember = "name";
    }

    /// <summary>
    /// Checks whether Add New option is selected.
    /// If so, shows the ConnectionEditor to allow to add a new connection.
    /// <returns>true if Add New was selected</returns>
    /// </summary>
    private bool AddNewSelected() 
    {
      // The Add New entry is checked only when the caller asks for the selected index, that is
      // after the drop-down has closed, not when the selection changes.
      if (this.SelectedIndex == this.addNewConnectionIndex) 
      {
        try 
        {
          BdpConnectionEditor connectionEditor = new BdpConnectionEditor(serviceProvider, connection);

          if (connectionEditor.ShowDialog() == DialogResult.OK)
          {
            this.newConnectionIndex = connectionEditor.SelectedConnectionIndex;
            return true;
          }

          // On cancel the list goes back to the old selection, so GetSelectedConnectionIndex then
          // reports no change.
          this.SelectedIndex = oldConnectionIndex;
        }
        catch (BdpCreateConnectionCancelled)
        {
          this.SelectedIndex = oldConnectionIndex;
        }
        catch (Exception e) 
        {
          DU.ShowException(e);
          return false;
        }
      }
      return false;
    }

    private void OnListClick(System.Object sender, System.EventArgs e) 
    {
      // Any click closes the drop-down, and the choice is read after DropDownControl returns.
      editorService.CloseDropDown();      
    }

    private void OnListKeyDown(object sender, KeyEventArgs args) 
    {
      if (args.KeyCode == Keys.Return) 
      {
        OnListClick(sender, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Intializes the text of the combo box when selection changes.
    /// </summary>
    private void OnSelectionChanged(Object sender, EventArgs e)
    {
      // The Add New entry and the no-selection state (-1) have no stored connection string to
      // show.
      if (this.SelectedIndex != this.addNewConnectionIndex && this.SelectedIndex != -1)
      {
        this.Text = BdpConnectionManager.ConnectionStrings[this.SelectedIndex].ToString();
      }
    }

    /// <summary>
    /// Gets an integer that represents the selected connection.
    /// </summary>
    public int GetSelectedConnectionIndex() 
    {
      // When the user adds a new connection, the editor's index for it is used instead of the Add
      // New entry's index.
      if ((AddNewSelected()) && (newConnectionIndex != -1)) 
      {
        return newConnectionIndex;
      }
      return this.SelectedIndex;
    }

    public int OldConnectionIndex 
    {
      get 
      {
        return oldConnectionIndex;
      }
    }
  }

  /// <summary>
  /// Modakl Connection string editor that reuses functionality
  /// of BdpConnectionEditor.
  /// </summary>
  public class BdpConnectionStringEditor : UITypeEditor 
  {
    /// <summary>
    /// Edits happen only for BdpConnection instances. In every other case, and when nothing
    /// changes, the incoming value is returned untouched.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, 
      IServiceProvider provider, object value) 
    {
      if (context != null && context.Instance != null 
        && context.Instance is BdpConnection) 
      {
        try 
        {
          IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
          if (editorService != null)
          {
            // Here - call the ComponentChanging prior to making any
            // changes to the property. We'll call ComponentChanged in the 
            // case where the connection properties have changed.
            if (context.OnComponentChanging())
            {
              BdpConnection conn = context.Instance as BdpConnection;
              ConnectionsListBox lbConnections = new ConnectionsListBox(provider, conn);
              // DropDownControl blocks until the drop-down closes, so the selection is read after
              // the user has finished.
              editorService.DropDownControl(lbConnections);
              int connIndex = lbConnections.GetSelectedConnectionIndex();
              // Choosing the same connection again, or ending with nothing selected, skips both
              // the assignment and the change notification.
              if (connIndex >= 0 && connIndex != lbConnections.OldConnectionIndex)
              {
                BdpConnectionManager.AssignConnectionProps(conn, connIndex);

                // Set the property value
                value = conn.ConnectionString;
                // The change is reported only after the connection's properties have been
                // reassigned.
                context.OnComponentChanged();
              }
            }
          }
        }
        catch (Exception e) 
        {
          DU.ShowError(provider, e.Message);
        }
      }
      return value;
    }

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
    {
      return UITypeEditorEditStyle.DropDown;
    }
  }

  /// <summary>
  /// Designer that offers a verb to open the connection editor.
  /// </summary>
  public class BdpConnectionDesigner : System.ComponentModel.Design.ComponentDesigner
  {
    private System.ComponentModel.Design.DesignerVerbCollection designerVerbs;

    public override System.ComponentModel.Design.DesignerVerbCollection Verbs
    {
      get 
      {
        // The verb collection is created once and then reused on every later read.
        if (designerVerbs == null)
        {
          designerVerbs = new System.ComponentModel.Design.DesignerVerbCollection();
          designerVerbs.Add(new System.ComponentModel.Design.DesignerVerb(RM.GetString("CED_DesignerVerb"), new EventHandler(this.OnConnectionEditor)));
        }
        return designerVerbs; 
      }
    }

    /// <summary>
    /// Handler for connection editor menu item, displays the BdpConnection
    /// editor to allow the developer to edit connection properties.  
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eventArgs"></param>
    protected void OnConnectionEditor(object sender, System.EventArgs eventArgs)
    {
      try
      {
        // The dialog works on the designed component itself, so changes made in it apply directly
        // to that component.
        BdpConnectionEditor editor = new BdpConnectionEditor(Component.Site, 
                                                             Component as BdpConnection);
        editor.ShowDialog();
      }
      catch (Exception e)
      {
        DU.ShowError(Component.Site, e.Message);
      }
    }
  }
}
