/*
 * Models a delegate as a class carrying a parameter list and a return type.
 */
namespace com.tormera.openapi.sci
{
    public interface SciDelegate : SciClass
    {
        SciParameterList getParameterList();
        SciType getReturnType();
    }
}
