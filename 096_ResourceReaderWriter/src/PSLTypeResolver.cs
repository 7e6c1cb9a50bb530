/*
 * Resolves assemblies and types for a type-resolution service from what the runtime can load, and
 * keeps no state between calls. Assembly lookups go through Assembly.Load. Type lookups try the
 * full name first, then the bare type name in every assembly already loaded.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
namespace ResourceReaderWriter
{
    // Summary:
    //     Resolves the type names of a ResX file, unqualified ones included, against the
    //     loaded assemblies.
    public class PSLTypeResolver : ITypeResolutionService
    {
        public PSLTypeResolver(ref string assemblyName)
        {
        }

        public Assembly GetAssembly(AssemblyName name)
        {
            return GetAssembly(name, false);
        }

        public Assembly GetAssembly(AssemblyName name, bool throwOnError)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch
            {
                if (throwOnError) throw;
                return null;
            }
        }

        public string GetPathOfAssembly(AssemblyName name)
        {
            Assembly a = GetAssembly(name);
            return a == null ? null : a.Location;
        }

        public Type GetType(string name)
        {
            return GetType(name, false, false);
        }

        public Type GetType(string name, bool throwOnError)
        {
            return GetType(name, throwOnError, false);
        }

        public Type GetType(string name, bool throwOnError, bool ignoreCase)
        {
            // throwOnError is false here so that a miss falls through to the search below; the
            // caller's flag decides only at the end.
            Type t = Type.GetType(name, false, ignoreCase);
            if (t == null)
            {
                // An unqualified name is looked up in every loaded assembly.
                string simple = name.Split(',')[0].Trim();
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = a.GetType(simple, false, ignoreCase);
                    if (t != null) break;
                }
            }
            if (t == null && throwOnError)
                throw new TypeLoadException(name);
            return t;
        }

        public void ReferenceAssembly(AssemblyName name)
        {
        }
    }
}
