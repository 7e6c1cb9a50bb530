using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

using Elrevia.Build.Tasks.Common.Metadata;

namespace Elrevia.Build.Tasks.Common
{
  public class ToolTaskManager
  {
    /// <summary>
    /// Tool names are matched without regard to case, so "Cl" and "cl" are the same key.
    /// </summary>
    static Dictionary<string, TaskFactory> factories = new Dictionary<string, TaskFactory>(StringComparer.OrdinalIgnoreCase);

    static bool loaded = false;

    /// <summary>
    /// Registers the factory with the static list.
    /// </summary>
    /// <param name="factory">The factory that will be added</param>
    public static void RegisterFactory(TaskFactory factory)
    {
      // Dictionary.Add throws on a duplicate name. When two plugin factories report the same Name,
      // Load fails partway through and loaded stays false.
      factories.Add(factory.Name, factory);
    }

    public static TaskFactory UnregisterFactory(string name)
    {
        TaskFactory existing = null;
        if (factories.TryGetValue(name, out existing))
        {
            factories.Remove(name);
        }
        return existing;
    }

    /// <summary>
    /// Creates a task from the registered factories.  Looks up the tool by name.
    /// </summary>
    /// <param name="name">A string name of the tool to create a task for</param>
    /// <returns>The instance of the task that is created.</returns>
    public static BaseTask CreateTask(string name)
    {
        TaskFactory factory = GetTaskFactory(name);
        if (factory == null)
            return null;
        return factory.CreateTask();
    }

    public static BaseTask CreateTaskFor(string filename)
    {
      TaskFactory factory = GetTaskFactoryFor(filename);
      if (factory == null)
        return null;
      return factory.CreateTask();
    }

    private static TaskFactory GetTaskFactoryFor(string filename)
    {
      Load();
      string extension = Path.GetExtension(filename);

      // The result depends on dictionary enumeration order. When several tools claim the same
      // extension, whichever is met first wins.
      foreach (KeyValuePair<string, TaskFactory> pair in factories)
      {
        TaskFactory factory = pair.Value;
        // Reading Metadata parses every factory's XML the first time it is needed.
        TaskMetadata metadata = factory.Metadata;
        if (metadata != null && metadata.FileExtension != null)
        {
          for (int i = 0; i < metadata.FileExtension.Length; i++)
          {
            if (Path.GetExtension(filename).Equals(metadata.FileExtension[i], StringComparison.OrdinalIgnoreCase))
            {
              return factory;
            }
          }
        }
      }
      return null;
    }

    private static TaskFactory GetTaskFactory(string name)
    {
      Load();
      TaskFactory task = null;
      factories.TryGetValue(name, out task);
      return task;
    }

    public static TaskMetadata GetMetadata(string name)
    {
      Load();
      TaskFactory factory = null;
      factories.TryGetValue(name, out factory);
      if (factory == null)
        return null;
      return factory.Metadata;
    }

    private static void Load()
    {
      if (loaded)
        return;

      // Plugins are looked for only in the bin folder under the QUAVABEX environment variable.
      string[] dlls = Directory.GetFiles(Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin"), @"Elrevia.Build.Tasks.*.dll");
      foreach (string dll in dlls)
      {
        Assembly assembly = Assembly.LoadFrom(dll);
        Type[] types = assembly.GetTypes();
        foreach (Type type in types)
        {
          if (type.IsClass && type.IsPublic && !type.IsAbstract && type.IsSubclassOf(typeof(TaskFactory)))
          {
            System.Reflection.ConstructorInfo c = type.GetConstructor(System.Type.EmptyTypes);
            // A class with no parameterless constructor makes GetConstructor return null, and the
            // class is then skipped.
            if (c == null)
              continue;
            TaskFactory task = c.Invoke(null) as TaskFactory;
            RegisterFactory(task);
          }
        }
      }

      // This is set only after every plugin has loaded. When loading fails, the next call scans
      // the folder again.
      loaded = true;
    }
  }
}
