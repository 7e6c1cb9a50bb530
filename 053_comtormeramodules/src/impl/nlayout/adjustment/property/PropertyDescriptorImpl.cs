/*
 * Holds what all option descriptors share: name, type code, public name and description.
 * Validation, parsing and default text are left to subclasses. The name and type are fixed at
 * construction, while the public name and description stay null until their setters run.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.tormera.modules.nlayout.adjustment;

#endregion

namespace com.tormera.modules.impl.nlayout.adjustment.property
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyDescriptor;")]
    public abstract class PropertyDescriptorImpl : PropertyDescriptor
    {
        [JavaFlags(4)]
        public String myName;
        [JavaFlags(4)]
        public String myPublicName;
        [JavaFlags(4)]
        public String myDescription;
        [JavaFlags(4)]
        public sbyte myType;

        /// <summary>
        /// Each subclass passes its own type code; the int and select descriptors shown pass 1 and
        /// 8, which getTypeString labels "int" and "select".
        /// </summary>
        public PropertyDescriptorImpl(String name, sbyte type)
        {
            this.myName = name;
            this.myType = type;
        }

        public virtual String getName()
        {
            return this.myName;
        }

        public virtual String getPublicName()
        {
            return this.myPublicName;
        }

        public virtual void setPublicName(String publicName)
        {
            this.myPublicName = publicName;
        }

        public virtual String getDescription()
        {
            return this.myDescription;
        }

        public virtual void setDescription(String description)
        {
            this.myDescription = description;
        }

        public virtual sbyte getType()
        {
            return this.myType;
        }

        /// <summary>
        /// Used only for ToString; a code outside the five listed cases prints "unknown".
        /// </summary>
        private static String getTypeString(sbyte type)
        {
            switch (type)
            {
                case 0:
                    return "boolean";
                case 1:
                    return "int";
                case 2:
                    return "double";
                case 8:
                    return "select";
                case 4:
                    return "string";
                default:
                    return "unknown";
            }
        }

        public override String ToString()
        {
            return new java.lang.StringBuffer().append("name = ").append(this.myName).append("; type = ").append(PropertyDescriptorImpl.getTypeString(this.myType)).ToString();
        }

        #region PropertyDescriptor Members


        /// <summary>
        /// In the subclasses shown, validateValue tells whether the text is acceptable, and
        /// parseValue returns a typed value or falls back to the default.
        /// </summary>
        public abstract bool validateValue(String claimantOptionValue);

        public abstract String getDefaultValueString();

        public abstract object parseValue(String claimantOptionValue);

        #endregion PropertyDescriptor Members
    }
}
