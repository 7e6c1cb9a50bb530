/*
 * Declares a grouped button item built like any TBaseButtonItem.
 */
namespace Elrevia.Vcl
{
    // TGrpButtonItem

    public class TGrpButtonItem : TBaseButtonItem
    {
        public TGrpButtonItem(TCollection Collection) : base(Collection)
        {
        }
    }
}
