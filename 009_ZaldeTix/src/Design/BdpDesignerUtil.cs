namespace ZaldeTix.Design
{
  using System;
  using System.Windows.Forms;
  using System.Data;
  using ZaldeTix.Common;
  using ZaldeTix.Provider;

  /// <summary>
  /// BdpDesignerUtil.
  /// </summary>
  public class BdpDesignerUtil
  {
    private BdpDesignerUtil()
    {
    }

    /// <summary>
    /// Shows the connection editor for a new BdpConnection and returns that connection. If the
    /// dialog is cancelled it throws BdpCreateConnectionCancelled instead of returning null.
    /// </summary>
    public static BdpConnection CreateNewConnection(IServiceProvider serviceProvider, bool doOpen)
    {
      BdpConnection bdpConn = new BdpConnection();
      BdpConnectionEditor connectionEditor = new BdpConnectionEditor(serviceProvider, bdpConn);

      if (connectionEditor.ShowDialog() == DialogResult.OK)
      {
        // When doOpen is true, a failure to open the connection propagates to the caller.
        if (doOpen)
          OpenConnection(serviceProvider, bdpConn);
      }
      else
      {
        // the dialog has been cancelled, bubble up this to the caller
        throw new BdpCreateConnectionCancelled();
      }

      return bdpConn;
    }

    /// <summary>
    /// Opens the connection to the database
    /// </summary>
    /// <param name="serviceProvider">Service provider of the caller</param>
    /// <param name="connection">the connection you want to open</param>
    /// <returns>true if connection was opened, false if already opened</returns>
    public static bool OpenConnection(IServiceProvider serviceProvider, IDbConnection connection)
    {
      if (connection.State != ConnectionState.Open)
      {
        // The wait cursor is set before Open and restored in finally, so a failed Open still puts
        // the cursor back.
        Cursor.Current = Cursors.WaitCursor;
        try
        {
          connection.Open();
          return true;
        }
        finally
        {
          Cursor.Current = Cursors.Default;
        }
      } 
      // It was already open
      return false;
    }

    public static bool HasGoodConnection(BdpCommand command)
    {
      // The connection must exist and be in the Open state. A connection that is merely connecting
      // or executing counts as not good.
      return (command.Connection != null && command.Connection.State == ConnectionState.Open);
    }
  }
}
