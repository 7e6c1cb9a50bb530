/*
 * Class references for the metadata provider, table, foreign key, index, SQL execution and column
 * types. Each nested MetaClass stores its target's runtime type handle, creates one shared
 * instance of itself in its static constructor, then forces the target type's own static
 * constructor, and exposes CreateInstance overloads that mirror the target's constructors and
 * return object. The provider, table, key and index references derive from ClassReference and set
 * no parent. The column references derive from TDBXMetaDataColumn.az and also set FClassParent
 * from TDBXMetaDataColumn.az.hm.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXMetaDataProvider : IDisposable {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      /// <summary>
      /// Runs for every MetaClass created, including the shared one built in the static
      /// constructor, and fixes which type this reference creates.
      /// </summary>
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXMetaDataProvider).TypeHandle;
      }
      
      /// <summary>
      /// Reading ic from elsewhere triggers this constructor first, so any reader sees this
      /// instance. TAdoMetaDataProvider's reference relies on that when it takes ic as its
      /// FClassParent.
      /// </summary>
      static MetaClass() {
        ic = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXMetaDataProvider ).TypeHandle );
      }
      
      /// <summary>
      /// Parameterless factory. The provider comes back typed as object, so a caller needs a cast
      /// to use it as a provider.
      /// </summary>
      public virtual object CreateInstance() {
        return new TDBXMetaDataProvider();
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXMetaDataTable : IDisposable {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXMetaDataTable).TypeHandle;
      }
      
      /// <summary>
      /// Same order as the provider reference: ie is assigned first, then the table type's static
      /// constructor is forced.
      /// </summary>
      static MetaClass() {
        ie = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXMetaDataTable ).TypeHandle );
      }
      
      public virtual object CreateInstance() {
        return new TDBXMetaDataTable();
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXMetaDataForeignKey : IDisposable {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXMetaDataForeignKey).TypeHandle;
      }
      
      static MetaClass() {
        ia = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXMetaDataForeignKey ).TypeHandle );
      }
      
      public virtual object CreateInstance() {
        return new TDBXMetaDataForeignKey();
      }
      
      /// <summary>
      /// References is cloned so the key receives its own array. If a caller passes an existing
      /// array, say {"ID", "PARENT_ID"}, and later overwrites an element, the array the key
      /// received still holds the old strings. A shallow clone is enough because strings are
      /// immutable. A null array skips the clone and is passed on as null. A call with no trailing
      /// arguments gets an empty array from params.
      /// </summary>
      public virtual object CreateInstance( [In] string InForeignTableName, [In] string InPrimaryTableName, [In] string InForeignKeyName, params string[] References ) {
        if( References != null )
          References = ( string[] )References.Clone();
        return new TDBXMetaDataForeignKey( InForeignTableName, InPrimaryTableName, InForeignKeyName, References );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXMetaDataIndex : IDisposable {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXMetaDataIndex).TypeHandle;
      }
      
      static MetaClass() {
        // ib is set before TDBXMetaDataIndex is initialized, the same order every reference in
        // this group uses.
        ib = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXMetaDataIndex ).TypeHandle );
      }
      
      public virtual object CreateInstance() {
        return new TDBXMetaDataIndex();
      }
      
      /// <summary>
      /// Columns gets the same clone-on-entry treatment as the foreign key references. The copy
      /// keeps the caller's column order, and null is passed through unchanged.
      /// </summary>
      public virtual object CreateInstance( [In] string InTableName, [In] string InIndexName, params string[] Columns ) {
        if( Columns != null )
          Columns = ( string[] )Columns.Clone();
        return new TDBXMetaDataIndex( InTableName, InIndexName, Columns );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXSqlExecution 
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXSqlExecution).TypeHandle;
      }
      
      static MetaClass() {
        id = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXSqlExecution ).TypeHandle );
      }
      
      /// <summary>
      /// The only factory here needs a TDBXMetaDataWriter. There is no parameterless overload, so a
      /// writer must exist before this reference can create an instance. The writer is forwarded
      /// without any check, null included.
      /// </summary>
      public virtual object CreateInstance( TDBXMetaDataWriter Writer ) {
        return new TDBXSqlExecution( Writer );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXSingleColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      /// <summary>
      /// Column references set FClassParent after the type handle. Reading TDBXMetaDataColumn.az.hm
      /// runs az's type initialization first if it has not happened yet.
      /// </summary>
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXSingleColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      /// <summary>
      /// Stores the shared instance in ih, then forces TDBXSingleColumn's static constructor.
      /// </summary>
      static MetaClass() {
        ih = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXSingleColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Fixed-width column: only the name is needed, and it is passed on unchanged.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXSingleColumn( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUInt64Column : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      /// <summary>
      /// Same two-step setup as the other column references: the type handle first, then the
      /// parent.
      /// </summary>
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUInt64Column).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        im = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUInt64Column ).TypeHandle );
      }
      
      /// <summary>
      /// Name-only factory. None of the integer column references take a size.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXUInt64Column( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUInt8Column : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUInt8Column).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        // io is assigned before TDBXUInt8Column is initialized, as in every column reference here.
        io = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUInt8Column ).TypeHandle );
      }
      
      /// <summary>
      /// Forwards only the name. The column's width follows from the type, not from an argument.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXUInt8Column( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXObjectColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXObjectColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        ig = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXObjectColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Object column: name-only, like the numeric and temporal columns.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXObjectColumn( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUnicodeCharColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUnicodeCharColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        ip = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUnicodeCharColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Sized columns take a precision next to the name. No range check happens here, so zero,
      /// negative or very large values all reach the TDBXUnicodeCharColumn constructor as given.
      /// </summary>
      public virtual object CreateInstance( string Name, int InPrecision ) {
        return new TDBXUnicodeCharColumn( Name, InPrecision );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUnicodeVarCharColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUnicodeVarCharColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        ir = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUnicodeVarCharColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Same name-plus-precision shape as the char column. For example, ("TITLE", 80) is forwarded
      /// exactly as received.
      /// </summary>
      public virtual object CreateInstance( string InName, int InPrecision ) {
        return new TDBXUnicodeVarCharColumn( InName, InPrecision );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXVarBinaryColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXVarBinaryColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        it = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXVarBinaryColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Binary sized column. The precision is forwarded without conversion or validation, like the
      /// character columns.
      /// </summary>
      public virtual object CreateInstance( string InName, int InPrecision ) {
        return new TDBXVarBinaryColumn( InName, InPrecision );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXWideVarCharColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXWideVarCharColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        iu = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXWideVarCharColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Wide varchar follows the sized-column pattern. The argument name Name differs from InName
      /// only in spelling, not in handling.
      /// </summary>
      public virtual object CreateInstance( string Name, int InPrecision ) {
        return new TDBXWideVarCharColumn( Name, InPrecision );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUnicodeLongColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUnicodeLongColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        iq = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUnicodeLongColumn ).TypeHandle );
      }
      
      /// <summary>
      /// The long Unicode column takes only a name, unlike the sized char and varchar columns
      /// above.
      /// </summary>
      public virtual object CreateInstance( string Name ) {
        return new TDBXUnicodeLongColumn( Name );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXTimeColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXTimeColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        ii = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXTimeColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Time column: name-only factory.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXTimeColumn( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXTimestampColumn : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXTimestampColumn).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        ij = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXTimestampColumn ).TypeHandle );
      }
      
      /// <summary>
      /// Timestamp column: name-only factory, like the time column.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXTimestampColumn( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUInt16Column : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUInt16Column).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        ik = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUInt16Column ).TypeHandle );
      }
      
      /// <summary>
      /// Name-only, like the other unsigned integer columns.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXUInt16Column( InName );
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
  public partial class TDBXUInt32Column : TDBXMetaDataColumn
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : TDBXMetaDataColumn.az { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXUInt32Column).TypeHandle;
        FClassParent = TDBXMetaDataColumn.az.hm;
      }
      
      static MetaClass() {
        il = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXUInt32Column ).TypeHandle );
      }
      
      /// <summary>
      /// Name-only. It closes the set of unsigned integer column references, which run from 8 to 64
      /// bits.
      /// </summary>
      public virtual object CreateInstance( string InName ) {
        return new TDBXUInt32Column( InName );
      }
    }
  }

}
