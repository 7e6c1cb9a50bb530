using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// Utility class for working with Library elements.
	/// </summary>
	public abstract class LibraryUtils {

		private LibraryUtils() { }

		/// <summary>
		/// Indicates whether the model element is connected to the imported package or
		/// to its child element.
		/// </summary>
		/// <param name="element">The given model element.</param>
		/// <returns><code>true</code> if model element is the part of library package.</returns>
		public static bool IsLibraryElement(Element element) {
			bool result = false;
			Entity entity = null;
			// A non-Entity element is cast to Reference, so any other element type throws here.
			if (element is Entity) {
				entity = element as Entity;
			} else {
				entity = element != null ? ((Reference)element).getEntity(): null;
			}
			if (entity != null) {
				Entity parent = null;
				string metaClass = entity.getUniqueName().getMetaclass();
				// A package or project is checked itself; any other entity is checked through its
				// nearest "Package" ancestor.
				if (metaClass == "Package" || metaClass == "Project") {
					parent = entity;
				} else {
					parent = ModelSearchHelper.FindParentByMetaclass(entity, "Package");
				}
				if (parent != null) {
					// Only the presence of "$libraryImport" counts, whatever its value.
					result = parent.getPropertyValue("$libraryImport") != null;
				}
			}
			return result;
		}
		
	} // end of class LibraryUtils
} // end of namespace Elrevia.Together.InternalAPI.Util
