namespace Elrevia.Together.OpenAPI3.Notify 
{
	/// <summary>
	/// Use this class to hold information about Window Focus Events
	/// </summary>
	public class WindowEventInfo 
	{
		private readonly string myFileName;

		/// <summary>
		/// Creates new Window event information structure
		/// </summary>
		/// <param name="docFileName">Document file name</param>
		public WindowEventInfo(string docFileName) 
		{
			// The name is stored as given. Null is not rejected.
			myFileName = docFileName;
		}

		/// <summary>
		/// returns Document file name
		/// </summary>
		public string FileName 
		{
			get { return myFileName; }
		}
	}
}
