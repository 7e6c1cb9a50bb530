/*
 * Class references for the schemas table and its row type. Each keeps a shared instance and
 * creates new objects through its target's constructor.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TSchemasTable : DataTable {
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TSchemasTable).TypeHandle;
    }
    
    /// <summary>
    /// jf is filled before TSchemasTable's static constructor is forced, so that constructor sees
    /// it set.
    /// </summary>
    static MetaClass() {
      jf = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TSchemasTable ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      global::System.Object _result = new TSchemasTable();
      return _result;
    }
  }
}

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TSchemasRow : DataRow
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TSchemasRow).TypeHandle;
    }
    
    static MetaClass() {
      jg = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TSchemasRow ).TypeHandle );
    }
    
    /// <summary>
    /// Row creation depends on the DataRowBuilder a DataTable provides. Without one no TSchemasRow
    /// can be built here.
    /// </summary>
    public virtual object CreateInstance( DataRowBuilder Builder ) {
      global::System.Object _result = new TSchemasRow( Builder );
      return _result;
    }
  }
}
}
