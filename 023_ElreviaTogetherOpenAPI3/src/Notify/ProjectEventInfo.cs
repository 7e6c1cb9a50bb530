namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// Use this information to retrieve data about project events
	/// <remarks>Don't cast Item to specific project type. Depending on situation, Item can be Project model, PSP tree node, Project progress</remarks>
	/// </summary>
	public class ProjectEventInfo 
	{
		private readonly string myItemName;
		private readonly string myOldItemPath;
		private readonly string myOldItemName;
		private readonly object myItem;
		private readonly string myFile;
		private readonly string myProjectName;
		/// <summary>
		/// This leaves the item name, file, old name and old path null.
		/// </summary>
		public ProjectEventInfo (object item, string projectName) : this(item, projectName, null, null, null, null) {}
		/// <summary>
		/// This leaves the old name and old path null. Note the argument order: the full
		/// constructor takes the old name before the old path.
		/// </summary>
		public ProjectEventInfo (object item, string projectName, string itemName, string file) : this(item, projectName, itemName, file, null, null){}

		/// <summary>
		/// Creates new Project Event information structure
		/// </summary>
		/// <param name="item">PSP tree/ Project model</param>
		/// <param name="projectName">Project name</param>
		/// <param name="itemName">Item name</param>
		/// <param name="file">Project file path</param>
		/// <param name="itemOldName">Old item name</param>
		/// <param name="itemOldPath">old item path</param>
		public ProjectEventInfo(object item, string projectName, string itemName, 
			string file, string itemOldName, string itemOldPath)
		{
			myItemName = itemName;
			myOldItemPath = itemOldPath;
			myOldItemName = itemOldName;
			myItem = item;
			myFile = file;
			// All fields are readonly, so an event info never changes after construction.
			myProjectName = projectName;
		}

		/// <summary>
		/// returns Item name
		/// </summary>
		public string ItemName 
		{
			get { return myItemName; }
		}

		/// <summary>
		/// returns Old Item path
		/// </summary>
		public string ItemOldPath 
		{
			// This is null unless the six-argument constructor received an old path.
			get { return myOldItemPath; }
		}

		/// <summary>
		/// returns Old Item name;
		/// </summary>
		public string ItemOldName 
		{
			// This is null unless the six-argument constructor received an old name.
			get { return myOldItemName; }
		}

		/// <summary>
		/// returns Item object
		/// </summary>
		public object Item 
		{
			get { return myItem; }
		}

		/// <summary>
		/// returns Project file name
		/// </summary>
		public string File 
		{
			get { return myFile; }
		}

		/// <summary>
		/// returns Project name
		/// </summary>
		public string ProjectName 
		{
			get { return myProjectName; }
		}
	}
}
