/*
 * Adapts task metadata deserialized from XML (the tool, its option groups, options, arguments,
 * value lists and input parameters) to the IToolMetadata family of interfaces, so that COM clients
 * can browse a tool's settings through ToolInfoManager. ToolInfoManager loads metadata from an
 * assembly file via MetadataManager and keeps one ToolMetadataInterop per tool name, ignoring
 * case. Each wrapper holds the TaskMetadata it came from and passes descriptive text through
 * TaskResources.GetString, which gives localized text when a resource manager is registered for
 * that tool and the raw text otherwise. Groups and their option lists are wrapped on first request
 * and cached, while an option's sub-options are wrapped as soon as the option is.
 */
#pragma warning disable 1591
namespace Elrevia.Build.Tasks.Common.Metadata {
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Wraps one allowed value of an argument; both descriptions are localized through the owning
  /// task's metadata, while the value and its enabled text are returned as stored.
  /// </summary>
  internal class ValueListInterop : IArgumentValueList {

    ValueList valueList;
    TaskMetadata taskMetadata;

    public ValueListInterop(ValueList valueList, TaskMetadata taskMetadata) {
      this.valueList = valueList;
      this.taskMetadata = taskMetadata;
    }

    public string Description() {
      return TaskResources.GetString(taskMetadata, valueList.Description);
    }

    public string LongDescription() {
      return TaskResources.GetString(taskMetadata, valueList.LongDescription);
    }

    public string EnabledText() {
      return valueList.EnabledText;
    }

    public string Value() {
      return valueList.Value;
    }
  }

  /// <summary>
  /// Exposes an option's argument definition; a stored zero in either limit is read as no bound on
  /// that side.
  /// </summary>
  internal class ArgumentInterop : IOptionArgument {

    Argument argument;
    TaskMetadata taskMetadata;

    public ArgumentInterop(Argument argument, TaskMetadata taskMetadata) {
      this.argument = argument;
      this.taskMetadata = taskMetadata;
    }

    public string Description() {
      return TaskResources.GetString(taskMetadata, argument.Description);
    }

    public string ValueSeparator() {
      return argument.ValueSeparator;
    }

    public string Separator() {
      return argument.Separator;
    }

    public bool AllowMerge() {
      return argument.AllowMerge;
    }

    /// <summary>
    /// A stored upper limit of 0 is reported as long.MaxValue, so limits of 0 and 0 give the full
    /// long range.
    /// </summary>
    public long UpperLimit() {
      if (argument.UpperLimit == 0) {
        return Convert.ToInt64(long.MaxValue);
      }
      return Convert.ToInt64(argument.UpperLimit);
    }

    /// <summary>
    /// Mirrors UpperLimit: a lower limit of 0 with an upper limit of 10 is reported as
    /// long.MinValue up to 10.
    /// </summary>
    public long LowerLimit() {
      if (argument.LowerLimit == 0) {
        return Convert.ToInt64(long.MinValue);
      }
      return Convert.ToInt64(argument.LowerLimit);
    }

    /// <summary>
    /// Builds a new wrapper array on every call, one entry per ValueList element in the same order;
    /// argument.ValueList must be set, since its Length is read first.
    /// </summary>
    public IArgumentValueList[] ValueList() {
      IArgumentValueList[] valueLists = new IArgumentValueList[argument.ValueList.Length];
      int i = 0;
      foreach (ValueList valueList in argument.ValueList) {
        valueLists[i] = new ValueListInterop(valueList, taskMetadata);
        i++;
      }
      return valueLists;
    }

    public int Type() {
      return (int)argument.Type;
    }

    /// <summary>
    /// The file filter is looked up as a resource key like the descriptions, so it can be localized
    /// per tool.
    /// </summary>
    public string FileFilter() {
      return TaskResources.GetString(taskMetadata, argument.FileFilter);
    }

    public bool ValueIsCData() {
      return argument.ValueIsCDATA;
    }
  }

  /// <summary>
  /// Wraps one task input parameter; the name is returned as stored and only the description is
  /// localized.
  /// </summary>
  internal class ParameterInterop : IToolParameter {
    TaskParameter param;
    TaskMetadata taskMetadata;

    public ParameterInterop(TaskParameter param, TaskMetadata taskMetadata) {
      this.taskMetadata = taskMetadata;
      this.param = param;
    }

    public string Name() {
      return param.Name;
    }

    public string Description() {
      return TaskResources.GetString(taskMetadata, param.Description);
    }

    public int Type() {
      return (int)param.Type;
    }
  }

  /// <summary>
  /// Wraps one option and its sub-options, which are built recursively in the constructor so
  /// ChildCount and GetChild answer from a fixed list.
  /// </summary>
  internal class OptionInterop : IToolOption {
    Option option;
    /// <summary>
    /// Assigned by the enclosing OptionInterop after it constructs this child; stays null for
    /// top-level options and for options returned by ToolMetadataInterop.GetOption.
    /// </summary>
    IToolOption parent;
    IOptionArgument argument;
    TaskMetadata taskMetadata;
    /// <summary>
    /// The raw, unlocalized Name of the group this option was created under; null when no group was
    /// passed.
    /// </summary>
    string groupName;
    bool hidden;
    string[] platforms;

    List<IToolOption> subOptions = new List<IToolOption>();

    public OptionInterop(Option option, OptionGroup group, TaskMetadata taskMetadata) {
      this.option = option;
      this.taskMetadata = taskMetadata;

      if (group != null) {
        groupName = group.Name;
      }

      // hidden starts false, so this copies the option's own flag; a hidden parent does not hide
      // its children, each of which reads its own Hidden value.
      hidden |= option.Hidden;

      // Children share this option's group and metadata; parent is set only after the child's
      // constructor returns.
      if (option.Option1 != null) {
        foreach (Option item in option.Option1) {
          OptionInterop child = new OptionInterop(item, group, taskMetadata);
          child.parent = this;
          subOptions.Add(child);
        }
      }

      if (option.Argument != null) {
        argument = new ArgumentInterop(option.Argument, taskMetadata);
      }
      if (option.Platform != null) {
        // Platform values become enum names by reflection; if the type cannot be resolved the
        // array keeps one slot per platform but every slot stays null, and Enum.GetName also gives
        // null for a value without a name.
        Type t = Type.GetType("Elrevia.Build.Tasks.Common.Metadata.Platform");
        platforms = new string[option.Platform.Length];
        if (t != null) {
          for (int i = 0; i < option.Platform.Length; i++) {
            platforms[i] = Enum.GetName(t, option.Platform[i]);
          }
        }
      }
    }

    /// <summary>
    /// The name carries the task's property prefix, e.g. prefix Foo and option Debug give FooDebug.
    /// </summary>
    public string Name() {
      return taskMetadata.PropertyPrefix + option.Name;
    }
    public string LongDescription() {
      return TaskResources.GetString(taskMetadata, option.LongDescription);
    }
    public string Description() {
      return TaskResources.GetString(taskMetadata, option.Description);
    }
    public string EnabledText() {
      return option.EnabledText;
    }
    public string DisabledText() {
      return option.DisabledText;
    }
    public bool ArgumentRequired() {
      return option.ArgumentRequired;
    }
    public string DefaultValue() {
      return option.DefaultValue;
    }
    public string[] Platforms() {
      return platforms;
    }
    public bool ExcludeFromDefaultSave() {
      return option.ExcludeFromDefaultSave;
    }
    public bool LocalPreventMerge() {
      return option.LocalPreventMerge;
    }
    public IOptionArgument Argument() {
      return argument;
    }
    public IToolOption Parent() {
      return parent;
    }
    public int ChildCount() {
      return subOptions.Count;
    }
    /// <summary>
    /// Throws ArgumentOutOfRangeException for an index outside 0 to ChildCount minus 1.
    /// </summary>
    public IToolOption GetChild(int index) {
      return subOptions[index];
    }
    public string GroupName() {
      return groupName;
    }
    public bool Hidden() {
      return hidden;
    }
  }

  /// <summary>
  /// Wraps one option group; unlike OptionInterop its Name is looked up through TaskResources, and
  /// its options and nested groups are created on first request.
  /// </summary>
  internal class OptionGroupInterop : IOptionGroup {
    OptionGroup group;
    List<OptionInterop> options;
    List<OptionGroupInterop> groups;
    TaskMetadata metadata;
    IOptionGroup parent;
    string[] platforms;

    public OptionGroupInterop(OptionGroup group, IOptionGroup parent, TaskMetadata metadata) {
      this.group = group;
      this.metadata = metadata;
      this.parent = parent;
      if (group.Platform != null) {
        Type t = Type.GetType("Elrevia.Build.Tasks.Common.Metadata.Platform");
        platforms = new string[group.Platform.Length];
        if (t != null) {
          for (int i = 0; i < group.Platform.Length; i++) {
            platforms[i] = Enum.GetName(t, group.Platform[i]);
          }
        }
      }
    }

    public string Name() {
      return TaskResources.GetString(metadata, group.Name);
    }
    public string Description() {
      return TaskResources.GetString(metadata, group.Description);
    }
    public int PageIndex() {
      return group.PageIndex;
    }
    public string[] Platforms() {
      return platforms;
    }
    public bool Hidden() {
      return group.Hidden;
    }
    public string HelpKeyword() {
      return group.HelpKeyword;
    }
    public IOptionGroup Parent() {
      return parent;
    }
    /// <summary>
    /// Wrappers are created once and cached, but each call returns a new array over them; each
    /// option receives this group, so its GroupName is the group's raw name. An absent Option array
    /// gives an empty array, not null.
    /// </summary>
    public IToolOption[] Options() {
      if (options == null) {
        options = new List<OptionInterop>();
        if (group.Option != null) {
          for (int i = 0; i < group.Option.Length; i++) {
            options.Add(new OptionInterop(group.Option[i], group, metadata));
          }
        }
      }
      return options.ToArray();
    }
    /// <summary>
    /// Nested groups get this wrapper as parent, so callers can walk up the tree through Parent.
    /// </summary>
    public IOptionGroup[] Groups() {

      if (groups == null) {
        groups = new List<OptionGroupInterop>();
        if (group.OptionGroup1 != null) {
          for (int i = 0; i < group.OptionGroup1.Length; i++) {
            groups.Add(new OptionGroupInterop(group.OptionGroup1[i], this, metadata));
          }
        }
      }
      return groups.ToArray();
    }
  }

  /// <summary>
  /// Top-level wrapper for one tool; GetGroups and GetOptions validate the metadata when they first
  /// build their lists and throw an Exception carrying the validation message if it fails, leaving
  /// the list unbuilt for the next call.
  /// </summary>
  internal class ToolMetadataInterop : IToolMetadata {
    TaskMetadata metadata;
    List<IToolOption> options;
    List<IOptionGroup> groups;
    string[] platforms;

    public ToolMetadataInterop(TaskMetadata metadata) {
      this.metadata = metadata;
      if (metadata.Platform != null) {
        Type t = Type.GetType("Elrevia.Build.Tasks.Common.Metadata.Platform");
        platforms = new string[metadata.Platform.Length];
        if (t != null) {
          for (int i = 0; i < metadata.Platform.Length; i++) {
            platforms[i] = Enum.GetName(t, metadata.Platform[i]);
          }
        }
      }
    }

    public int PageIndex() {
      return metadata.PageIndex;
    }

    public IOptionGroup[] GetGroups() {
      if (groups == null) {
        string message = null;
        if (!TaskMetadata.Validate(metadata, out message)) {
          throw new Exception(message);
        }
        groups = new List<IOptionGroup>();
        // With no groups the first call returns null, but groups is already an empty list, so
        // later calls return an empty array and skip validation.
        if (metadata.OptionGroup == null) {
          return null;
        }

        for (int i = 0; i < metadata.OptionGroup.Length; i++) {
          groups.Add(new OptionGroupInterop(metadata.OptionGroup[i], null, metadata));
        }
      }
      return groups.ToArray();
    }

    public IToolOption[] GetOptions() {
      if (options == null) {
        string message = null;
        if (!TaskMetadata.Validate(metadata, out message)) {
          throw new Exception(message);
        }
        options = new List<IToolOption>();
        // Top-level options are wrapped without a group, so their GroupName is null.
        if (metadata.Option != null) {
          foreach (Option item in metadata.Option) {
            options.Add(new OptionInterop(item, null, metadata));
          }
        }
      }
      return options.ToArray();
    }

    /// <summary>
    /// Returns null when the tool declares no inputs; otherwise one new wrapper per input, in
    /// order.
    /// </summary>
    public IToolParameter[] GetParameters() {
      if (metadata.Inputs == null) {
        return null;
      }
      IToolParameter[] parameters = new IToolParameter[metadata.Inputs.Length];
      int i = 0;
      foreach (TaskParameter item in metadata.Inputs) {
        parameters[i] = new ParameterInterop(item, metadata);
        i++;
      }
      return parameters;
    }

    /// <summary>
    /// The prefix is stripped if present and then put back, so with prefix Foo both Debug and
    /// FooDebug are looked up as FooDebug. Each call returns a new wrapper with no group or parent,
    /// or null when the metadata has no such option.
    /// </summary>
    public IToolOption GetOption(string name) {
      if (name.StartsWith(PropertyPrefix())) {
        name = name.Substring(PropertyPrefix().Length);
      }
      Option option = metadata.GetOption(PropertyPrefix() + name);
      if (option == null) {
        return null;
      }
      return new OptionInterop(option, null, metadata);
    }

    public string Name() {
      return metadata.Name;
    }

    public string Description() {
      return TaskResources.GetString(metadata, metadata.Description);
    }

    public string[] Platforms() {
      return platforms;
    }

    public string PropertyPrefix() {
      return metadata.PropertyPrefix;
    }

    public string[] FileExtensions() {
      return metadata.FileExtension;
    }
    /// <summary>
    /// Same mapping as GetParameters but without its null check, so metadata.Inputs must be set.
    /// </summary>
    public IToolParameter[] Inputs() {
      IToolParameter[] parameters = new IToolParameter[metadata.Inputs.Length];
      int i = 0;
      foreach (TaskParameter item in metadata.Inputs) {
        parameters[i] = new ParameterInterop(item, metadata);
        i++;
      }
      return parameters;
    }
  }

  /// <summary>
  /// COM-creatable entry point that loads tool metadata from an assembly file and keeps the
  /// wrappers for lookup by tool name.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("9351FD3F-51D5-452E-9D27-BEBE3B1A4676")]
  public class ToolInfoManager : IToolInfoManager {

    /// <summary>
    /// Keyed by TaskMetadata.Name, ignoring case; loading a second tool with the same name makes
    /// Dictionary.Add throw ArgumentException.
    /// </summary>
    Dictionary<string, IToolMetadata> metadatas;

    public ToolInfoManager() {
      metadatas = new Dictionary<string, IToolMetadata>(StringComparer.OrdinalIgnoreCase);
    }
    /// <summary>
    /// The assembly is loaded from the given path with Assembly.LoadFile; MetadataManager also
    /// caches the metadata and registers a resource manager for it, so its texts can be localized.
    /// </summary>
    public IToolMetadata LoadFromResource(string assemblyFilename, string resourceName) {
      IToolMetadata result = null;
      TaskMetadata metadata = MetadataManager.LoadFromResource(System.Reflection.Assembly.LoadFile(assemblyFilename), resourceName);
      if (metadata != null) {
        result = new ToolMetadataInterop(metadata);
        metadatas.Add(metadata.Name, result);
      }
      return result;
    }

    /// <summary>
    /// Metadata synthesized from the task type's public properties is not cached in MetadataManager
    /// and gets no resource manager here.
    /// </summary>
    public IToolMetadata LoadFromAssembly(string assemblyFilename, string taskClassname) {
      IToolMetadata result = null;
      TaskMetadata metadata = MetadataManager.LoadFromAssembly(System.Reflection.Assembly.LoadFile(assemblyFilename), taskClassname);
      if (metadata != null) {
        result = new ToolMetadataInterop(metadata);
        metadatas.Add(metadata.Name, result);
      }
      return result;
    }
    /// <summary>
    /// Returns null for a tool not loaded through this instance.
    /// </summary>
    public IToolMetadata GetMetadata(string toolKey) {
      IToolMetadata result = null;
      metadatas.TryGetValue(toolKey, out result);
      return result;
    }
  }
}
