/*
 * Hands out shared edge, vertex and label helper objects, creating each one only when first
 * requested. The getters check a static field and call the matching init method only while that
 * field is null. instantiateHelper builds an instance through the class loader of a loader
 * service's class and keeps one loaded class per helper type for reuse.
 */
namespace com.tormera.modules.impl.nlayout
{
	using com.tormera.modules.nlayout;
	
	public abstract partial class HelperService {
		private static com.tormera.modules.nlayout.EdgeHelper edgeHelper;
		private static com.tormera.modules.nlayout.VertexHelper vertexHelper;
		private static com.tormera.modules.nlayout.LabelHelper labelHelper;
		private static java.lang.Class edgeHelperClass;
		private static java.lang.Class vertexHelperClass;
		private static java.lang.Class labelHelperClass;

		public static com.tormera.modules.nlayout.EdgeHelper getEdgeHelper() {
			if (edgeHelper == null) {
				initEdgeHelper();
			}
			return edgeHelper;
		}
	
		public static com.tormera.modules.nlayout.VertexHelper getVertexHelper() {
			if (vertexHelper == null) {
				initVertexHelper();
			}
			return vertexHelper;
		}
	
		public static com.tormera.modules.nlayout.LabelHelper getLabelHelper() {
			if (labelHelper == null) {
				initLabelHelper();
			}
			return labelHelper;
		}
	
		/// <summary>
		/// A helperType of 0, 1 or 2 selects the edge, vertex or label class cache. Any other value
		/// leaves the result null, and a null service also yields null.
		/// </summary>
		private static object instantiateHelper(com.tormera.modules.nlayout.LService loaderService, sbyte helperType) {
			if (loaderService == null) {
				return null;
			}
	
			java.lang.ClassLoader loader = loaderService.getServiceClass().getClassLoader();
			object helper = null;
			try {
				if (helperType == 0) {
					if (edgeHelperClass == null) {
						// The class is loaded once per type. Later calls reuse the cached class
						// even when a different service is passed in.
						edgeHelperClass = loader.loadClass(loaderService.getServiceClass().getName());
					}
					helper = edgeHelperClass.newInstance();
				}
				else if (helperType == 1) {
					if (vertexHelperClass == null) {
						vertexHelperClass = loader.loadClass(loaderService.getServiceClass().getName());
					}
					helper = vertexHelperClass.newInstance();
				}
				else if (helperType == 2) {
					if (labelHelperClass == null) {
						labelHelperClass = loader.loadClass(loaderService.getServiceClass().getName());
					}
					helper = labelHelperClass.newInstance();
				}
			}
			catch (java.lang.InstantiationException) {
			}
			catch (java.lang.IllegalAccessException) {
			}
			catch (java.lang.ClassNotFoundException) {
			}
			// Instantiation, access and class-not-found failures are swallowed, so callers get
			// null rather than an exception.
			return helper;
		}
	}
}
