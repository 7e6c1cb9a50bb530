namespace Elrevia.Together.Core.Util {
	/// <summary>
	/// Holds the converter that turns stored property codes into the names shown (078's
	/// PropConverter sets itself here on first use; the viewmaps read it).
	/// </summary>
	public class PropValueConverterManager {
		private static IPropValueConverter converter = null;

		public static void setConverter(IPropValueConverter value) {
			converter = value;
		}

		public static IPropValueConverter getConverter() {
			return converter;
		}
	}
}
