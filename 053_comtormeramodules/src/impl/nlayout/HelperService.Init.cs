/*
 * Sets each layout helper (edge, vertex and label) from the first service registered for its
 * interface. The module's own implementation is used when no service is found or instantiateHelper
 * returns null.
 */
namespace com.tormera.modules.impl.nlayout
{
	using com.tormera.modules.nlayout;
	
	public abstract partial class HelperService {
		/// <summary>
		/// Each helper comes from the first service registered for its interface; with none
		/// registered, the module's own implementation is used.
		/// </summary>
		private static void initEdgeHelper() {
			edgeHelper = (EdgeHelper) instantiateHelper(firstService(typeof(EdgeHelper)), 0);
			// A null result from instantiateHelper, including the case with no service at all,
			// falls back to EdgeHelperImpl.
			if (edgeHelper == null) {
				edgeHelper = new EdgeHelperImpl();
			}
		}
	
		private static void initVertexHelper() {
			vertexHelper = (VertexHelper) instantiateHelper(firstService(typeof(VertexHelper)), 1);
			if (vertexHelper == null) {
				vertexHelper = new VertexHelperImpl();
			}
		}
	
		private static void initLabelHelper() {
			labelHelper = (LabelHelper) instantiateHelper(firstService(typeof(LabelHelper)), 2);
			if (labelHelper == null) {
				labelHelper = new LabelHelperImpl();
			}
		}
	
		private static LService firstService(System.Type helperInterface) {
			LServiceManager serviceManager = LayoutAccess.getServiceManager();
			if (serviceManager == null) {
				return null;
			}
			java.util.Enumeration services = serviceManager.services(java.lang.Class.FromType(helperInterface));
			// Only the first element of the enumeration is used; a null or empty enumeration gives
			// null.
			return (services != null && services.hasMoreElements()) ? (LService) services.nextElement() : null;
		}
	}
}
