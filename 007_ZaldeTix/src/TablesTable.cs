/*
 * Class references for the tables table and its row type. The table and row references keep shared
 * instances in jh and ji.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TTablesTable : DataTable {
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TTablesTable).TypeHandle;
    }
    
    /// <summary>
    /// jh is assigned before TTablesTable is initialized, so code in its static constructor finds
    /// the reference already present.
    /// </summary>
    static MetaClass() {
      jh = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TTablesTable ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      global::System.Object _result = new TTablesTable();
      return _result;
    }
  }
}

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TTablesRow : DataRow
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TTablesRow).TypeHandle;
    }
    
    static MetaClass() {
      ji = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TTablesRow ).TypeHandle );
    }
    
    /// <summary>
    /// Takes the DataRowBuilder a DataTable supplies when it creates rows and passes it to
    /// TTablesRow unchanged.
    /// </summary>
    public virtual object CreateInstance( DataRowBuilder Builder ) {
      global::System.Object _result = new TTablesRow( Builder );
      return _result;
    }
  }
}
}
