/*
 * Declares IDE hooks for opening an element's source, showing the model explorer or help, and
 * checking out a project.
 */
namespace Elrevia.Together.OpenAPI3.IDECore
{
    public interface IIdeHelper
    {
        void OpenSourceFile(Elrevia.Together.OpenAPI3.Model.Elements.Element element);
        void ShowModelExplorer(bool Activate);
        void ShowHelpTopicFromKeyword(string Keyword);
        bool CheckOutProjectFor(Elrevia.Together.OpenAPI3.Model.Elements.Element element);
    }
}
