namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    /// <summary>
    /// Identity of a model element: its id in the model, its UIN string, metaclass, name and
    /// domain, as returned by Element.getUniqueName().
    /// </summary>
    public interface UniqueName
    {
        int getID();
        string getUin();
        string getMetaclass();
        string getName();
        string getDomain();
        object getIdentityObject(string key);
    }
}
