/*
 * Mutable, comparable holder for an int that defaults to int.MinValue when built without an
 * argument; equality and ordering both depend only on the held value.
 */
namespace com.tormera.modules.nlayout.util
{
    public class MutableInteger : java.lang.Comparable
    {
        public const int DEFAULT_VALUE = int.MinValue;

        public MutableInteger()
        {
            value = DEFAULT_VALUE;
        }

        public MutableInteger(int value)
        {
            this.value = DEFAULT_VALUE;
            this.value = value;
        }

        public virtual int getValue()
        {
            return value;
        }

        public virtual void setValue(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Compares the other value against this one: with this at 5, another holding 3 gives -1
        /// and one holding 7 gives 1; a non-MutableInteger argument yields 0.
        /// </summary>
        public virtual int compareTo(object o)
        {
            if (!(o is MutableInteger))
            {
                return 0;
            }

            int val = ((MutableInteger)o).getValue();

            if (val < value)
            {
                return -1;
            }

            if (val > value)
            {
                return 1;
            }

            return 0;
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or any other type, since the is test fails for both.
            if (!(obj is MutableInteger))
            {
                return false;
            }

            return ((MutableInteger)obj).getValue() == value ? true : false;
        }

        public override string ToString()
        {
            return new java.lang.StringBuffer().append("mi(").append(value).append(") ")
                                               .ToString();
        }

        private int value;
    }
}
