/*
 * Scores how closely a registered string matches an input: 3 for full, 1 for weak and 0 for none.
 */
namespace Elrevia.Together.InternalAPI.Registrator
{
    using System;

    public class StringComparator : IValueComparator
    {
        static StringComparator()
        {
            FullMatch = 3;
            WeakMatch = 1;
            NoMatch = 0;
        }
        public StringComparator()
        {
        }
        /// <summary>
        /// The first check that fits wins, so a null registered value scores weak even for a null
        /// input, and the SUITABLE input scores weak even against "*".
        /// </summary>
        public int compare(Object regValue, Object inputValue)
        {
            int result = NoMatch;
            if (regValue == null)
            {
                result = WeakMatch;
            }
            else if (inputValue == null)
            {
                result = NoMatch;
            }
            else if (ValueComparatorInputValue.SUITABLE == (String)inputValue)
            {
                result = WeakMatch;
            }
            else if ("*" == (String)regValue)
            {
                result = FullMatch;
            }
            else if (regValue.Equals(inputValue))
            {
                result = FullMatch;
            }
            return result;
        }
        /// <summary>
        /// Gives the best score compare can return for this registered value; a null one can only
        /// reach weak.
        /// </summary>
        public int getMaxValue(Object regValue)
        {
            if (regValue == null)
            {
                return WeakMatch;
            }
            return FullMatch;
        }
        public String Type
        {
            get
            {
                return ValueComparatorType.STRING;
            }
        }
        public int MaxValue
        {
            get
            {
                return FullMatch;
            }
        }
        /// <summary>
        /// Nothing is stored per input, so there is nothing to reset.
        /// </summary>
        public void reset(Object inputValue)
        {
        }
        
        /// <summary>
        /// Set by the static constructor; getMaxValue bounds compare only while full stays above
        /// weak.
        /// </summary>
        private static int FullMatch;
        private static int WeakMatch;
        private static int NoMatch;
    }
}
