namespace Elrevia.Vcl.Design.StdReg
{
	public partial class Unit
	{
		/// <summary>
		/// The key an action category's node is found by in the structure view: the same for every
		/// action of the category, and unlike any component's name (as the collection nodes'
		/// "&lt;Collection.name&gt;").
		/// </summary>
		public static string GetKeyString(string Category)
		{
			return "<Category." + Category + ">";
		}
	}
}
