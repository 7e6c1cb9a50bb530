/*
 * A term holding indexed string parameters and indexed nested qualified names, plus a text form.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public interface IFQNTerm
    {
        int getParameterCount();
        string getParameter(int nIndex);
        int getFQNameCount();
        IFQName getFQName(int nIndex);
        string getAsText();
    }
}
