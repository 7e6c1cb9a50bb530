using Elrevia.Together.OpenAPI3.IDECore.Project;

namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// Use this class to hold information about Support Changed Event
	/// </summary>
	public class SupportEventInfo 
	{
		private IIdeProject mySupportFile;
		/// <summary>
		/// This defaults to true, so the one-argument constructor reports that the support file
		/// exists.
		/// </summary>
		private bool myExists = true;

		/// <summary>
		/// Creates new Support File information structure
		/// </summary>
		/// <param name="project">Project for this Support File</param>
		public SupportEventInfo(IIdeProject project) 
		{
			// The project is stored as given. Null is not rejected.
			mySupportFile = project;
		}

		/// <summary>
		/// Creates new Support File information structure
		/// </summary>
		/// <param name="project">Project for this Support File</param>
		/// <param name="supportExists">true if Support File exists; false if Support File does not exist</param>
		public SupportEventInfo(IIdeProject project, bool supportExists) : this(project) 
		{
			// This runs after the chained constructor, so it overrides the default.
			myExists = supportExists;
		}		

		/// <summary>
		/// returns Support File Project information structure
		/// </summary>
		public IIdeProject Project 
		{
			get { return mySupportFile; }
		}

		/// <summary>
		/// true if Support File exist; false otherwise
		/// </summary>
		public bool SupportExists 
		{
			get { return myExists; }
		}
	}
}
