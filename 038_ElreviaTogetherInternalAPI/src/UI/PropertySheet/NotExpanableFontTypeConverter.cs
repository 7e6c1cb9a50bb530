using System.ComponentModel;

namespace Elrevia.Together.InternalAPI.UI.PropertySheet
{
	/// <summary>
	/// Converts a Font property to string and vice versa and populate properties with font values.
	/// </summary>
	public class NotExpanableFontTypeConverter : System.Drawing.FontConverter
	{
		/// <summary>
		/// Returns whether this object supports properties, using the specificated context
		/// </summary>
		/// <param name="context">Context class.</param>
		/// <returns>False, font is not expandable</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// Returning false hides the sub-properties that FontConverter would otherwise list, so
			// the font is edited only as a whole.
			return false;
		}
	}
}
