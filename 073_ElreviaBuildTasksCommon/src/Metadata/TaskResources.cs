/*
 * Localizes metadata text per tool: CreateResourceManager fills a static map from task name to
 * resource string manager, ignoring case, and GetString resolves a key through the manager
 * registered for the given task. When no manager exists or no translation is found, the key itself
 * comes back.
 */
using System;
using System.Text;
using System.Resources;
using System.Collections.Generic;
using System.Reflection;

namespace Elrevia.Build.Tasks.Common.Metadata
{
    public static class TaskResources {
        static Dictionary<string, Elrevia.Globalization.ResourceStringManager> resources;

        static TaskResources() {
            resources = new Dictionary<string, Elrevia.Globalization.ResourceStringManager>(StringComparer.OrdinalIgnoreCase);
        }

        public static string GetString(TaskMetadata taskMetadata, string name) {
            if (taskMetadata == null) {
                return name;
            }
            Elrevia.Globalization.ResourceStringManager rm = null;
            if (resources.TryGetValue(taskMetadata.Name, out rm)) {
                return GetString(rm, name);
            }
            return name;
        }

        static private string GetString(Elrevia.Globalization.ResourceStringManager rm, string name) {
            if (rm == null) {
                return name;
            }

            try {
                if (name != null) {
                    string s = rm.GetString(name);
                    // An empty or missing translation falls back to the key, as does a lookup that
                    // throws.
                    if (s == null || "".Equals(s)) {
                        return name;
                    }
                    return s;
                }
                return "";
            } catch (Exception) {
                return name;
            }
        }

        public static Elrevia.Globalization.ResourceStringManager CreateResourceManager(System.Reflection.Assembly assembly, TaskMetadata taskMetadata) {
            AssemblyName asmName = new AssemblyName(assembly.FullName);
            // The base name is the assembly's simple name, a dot, the lowercased task name and
            // task, e.g. MyTasks and Compile give MyTasks.compiletask; registering a second
            // manager for the same task name throws ArgumentException.
            String resName = String.Format("{0}.{1}task", asmName.Name, taskMetadata.Name.ToLower());
            Elrevia.Globalization.ResourceStringManager p = new Elrevia.Globalization.ResourceStringManager(resName, assembly);
            resources.Add(taskMetadata.Name, p);
            return p;
        }
    }
}
