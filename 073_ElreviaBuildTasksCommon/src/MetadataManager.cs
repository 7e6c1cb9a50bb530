/*
 * Loads TaskMetadata for build tasks and keeps it in a static cache keyed by tool name, ignoring
 * case. Metadata either comes from an XML resource embedded in the task's assembly, which is
 * deserialized, cached and given a resource manager for localized text, or is synthesized from a
 * task type's public properties without being cached. GetMetadata reads the cache and, when given
 * an assembly, first scans its public BaseTask types to load missing metadata before looking
 * again.
 */
namespace Elrevia.Build.Tasks.Common {
    using System;
    using Elrevia.Build.Tasks.Common.Metadata;
    using System.Reflection;
    using System.IO;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public static class MetadataManager {
        static Dictionary<string, TaskMetadata> metadatas;
        static MetadataManager() {
            metadatas = new Dictionary<string, TaskMetadata>(StringComparer.OrdinalIgnoreCase);
        }

        public static TaskMetadata LoadFromResource(Assembly assembly, string resourceName) {
            TaskMetadata metadata = null;
            AssemblyName anName = new AssemblyName(assembly.FullName);
            // A missing resource raises an Exception formatted from the strNoResource string with
            // the resource and assembly names.
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null) {
                throw new Exception(String.Format(GlobalResources.GetString("strNoResource"), resourceName, assembly.FullName));
            }
            try {
                XmlSerializer ser = new XmlSerializer(typeof(TaskMetadata));
                metadata = (TaskMetadata)ser.Deserialize(stream);
                // Registration precedes the resource manager, so a tool name already cached throws
                // ArgumentException here and no second manager is created; the finally block still
                // closes the stream.
                AddMetadata(metadata);

                Elrevia.Build.Tasks.Common.Metadata.TaskResources.CreateResourceManager(assembly, metadata);
            } finally {
                stream.Close();
            }
            return metadata;
        }

        public static TaskMetadata LoadFromResource(System.Type type) {

            // Only BaseTask subclasses with a public static MetadataLocation field qualify,
            // anything else gives null; the field's value is prefixed with the assembly's simple
            // name, e.g. MyTasks and Compile.xml give MyTasks.Compile.xml.
            if (type.IsSubclassOf(typeof(BaseTask))) {
                FieldInfo fi = type.GetField("MetadataLocation");

                if (fi != null && fi.IsStatic) {
                    string resourceName = (string)fi.GetValue(null);
                    Assembly assembly = Assembly.GetAssembly(type);

                    AssemblyName anName = new AssemblyName(assembly.FullName);
                    resourceName = String.Format("{0}.{1}", anName.Name, resourceName);

                    return LoadFromResource(assembly, resourceName);
                }
            }
            return null;
        }

        public static TaskMetadata LoadFromAssembly(Assembly assembly, String taskTypeName) {
            Type type = assembly.GetType(taskTypeName);
            if (type == null) {
                throw new Exception(String.Format(GlobalResources.GetString("strTypeNotFound"), taskTypeName, assembly.GetName().FullName));
            }
            if (!type.IsSubclassOf(typeof(Microsoft.Build.Utilities.Task))) {
                throw new Exception(String.Format(GlobalResources.GetString("strNotATask"), taskTypeName));
            }
            // DeclaredOnly limits this to public instance properties declared on the task type
            // itself, leaving out inherited ones.
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);

            // The result has one group, named by the strParameters string, holding one name-only
            // Option per property.
            TaskMetadata metadata = new TaskMetadata();
            metadata.Name = type.Name;
            metadata.OptionGroup = new OptionGroup[1];
            metadata.OptionGroup[0] = new OptionGroup();
            metadata.OptionGroup[0].Name = GlobalResources.GetString("strParameters");
            List<Option> options = new List<Option>();
            Option o;
            foreach (PropertyInfo info in properties) {
                o = new Option();
                o.Name = info.Name;
                options.Add(o);
            }
            metadata.OptionGroup[0].Option = options.ToArray();
            return metadata;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a name already present, compared without
        /// case.
        /// </summary>
        public static void AddMetadata(TaskMetadata metadata) {
            metadatas.Add(metadata.Name, metadata);
        }

        public static TaskMetadata GetMetadata(string toolName) {
            TaskMetadata metadata = null;
            metadatas.TryGetValue(toolName, out metadata);
            return metadata;
        }

        public static TaskMetadata GetMetadata(string toolName, Assembly assembly) {
            TaskMetadata metadata = GetMetadata(toolName);
            // If not found, load the metadata resources of the public task types
            // in the assembly.
            if (metadata == null && assembly != null) {
                Type[] types = assembly.GetTypes();
                foreach (Type type in types) {
                    if (type.IsClass
                        && type.IsPublic
                        && type.IsSubclassOf(typeof(BaseTask))) {
                        FieldInfo fi = type.GetField("MetadataLocation");
                        if (fi != null && fi.IsStatic) {
                            string resourceName = (string)fi.GetValue(null);
                            AssemblyName anName = new AssemblyName(assembly.FullName);
                            // Unlike the single-type overload, this lowercases the resource name.
                            // Every matching task is loaded; a tool already in the cache makes
                            // AddMetadata throw, and that task is skipped.
                            resourceName = String.Format("{0}.{1}", anName.Name, resourceName.ToLower());
                            try {
                                LoadFromResource(assembly, resourceName);
                            } catch (ArgumentException) {
                            }
                        }
                    }
                }
                // Looks up the cache again after the scan; the result stays null if no loaded task
                // has this name. A missing resource throws a plain Exception, which is not caught
                // and ends the scan.
                metadata = GetMetadata(toolName);
            }

            return metadata;
        }

    }
}
