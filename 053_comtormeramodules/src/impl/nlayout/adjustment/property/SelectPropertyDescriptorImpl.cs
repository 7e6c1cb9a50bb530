/*
 * Describes an option whose value must be one of a list of strings, with the default given by an
 * index into that list. Validation checks membership in the list. Parsing returns the text
 * unchanged when it is in the list and the default string otherwise. Until setValues supplies a
 * list, every value is invalid and the default reads "no value".
 */
#region Using directives

using System;
using System.Collections.Generic;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.tormera.modules.nlayout.adjustment;

#endregion

namespace com.tormera.modules.impl.nlayout.adjustment.property
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/SelectPropertyDescriptor;")]
    public class SelectPropertyDescriptorImpl : PropertyDescriptorImpl, SelectPropertyDescriptor
    {
        [JavaFlags(4)]
        public java.util.List myValues;
        [JavaFlags(4)]
        public int myDefaultValueIndex = 0;
        public const int DEFAULT_INDEX = 0;
        public const String WRONG_VALUE = "no value";


        public SelectPropertyDescriptorImpl(String name) : base(name, 8)
        {
        }

        public virtual String getDefaultValue()
        {
            // Gives the "no value" text when there is no list or the stored index no longer fits,
            // for example after setValues with a shorter list.
            if (!this.indexIsValid(this.myDefaultValueIndex))
                return "no value";
            return (String)this.myValues.get(this.myDefaultValueIndex);
        }

        public virtual void setDefaultValueIndex(int index)
        {
            // Out-of-range indices are ignored and the old index is kept. The list must therefore
            // be set before the index: setting 1 before setValues has no effect.
            if (this.indexIsValid(index))
                this.myDefaultValueIndex = index;
        }

        public virtual int getDefaultValueIndex()
        {
            return this.myDefaultValueIndex;
        }

        public virtual bool indexIsValid(int index)
        {
            if (this.myValues == null || index < 0 || index >= this.myValues.size())
                return false;
            return true;
        }

        public virtual bool valueIsValid(String value_Renamed)
        {
            if (this.myValues == null)
                return false;
            // List.contains compares with equals, so only an exact, case-sensitive string matches.
            return this.myValues.contains(value_Renamed);
        }

        public override bool validateValue(String claimantOptionValue)
        {
            return this.valueIsValid(claimantOptionValue);
        }

        public override object parseValue(String claimantOptionValue)
        {
            if (this.valueIsValid(claimantOptionValue))
                return claimantOptionValue;
            return this.getDefaultValue();
        }

        public override String getDefaultValueString()
        {
            return this.getDefaultValue();
        }

        /// <summary>
        /// The reference is stored without checking it against the current default index;
        /// getDefaultValue checks the index each time it is called.
        /// </summary>
        public virtual void setValues(java.util.List values)
        {
            this.myValues = values;
        }

        public virtual java.util.List getValues()
        {
            return this.myValues;
        }

        public override String ToString()
        {
            return new java.lang.StringBuffer().append(base.ToString()).append(", values = \n").append(this.myValues).append("\n").append(", def index = ").append(this.myDefaultValueIndex).append("\n").ToString();
        }
    }
}
