/*
 * Maps view metadata rows in a delegated table to typed string properties. Catalog, schema, view
 * name and definition sit at ordinals 0 to 3. They are read and written through protected virtual
 * accessors that call the base GetString and SetString. The parameterless constructor creates a
 * table named Views and gives it the views column set, while the other constructor wraps a
 * caller's table.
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
  public class TDBXViewsTableStorage : TDBXDelegateTableStorage
  {
    /// <summary>
    /// Base setup happens in the chained constructor, and Columns is assigned afterwards.
    /// </summary>
    public TDBXViewsTableStorage()
      : this((TDBXTableStorage) new TDataTableStorage(5, "Views"))
    {
      this.Columns = TDBXMetaDataCollectionColumns.CreateViewsColumns();
    }

    public TDBXViewsTableStorage(TDBXTableStorage Table)
      : base(Table)
    {
    }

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

    protected internal virtual string GetViewName()
    {
      string @as = this.GetString((short) 2);
      return @as;
    }

    protected internal virtual void SetViewName(string Value)
    {
      this.SetString((short) 2, Value);
    }

    /// <summary>
    /// Definition is stored at ordinal 3 as a plain string, the same way as the name columns.
    /// </summary>
    protected internal virtual string GetDefinition()
    {
      string @as = this.GetString((short) 3);
      return @as;
    }

    protected internal virtual void SetDefinition(string Value)
    {
      this.SetString((short) 3, Value);
    }

    /// <summary>
    /// All four properties are Browsable(false) and defer to the virtual accessors, so a subclass
    /// override takes effect through them.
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
    public string ViewName
    {
      get
      {
        string @as = this.GetViewName();
        return @as;
      }
      set
      {
        this.SetViewName(value);
      }
    }

    [Browsable(false)]
    public string Definition
    {
      get
      {
        string @as = this.GetDefinition();
        return @as;
      }
      set
      {
        this.SetDefinition(value);
      }
    }

    /// <summary>
    /// Runs DBXTypedTableStorage's static constructor before this type is first used.
    /// </summary>
    static TDBXViewsTableStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXTypedTableStorage).TypeHandle);
    }
  }
}
