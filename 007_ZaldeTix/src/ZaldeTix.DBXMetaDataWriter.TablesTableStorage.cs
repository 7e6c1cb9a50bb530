/*
 * Wraps a delegated table as typed table-metadata rows with four string columns. Properties route
 * through protected virtual accessors to ordinals 0 to 3, using the base GetString and SetString.
 * The parameterless constructor makes a table named Tables and assigns the tables column set,
 * while the other constructor wraps a supplied table as it is.
 */
using ZaldeTix;
using ZaldeTix.Units;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

namespace ZaldeTix
{
  [TUnitName("ZaldeTix.DBXTypedTableStorage")]
  public class TDBXTablesTableStorage : TDBXDelegateTableStorage
  {
    /// <summary>
    /// Runs the wrapping constructor before assigning Columns from CreateTablesColumns.
    /// </summary>
    public TDBXTablesTableStorage()
      : this((TDBXTableStorage) new TDataTableStorage(4, "Tables"))
    {
      this.Columns = TDBXMetaDataCollectionColumns.CreateTablesColumns();
    }

    public TDBXTablesTableStorage(TDBXTableStorage Table)
      : base(Table)
    {
    }

    /// <summary>
    /// The ordinal order is catalog 0, schema 1, table name 2 and table type 3.
    /// </summary>
    protected internal virtual string GetCatalogName()
    {
      string @as = this.GetString((short) 0);
      return @as;
    }

    protected internal virtual void SetCatalogName(string Value)
    {
      this.SetString((short) 0, Value);
    }

    protected internal virtual string GetSchemaName()
    {
      string @as = this.GetString((short) 1);
      return @as;
    }

    protected internal virtual void SetSchemaName(string Value)
    {
      this.SetString((short) 1, Value);
    }

    protected internal virtual string GetTableName()
    {
      string @as = this.GetString((short) 2);
      return @as;
    }

    protected internal virtual void SetTableName(string Value)
    {
      this.SetString((short) 2, Value);
    }

    protected internal virtual string GetTableType()
    {
      string @as = this.GetString((short) 3);
      return @as;
    }

    protected internal virtual void SetTableType(string Value)
    {
      this.SetString((short) 3, Value);
    }

    /// <summary>
    /// Each property defers to its virtual accessor, so an override in a subclass also applies
    /// here.
    /// </summary>
    [Browsable(false)]
    public string CatalogName
    {
      get
      {
        string @as = this.GetCatalogName();
        return @as;
      }
      set
      {
        this.SetCatalogName(value);
      }
    }

    [Browsable(false)]
    public string SchemaName
    {
      get
      {
        string @as = this.GetSchemaName();
        return @as;
      }
      set
      {
        this.SetSchemaName(value);
      }
    }

    [Browsable(false)]
    public string TableName
    {
      get
      {
        string @as = this.GetTableName();
        return @as;
      }
      set
      {
        this.SetTableName(value);
      }
    }

    [Browsable(false)]
    public string TableType
    {
      get
      {
        string @as = this.GetTableType();
        return @as;
      }
      set
      {
        this.SetTableType(value);
      }
    }

    /// <summary>
    /// Makes sure DBXTypedTableStorage's static constructor has run first.
    /// </summary>
    static TDBXTablesTableStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXTypedTableStorage).TypeHandle);
    }
  }
}
