using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Elrevia.Studio.Host {
    /// <summary>
    /// Resolves type and assembly names that the runtime cannot find by itself. A type mapping
    /// file (TypeMappings.xml beside the settings file) names the assembly that holds a type:
    /// &lt;TypeMappings&gt;&lt;Type Name="..." Assembly="..."/&gt;&lt;/TypeMappings&gt;. Assemblies added as
    /// dynamic (by name prefix or by instance) are searched among those already loaded.
    /// </summary>
    public class TypeResolver {
        private static TypeResolver defaultResolver;
        private Hashtable typeMappings = new Hashtable();
        private ArrayList dynamicPrefixes = new ArrayList();
        private Hashtable dynamicTypes = new Hashtable();

        public TypeResolver(string mappingFile) {
            if (mappingFile == null || !File.Exists(mappingFile))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(mappingFile);
            foreach (XmlElement node in doc.GetElementsByTagName("Type"))
                typeMappings[node.GetAttribute("Name")] = node.GetAttribute("Assembly");
        }

        public static TypeResolver DefaultResolver {
            get { return defaultResolver; }
            set { defaultResolver = value; }
        }

        public void AddDynamicAssembly(string assemblyPrefix) {
            dynamicPrefixes.Add(assemblyPrefix);
        }

        public void AddDynamicTypes(Assembly assembly, params Type[] types) {
            foreach (Type t in types)
                dynamicTypes[t.FullName] = assembly;
        }

        /// <summary>
        /// The assembly that holds the named type, or null.
        /// </summary>
        public Assembly ResolveType(string typeName) {
            Assembly assembly = (Assembly)dynamicTypes[typeName];
            if (assembly != null)
                return assembly;
            string assemblyName = (string)typeMappings[typeName];
            if (assemblyName != null)
                return ResolveAssembly(assemblyName);
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
                if (IsDynamic(loaded.GetName().Name) && loaded.GetType(typeName, false) != null)
                    return loaded;
            return null;
        }

        /// <summary>
        /// A loaded assembly with the given full or simple name, else one loaded by that name.
        /// </summary>
        public Assembly ResolveAssembly(string assemblyName) {
            string simpleName = new AssemblyName(assemblyName).Name;
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
                if (loaded.FullName == assemblyName || loaded.GetName().Name == simpleName)
                    return loaded;
            if (!IsDynamic(simpleName) && !typeMappings.ContainsValue(assemblyName))
                return null;
            try {
                return Assembly.Load(assemblyName);
            } catch (IOException) {
                return null;
            }
        }

        private bool IsDynamic(string simpleName) {
            foreach (string prefix in dynamicPrefixes)
                if (simpleName.StartsWith(prefix))
                    return true;
            return false;
        }

        /// <summary>
        /// The types of an assembly; when some of them cannot be loaded, those that can.
        /// </summary>
        public static Type[] GetAssemblyTypes(Assembly assembly) {
            try {
                return assembly.GetTypes();
            } catch (ReflectionTypeLoadException e) {
                ArrayList types = new ArrayList();
                foreach (Type t in e.Types)
                    if (t != null)
                        types.Add(t);
                return (Type[])types.ToArray(typeof(Type));
            }
        }
    }
}
