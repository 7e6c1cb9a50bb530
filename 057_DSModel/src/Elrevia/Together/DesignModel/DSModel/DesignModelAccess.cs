/*
 * Holds one shared IDSModel, assigned by subclasses through setInstance and read through Model;
 * Model is null until a subclass assigns it.
 */
namespace Elrevia.Together.DesignModel.DSModel {
	public class DesignModelAccess {

		protected static void setInstance(IDSModel objInstance) {
			instance=objInstance;
		}

		private static IDSModel instance;

		public static IDSModel Model {
			get {
				return instance;
			}
		}
	}
}
