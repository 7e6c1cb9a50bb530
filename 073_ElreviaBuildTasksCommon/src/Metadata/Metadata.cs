namespace Elrevia.Build.Tasks.Common.Metadata {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Option {
        
        private Option parent;

        private string descriptionField;
        
        private string longDescriptionField;
        
        private string enabledTextField;
        
        private string disabledTextField;
        
        private string defaultValueField;
        
        private Platform[] platformField;
        
        private bool excludeFromCommandLineField;
        
        private bool excludeFromDefaultSaveField;
        
        private bool localPreventMergeField;
        
        private string classificationField;
        
        private bool argumentRequiredField;

        private bool argumentRequiredFieldSpecified;

        private Argument argumentField;
        
        private Option[] option1Field;
        
        private string nameField;
        
        private bool hiddenField;


        public Option Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        private System.Reflection.PropertyInfo PropertyInfo(BaseTask task)
        {
            System.Type c   = task.GetType();
            System.Reflection.PropertyInfo pi = c.GetProperty(Name);
            if (pi == null)
                throw new System.ArgumentException(string.Format(GlobalResources.GetString("strNoProperty"), task.GetType().Name, Name));
			return pi;
        }

        public bool GetIsEnabled(BaseTask task)
        {
			System.Reflection.PropertyInfo pi = PropertyInfo(task);
            if (this.Argument == null)
            {
                string pivalue = pi.GetValue(task, null).ToString();
                if (pivalue == null || pivalue.Equals(""))
                {
                    if (DefaultValue != null )
                        return(System.Convert.ToBoolean(DefaultValue));
                }
                return(System.Convert.ToBoolean(pivalue));
            }
            else
                return(GetArgValue(task) != null);
        }

        private long ParseInt64(string value)
        {
            if (value.StartsWith("0x"))
            {
                value = value.Remove(0, "0x".Length);
                return long.Parse(value, System.Globalization.NumberStyles.HexNumber);
            }
            else if (value.StartsWith("x"))
            {
                value = value.Remove(0, "x".Length);
                return long.Parse(value, System.Globalization.NumberStyles.HexNumber);
            }
            else if (value.StartsWith("$"))
            {
                value = value.Remove(0, "$".Length);
                return long.Parse(value, System.Globalization.NumberStyles.HexNumber);
            }
            else
                return long.Parse(value);
        }

        public bool IsDefaultValue(BaseTask task)
        {
            if (this.DefaultValue == null)  return false;

            System.Reflection.PropertyInfo pi = PropertyInfo(task);

            if (this.Argument != null && (this.Argument.Type == ArgumentType.number))
            {
                long dvalue = ParseInt64(DefaultValue);
                long tvalue = ParseInt64(pi.GetValue(task, null).ToString());
                return dvalue == tvalue;
            }
            else
            {
                string tvalue = System.Convert.ToString(pi.GetValue(task, null));
                return tvalue.Equals(DefaultValue, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary> Search this option's Platform list to see if
        /// it contains the passed platform</summary>
        /// <param name="plat">Platform to look for</param>
        /// <return> If this.Platform is null, return true, otherwise true
        /// if it contains plat or false if plat is not found.</return> 
        public bool SupportsPlatform(Platform plat)
        {
            // No Platform list means this option is supported
            // for any platform.
            if (this.Platform == null || this.Platform.Length == 0)
                return true;
            
            // Caller has passed a NonPlatform value, which means
            // this option is supported for any platform.
            if (plat == Elrevia.Build.Tasks.Common.Metadata.Platform.NonPlatform)
                return true;

            // The platform list is non-null. See if the given platform
            // is supported.
            for (int i=0; i < this.Platform.Length; i++)
            {
                if (this.Platform[i] == plat)
                {
                    return true;
                }
            }

            // If we got here, the platform is not in this Option's
            // platform list.
            return false;
        }

        public string GetArgValue(BaseTask task)
        {
            if (this.Argument == null)
            {
                return null;
            }
            System.Reflection.PropertyInfo pi = PropertyInfo(task);
            string Value = System.Convert.ToString(pi.GetValue(task, null));
            switch (this.Argument.Type)
            {
                case ArgumentType.valuelist:
                    ValueList[] vl = this.Argument.ValueList;
                    for (int i=0; i < vl.Length; i++)
                    {
                        if (vl[i].Value.Equals(Value, System.StringComparison.OrdinalIgnoreCase))
                            return vl[i].EnabledText;
                    }
                    break;

                case ArgumentType.decimalnumber:
                    Value = ParseInt64(Value).ToString();
                    break;
            }

            if (Value != null && Value.Length == 0)
                return null;

            return Value;
        }

        private string ExpandEnvStrings(string InString)
        {
            string s = "$(" + InString + ")";
            int j = s.IndexOf("$(");
            int k = s.IndexOf(")");
            int looper;
            for (looper = 0; j != -1 && (k > j && looper < 1000); looper++) //this loop will exit once all $() are replace or if >1000 replacements occur (possiblity of circular replacement)
            {
                if (k > j)
                {
                    string src = s.Substring(j, k - j + 1);
                    string newsrc = "%" + s.Substring(j + 2, k - j - 2) + "%";
                    string dest = System.Environment.ExpandEnvironmentVariables(newsrc);
                    if (!dest.Equals(newsrc, System.StringComparison.OrdinalIgnoreCase))    // Found env string.
                    {
                        s = s.Replace(src, dest);
                    }
                    else    // Macro doesn't exist. Replace it with an empty string.
                    {
                        s = s.Replace(src, string.Empty);
                    }				
                }
                j = s.IndexOf("$(");
                k = s.IndexOf(")");
            }
            return(s);
        }

        /// <summary>Expand macro, expressed in form of $(ENV). If no env string 
        /// is found, the macro is removed</summary>
        /// <param name="InString">A string which optionally may contain macro(s)</param>
        private string ExpandMacro(string InString)
        {
            string m = string.Empty;
            string s = InString;
            string[] ss = s.Split('$');
            for ( int i = 0; i< ss.Length; i++)
            {
                string curr;
                if (i != 0)
                    curr = '$' + ss[i];
                else
                {
                    if (InString.Length > 0 && InString[0] == '$')
                        curr = '$' + ss[i];
                    else
                        curr = ss[i];
                }
                if (curr.Length > 2)
                {
                    if (curr[1] == '(')
                    {
                        int j = curr.IndexOf(')');
                        if (j != -1)
                        {
                            string dest = ExpandEnvStrings(curr.Substring(2,j-2));
                            if (dest.Equals(curr, System.StringComparison.OrdinalIgnoreCase)) // Not a valid env macro
                                m += curr;
                            else
                                m = m + dest + curr.Substring(j+1);
                        }
                        else
                            m += curr;
                    }
                    else
                        m += curr;
                }
                else
                    m += curr;
            }
            return(m);
        }

        public void AppendCommandLineSwitch(BaseTask task, Microsoft.Build.Utilities.CommandLineBuilder b)
        {

            if (this.IsDefaultValue(task) || this.ExcludeFromCommandLine ||
                !SupportsPlatform(task.PlatformEnum))
            {
                return;
            }

            // If the option has a parent that isn't enabled, don't
            // append the switch
            if (parent != null && !parent.GetIsEnabled(task))
            {
                return;
            }

            if (this.Argument != null)
            {
                string Value = GetArgValue(task);
                if (this.ArgumentRequired && Value == null)
                {
                    return;
                }
                if (Value == null)
                    Value = "";
                
                // Macro expand
                if (this.Argument.Type != ArgumentType.valuelist)
                    Value = ExpandMacro(Value);

                if (this.Argument.RequiresQuotes || this.Argument.Split)
                {
                    string[] fileNames
                        = Value.Split(this.Argument.ValueSeparator.ToCharArray(),
                        System.StringSplitOptions.RemoveEmptyEntries);
                    // If argument type is directory or directory list
                    // check to see if path ends with a '\' and if it 
                    // does, remove it since the '\' escapes the closing quote.
                    if (this.Argument.Type == ArgumentType.directory 
                        || this.Argument.Type == ArgumentType.directorylist)
                    {
                        for (int i = 0; i < fileNames.Length; i++)
                        {
                            if (fileNames[i].EndsWith(@"\"))
                            {
                                fileNames[i] = fileNames[i].Remove(fileNames[i].Length-1, 1);
                            }
                        }
                    }

                    if (this.Argument.Split)
                    {
                        foreach ( string f in fileNames)
                        {
                            if ( ! f.Equals("") )
                            {
                                if ( this.Argument.RequiresQuotes )
                                    b.AppendSwitchIfNotNull(this.EnabledText +  this.Argument.Separator, f );
                                else 
                                    b.AppendSwitchUnquotedIfNotNull(this.EnabledText +  this.Argument.Separator, f );
                            }
                        }
                    }
                    else
                    {
                        b.AppendSwitchIfNotNull(this.EnabledText +  this.Argument.Separator, fileNames, this.Argument.ValueSeparator );
                    }
                }

                else
                {
                    if (Value.EndsWith(this.Argument.ValueSeparator)) // fix for BC 11747
                        Value = Value.Remove(Value.Length - this.Argument.ValueSeparator.Length,this.Argument.ValueSeparator.Length);
                            
                    b.AppendSwitch(this.EnabledText +
                        this.Argument.Separator + Value);
                }
            }
            else
            {
                if (this.GetIsEnabled(task))
                    b.AppendSwitch(this.EnabledText);
                else if (this.DisabledText  != null && this.DefaultValue != null)
                    b.AppendSwitch(this.DisabledText);
            }

        }

        public Option()
        {
            this.excludeFromCommandLineField = false;
            this.excludeFromDefaultSaveField = false;
            this.localPreventMergeField = false;
            this.hiddenField = false;
        }

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        public string LongDescription
        {
            get
            {
                return this.longDescriptionField;
            }
            set
            {
                this.longDescriptionField = value;
            }
        }
        
        public string EnabledText
        {
            get
            {
                return this.enabledTextField;
            }
            set
            {
                this.enabledTextField = value;
            }
        }
        
        public string DisabledText
        {
            get
            {
                return this.disabledTextField;
            }
            set
            {
                this.disabledTextField = value;
            }
        }
        
        public string DefaultValue
        {
            get
            {
                return this.defaultValueField;
            }
            set
            {
                this.defaultValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Platform")]
        public Platform[] Platform
        {
            get
            {
                return this.platformField;
            }
            set
            {
                this.platformField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ExcludeFromCommandLine
        {
            get
            {
                return this.excludeFromCommandLineField;
            }
            set
            {
                this.excludeFromCommandLineField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ExcludeFromDefaultSave
        {
            get
            {
                return this.excludeFromDefaultSaveField;
            }
            set
            {
                this.excludeFromDefaultSaveField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool LocalPreventMerge
        {
            get
            {
                return this.localPreventMergeField;
            }
            set
            {
                this.localPreventMergeField = value;
            }
        }
        
        public string Classification
        {
            get
            {
                return this.classificationField;
            }
            set
            {
                this.classificationField = value;
            }
        }
        
        public bool ArgumentRequired
        {
            get
            {
                return this.argumentRequiredField;
            }
            set
            {
                this.argumentRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArgumentRequiredSpecified
        {
            get
            {
                return this.argumentRequiredFieldSpecified;
            }
            set
            {
                this.argumentRequiredFieldSpecified = value;
            }
        }
        
        public Argument Argument
        {
            get
            {
                return this.argumentField;
            }
            set
            {
                this.argumentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Option")]
        public Option[] Option1
        {
            get
            {
                return this.option1Field;
            }
            set
            {
                this.option1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Hidden
        {
            get
            {
                return this.hiddenField;
            }
            set
            {
                this.hiddenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class TaskMetadata 
    {
        private System.Collections.Generic.Dictionary<string, Option> options;

        private string descriptionField;

        private PathToTool[] exePathField;

        private string propertyPrefixField;

        private string[] fileExtensionField;

        private MetadataResource metadataLocationField;

        private string baseTaskClassField;

        private string inputSeparatorField;

        private TaskParameter[] inputsField;

        private bool canBatchInputsField;

        private TaskParameter[] outputsField;

        private OutputParsing outputParsingField;

        private string responseFileSwitchField;

        private Platform[] platformField;

        private Option[] optionField;

        private OptionGroup[] optionGroupField;

        private int pageIndexField;

        private string nameField;

        private TaskFactory factory;

        public void SetFactory(TaskFactory factory)
        {
            this.factory = factory;
        }

        public System.Collections.Generic.Dictionary<string, Option> GetOptions()
        {
            HashOptions();
            return options; 
        }
        public Option GetOption(string name) {
            HashOptions();
            Option result = null;
            options.TryGetValue(name, out result);
            return result;
        }

        private void HashOption(Option o)
        {
            options.Add(o.Name, o);
            // if the option has child options, add them as well and
            // link each child to its parent option
            if (o.Option1 != null)
            {
                foreach (Option child in o.Option1)
                {
                    HashOption(child);
                    child.Parent = o;
                }
            }
        }

        private void HashGroup(OptionGroup group)
        {
            if (group.OptionGroup1 != null)
            {
                foreach (OptionGroup g in group.OptionGroup1)
                {
                    HashGroup(g);
                }
            }

            if (group.Option != null)
            {
                for (int i = 0; i < group.Option.Length; i++)
                {
                    HashOption(group.Option[i]);
                }
            }
        }

        private void HashOptions()
        {
            if (options == null)
            {
                string error;
                if (!Validate(this, out error))
                    throw new System.Exception(error);

                options = new System.Collections.Generic.Dictionary<string,Elrevia.Build.Tasks.Common.Metadata.Option>();
                if (this.Option != null)
                {
                    foreach (Option o in this.Option)
                    {
                        HashOption(o);
                    }
                }

                if (this.OptionGroup != null)
                {
                    foreach (OptionGroup g in this.OptionGroup)
                    {
                        HashGroup(g);
                    }
                }
            }
        }

        #region Metadata Validation
        private static bool ValidateOption(TaskMetadata m, Option o, out string errorMsg)
        {
            errorMsg = null;

            if (o.Argument == null)
            {
                if (o.DefaultValue == null || !o.DefaultValue.Equals("true", System.StringComparison.OrdinalIgnoreCase))
                    o.DefaultValue = "false";
            }
            else
            {
                ArgumentType at = o.Argument.Type;
                if (at == ArgumentType.number)
                {
                    if (o.DefaultValue == null || o.DefaultValue.Length == 0)
                        o.DefaultValue = "0";
                }
            }

            if (o.Option1 != null)
            {
                foreach (Option ochild in o.Option1)
                {
                    if (!ValidateOption(m, ochild, out errorMsg))
                        return false;
                }
            }

            return true;
        }

        private static bool ValidateGroup(TaskMetadata m, OptionGroup og, out string errorMsg)
        {
            if (og.OptionGroup1 != null)
            {
                foreach (OptionGroup g in og.OptionGroup1)
                {
                    if (!ValidateGroup(m, g, out errorMsg))
                        return false;
                }
            }

            if (og.Option != null)
            {
                foreach (Option o in og.Option)
                {
                    if (!ValidateOption(m, o, out errorMsg))
                        return false;
                }
            }

            errorMsg = string.Empty;

            return true;
        }

        public static bool Validate(TaskMetadata m, out string errorMsg)
        {
            errorMsg = null;

            if (m.OptionGroup == null)
            {
                errorMsg = System.String.Format("Metadata for \"{0}\" requires at least one option group.", m.Name);
                return false;
            }

            foreach (OptionGroup g in m.OptionGroup)
            {
                if (!ValidateGroup(m, g, out errorMsg))
                    return false;
            }

            return true;
        }
        #endregion
        
        public TaskMetadata()
        {
            this.inputSeparatorField = " ";
            this.canBatchInputsField = false;
            this.pageIndexField = int.MaxValue;
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ExePath")]
        public PathToTool[] ExePath
        {
            get
            {
                return this.exePathField;
            }
            set
            {
                this.exePathField = value;
            }
        }
        
        public string PropertyPrefix
        {
            get
            {
                return this.propertyPrefixField;
            }
            set
            {
                this.propertyPrefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FileExtension")]
        public string[] FileExtension
        {
            get
            {
                return this.fileExtensionField;
            }
            set
            {
                this.fileExtensionField = value;
            }
        }
        
        public MetadataResource MetadataLocation
        {
            get
            {
                return this.metadataLocationField;
            }
            set
            {
                this.metadataLocationField = value;
            }
        }
        
        public string BaseTaskClass
        {
            get
            {
                return this.baseTaskClassField;
            }
            set
            {
                this.baseTaskClassField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(" ")]
        public string InputSeparator
        {
            get
            {
                return this.inputSeparatorField;
            }
            set
            {
                this.inputSeparatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Inputs")]
        public TaskParameter[] Inputs
        {
            get
            {
                return this.inputsField;
            }
            set
            {
                this.inputsField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool CanBatchInputs
        {
            get
            {
                return this.canBatchInputsField;
            }
            set
            {
                this.canBatchInputsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Outputs")]
        public TaskParameter[] Outputs
        {
            get
            {
                return this.outputsField;
            }
            set
            {
                this.outputsField = value;
            }
        }
        
        public OutputParsing OutputParsing
        {
            get
            {
                return this.outputParsingField;
            }
            set
            {
                this.outputParsingField = value;
            }
        }
        
        public string ResponseFileSwitch
        {
            get
            {
                return this.responseFileSwitchField;
            }
            set
            {
                this.responseFileSwitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Platform")]
        public Platform[] Platform
        {
            get
            {
                return this.platformField;
            }
            set
            {
                this.platformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Option")]
        public Option[] Option
        {
            get
            {
                return this.optionField;
            }
            set
            {
                this.optionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OptionGroup")]
        public OptionGroup[] OptionGroup
        {
            get
            {
                return this.optionGroupField;
            }
            set
            {
                this.optionGroupField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(int.MaxValue)]
        public int PageIndex
        {
            get
            {
                return this.pageIndexField;
            }
            set
            {
                this.pageIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaskParameter {
        
        private string descriptionField;
        
        private string separatorField;
        
        private string valueSeparatorField;
        
        private bool requiresQuotesField;

        private bool requiresQuotesFieldSpecified;

        private bool includeInDepCheckField;
        
        private bool excludeFromCommandLineField;
        
        private string nameField;
        
        private TaskParameterType typeField;
        
        private bool requiredField;

        private bool requiredFieldSpecified;

        private System.Reflection.PropertyInfo PropertyInfo(BaseTask task)
        {
            System.Type c = task.GetType();
            System.Reflection.PropertyInfo pi = c.GetProperty(Name);
            if (pi == null)
                throw new System.ArgumentException(string.Format(GlobalResources.GetString("strNoProperty"), task.GetType().Name, Name));
            return pi;
        }

        public void AppendCommandLineSwitch(BaseTask task, Microsoft.Build.Utilities.CommandLineBuilder b)
        {
            System.Reflection.PropertyInfo pi = PropertyInfo(task);
            Microsoft.Build.Framework.ITaskItem[] items = (Microsoft.Build.Framework.ITaskItem[])pi.GetValue(task, null);
            if (items != null)
            {
                if (this.Separator != null && this.Separator.Length > 0)
                    b.AppendSwitch(this.Separator);

                if (this.RequiresQuotes && this.Type == TaskParameterType.file)
                {
                    b.AppendFileNamesIfNotNull(items, this.ValueSeparator);
                }
                else
                {
                    for (int i=0;i < items.Length; i++)
                        b.AppendSwitch(items[i].ItemSpec + this.ValueSeparator);
                }
            }
        }
        
        public TaskParameter()
        {
            this.separatorField = "";
            this.valueSeparatorField = ";";
            this.requiresQuotesField = false;
            this.includeInDepCheckField = true;
            this.excludeFromCommandLineField = false;
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        public string Separator
        {
            get
            {
                return this.separatorField;
            }
            set
            {
                this.separatorField = value;
            }
        }
        
        public string ValueSeparator
        {
            get
            {
                return this.valueSeparatorField;
            }
            set
            {
                this.valueSeparatorField = value;
            }
        }
        
        public bool RequiresQuotes
        {
            get
            {
                return this.requiresQuotesField;
            }
            set
            {
                this.requiresQuotesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequiresQuotesSpecified
        {
            get
            {
                return this.requiresQuotesFieldSpecified;
            }
            set
            {
                this.requiresQuotesFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool IncludeInDepCheck
        {
            get
            {
                return this.includeInDepCheckField;
            }
            set
            {
                this.includeInDepCheckField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ExcludeFromCommandLine
        {
            get
            {
                return this.excludeFromCommandLineField;
            }
            set
            {
                this.excludeFromCommandLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TaskParameterType Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequiredSpecified
        {
            get
            {
                return this.requiredFieldSpecified;
            }
            set
            {
                this.requiredFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PathToTool {
        
        private string platformField;
        
        private string pathField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Platform
        {
            get
            {
                return this.platformField;
            }
            set
            {
                this.platformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OptionGroup {
        
        private string descriptionField;
        
        private int pageIndexField;
        
        private Platform[] platformField;
        
        private Option[] optionField;
        
        private OptionGroup[] optionGroup1Field;
        
        private string helpKeywordField;
        
        private string nameField;
        
        private bool hiddenField;

        public OptionGroup()
        {
            this.pageIndexField = int.MaxValue;
            this.hiddenField = false;
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(int.MaxValue)]
        public int PageIndex
        {
            get
            {
                return this.pageIndexField;
            }
            set
            {
                this.pageIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Platform")]
        public Platform[] Platform
        {
            get
            {
                return this.platformField;
            }
            set
            {
                this.platformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Option")]
        public Option[] Option
        {
            get
            {
                return this.optionField;
            }
            set
            {
                this.optionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OptionGroup")]
        public OptionGroup[] OptionGroup1
        {
            get
            {
                return this.optionGroup1Field;
            }
            set
            {
                this.optionGroup1Field = value;
            }
        }

        public string HelpKeyword
        {
            get
            {
                return this.helpKeywordField;
            }
            set
            {
                this.helpKeywordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Hidden
        {
            get
            {
                return this.hiddenField;
            }
            set
            {
                this.hiddenField = value;
            }
        }
    }
}
