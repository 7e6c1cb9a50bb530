/*
 * Pairs a data adapter with one DataTable it fills, and keeps a display label built once from the
 * table name and the adapter's designer site name.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.TypeMappings
{
	public partial class AdapterInfoItem
  {
    public IDataAdapter Adapter;
    public string DisplayName;
    public DataTable Table;

    public AdapterInfoItem(IDataAdapter adapter, DataTable table)
    {
      this.Adapter = adapter;
      this.Table = table;
      // Computed only here, so later changes to Adapter, Table or their names are not reflected.
      // For example, table Orders with adapter site sqlDataAdapter1 gives "Orders
      // (sqlDataAdapter1)".
      this.DisplayName = TableName + " (" + AdapterName + ")";
    }
    
    public string TableName
    {
    	get { return Table.TableName; }
    }

    /// <summary>
    /// The adapter's name in the designer, as its designer names it (its site's name).
    /// </summary>
    public string AdapterName
    {
      // Requires the adapter to be an IComponent that has a site; otherwise the cast or the Site
      // access throws.
      get { return ((IComponent)Adapter).Site.Name; }
    }
	}
}
