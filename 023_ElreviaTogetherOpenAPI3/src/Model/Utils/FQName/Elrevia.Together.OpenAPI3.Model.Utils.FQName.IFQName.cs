/*
 * A qualified name made of a prefix, a metaclass, a location chain and personal data.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public interface IFQName
    {
        string getPrefix();
        string getMetaclass();
        IFQNChain getLocationChain();
        IFQNTerm getPersonalData();
        string getAsText();
    }
}
