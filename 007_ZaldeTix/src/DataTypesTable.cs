/*
 * Class references for the data types table and its row type. The shared instances sit in jb and
 * jc, and the factories return new instances typed as object.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TDataTypesTable : DataTable {
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    /// <summary>
    /// Runs for the shared instance too, and fixes which type this reference creates.
    /// </summary>
    public MetaClass() {
      FInstanceTypeHandle = typeof(TDataTypesTable).TypeHandle;
    }
    
    /// <summary>
    /// Assigns jb first, then forces TDataTypesTable's static constructor, which therefore runs
    /// with jb already set.
    /// </summary>
    static MetaClass() {
      jb = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDataTypesTable ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      global::System.Object _result = new TDataTypesTable();
      return _result;
    }
  }
}

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TDataTypesRow : DataRow
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TDataTypesRow).TypeHandle;
    }
    
    static MetaClass() {
      jc = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDataTypesRow ).TypeHandle );
    }
    
    /// <summary>
    /// Needs the DataRowBuilder that a DataTable supplies during row creation. The builder is
    /// forwarded to TDataTypesRow as is.
    /// </summary>
    public virtual object CreateInstance( DataRowBuilder Builder ) {
      global::System.Object _result = new TDataTypesRow( Builder );
      return _result;
    }
  }
}
}
