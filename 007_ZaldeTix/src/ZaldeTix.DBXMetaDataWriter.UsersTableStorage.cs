/*
 * Typed access to a users metadata table whose only mapped column, ordinal 0, holds the user name.
 * The property reaches that column through a virtual accessor pair. The parameterless constructor
 * builds a table named Users with the users column set.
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
  public class TDBXUsersTableStorage : TDBXDelegateTableStorage
  {
    /// <summary>
    /// Columns is assigned only after chaining to the wrapping constructor.
    /// </summary>
    public TDBXUsersTableStorage()
      : this((TDBXTableStorage) new TDataTableStorage(20, "Users"))
    {
      this.Columns = TDBXMetaDataCollectionColumns.CreateUsersColumns();
    }

    public TDBXUsersTableStorage(TDBXTableStorage Table)
      : base(Table)
    {
    }

    protected internal virtual string GetUserName()
    {
      string @as = this.GetString((short) 0);
      return @as;
    }

    protected internal virtual void SetUserName(string Value)
    {
      this.SetString((short) 0, Value);
    }

    [Browsable(false)]
    public string UserName
    {
      get
      {
        string @as = this.GetUserName();
        return @as;
      }
      set
      {
        this.SetUserName(value);
      }
    }

    static TDBXUsersTableStorage()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXTypedTableStorage).TypeHandle);
    }
  }
}
