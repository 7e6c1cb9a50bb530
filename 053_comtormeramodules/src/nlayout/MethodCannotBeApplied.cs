/*
 * Unchecked runtime exception that carries only a message string.
 */
namespace com.tormera.modules.nlayout
{
    public class MethodCannotBeApplied : java.lang.RuntimeException
    {
        public MethodCannotBeApplied(string message) : base(message)
        {
        }
    }
}
