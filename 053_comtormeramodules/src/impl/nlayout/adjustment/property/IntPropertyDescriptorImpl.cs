/*
 * Describes an integer option with inclusive bounds and a default. Text counts as valid when it
 * parses as an int. parseValue turns it into a java.lang.Integer clamped into the bounds, or gives
 * the default for unparseable text. Until they are set, the bounds span the whole int range and
 * the default is 0.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


using com.tormera.modules.nlayout.adjustment;

#endregion

namespace com.tormera.modules.impl.nlayout.adjustment.property
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/IntPropertyDescriptor;")]
    public class IntPropertyDescriptorImpl : PropertyDescriptorImpl, IntPropertyDescriptor
    {
        [JavaFlags(4)]
        public int myMaxValue = System.Int32.MaxValue;
        [JavaFlags(4)]
        public int myMinValue = System.Int32.MinValue;
        [JavaFlags(4)]
        public int myDefaultValue = 0;
        public const int DEFAULT_DEFAULT_VALUE = 0;
        /// <summary>
        /// Type code 1, which PropertyDescriptorImpl.getTypeString prints as "int".
        /// </summary>
        public IntPropertyDescriptorImpl(String name) : base(name, 1)
        {
        }

        public virtual int getMaxValue()
        {
            return this.myMaxValue;
        }

        /// <summary>
        /// Stored as given; neither setter compares the new bound with the other bound or with the
        /// default.
        /// </summary>
        public virtual void setMaxValue(int maxVal)
        {
            this.myMaxValue = maxVal;
        }

        public virtual int getMinValue()
        {
            return this.myMinValue;
        }

        public virtual void setMinValue(int minVal)
        {
            this.myMinValue = minVal;
        }

        /// <summary>
        /// Both ends are inclusive: with min 3 and max 100, 3 and 100 are in bounds, while 2 and
        /// 101 are not.
        /// </summary>
        public virtual bool valueIsInBounds(int value_Renamed)
        {
            return (this.myMinValue > value_Renamed || value_Renamed > this.myMaxValue) ? false : true;
        }

        public virtual int getDefaultValue()
        {
            return this.myDefaultValue;
        }

        /// <summary>
        /// Not checked against the bounds; getDefaultValueString and parseValue's fallback return
        /// it exactly as stored.
        /// </summary>
        public virtual void setDefaultValue(int defaultValue)
        {
            this.myDefaultValue = defaultValue;
        }

        public override String getDefaultValueString()
        {
            return (this.myDefaultValue).ToString();
        }

        /// <summary>
        /// A value is valid when it reads as an int; bounds are applied by parseValue.
        /// </summary>
        public override bool validateValue(String claimantOptionValue)
        {
            try
            {
                // Java's parseInt throws NumberFormatException for null as well as for non-numeric
                // text, so both count as invalid here.
                java.lang.Integer.parseInt(claimantOptionValue);
                return true;
            }
            catch (java.lang.NumberFormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the value as an Integer, clamped into the bounds; text that is no int gives the
        /// default.
        /// </summary>
        public override object parseValue(String claimantOptionValue)
        {
            if (!this.validateValue(claimantOptionValue))
                return java.lang.Integer.valueOf(this.myDefaultValue);
            return java.lang.Integer.valueOf(this.buildInBounds(java.lang.Integer.parseInt(claimantOptionValue)));
        }

        /// <summary>
        /// The min check runs first. With min 3 and max 100, 1 gives 3, 250 gives 100 and 50 stays
        /// 50.
        /// </summary>
        private int buildInBounds(int value_Renamed)
        {
            if (value_Renamed < this.myMinValue)
                return this.myMinValue;
            if (value_Renamed > this.myMaxValue)
                return this.myMaxValue;
            return value_Renamed;
        }

        public override String ToString()
        {
            return new java.lang.StringBuffer().append(base.ToString()).append(", min value = ").append(this.myMinValue).append(", max value = ").append(this.myMaxValue).append(", def vaklue = ").append(this.myDefaultValue).append("\n").ToString();
        }
    }
}
