/*
 * A counted sequence of chain terms, indexed by int, with a text form.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public interface IFQNChain
    {
        int getCount();
        IFQNChainTerm getFQNChainTerm(int nIndex);
        string getAsText();
    }
}
