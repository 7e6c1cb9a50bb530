/*
 * Declares a directive that is also a reference, with a name that can be read, set, and tested
 * before setting.
 */
namespace com.tormera.openapi.sci
{
    public interface SciAliasDirective : SciDirective, SciReference
    {
        string getName();
        void setName(string name);
        bool canSetName(string name);
    }
}
