using System.Windows.Forms;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// The stored procedure page the table viewer hosts (in no file; written from its caller,
    /// TableViewer): the procedure's parameters on its connection, as the connection's metadata
    /// loader lists them (name, mode, type, precision ...), one grid row each.
    /// </summary>
    public class StoredProcControl : UserControl
    {
        private DataGridView grid = new DataGridView();

        public StoredProcControl(ConnWrapper connection, string schemaName, string procedureName)
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            Controls.Add(grid);
            ShowProcedure(connection, schemaName, procedureName);
        }

        public void ShowProcedure(ConnWrapper connection, string schemaName, string procedureName)
        {
            grid.DataSource = connection.getProcedureParams(schemaName, procedureName);
        }
    }
}
