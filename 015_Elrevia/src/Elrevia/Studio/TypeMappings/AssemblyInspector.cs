/*
 * Lists the DataSet classes in an assembly file without loading that assembly into the host's
 * domain. AssemblyInspector creates a separate AppDomain and a worker inside it. Calls go through
 * the worker's proxy and come back as type-name strings. Unload drops the whole domain together
 * with whatever it loaded.
 */
using System;
using System.Reflection;
using System.Collections;

namespace Elrevia.Studio.TypeMappings {
  internal class AssemblyInspectorWorker : MarshalByRefObject
  {
    public string[] GetAssemblyDataSetClasses( string fileName )
    {
      string[] dataSetClasses;

      // Any failure, whether loading the file or enumerating its types, is swallowed and yields an
      // empty array.
      try
      {
        Assembly assembly = Assembly.LoadFrom( fileName );

        ArrayList types = new ArrayList();

        foreach( Type type in assembly.GetTypes() )
          if( DataDesignerUtil.IsDataSetClass( type ) )
            types.Add( type.ToString() );

        dataSetClasses = (string[])types.ToArray( typeof( string ) );
      }
      catch
      {
        dataSetClasses = new string[0];
      }

      return dataSetClasses;
    }
  }

  internal sealed class AssemblyInspector : IDisposable
  {
    private AppDomain appDomain;

    private AssemblyInspectorWorker worker;
    
    public AssemblyInspector()
    {
      appDomain = AppDomain.CreateDomain( "AssemblyInspector Domain" );

      Type type = typeof( AssemblyInspectorWorker );

      // Creates the worker inside the new domain; because the worker is a MarshalByRefObject, what
      // comes back is a proxy to it.
      worker = (AssemblyInspectorWorker)appDomain.CreateInstanceAndUnwrap( type.Assembly.GetName().FullName, type.FullName );
    }

    public string[] GetAssemblyDataSetClasses( string fileName )
    {
      return worker.GetAssemblyDataSetClasses( fileName );
    }

    void IDisposable.Dispose()
    {
      this.Unload();
    }

    public void Unload()
    {
      // The null check makes repeated calls harmless. After unloading, GetAssemblyDataSetClasses
      // must not be called, because the worker is gone.
      if( worker != null )
      {
        worker = null;
        AppDomain.Unload( appDomain );
        appDomain = null;
      }
    }
  }
}
