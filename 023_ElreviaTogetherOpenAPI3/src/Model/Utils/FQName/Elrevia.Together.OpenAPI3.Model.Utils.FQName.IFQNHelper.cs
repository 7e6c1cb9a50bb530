/*
 * Declares helpers for qualified names. They parse text, build a name for a new child under a
 * parent, get the name of an element, create a navigator over a name, and find an element from a
 * DescriptorBranch.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public interface IFQNHelper
    {
        IFQName FQNParse(string sSource);
        IFQName CreateForChild(Elrevia.Together.OpenAPI3.Model.Elements.Element objParent, int nElementType, Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor objDescriptor);
        IFQName Get(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement);
        IFQNNavigator CreateNavigator(IFQName objFQN);
        Elrevia.Together.OpenAPI3.Model.Elements.Element FindElementByDescriptor(DescriptorBranch objBranch);
    }
}
