///*********************************-*
/// file: IObjectPropertiesGate.cs
/// *****************************************-*/

using Elrevia.Together.Core.UI.PropertyEditors;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Core.Selection
{
    /// <summary>
    /// A selectable object exposes its ID, a dispatch code and properties keyed by integer code
    /// whose values travel as strings.
    /// </summary>
    public interface IObjectPropertiesGate
    {
        int             getID();
        int             getDispatchCode();
		
        // TEX8TJ - the methods related to properties are added
        bool            hasProperty(int nName);
        IPropertyData   getPropertyData(int nName);
        /// <summary>
        /// Both take the new value as text and return a bool, so a value can be checked without
        /// being written.
        /// </summary>
        bool            canSetPropertyValue(int nName, string sNewValue);
        bool            setPropertyValue(int nName, string sNewValue);
        string          EditProperty(int nName);

        string          GetMetaclass();
    }
}
