/*
 * Class reference for the ADO metadata provider. It derives from the base provider's MetaClass and
 * has three factories that match the provider's constructors.
 */
using System;
using System.Data.Common;
using System.Runtime.InteropServices;
using ZaldeTix;

namespace ZaldeTix
{
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoMetaDataProvider")]
public partial class TAdoMetaDataProvider : TDBXMetaDataProvider
{
  [ComVisibleAttribute(false)]
  [CLSCompliantAttribute(false)]
  public partial class MetaClass : TDBXMetaDataProvider.MetaClass { 
    public MetaClass() {
      FInstanceTypeHandle = typeof(TAdoMetaDataProvider).TypeHandle;
      // Reading TDBXMetaDataProvider.MetaClass.ic runs that class's static constructor first if
      // needed, so the parent is the shared base provider reference created there.
      FClassParent = TDBXMetaDataProvider.MetaClass.ic;
    }
    
    static MetaClass() {
      ja = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TAdoMetaDataProvider ).TypeHandle );
    }
    
    public virtual object CreateInstance() {
      object _result = new TAdoMetaDataProvider();
      return _result;
    }
    
    /// <summary>
    /// The full overload passes product name, version, parameter marker, whether the marker is part
    /// of parameter names, and an IDbConnection. A call with a single DbConnection resolves to the
    /// next overload instead.
    /// </summary>
    public virtual object CreateInstance( string DatabaseProductName, string DatabaseVersion, string ParameterMarker, Boolean MarkerIncludedInParameterName, System.Data.IDbConnection Connection ) {
      object _result = new TAdoMetaDataProvider( DatabaseProductName, DatabaseVersion, ParameterMarker, MarkerIncludedInParameterName, Connection );
      return _result;
    }
    
    public virtual object CreateInstance( DbConnection Connection ) {
      object _result = new TAdoMetaDataProvider( Connection );
      return _result;
    }
  }
}
}
