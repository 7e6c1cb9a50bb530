/*
 * Reaches property gates either by position within the selection or by object ID.
 */
namespace Elrevia.Together.Core.Selection
{
    /// <summary>
    /// Summary description for IPropertySupport.
    /// </summary>
    public interface IPropertySupport
    {
        IObjectPropertiesGate   getSelectedObject(int index);
        IObjectPropertiesGate   getObject(int Id);
        int                     getSelectedCount();
    }
}
