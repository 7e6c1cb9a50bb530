/*
 * Gives typed string access to synonym metadata held in a delegated table. Each public property
 * calls a protected virtual getter or setter. That accessor reads or writes a fixed column ordinal
 * through the base GetString and SetString, so a subclass can override access for one column. The
 * parameterless constructor builds its own table named Synonyms and installs the synonym column
 * definitions, while the other constructor wraps a table the caller supplies.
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
  public class TDBXSynonymsTableStorage : TDBXDelegateTableStorage
  {
    /// <summary>
    /// Chains to the wrapping constructor first, so the base is set up around the new table before
    /// Columns is assigned.
    /// </summary>
    public TDBXSynonymsTableStorage()
      : this((TDBXTableStorage) new TDataTableStorage(6, "Synonyms"))
    {
      this.Columns = TDBXMetaDataCollectionColumns.CreateSynonymsColumns();
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one does not assign Columns.
    /// </summary>
    public TDBXSynonymsTableStorage(TDBXTableStorage Table)
      : base(Table)
    {
    }

    /// <summary>
    /// Ordinals 0 to 2 hold CatalogName, SchemaName and SynonymName. The ordinal in each getter and
    /// setter pair is the only link between a property and its column, so the two must use the same
    /// number.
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

    protected internal virtual string GetSynonymName()
    {
      string @as = this.GetString((short) 2);
      return @as;
    }

    protected internal virtual void SetSynonymName(string Value)
    {
      this.SetString((short) 2, Value);
    }

    /// <summary>
    /// Ordinals 3 to 5 hold TableCatalogName, TableSchemaName and TableName, kept separate from the
    /// CatalogName and SchemaName at ordinals 0 and 1.
    /// </summary>
    protected internal virtual string GetTableCatalogName()
    {
      string @as = this.GetString((short) 3);
      return @as;
    }

    protected internal virtual void SetTableCatalogName(string Value)
    {
      this.SetString((short) 3, Value);
    }

    protected internal virtual string GetTableSchemaName()
    {
      string @as = this.GetString((short) 4);
      return @as;
    }

    protected internal virtual void SetTableSchemaName(string Value)
    {
      this.SetString((short) 4, Value);
    }

    protected internal virtual string GetTableName()
    {
      string @as = this.GetString((short) 5);
      return @as;
    }

    protected internal virtual void SetTableName(string Value)
    {
      this.SetString((short) 5, Value);
    }

    /// <summary>
    /// Browsable(false) hides these properties from designers. Each one goes through its virtual
    /// accessor, so an override of GetCatalogName or SetCatalogName also changes what this property
    /// does.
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
    public string SynonymName
    {
      get
      {
        string @as = this.GetSynonymName();
        return @as;
      }
      set
      {
        this.SetSynonymName(value);
      }
    }

    [Browsable(false)]
    public string TableCatalogName
    {
      get
      {
        string @as = this.GetTableCatalogName();
        return @as;
      }
      set
      {
        this.SetTableCatalogName(value);
      }
    }

    [Browsable(false)]
    public string TableSchemaName
    {
      get
      {
        string @as = this.GetTableSchemaName();
        return @as;
      }
      set
      {
        this.SetTableSchemaName(value);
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

    /// <summary>
    /// Makes DBXTypedTableStorage's static constructor run before this type is used.
    /// </summary>
    static TDBXSynonymsTableStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXTypedTableStorage).TypeHandle);
    }
  }
}
