/*
 * Declares an action runner: Init takes PerformerInput, canPerform and Perform take an int action
 * code, getResult returns PerformerOutput, and AfterPerform receives a UniqueName and an id.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
    public interface Performer
    {
        void Init(PerformerInput data);
        bool canPerform(int nAction);
        void Perform(int nAction);
        PerformerOutput getResult();
        void AfterPerform(Elrevia.Together.OpenAPI3.Model.Elements.UniqueName objUniqueName, int nId);
    }
}
