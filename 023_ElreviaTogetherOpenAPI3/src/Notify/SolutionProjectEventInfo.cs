namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// Use this information to retrieve data about events in solution project
	/// </summary>
	public class SolutionProjectEventInfo 
	{
		private readonly string myOldProjectPath;
		private readonly string myProjectName;
		private readonly object myProject;

		/// <summary>
		/// Creates new Solution Project Event information structure
		/// </summary>
		/// <param name="Project">Changed/Created/Renamed project</param>
		/// <param name="ProjectName">New Project name</param>
		public SolutionProjectEventInfo(object Project, string ProjectName) 
		{
			myProject = Project;
			// The old path stays null unless the three-argument constructor is used.
			myProjectName = ProjectName;
		}

		/// <summary>
		/// Creates new Solution Project Event information structure
		/// </summary>
		/// <param name="Project">Changed/Created/Renamed project</param>
		/// <param name="ProjectName">New Project name</param>
		/// <param name="OldProjectPath">Old Project path</param>
		public SolutionProjectEventInfo(object Project, string ProjectName, string OldProjectPath) : this(Project, ProjectName)
		{
			// This runs after the chained constructor has set the project and name.
			myOldProjectPath = OldProjectPath;
		}
		/// <summary>
		/// returns Project information
		/// </summary>
		public object Project 
		{
			get { return myProject; }
		}

		/// <summary>
		/// returns Project name
		/// </summary>
		public string ProjectName 
		{
			get { return myProjectName; }
		}

		/// <summary>
		/// returns Old Project Path
		/// </summary>
		public string OldProjectPath 
		{
			// This is null for events built with the two-argument constructor.
			get { return myOldProjectPath; }
		}
	}
}
