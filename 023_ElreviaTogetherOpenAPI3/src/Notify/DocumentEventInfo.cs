namespace Elrevia.Together.OpenAPI3.Notify {
	/// <summary>
	/// Use this information to retrieve data about events in documents
	/// </summary>
	/// <remarks>Don't cast <code>Document</code> and <code>Path</code> attributes to specific type.
	/// Depending on situation, they can be: XML document, Project file, code unit file, Support File</remarks>
	public class DocumentEventInfo 
	{
		private readonly object myDocument;
		private readonly string myPath;

		/// <summary>
		/// Creates new Document Event Information structure
		/// </summary>
		/// <param name="Document">Document that is changed/created/deleted</param>
		/// <param name="Path">Path to Document</param>
		public DocumentEventInfo(object Document, string Path) 
		{
			// Both values are stored unchecked. The document object's runtime type varies by
			// event, as noted above.
			myDocument = Document;
			myPath = Path;
		}

		/// <summary>
		/// returns Document information
		/// </summary>
		public object Document 
		{
			get { return myDocument; }
		}

		/// <summary>
		/// returns Document path
		/// </summary>
		public string Path 
		{
			get { return myPath; }
		}
	}
}
