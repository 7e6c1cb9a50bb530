/*
 * Declares toolbar helper types: an empty conversion class, an enumerator built from a toolbar,
 * and an action link for toolbar buttons.
 */
namespace Elrevia.Vcl
{
    // TConversion

    public class TConversion
    {
    }

    // TToolBarEnumerator

    public class TToolBarEnumerator
    {
        public TToolBarEnumerator(TToolBar AToolBar)
        {
        }
    }

    // TToolButtonActionLink

    public class TToolButtonActionLink : TControlActionLink
    {
        public TToolButtonActionLink(object AClient) : base(AClient)
        {
        }
    }
}
