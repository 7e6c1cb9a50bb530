/*
 * Immutable end of an association: the metaclass at that end and the end's name, both set in the
 * constructor and returned unchanged by the getters.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
    public class AssociationMemberEnd
    {
        public AssociationMemberEnd(Metaclass metaclass, string name)
        {
            myMetaclass = metaclass;
            myName = name;
        }

        public Metaclass getMetaclass()
        {
            return myMetaclass;
        }

        public string getName()
        {
            return myName;
        }

        private readonly string myName;
        private readonly Metaclass myMetaclass;
    }
}
