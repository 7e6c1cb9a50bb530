namespace ZaldeTix.Provider
{
  using System;
  using System.Data;
  using System.Windows.Forms;
  using ZaldeTix.Common;

  /// <summary>
  /// The dialog an update error is reconciled in: the error, the row as edited beside the
  /// server's row, and what to do with the row's data and the update; the choice is written back
  /// into the event arguments, which the adapter then applies.
  /// </summary>
  public class ReconcileErrorForm : Form
  {
    private BdpUpdateErrorEventArgs m_args;
    private Label messageLabel = new Label();
    private DataGridView rowGrid = new DataGridView();
    private ComboBox dataCombo = new ComboBox();
    private ComboBox processCombo = new ComboBox();
    private Button okButton = new Button();

    public ReconcileErrorForm(BdpUpdateErrorEventArgs e)
    {
      m_args = e;
      Text = "Reconcile Error";
      messageLabel.Text = e.Message;
      messageLabel.Dock = DockStyle.Top;
      rowGrid.Dock = DockStyle.Fill;
      rowGrid.ReadOnly = true;
      rowGrid.DataSource = RowValues();
      dataCombo.DropDownStyle = processCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      dataCombo.Dock = processCombo.Dock = okButton.Dock = DockStyle.Bottom;
      dataCombo.Items.AddRange(new object[] { BdpOnErrorData.AcceptServerValues, BdpOnErrorData.RestoreData, BdpOnErrorData.KeepChanges });
      processCombo.Items.AddRange(new object[] { BdpOnErrorProcess.RaiseException, BdpOnErrorProcess.RetryWithKey,
        BdpOnErrorProcess.AcceptDataChanges, BdpOnErrorProcess.OnExceptionProcess, BdpOnErrorProcess.Skip });
      dataCombo.SelectedItem = e.OnErrorData;
      processCombo.SelectedItem = e.OnErrorProcess;
      okButton.Text = "OK";
      okButton.DialogResult = DialogResult.OK;
      okButton.Click += new EventHandler(OnOk);
      AcceptButton = okButton;
      Controls.AddRange(new Control[] { rowGrid, messageLabel, dataCombo, processCombo, okButton });
    }

    /// <summary>One line a column: its name, the value as edited and the server's value.</summary>
    private DataTable RowValues()
    {
      DataTable values = new DataTable("Row");
      values.Columns.Add("Column");
      values.Columns.Add("Modified", typeof(object));
      values.Columns.Add("Server", typeof(object));
      DataRow server = m_args.ServerTable != null && m_args.ServerTable.Rows.Count > 0 ? m_args.ServerTable.Rows[0] : null;
      if (m_args.Row != null)
        foreach (DataColumn column in m_args.Row.Table.Columns)
          values.Rows.Add(column.ColumnName,
            m_args.Row.RowState == DataRowState.Deleted ? null : m_args.Row[column],
            server != null && server.Table.Columns.Contains(column.ColumnName) ? server[column.ColumnName] : null);
      return values;
    }

    private void OnOk(object sender, EventArgs e)
    {
      m_args.OnErrorData = (BdpOnErrorData)dataCombo.SelectedItem;
      m_args.OnErrorProcess = (BdpOnErrorProcess)processCombo.SelectedItem;
    }
  }
}
