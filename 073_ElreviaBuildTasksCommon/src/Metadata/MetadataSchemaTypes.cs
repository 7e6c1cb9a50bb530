#pragma warning disable 1591

namespace Elrevia.Build.Tasks.Common.Metadata {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Argument
    {
        public Argument()
        {
            this.separatorField = "";
            this.valueSeparatorField = ";";
            this.allowMergeField = false;
            this.requiresQuotesField = false;
        }

        private string nameField;

        private string descriptionField;

        private string separatorField;

        private string valueSeparatorField;

        private bool allowMergeField;

        private bool allowMergeFieldSpecified;

        private bool requiresQuotesField;

        private bool requiresQuotesFieldSpecified;

        private bool splitField;

        private bool splitFieldSpecified;

        private long upperLimitField;

        private bool upperLimitFieldSpecified;

        private long lowerLimitField;

        private bool lowerLimitFieldSpecified;

        private ValueList[] valueListField;

        private string fileFilterField;

        private bool valueIsCDATAField;

        private bool valueIsCDATAFieldSpecified;

        private ArgumentType typeField;

        private string limitField;

        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string Separator {
            get {
                return this.separatorField;
            }
            set {
                this.separatorField = value;
            }
        }

        /// <remarks/>
        public string ValueSeparator {
            get {
                return this.valueSeparatorField;
            }
            set {
                this.valueSeparatorField = value;
            }
        }

        /// <remarks/>
        public bool AllowMerge {
            get {
                return this.allowMergeField;
            }
            set {
                this.allowMergeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowMergeSpecified {
            get {
                return this.allowMergeFieldSpecified;
            }
            set {
                this.allowMergeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool RequiresQuotes {
            get {
                return this.requiresQuotesField;
            }
            set {
                this.requiresQuotesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RequiresQuotesSpecified {
            get {
                return this.requiresQuotesFieldSpecified;
            }
            set {
                this.requiresQuotesFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool Split {
            get {
                return this.splitField;
            }
            set {
                this.splitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SplitSpecified {
            get {
                return this.splitFieldSpecified;
            }
            set {
                this.splitFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long UpperLimit {
            get {
                return this.upperLimitField;
            }
            set {
                this.upperLimitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperLimitSpecified {
            get {
                return this.upperLimitFieldSpecified;
            }
            set {
                this.upperLimitFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long LowerLimit {
            get {
                return this.lowerLimitField;
            }
            set {
                this.lowerLimitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerLimitSpecified {
            get {
                return this.lowerLimitFieldSpecified;
            }
            set {
                this.lowerLimitFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ValueList")]
        public ValueList[] ValueList {
            get {
                return this.valueListField;
            }
            set {
                this.valueListField = value;
            }
        }

        /// <remarks/>
        public string FileFilter {
            get {
                return this.fileFilterField;
            }
            set {
                this.fileFilterField = value;
            }
        }

        /// <remarks/>
        public bool ValueIsCDATA {
            get {
                return this.valueIsCDATAField;
            }
            set {
                this.valueIsCDATAField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueIsCDATASpecified {
            get {
                return this.valueIsCDATAFieldSpecified;
            }
            set {
                this.valueIsCDATAFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttribute()]
        public ArgumentType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttribute(DataType = "integer")]
        public string Limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ValueList
    {

        private string valueField;

        private string enabledTextField;

        private string descriptionField;

        private string longDescriptionField;

        /// <remarks/>
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        /// <remarks/>
        public string EnabledText {
            get {
                return this.enabledTextField;
            }
            set {
                this.enabledTextField = value;
            }
        }

        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public string LongDescription {
            get {
                return this.longDescriptionField;
            }
            set {
                this.longDescriptionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class OutputParsing
    {
        public OutputParsing()
        {
            this.reportCountsToIDEField = false;
            this.translatableField = false;
        }

        private string[] hintsField;

        private string[] warningsField;

        private string[] errorsField;

        private string[] ignoreField;

        private bool reportCountsToIDEField;

        private bool translatableField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Hints")]
        public string[] Hints {
            get {
                return this.hintsField;
            }
            set {
                this.hintsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Warnings")]
        public string[] Warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Errors")]
        public string[] Errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Ignore")]
        public string[] Ignore {
            get {
                return this.ignoreField;
            }
            set {
                this.ignoreField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ReportCountsToIDE {
            get {
                return this.reportCountsToIDEField;
            }
            set {
                this.reportCountsToIDEField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Translatable {
            get {
                return this.translatableField;
            }
            set {
                this.translatableField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("txsd", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MetadataResource {

        private string locationField;

        private MetadataResourceType typeField;

        /// <remarks/>
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttribute()]
        public MetadataResourceType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
