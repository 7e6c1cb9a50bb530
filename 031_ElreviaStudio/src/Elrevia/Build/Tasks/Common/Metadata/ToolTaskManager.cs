/*
 * Exposes build-task metadata (options, option arguments, value lists and input parameters) to COM
 * callers through wrapper classes that implement COM-visible interfaces.
 * ToolInfoManager.GetMetadata looks up a TaskMetadata by name and wraps it in ToolMetadataInterop.
 * ToolMetadataInterop builds OptionInterop trees, and those trees wrap arguments and their value
 * lists in turn. Every wrapper keeps the same TaskMetadata and passes it to
 * TaskResources.GetString. That call localizes description keys from the resources of the assembly
 * that defines the task's factory. TaskResources keeps one static ResourceStringManager per task
 * name, created on the first lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Elrevia.Globalization;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Common.Metadata
{
    /// <summary>
    /// Adapts one ValueList entry to IArgumentValueList: both description texts go through
    /// TaskResources for localization, while EnabledText and Value are returned as stored.
    /// </summary>
    internal class ValueListInterop : IArgumentValueList
    {
        ValueList mValue;
        TaskMetadata m_metadata;

        public ValueListInterop(ValueList valueList, TaskMetadata taskMetadata)
        {
            mValue = valueList;
            m_metadata = taskMetadata;
        }

        public string Description()
        {
            return TaskResources.GetString(m_metadata, mValue.Description);
        }

        public string LongDescription()
        {
            return TaskResources.GetString(m_metadata, mValue.LongDescription);
        }

        public string EnabledText()
        {
            return mValue.EnabledText;
        }

        public string Value()
        {
            return mValue.Value;
        }
    }

    /// <summary>
    /// Adapts an option's Argument to IOptionArgument, turning unset limits into the full Int32
    /// range and exposing the argument type as an int.
    /// </summary>
    internal class ArgumentInterop : IOptionArgument
    {
        Argument mArgument;
        TaskMetadata m_taskMetadata;

        public ArgumentInterop(Argument argument, TaskMetadata taskMetadata)
        {
            mArgument = argument;
            m_taskMetadata = taskMetadata;
        }

        public string Description()
        {
            return TaskResources.GetString(m_taskMetadata, mArgument.Description);
        }

        public string ValueSeparator()
        {
            return mArgument.ValueSeparator;
        }

        public bool AllowMerge()
        {
            return mArgument.AllowMerge;
        }

        public int UpperLimit()
        {
            // An unset bound becomes int.MaxValue, so callers can compare without a null check;
            // otherwise the stored value goes through Convert.ToInt32, which throws if it cannot
            // be converted to an Int32.
            if (mArgument.UpperLimit == null)
                return int.MaxValue;
            return Convert.ToInt32(mArgument.UpperLimit);
        }

        public int LowerLimit()
        {
            // Mirrors UpperLimit: an unset lower bound yields int.MinValue.
            if (mArgument.LowerLimit == null)
                return int.MinValue;
            return Convert.ToInt32(mArgument.LowerLimit);
        }

        public IArgumentValueList[] ValueList()
        {
            // Each call allocates a fresh array of new wrappers, one per stored ValueList and in
            // the same order; nothing is cached.
            IArgumentValueList[] lists = new IArgumentValueList[mArgument.ValueList.Length];
            int index = 0;
            foreach (ValueList value in mArgument.ValueList)
            {
                lists[index] = new ValueListInterop(value, m_taskMetadata);
                index++;
            }
            return lists;
        }

        public int Type()
        {
            // The enum is cast to its underlying integer so it crosses the COM boundary as a plain
            // int.
            return (int)mArgument.Type;
        }

        public string FileFilter()
        {
            return TaskResources.GetString(m_taskMetadata, mArgument.FileFilter);
        }
    }

    /// <summary>
    /// Adapts a TaskParameter to IToolParameter; only the description is localized.
    /// </summary>
    internal class ParameterInterop : IToolParameter
    {
        TaskParameter mParameter;
        TaskMetadata m_asmData;

        public ParameterInterop(TaskParameter param, TaskMetadata taskMetadata)
        {
            m_asmData = taskMetadata;
            mParameter = param;
        }

        public string Name()
        {
            return mParameter.Name;
        }

        public string Description()
        {
            return TaskResources.GetString(m_asmData, mParameter.Description);
        }

        public int Type()
        {
            return (int)mParameter.Type;
        }
    }

    /// <summary>
    /// Wraps an Option as a node of an IToolOption tree; the constructor recursively wraps every
    /// entry of Option1, so the whole subtree exists as soon as the top-level wrapper is created.
    /// </summary>
    internal class OptionInterop : IToolOption
    {
        Option mOption;
        IToolOption mParent;
        List<IToolOption> mChildren = new List<IToolOption>();
        IOptionArgument mArgument;
        TaskMetadata m_asmData;

        public OptionInterop(Option option, TaskMetadata taskMetadata)
        {
            mOption = option;
            m_asmData = taskMetadata;
            if (option.Option1 != null)
            {
                foreach (var child in option.Option1)
                {
                    var interopChildren = new OptionInterop(child, taskMetadata);
                    // Children get their parent link here; a wrapper built directly, as a
                    // top-level option or through GetOption, keeps a null mParent.
                    interopChildren.mParent = this;
                    mChildren.Add(interopChildren);
                }
            }

            // Options without an argument leave mArgument null, and Argument() then returns null.
            if (option.Argument != null)
                mArgument = new ArgumentInterop(option.Argument, taskMetadata);
        }

        public string Name()
        {
            // The task's PropertyPrefix is prepended on each call, so callers see the full
            // property name rather than the stored short name.
            return m_asmData.PropertyPrefix + mOption.Name;
        }

        public string LongDescription()
        {
            return TaskResources.GetString(m_asmData, mOption.LongDescription);
        }

        public string Description()
        {
            return TaskResources.GetString(m_asmData, mOption.Description);
        }

        public string EnabledText()
        {
            return mOption.EnabledText;
        }

        public string DisabledText()
        {
            return mOption.DisabledText;
        }

        public bool ArgumentRequired()
        {
            return mOption.ArgumentRequired;
        }

        public string DefaultValue()
        {
            return mOption.DefaultValue;
        }

        public bool ExcludeFromDefaultSave()
        {
            return mOption.ExcludeFromDefaultSave;
        }

        public IOptionArgument Argument()
        {
            return mArgument;
        }

        public IToolOption Parent()
        {
            return mParent;
        }

        public int ChildCount()
        {
            return mChildren.Count;
        }

        public IToolOption GetChild(int index)
        {
            // List indexing throws ArgumentOutOfRangeException when index lies outside 0 to
            // ChildCount() - 1.
            return (IToolOption)mChildren[index];
        }
    }

    /// <summary>
    /// Adapts TaskMetadata to IToolMetadata; Name, Description, PropertyPrefix and FileExtensions
    /// are returned as stored, without localization.
    /// </summary>
    internal class ToolMetadataInterop : IToolMetadata
    {
        TaskMetadata mTaskMetadata;
        List<IToolOption> mOptions;

        public ToolMetadataInterop(TaskMetadata metadata)
        {
            mTaskMetadata = metadata;
        }

        /// <summary>
        /// Builds the option wrappers once and caches them in mOptions; later calls skip validation
        /// and return a new array holding the same wrapper objects.
        /// </summary>
        public IToolOption[] GetOptions()
        {
            if (mOptions == null)
            {
                string error = null;
                // Validation runs before any wrapping, and a failure surfaces as a plain Exception
                // that carries the validator's message.
                if (!TaskMetadata.Validate(mTaskMetadata, out error))
                    throw new Exception(error);

                mOptions = new List<IToolOption>();
                if (mTaskMetadata.OptionGroup == null)
                    return null;

                for (int groupIdx = 0; groupIdx < mTaskMetadata.OptionGroup.Length; groupIdx++)
                {
                    var group = mTaskMetadata.OptionGroup[groupIdx];
                    // Groups with no options are skipped; options from all groups are flattened
                    // into one list in group order.
                    if (group.Option == null)
                        continue;

                    for (int optIndex = 0; optIndex < group.Option.Length; optIndex++)
                    {
                        IToolOption option = new OptionInterop(group.Option[optIndex], mTaskMetadata);
                        mOptions.Add(option);
                    }
                }
            }
            return mOptions.ToArray();
        }

        public IToolParameter[] GetParameters()
        {
            // Returns null, not an empty array, when the task declares no inputs.
            if (mTaskMetadata.Inputs == null)
                return null;
            IToolParameter[] tp = new IToolParameter[mTaskMetadata.Inputs.Length];
            int index = 0;
            foreach (TaskParameter param in mTaskMetadata.Inputs)
            {
                tp[index] = new ParameterInterop(param, mTaskMetadata);
                index++;
            }
            return tp;
        }

        public IToolOption GetOption(string name)
        {
            // Accepts the name with or without the prefix: with prefix "Cl", both "ClWarn" and
            // "Warn" become "Warn" here, and both are then looked up as "ClWarn".
            if (name.StartsWith(PropertyPrefix()))
            {
                name = name.Substring(PropertyPrefix().Length);
            }

            var option = mTaskMetadata.GetOption(PropertyPrefix() + name);

            if (option == null)
                return null;
            // A new wrapper is returned on each call, separate from the ones cached by GetOptions,
            // and its Parent() is null.
            return new OptionInterop(option, mTaskMetadata);
        }

        public string Name() { return mTaskMetadata.Name; }
        public string Description() { return mTaskMetadata.Description; }
        public string PropertyPrefix() { return mTaskMetadata.PropertyPrefix; }
        public string[] FileExtensions() { return mTaskMetadata.FileExtension; }

        public IToolParameter[] Inputs()
        {
            IToolParameter[] tp = new IToolParameter[mTaskMetadata.Inputs.Length];
            int index = 0;
            foreach (TaskParameter param in mTaskMetadata.Inputs)
            {
                tp[index] = new ParameterInterop(param, mTaskMetadata);
                index++;
            }
            return tp;
        }
    }

    /// <summary>
    /// Used by unmanaged code
    /// </summary>
    [Guid("4D0D7710-05B1-40b4-8327-4DC02B42E023")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ToolInfoManager : IToolInfoManager
    {
        /// <summary>
        /// Entry point for COM callers; returns null when ToolTaskManager.GetMetadata finds nothing
        /// for the name.
        /// </summary>
        public IToolMetadata GetMetadata(string name)
        {
            var task = ToolTaskManager.GetMetadata(name);
            if (task == null)
                return null;
            return new ToolMetadataInterop(task);
        }
    }

    public class TaskResources
    {
        /// <summary>
        /// Localizes a resource key for a task. The ResourceStringManager is created lazily for
        /// each task name and cached in mTasks. Its base name is the factory assembly's simple
        /// name, then ".", then the task name.
        /// </summary>
        public static string GetString(TaskMetadata taskMetadata, string name)
        {
            // Without metadata there is no assembly to search, so the key itself is returned.
            if (taskMetadata == null)
                return name;
            ResourceStringManager resourceStringManager = null;
            // A cache miss leaves the out value null, so a manager is created only when the task
            // name is absent from the cache.
            if (!mTasks.TryGetValue(taskMetadata.Name, out resourceStringManager)
                && resourceStringManager == null)
            {
                var taskFactory = taskMetadata.GetFactory();
                var assembly = taskFactory.GetType().Assembly;
                var expectedAssemblyName = new AssemblyName(assembly.FullName);
                resourceStringManager = new ResourceStringManager(expectedAssemblyName.Name + "." + taskMetadata.Name, assembly);
                mTasks[taskMetadata.Name] = resourceStringManager;
            }
            return GetString(resourceStringManager, name);
        }

        /// <summary>
        /// Maps lookup outcomes: a null manager or any thrown exception returns the key, a null key
        /// returns "", a null lookup result returns the literal "(null)", and an empty result falls
        /// back to the key.
        /// </summary>
        private static string GetString(ResourceStringManager resourceStringManager, string name)
        {
            if (resourceStringManager == null)
                return name;
            try
            {
                if (name != null)
                {
                    string returnValue = resourceStringManager.GetString(name);
                    if (returnValue == null)
                        returnValue = "(null)";
                    if ("".Equals(returnValue))
                        return name;
                    else
                        return returnValue;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                return name;
            }
        }

        /// <summary>
        /// Static cache shared by all tasks and keyed by task name; entries are never removed.
        /// </summary>
        static Dictionary<string, ResourceStringManager> mTasks = new Dictionary<string, ResourceStringManager>();

        /// <summary>
        /// Private constructor, because the class has only static members.
        /// </summary>
        private TaskResources() { }
    }

    /// <summary>
    /// The interfaces below are COM-visible with fixed GUIDs, and they expose every value through a
    /// method rather than a property.
    /// </summary>
    [Guid("BA1187A5-2561-4ed7-96E6-AA674C752508")]
    [ComVisible(true)]
    public interface IArgumentValueList
    {
        string Description();
        string LongDescription();
        string EnabledText();
        string Value();
    }

    [Guid("731DC45C-08E7-41d2-A4EE-2C06F70B080C")]
    [ComVisible(true)]
    public interface IOptionArgument
    {
        string Description();
        string ValueSeparator();
        bool AllowMerge();
        /// <summary>
        /// int.MaxValue and int.MinValue mean that no bound was set.
        /// </summary>
        int UpperLimit();
        int LowerLimit();
        string FileFilter();
        IArgumentValueList[] ValueList();
        int Type();
    }

    [Guid("A8AFD5E4-D515-4a24-A924-BDBE73BD240C")]
    [ComVisible(true)]
    public interface IToolInfoManager
    {
        /// <summary>
        /// Returns null when no task matches the name.
        /// </summary>
        IToolMetadata GetMetadata(string name);
    }

    [Guid("BF38DEFE-8E74-47e2-AC15-0D0F128F71E3")]
    [ComVisible(true)]
    public interface IToolMetadata
    {
        string Name();
        IToolOption[] GetOptions();
        IToolOption GetOption(string name);
        string Description();
        string PropertyPrefix();
        string[] FileExtensions();
        IToolParameter[] Inputs();
    }

    [Guid("A3446DE3-5B98-46e5-88E8-FE5F3753D3E8")]
    [ComVisible(true)]
    public interface IToolOption
    {
        string Name();
        string Description();
        string LongDescription();
        string EnabledText();
        string DisabledText();
        bool ArgumentRequired();
        bool ExcludeFromDefaultSave();
        string DefaultValue();
        IOptionArgument Argument();
        /// <summary>
        /// Null for an option that was not created as the child of another option.
        /// </summary>
        IToolOption Parent();
        int ChildCount();
        IToolOption GetChild(int index);
    }

    [Guid("2AC65ACC-4A74-45ae-A01D-D4CB9FF0072F")]
    [ComVisible(true)]
    public interface IToolParameter
    {
        string Name();
        string Description();
        int Type();
    }
}
