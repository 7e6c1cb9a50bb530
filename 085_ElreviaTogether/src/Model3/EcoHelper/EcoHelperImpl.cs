using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.Elements;
using Elrevia.Together.Model3.Uniquename;

namespace Elrevia.Together.Model3.EcoHelper
{
	/// <summary>
	/// Summary description for EcoHelperImpl.
	/// </summary>
	public class EcoHelperImpl
	{
		/// <summary>
		/// Gets the source object for the model element specified.
		/// </summary>
		/// <param name="element">Model element.</param>
		/// <returns>Source object for the model element.</returns>
		public static object FindSourceObject(Element element)
		{
		    object obj = null;
		    ElementImpl me = (ElementImpl)element;
		    // Casts to ElementImpl; a null element or one of another type fails here.
		    IUINRegistryItem i = me.RegistryItem;
		    obj = i.getSourceCodeObject();
		    return obj;
		}

	}
}
