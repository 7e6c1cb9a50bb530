/*
 * A chain term made of a metaclass string, personal data and a text form.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public interface IFQNChainTerm
    {
        string getMetaclass();
        IFQNTerm getPersonalData();
        string getAsText();
    }
}
