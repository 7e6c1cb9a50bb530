/*
 * Declares the contract for a SQL writer. Its abstract methods are named for CREATE, ALTER and
 * DROP generation and for identifier quoting, alongside a set of capability queries. Subclasses
 * implement every protected Get and Is method, and the public properties only forward to them, so
 * callers read capabilities through properties while the behaviour stays in the subclass. Context
 * is the only property with a setter. The object helpers at the end pass their work to
 * TObjectHelper, and the static constructor makes sure DBXMetaDataWriter is initialised first.
 */
using ZaldeTix;
using ZaldeTix.Units;
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace ZaldeTix
{
  [TUnitName("ZaldeTix.DBXMetaDataWriter")]
  public abstract partial class TDBXMetaDataWriter
  {
    /// <summary>
    /// The constructor does no work of its own.
    /// </summary>
    public TDBXMetaDataWriter()
    {
    }

    public abstract void Open();

    /// <summary>
    /// The Make methods take a caller-supplied StringBuilder instead of returning a string. Item is
    /// a single row and Parts is a table, and MakeSqlDrop takes no Parts.
    /// </summary>
    public abstract void MakeSqlCreate(StringBuilder Buffer, TDBXRowStorage Item, TDBXTableStorage Parts);

    public abstract void MakeSqlAlter(StringBuilder Buffer, TDBXRowStorage Item, TDBXTableStorage Parts);

    public abstract void MakeSqlDrop(StringBuilder Buffer, TDBXRowStorage Item);

    /// <summary>
    /// MakeSqlIdentifier also takes a buffer, whereas GetSqlQuotedIdentifier and
    /// GetSqlUnQuotedIdentifier return new strings and form a quote and unquote pair.
    /// </summary>
    public abstract void MakeSqlIdentifier(StringBuilder Buffer, string Identifier);

    public abstract bool CheckColumnSupported(TDBXRowStorage Column);

    public abstract string GetSqlQuotedIdentifier(string UnquotedIdentifier);

    public abstract string GetSqlUnQuotedIdentifier(string QuotedIdentifier);

    /// <summary>
    /// Context is the one read-write property. Both the getter and the setter go through the
    /// abstract GetContext and SetContext, so storing the context is left to the subclass.
    /// </summary>
    [Browsable(false)]
    public TDBXProviderContext Context
    {
      get
      {
        TDBXProviderContext @as = this.GetContext();
        return @as;
      }
      set
      {
        this.SetContext(value);
      }
    }

    /// <summary>
    /// This property is read-only because there is no SetMetaDataReader, so the subclass's
    /// GetMetaDataReader decides which reader is returned.
    /// </summary>
    [Browsable(false)]
    public TDBXMetaDataReader MetaDataReader
    {
      get
      {
        TDBXMetaDataReader @as = this.GetMetaDataReader();
        return @as;
      }
    }

    [Browsable(false)]
    public string SqlRenameTable
    {
      get
      {
        string @as = this.GetSqlRenameTable();
        return @as;
      }
    }

    [Browsable(false)]
    public string SqlAutoIncrementInserts
    {
      get
      {
        string @as = this.GetSqlAutoIncrementInserts();
        return @as;
      }
    }

    [Browsable(false)]
    public string SqlAutoIncrementKeyword
    {
      get
      {
        string @as = this.GetSqlAutoIncrementKeyword();
        return @as;
      }
    }

    [Browsable(false)]
    public string SqlKeyGeneratedIndexName
    {
      get
      {
        string @as = this.GetSqlKeyGeneratedIndexName();
        return @as;
      }
    }

    /// <summary>
    /// Returned as a plain int, so callers get whatever mask the subclass's GetAlterTableSupport
    /// produces.
    /// </summary>
    [Browsable(false)]
    public int AlterTableSupport
    {
      get
      {
        int @as = this.GetAlterTableSupport();
        return @as;
      }
    }

    /// <summary>
    /// Each bool capability property from here on maps one-to-one to an abstract Is method with the
    /// same stem.
    /// </summary>
    [Browsable(false)]
    public bool CatalogsSupported
    {
      get
      {
        bool @as = this.IsCatalogsSupported();
        return @as;
      }
    }

    [Browsable(false)]
    public bool SchemasSupported
    {
      get
      {
        bool @as = this.IsSchemasSupported();
        return @as;
      }
    }

    [Browsable(false)]
    public bool MultipleStatementsSupported
    {
      get
      {
        bool @as = this.IsMultipleStatementsSupported();
        return @as;
      }
    }

    [Browsable(false)]
    public bool IndexNamesGlobal
    {
      get
      {
        bool @as = this.IsIndexNamesGlobal();
        return @as;
      }
    }

    [Browsable(false)]
    public bool DescendingIndexConstraintsSupported
    {
      get
      {
        bool @as = this.IsDescendingIndexConstraintsSupported();
        return @as;
      }
    }

    [Browsable(false)]
    public bool SerializedIsolationSupported
    {
      get
      {
        bool @as = this.IsSerializedIsolationSupported();
        return @as;
      }
    }

    [Browsable(false)]
    public bool DDLTransactionsSupported
    {
      get
      {
        bool @as = this.IsDDLTransactionsSupported();
        return @as;
      }
    }

    [Browsable(false)]
    public bool Mixed_DDL_DML_Supported
    {
      get
      {
        bool @as = this.IsMixed_DDL_DML_Supported();
        return @as;
      }
    }

    /// <summary>
    /// These protected internal abstract members are the subclass hooks behind the public
    /// properties above, and any concrete writer must override every one of them.
    /// </summary>
    protected internal abstract void SetContext(TDBXProviderContext Context);

    protected internal abstract TDBXProviderContext GetContext();

    protected internal abstract TDBXMetaDataReader GetMetaDataReader();

    protected internal abstract string GetSqlRenameTable();

    protected internal abstract string GetSqlAutoIncrementInserts();

    protected internal abstract string GetSqlAutoIncrementKeyword();

    protected internal abstract string GetSqlKeyGeneratedIndexName();

    protected internal abstract int GetAlterTableSupport();

    protected internal abstract bool IsCatalogsSupported();

    protected internal abstract bool IsSchemasSupported();

    protected internal abstract bool IsMultipleStatementsSupported();

    protected internal abstract bool IsIndexNamesGlobal();

    protected internal abstract bool IsDescendingIndexConstraintsSupported();

    protected internal abstract bool IsSerializedIsolationSupported();

    protected internal abstract bool IsDDLTransactionsSupported();

    protected internal abstract bool IsMixed_DDL_DML_Supported();

    /// <summary>
    /// Free and the other instance helpers pass this to TObjectHelper and return its result
    /// directly.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof (ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference classType = TObjectHelper.ClassType((object) this);
      return classType;
    }

    /// <summary>
    /// The static helpers cast Self to ClassReference before handing the call to TObjectHelper.
    /// </summary>
    [TMethod(4U)]
    public static string ClassName(TDBXMetaDataWriter.ac Self)
    {
      string str = TObjectHelper.ClassName((ClassReference) Self);
      return str;
    }

    [TMethod(4U)]
    public static bool ClassNameIs(TDBXMetaDataWriter.ac Self, [In] string Name)
    {
      bool flag = TObjectHelper.ClassNameIs((ClassReference) Self, Name);
      return flag;
    }

    [TMethod(4U)]
    [return: TAliasType(typeof (ClassReference))]
    public static ClassReference ClassParent(TDBXMetaDataWriter.ac Self)
    {
      ClassReference naab = TObjectHelper.ClassParent((ClassReference) Self);
      return naab;
    }

    [TMethod(4U)]
    public static Type ClassInfo(TDBXMetaDataWriter.ac Self)
    {
      Type type = TObjectHelper.ClassInfo((ClassReference) Self);
      return type;
    }

    [TMethod(4U)]
    public static bool InheritsFrom(TDBXMetaDataWriter.ac Self, ClassReference AClass)
    {
      bool flag = TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
      return flag;
    }

    [TMethod(4U)]
    public static MemberInfo MethodAddress(TDBXMetaDataWriter.ac Self, [In] string AName)
    {
      MemberInfo memberInfo = TObjectHelper.MethodAddress((ClassReference) Self, AName);
      return memberInfo;
    }

    [TMethod(4U)]
    public static string MethodName(TDBXMetaDataWriter.ac Self, MemberInfo ACode)
    {
      string str = TObjectHelper.MethodName((ClassReference) Self, ACode);
      return str;
    }

    public object FieldAddress([In] string AName)
    {
      object obj = TObjectHelper.FieldAddress((object) this, AName);
      return obj;
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch((object) this, ref Message);
    }

    /// <summary>
    /// Makes DBXMetaDataWriter's static constructor run before this type is used, and a repeated
    /// call has no further effect.
    /// </summary>
    static TDBXMetaDataWriter()
    {
      RuntimeHelpers.RunClassConstructor(typeof (DBXMetaDataWriter).TypeHandle);
    }
  }
}
