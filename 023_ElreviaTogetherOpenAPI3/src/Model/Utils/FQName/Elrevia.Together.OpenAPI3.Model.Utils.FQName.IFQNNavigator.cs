/*
 * Declares a cursor over a qualified name. It can jump to the top or bottom and step up or down;
 * the Can methods ask first, and the Move methods return a bool.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.FQName
{
    public interface IFQNNavigator
    {
        void MoveToTop();
        void MoveToBottom();
        bool CanMoveUp();
        bool MoveUp();
        bool CanMoveDown();
        bool MoveDown();
        string getMetaclass();
        IFQNTerm getPersonalData();
    }
}
