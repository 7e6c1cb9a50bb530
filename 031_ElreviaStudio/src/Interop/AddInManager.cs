using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// Loads the IDE's add-in assemblies: at start every assembly in the AddIns folder beside
	/// this one, later any file given to LoadAddIn.
	/// </summary>
	public class AddInManager : IOTAAddInService
	{
		private ArrayList addIns = new ArrayList();

		public void Load()
		{
			string folder = Path.Combine(Path.GetDirectoryName(typeof(AddInManager).Assembly.Location), "AddIns");
			if (Directory.Exists(folder))
				foreach (string fileName in Directory.GetFiles(folder, "*.dll"))
					((IOTAAddInService)this).LoadAddIn(fileName);
		}

		bool IOTAAddInService.LoadAddIn(string filename)
		{
			try
			{
				addIns.Add(Assembly.LoadFrom(filename));
				return true;
			}
			catch (BadImageFormatException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}
	}
}
