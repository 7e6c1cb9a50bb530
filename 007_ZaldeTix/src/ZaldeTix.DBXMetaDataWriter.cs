/*
 * Provides typed access to schema metadata rows, with the catalog name at ordinal 0 and the schema
 * name at ordinal 1. Each value is reached through a property, then a protected virtual accessor,
 * then the base GetString or SetString. The parameterless constructor creates a table named
 * Schemas and assigns the schemas column set.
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
  public class TDBXSchemasTableStorage : TDBXDelegateTableStorage
  {
    /// <summary>
    /// Chains to the wrapping constructor, then sets Columns.
    /// </summary>
    public TDBXSchemasTableStorage()
      : this((TDBXTableStorage) new TDataTableStorage(3, "Schemas"))
    {
      this.Columns = TDBXMetaDataCollectionColumns.CreateSchemasColumns();
    }

    public TDBXSchemasTableStorage(TDBXTableStorage Table)
      : base(Table)
    {
    }

    /// <summary>
    /// This accessor is virtual, so a subclass can change how ordinal 0 is read without touching
    /// the property.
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

    /// <summary>
    /// Runs DBXTypedTableStorage's static constructor first.
    /// </summary>
    static TDBXSchemasTableStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXTypedTableStorage).TypeHandle);
    }
  }
}
