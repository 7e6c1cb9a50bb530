/*
 * Class references for the catalog table and its row type. Each nested MetaClass records its
 * target's runtime type handle, keeps one shared instance created in its static constructor, and
 * builds new tables or rows on request.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TCatalogsTable : DataTable {
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TCatalogsTable).TypeHandle;
    }
    
    /// <summary>
    /// The shared instance is stored in jd before TCatalogsTable's static constructor is forced, so
    /// code in that constructor already finds it assigned.
    /// </summary>
    static MetaClass() {
      jd = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TCatalogsTable ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      global::System.Object _result = new TCatalogsTable();
      return _result;
    }
  }
}

[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
public partial class TCatalogsRow : DataRow
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : Elrevia.Delphi.ClassReference { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TCatalogsRow).TypeHandle;
    }
    
    static MetaClass() {
      je = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TCatalogsRow ).TypeHandle );
    }
    
    /// <summary>
    /// A DataRowBuilder is required because DataRow has no public parameterless constructor. A
    /// DataTable supplies the builder when it creates rows, and this factory forwards it unchanged.
    /// </summary>
    public virtual object CreateInstance( DataRowBuilder Builder ) {
      global::System.Object _result = new TCatalogsRow( Builder );
      return _result;
    }
  }
}
}
