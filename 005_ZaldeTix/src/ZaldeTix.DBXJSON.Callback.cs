/*
 * Base for callbacks that take and return either a JSON value or a plain object, with subclasses
 * supplying both Execute overloads. Lifetime is counted by hand: AddRef raises FFRefCount and
 * Release lowers it, calling Free once the count reaches zero or below. The write-only
 * ConnectionHandler, DsServer and Ordinal properties and the read-only ConnectionLost property
 * each forward to a protected virtual hook whose default does nothing or returns false, so
 * subclasses choose which settings to act on. Class-level helpers forward to TObjectHelper, and
 * the static constructor runs the DBXJSON unit's initialization first.
 */
using ZaldeTix;
using Elrevia.Delphi;
namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXJSON")]
  public abstract partial class TDBXCallback
  {
    /// <summary>
    /// Starts at zero on construction; each AddRef and Release changes it by one.
    /// </summary>
    internal int FFRefCount = new int();
    
    /// <summary>
    /// Byte constants declared alongside the Execute overloads; nothing in this class reads them.
    /// </summary>
    public const byte ArgJson = 1;
    public const byte ArgObject = 2;
    public abstract TJSONValue Execute([System.Runtime.InteropServices.In]TJSONValue Arg);

    /// <summary>
    /// Subclasses implement both overloads, since each is abstract.
    /// </summary>
    public abstract object Execute(object Arg);

    public virtual int AddRef()
    {
      int Result = new int();
      // With no prior AddRef the count becomes 1 here, and a single Release brings it back to 0.
      FFRefCount = FFRefCount + 1;
      Result = FFRefCount;
      return Result;
    }

    public virtual int Release()
    {
      int Result = new int();
      FFRefCount = FFRefCount - 1;
      Result = FFRefCount;
      // Frees at zero or below, so a Release without a matching AddRef also frees; the returned
      // count can then be 0 or negative.
      if (Result <= 0)
      {
        Free();
      }
      return Result;
    }

    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TDBXCallback.dk Self)
    {
      // Self is cast to ClassReference before TObjectHelper resolves the name.
      return TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TDBXCallback.dk Self, [System.Runtime.InteropServices.In]string Name)
    {
      return TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public static Elrevia.Delphi.ClassReference ClassParent(TDBXCallback.dk Self)
    {
      return TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TDBXCallback.dk Self)
    {
      return TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TDBXCallback.dk Self, Elrevia.Delphi.ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TDBXCallback.dk Self, [System.Runtime.InteropServices.In]string AName)
    {
      return TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
    }

    [Elrevia.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TDBXCallback.dk Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Empty default; the ConnectionHandler setter ends here unless a subclass overrides it.
    /// </summary>
    protected internal virtual void SetConnectionHandler([System.Runtime.InteropServices.In]object ConnectionHandler)
    {
    }

    protected internal virtual void SetDsServer([System.Runtime.InteropServices.In]object DsServer)
    {
    }

    protected internal virtual void SetOrdinal([System.Runtime.InteropServices.In]int Ordinal)
    {
    }

    /// <summary>
    /// Default reports false, so ConnectionLost reads false unless overridden.
    /// </summary>
    protected internal virtual bool IsConnectionLost()
    {
      return new bool();
    }

    /// <summary>
    /// Has a setter only; the value is passed to the hook and not stored by this class.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public object ConnectionHandler
    {
      [param: System.Runtime.InteropServices.In]
      set
      {
        this.SetConnectionHandler(value);
      }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public object DsServer
    {
      [param: System.Runtime.InteropServices.In]
      set
      {
        this.SetDsServer(value);
      }
    }

    /// <summary>
    /// Setting Ordinal only calls SetOrdinal; reading it is not possible.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(false)]
    public int Ordinal
    {
      [param: System.Runtime.InteropServices.In]
      set
      {
        this.SetOrdinal(value);
      }
    }

    [System.ComponentModel.BrowsableAttribute(false)]
    public bool ConnectionLost
    {
      get
      {
        return this.IsConnectionLost();
      }
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }
    static TDBXCallback()
    {
      // Runs the DBXJSON unit's class constructor before this type is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXJSON).TypeHandle);
    }
    /// <summary>
    /// Leaves FFRefCount at zero; callers call AddRef to take the first reference.
    /// </summary>
    public TDBXCallback()
    {
    }
  }
}
