using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Config
{
	/// <summary>
	/// Manager for Configuration objects (of for instance Modeling Options)
	/// Loads and save the config objects
	/// </summary>
	public class QUAVABEXTogetherConfigManager : ITogetherConfigManager
	{
		private string defaultConfigFileName;
		private Dictionary<string, string> incorrectModelSupportRootFolders = new Dictionary<string, string>();

		/// <summary>
		/// Gets the configuration that contains the default values
		/// </summary>
		/// <returns>only null when an error happened</returns>
		public IDesignerConfig GetDefaultConfig()
		{
			try
			{
				//The configuration file cannot be the same as the one in the IDE path
				if (this.defaultConfigFileName == null)
				{
					//From user level (on Vista), stored on LocalAppData
					//From application level (on XP) stored on ApplicationData
					string userPath = PluginConfigAccess.getInstance().GetApplicationUserDirectory();
					this.defaultConfigFileName = Path.Combine(userPath, "TgNet.config");

					if (!System.IO.File.Exists(this.defaultConfigFileName))
                    {
                        string rootPath = ElreviaIDE.OTAService.BinDirectory;
                        string origDefaultConfigFileName = Path.Combine(Path.Combine(rootPath, "Config"), "TgNet.config");
                        System.IO.File.Copy(origDefaultConfigFileName, this.defaultConfigFileName);
                    }
				}
                IDesignerConfig retVal = DesignerConfigManagerAccess.Instance.GetConfig(this.defaultConfigFileName);
				//If we could not find the default config file (it should never happened)
				if (retVal == null)
				{
					//We create the configuration, it should be loaded every time that we need it, so we know if there is 
					//a default value
					retVal = DesignerConfigManagerAccess.Instance.CreateConfig(this.defaultConfigFileName, null, "default");
				}
				return retVal;
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e);
				return null;
			}
		}

		/// <summary>
		/// Gets the configuration of the current solution
		/// </summary>
		/// <returns>never returns null</returns>
		public IDesignerConfig GetConfigForSolution()
		{
			IDesignerConfig retVal = null;
			try
			{
                string solutionPath = IdeService.Instance.GetSolutionPath();
				if (solutionPath != null)
				{
					string fileName = GetConfigFileForSolution();
                    retVal = DesignerConfigManagerAccess.Instance.GetConfig(fileName);
					if (retVal == null)
					{
                        try
                        {
                            //Special case for backward-compatibility in 2006, 
                            //Converts the solution config file and the project config files to .tvsconfig files format
                            HandleOldSolutionAndProjectConfigs();
                            retVal = DesignerConfigManagerAccess.Instance.GetConfig(fileName);
                        }
                        catch (Exception e)
                        {
                            GlobalLog.Instance.TraceException("Config", this, e, "OLD CONFIG CONVERSION for solution is INCORRECT");
                        }
                        if (retVal == null)
						{
							retVal = DesignerConfigManagerAccess.Instance.CreateConfig(fileName, this.GetDefaultConfig(), "solution");
						}
					}
				}
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for solution is INCORRECT");
			}

			return retVal;
		}

		/// <summary>
		/// gets the configuration file for the current solution
		/// </summary>
		/// <returns></returns>
		public string GetConfigFileForSolution()
		{
			string retVal = null;
			try
			{
                string solutionPath = IdeService.Instance.GetSolutionPath();
				if (solutionPath != null)
				{
					string dirPath = Path.GetDirectoryName(solutionPath);
					string name = Path.GetFileNameWithoutExtension(solutionPath);
					//For instance path\File_prjgroup.tvsconfig
					retVal = Path.ChangeExtension(Path.Combine(dirPath, name) + "_prjgroup", "." + "tvsconfig");
				}
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for solution is INCORRECT");
			}
			return retVal;
		}

		/// <summary>
		/// gets the configuration file for the diagram
		/// </summary>
		/// <param name="diagramUin">the uin of the diagram</param>
		/// <returns>file name, or null if diagram not found</returns>
		public string GetConfigFileForDiagram(string diagramUin)
		{
			ReferenceCollection rc = ModelAccess.getInstance().findElement(diagramUin) as ReferenceCollection;
			if (rc != null)
			{
				string fileName = rc.getPropertyValue("$file");
				return GetConfigFileForDiagramFile(fileName);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// returns a configuration file name for a given diagram name
		/// </summary>
		/// <param name="diagramFileName">The name of the diagram in lower case</param>
		/// <returns>returns a configuration file name for a given diagram name</returns>
		public string GetConfigFileForDiagramFile(string diagramFileName)
		{
			string dirPath = Path.GetDirectoryName(diagramFileName);
			string name = Path.GetFileNameWithoutExtension(diagramFileName);
			//For instance path\File1_diagram.tvsconfig
			string fileName = Path.ChangeExtension(Path.Combine(dirPath, name) + "_diagram", "." + "tvsconfig");
			return fileName;
		}

		/// <summary>
		/// Gets the configuration information for the current project
		/// </summary>
		/// <param name="projectName"></param>
		/// <returns>never returns null</returns>
		public IDesignerConfig GetConfigForProject(string projectName)
		{
			IDesignerConfig retVal = null;
			try
			{
				IIdeProject project = ProjectManagerAccess.Instance.IdeGroup.GetProject(projectName);
                if (project == null)
                {
                    // When a graphical class is transformed to source code and a package with the class name is created 
                    // (for instance when using a special solution created with 9.0 and upgraded), 
                    // we are given a fragment of project, but that is not really a project to be find in the solution
                    // In that case we look only for the solution configuration, that is exactly the behavior that existed
                    retVal = GetConfigForSolution();
                }
                else
				{
					string fileName = GetConfigFileForProject(project);
					// It happens when there are projects that are non-modeling, for instance the .NET setup project
					// or when we have no solution
					if (fileName == null)
					{
						retVal = GetConfigForSolution();
					}
					else
					{
						retVal = DesignerConfigManagerAccess.Instance.GetConfig(fileName);
						if (retVal == null)
						{
							//Special case for backward-compatibility in 2006, 
							//Converts the solution config file and the project config files to .tvsconfig files format
							HandleOldSolutionAndProjectConfigs(projectName);
							retVal = DesignerConfigManagerAccess.Instance.CreateConfig(fileName, this.GetConfigForSolution(), "project");
						}
					}
				}
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for project is INCORRECT");
			}

			return retVal;
		}

		/// <summary>
		/// Gets the configuration information for the given diagram
		/// </summary>
		/// <param name="diagramUin">the uin of the diagram</param>
		/// <returns>never returns null</returns>
		public IDesignerConfig GetConfigForDiagram(string diagramUin)
		{
			IDesignerConfig retVal = null;
			try
			{
                string fileName = this.GetConfigFileForDiagram(diagramUin);
				retVal = DesignerConfigManagerAccess.Instance.GetConfig(fileName);
				if (retVal == null)
				{
					//Special case for backward-compatibility in 2006, 
					//Converts the solution config file and the project config files to .tvsconfig files format
					this.HandleOldDiagramConfigs(diagramUin);
					ReferenceCollection rc = ModelAccess.getInstance().findElement(diagramUin) as ReferenceCollection;
					Entity project = ModelSearchHelper.FindParentByMetaclass(rc, "Project");
					string projectName = project.getPropertyValue("$name");
					IDesignerConfig parent = GetConfigForProject(projectName);
					if (parent == null)
						parent = GetConfigForSolution();

					retVal = DesignerConfigManagerAccess.Instance.CreateConfig(fileName, parent, "diagram");
				}
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for diagram is INCORRECT");
			}

			return retVal;
		}

		/// <summary>
		/// Deletes configuration information for the given project
		/// </summary>
		/// <param name="projectName"></param>
		public void RemoveConfigForProject(string projectName)
		{
			DesignerConfigManagerAccess.Instance.DeleteConfig(this.GetConfigFileForProject(projectName));
		}

		/// <summary>
		/// Deletes configuration information for the given diagram
		/// </summary>
		/// <param name="diagramUin"></param>
		public void RemoveConfigForDiagram(string diagramUin)
		{
			DesignerConfigManagerAccess.Instance.DeleteConfig(this.GetConfigFileForDiagram(diagramUin));
		}
        #region Backward compability with Elrevia Together for Visual Studio 2006

        /// <summary>
        /// Backward compatibility with TogeterN 2006. 
        /// Converts the solution config file and the project config file to the new .tvsconfig formatted files
        /// </summary>
        public void HandleOldSolutionAndProjectConfigs()
        {
            string previousConfigFile = null;
            try
            {
                string solutionPath = IdeService.Instance.GetSolutionPath();
                if (solutionPath != null)
                {
                    previousConfigFile = Path.ChangeExtension(solutionPath, ".config");
                    if (File.Exists(previousConfigFile))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(previousConfigFile);
                         // This is to avoid that another configuration file (that has a different root node) loads in this one
                        if (("TgConfig".CompareTo(doc.DocumentElement.Name) == 0)) 
                        {
                            IDesignerConfig source = DesignerConfigManagerAccess.Instance.CreateConfig(previousConfigFile, null, "solution");
                            //Solves a incompativility with 2005 and 2006 format: 
                            //they store as item name "General.ModelSupportRootFolder_MyProject" and 2007 uses "General.ModelSupportRootFolder.MyProject"
                            //This code fix the name (only for the projects that have item names that starts with General.ModelSupportRootFolder)
                            List<IDesignerConfigItem> deleteItems = new List<IDesignerConfigItem>();
                            foreach (IDesignerConfigItem configItem in source)
                            {
                                if (configItem.Name.StartsWith("General.ModelSupportRootFolder"))
                                {
                                    deleteItems.Add(configItem);
                                    if (configItem.Name.Length > ("General.ModelSupportRootFolder".Length))
                                    {
                                        string key = configItem.Name.Substring("General.ModelSupportRootFolder".Length + 1);
                                        this.incorrectModelSupportRootFolders.Add(key, (string)configItem.Value);
                                    }
                                }
                            }
                            foreach (IDesignerConfigItem configItem in deleteItems)
                            {
                                source.DeleteItem(configItem.Name);
                            }
                            source.Save();
                            DesignerConfigManagerAccess.Instance.DeleteConfig(previousConfigFile);

                            string newConfigFile = GetConfigFileForSolution();
                            //A newconfig file format may had been automatically stored when a project was loaded by the solution
                            if (File.Exists(newConfigFile))
                            {
                                File.Delete(previousConfigFile);
                            }
                            else
                            {
                                File.Move(previousConfigFile, newConfigFile);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
#if DEBUG
                Console.WriteLine(e.ToString());
#endif
                GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for solution is INCORRECT");
            }
        }

		
		/// <summary>
		/// Gets the configuration file name of the given project
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public string GetConfigFileForProject(IIdeProject project)
		{
			string retVal = null;
			if (project != null)
			{
				string dirPath = Path.GetDirectoryName(project.FullName);
				//For instance path\File1_project.tvsconfig
				retVal = Path.ChangeExtension(Path.Combine(dirPath, project.Name) + "_project", "." + "tvsconfig");
			}
			return retVal;
		}

		/// <summary>
		/// Gets the configuration file name of the given project using its full path
		/// </summary>
		/// <param name="ProjectFullPath"></param>
		/// <returns></returns>
		public string GetConfigFileForProject(string ProjectFullPath)
		{
			string retVal = null;
			string dirPath = Path.GetDirectoryName(ProjectFullPath);
			string name = Path.GetFileNameWithoutExtension(ProjectFullPath);
			//For instance path\File1_project.tvsconfig
			retVal = Path.ChangeExtension(Path.Combine(dirPath, name) + "_project", "." + "tvsconfig");
			return retVal;
		}
       
		/// <summary>
		/// Backward compatibility with TogeterN 2006. 
		/// Converts the project config file to the new .tvsconfig format
		/// </summary>
		/// <param name="projectName">the project name to convert</param>
		private void HandleOldSolutionAndProjectConfigs(string projectName)
		{
			try
			{
				IIdeProject project = ProjectManagerAccess.Instance.IdeGroup.GetProject(projectName);
				if (project != null)
				{
					string dirPath = Path.GetDirectoryName(project.FullName);

					string previousModelSupportRootFolder = null;
					string modelSupportDir = null;
					if (this.incorrectModelSupportRootFolders.TryGetValue(projectName, out previousModelSupportRootFolder) == false)
					{
						modelSupportDir = Path.Combine(dirPath, "ModelSupport");//the default value
						// It may have been stored with the name of the project
						if (!Directory.Exists(modelSupportDir))
							modelSupportDir = Path.Combine(dirPath, "ModelSupport_" + projectName); //the old value in 2005
					}
					else
					{
						modelSupportDir = Path.Combine(dirPath, previousModelSupportRootFolder);
						this.incorrectModelSupportRootFolders.Remove(projectName);
					}
					
					string previousConfigFilePath = Path.Combine(modelSupportDir, projectName + ".prjconfig");
					if (File.Exists(previousConfigFilePath))
					{
						string newConfigFileName = GetConfigFileForProject(project);

						//A newconfig file format may had been automatically stored when a project was loaded by the solution
						if (File.Exists(newConfigFileName))
						{
							File.Delete(previousConfigFilePath);
						}
						else
						{
							File.Move(previousConfigFilePath, newConfigFileName);
						}
					}
					if (!string.IsNullOrEmpty(previousModelSupportRootFolder))
					{
						string newConfigFileName = GetConfigFileForProject(project);
						IDesignerConfig config = DesignerConfigManagerAccess.Instance.CreateConfig(newConfigFileName, GetConfigForSolution(), "project");        
						config.Items["General.ModelSupportRootFolder"].Value = previousModelSupportRootFolder;   
						config.Save();
						DesignerConfigManagerAccess.Instance.DeleteConfig(newConfigFileName);
					}
				}
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for project is INCORRECT");
			}
		}

		/// <summary>
		/// Backward compatibility with TogeterN 2006. 
		/// Converts the diagram config file to the new .tvsconfig format
		/// </summary>
		/// <param name="diagramUin">the diagram uin</param>
		private void HandleOldDiagramConfigs(string diagramUin)
		{
			try
			{
				ReferenceCollection rc = ModelAccess.getInstance().findElement(diagramUin) as ReferenceCollection;
				if (rc != null)
				{
					string diagramFileName = rc.getPropertyValue("$file");

                    // In the old configuration system, there was one single config file per diagram
                    // (even for each diagram included in the same file!, each diagram was stored/loaded 
                    // independently from the others...)
					string previousConfigFilePath = Path.ChangeExtension(diagramFileName, ".config");
					if (File.Exists(previousConfigFilePath))
					{
						string newConfigFileName = GetConfigFileForDiagram(diagramUin);

						//A newconfig file format may had been automatically stored when a project was loaded by the solution
						if (File.Exists(newConfigFileName))
						{
							File.Delete(previousConfigFilePath);
						}
						else
						{
							File.Move(previousConfigFilePath, newConfigFileName);
						}
					}
				}
			}
			catch (Exception e)
			{
#if DEBUG
				Console.WriteLine(e.ToString());
#endif
				GlobalLog.Instance.TraceException("Config", this, e, "CONFIG for diagram is INCORRECT");
			}
		}

        #endregion


		public bool RenameConfig(string OldConfigFileName, string NewConfigFileName)
		{
            return DesignerConfigManagerAccess.Instance.RenameConfig(OldConfigFileName, NewConfigFileName);
		}

	}

}
