/*
 * Class references for the synonyms table and its row type. The pattern matches the other typed
 * table references: a shared instance per MetaClass and object-typed factories.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TSynonymsTable : DataTable {
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TSynonymsTable).TypeHandle;
    }
    
    /// <summary>
    /// jl holds the shared instance before TSynonymsTable's static constructor runs.
    /// </summary>
    static MetaClass() {
      jl = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TSynonymsTable ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      global::System.Object _result = new TSynonymsTable();
      return _result;
    }
  }
}

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TSynonymsRow : DataRow
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TSynonymsRow).TypeHandle;
    }
    
    static MetaClass() {
      jm = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TSynonymsRow ).TypeHandle );
    }
    
    /// <summary>
    /// Forwards the builder unchanged. Rows are only built from a DataRowBuilder, never without
    /// one, which matches how DataRow itself is constructed.
    /// </summary>
    public virtual object CreateInstance( DataRowBuilder Builder ) {
      global::System.Object _result = new TSynonymsRow( Builder );
      return _result;
    }
  }
}
}
