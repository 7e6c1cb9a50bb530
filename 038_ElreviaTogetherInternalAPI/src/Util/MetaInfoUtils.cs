using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// Utility class for <code>MetaInfo</code> instances.
	/// </summary>
	public class MetaInfoUtils {
		/// <summary>
		/// Gets the 'metatype' string value from the meta info of the given element.
		/// </summary>
		/// <param name="element">The given element.</param>
		/// <returns>The string value of the 'metatype' of the given element meta info.</returns>
		public static string GetMetaType(Element element) {
			// Uses the entity found by ModelSearchHelper for the element, not the element's own
			// meta info.
			return GetMetaType(ModelSearchHelper.GetEntity(element));
		}

		/// <summary>
		/// Gets the 'metatype' string value from the meta info of the given entity.
		/// </summary>
		/// <param name="entity">The given entity.</param>
		/// <returns>The string value of the 'metatype' of the given entity meta info.</returns>
		public static string GetMetaType(Entity entity) {
			return GetMetaInfo(entity).TheMetaType;
		}

		/// <summary>
		/// Gets the meta info instance of the given entity.
		/// </summary>
		/// <param name="entity">The given entity.</param>
		/// <returns>The meta info instance.</returns>
		public static MetaInfo GetMetaInfo(Entity entity) {
			return entity.getMetaInfo();
		}

		/// <summary>
		/// Gets the meta info instance of the given element.
		/// </summary>
		/// <param name="element">The given element.</param>
		/// <returns>The meta info instance.</returns>
		public static MetaInfo GetMetaInfo(Element element) {
			return element.getMetaInfo();
		}
	} // end of class MetaInfoUtils
} // end of namespace Elrevia.Together.InternalAPI.Util
