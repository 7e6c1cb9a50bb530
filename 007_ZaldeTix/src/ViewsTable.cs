/*
 * Class references for the views table and its row type. Each MetaClass keeps a shared instance
 * and returns new objects typed as object.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TViewsTable : DataTable {
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TViewsTable).TypeHandle;
    }
    
    /// <summary>
    /// jj gets the shared instance first. Only then is TViewsTable's static constructor forced.
    /// </summary>
    static MetaClass() {
      jj = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TViewsTable ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      global::System.Object _result = new TViewsTable();
      return _result;
    }
  }
}

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TViewsRow : DataRow
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TViewsRow).TypeHandle;
    }
    
    static MetaClass() {
      jk = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TViewsRow ).TypeHandle );
    }
    
    /// <summary>
    /// Like every row reference here, it builds a TViewsRow only from a supplied DataRowBuilder.
    /// </summary>
    public virtual object CreateInstance( DataRowBuilder Builder ) {
      global::System.Object _result = new TViewsRow( Builder );
      return _result;
    }
  }
}
}
