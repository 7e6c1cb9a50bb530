using Elrevia.Together.DesignModel.DSModel.Impl;

namespace Elrevia.Together.DesignModel.DSModel {
	/// <summary>
	/// Helper for initializing the DS model singleton
	/// </summary>
	public abstract class DSModelInitializer {

		/// <summary>
		/// creates the model instance
		/// </summary>
		public static void Init() {
			// The instance is discarded here, so the constructor is expected to register itself as
			// the shared model.
			new DSModelImpl();
		}

	}
}
