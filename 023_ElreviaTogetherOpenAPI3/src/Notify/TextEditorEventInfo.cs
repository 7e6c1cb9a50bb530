namespace Elrevia.Together.OpenAPI3.Notify 
{
	/// <summary>
	/// Use this class to hold information about Text Editor events
	/// </summary>
	public class TextEditorEventInfo 
	{
		private readonly object myHint;
		private readonly object myStartPoint;
		private readonly object myEndPoint;

		/// <summary>
		/// Creates new Text editor information structure
		/// </summary>
		/// <param name="StartPoint">Start point of text in Text Editor. Do not cast this information to specific type</param>
		/// <param name="EndPoint">End point of text in Text Editor. Do not cast this information to specific type</param>
		/// <param name="Hint">Hint that is set in case of external changes. Do not cast this information to specific type</param>
		public TextEditorEventInfo(object StartPoint, object EndPoint, object Hint) 
		{
			myStartPoint = StartPoint;
			myEndPoint = EndPoint;
			// All three values are stored as given. Any of them may be null.
			myHint = Hint;
		}

		/// <summary>
		/// returns start point information
		/// </summary>
		public object StartPoint 
		{
			get { return myStartPoint;}
		}
		/// <summary>
		/// returns End point information
		/// </summary>
		public object EndPoint 
		{
			get { return myEndPoint;}
		}

		/// <summary>
		/// returns attribute Hint
		/// </summary>
		public object Hint 
		{
			// This is set only for external changes, as the constructor doc states. Otherwise it
			// holds whatever the caller passed.
			get { return myHint;}
		}
	}
}
