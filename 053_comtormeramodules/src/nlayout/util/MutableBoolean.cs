/*
 * Mutable holder for a bool that starts false, so callers can share and update one flag by
 * reference.
 */
namespace com.tormera.modules.nlayout.util
{
    public class MutableBoolean
    {
        public const bool DEFAULT_VALUE = false;

        public MutableBoolean()
        {
            value = DEFAULT_VALUE;
        }

        public virtual bool getValue()
        {
            return value;
        }

        public virtual void setValue(bool value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            // Formats the current value after a fixed label.
            return new java.lang.StringBuffer().append("MutableBoolean. val = ")
                                               .append(value).ToString();
        }

        private bool value;
    }
}
