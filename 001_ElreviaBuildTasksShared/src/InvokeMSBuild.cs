/*
 * Loads a project into a new build engine and runs it inside the current task. The project content
 * comes from the host object when one is present, and from disk otherwise. The task then applies
 * properties, passes the host object to the project's tasks, and calls the virtual DoExecute.
 * Subclasses override DoExecute to change what is built or collected.
 */
using System;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared
{
	 public class InvokeMSBuild : Task
	 {
		  protected Engine engine = new Engine();
		  protected Project project;
		  protected IBDSHostObject quavabexHost;
		  private string projectFileName = "";
		  private string targets;
		  private string properties;

		  [Required]
		  public string Project
		  {
				get { return projectFileName; }
				set { projectFileName = value; }
		  }

		  public string Targets
		  {
				get { return targets; }
				set { targets = value; }
		  }

		  public string Properties
		  {
				get { return properties; }
				set { properties = value; }
		  }

		  public override bool Execute()
		  {
				bool result = false;
				this.quavabexHost = this.HostObject as IBDSHostObject;

				engine = new Engine();
				// Tools are resolved from the .NET Framework 4.5 install path.
				engine.BinPath =  ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version45);

				if (this.quavabexHost != null)
					 engine.RegisterLogger(this.quavabexHost.GetLogger());
				else
					 engine.RegisterLogger(new ConsoleLogger());

				project = engine.CreateNewProject();
				try
				{
					 if (this.quavabexHost != null)
					 {
						  string projContent = quavabexHost.GetProjectContent(this.projectFileName);
						  if (projContent == null || projContent.Equals(""))
								throw new Exception(String.Format("HostObject: Project \"{0}\" is empty.", this.projectFileName));
						  project.LoadXml(projContent);
						  project.FullFileName = this.projectFileName;
					 }
					 else
					 {
						  project.Load(projectFileName);
					 }
					 try
					 {
						  string[] props = String.IsNullOrEmpty(this.properties) ? new string[0] : this.properties.Split(';');
						  foreach (string prop in props)
						  {
								string[] nameValuePair = prop.Split('=');
								// Only entries with exactly one '=' are applied, so "A=1;B=x=y"
								// sets A and skips B.
								if (nameValuePair.Length == 2)
									 project.SetProperty(nameValuePair[0], nameValuePair[1]);
						  }

						  // set the host delegated to tasks
						  if (this.HostObject != null)
						  {
								foreach (Target target in project.Targets)
								{
									 foreach (BuildTask task in target)
									 {
										  // Tasks that already have a host object keep it.
										  if (task.HostObject == null)
												task.HostObject = this.HostObject;
									 }
								}
						  }

						  result = DoExecute();
					 }
					 finally
					 {
						  // This runs even when the build throws, so the project and its loggers
						  // are released before the error is logged.
						  engine.UnloadProject(project);
						  engine.UnregisterAllLoggers();
					 }
				}
				catch (Exception e)
				{
					 // Errors from loading or building are logged here instead of being thrown,
					 // and the task returns false.
					 Log.LogErrorFromException(e);
				}
				return result;
		  }

		  protected virtual bool DoExecute()
		  {
				return (project.Build(this.targets.Split(';')));
		  }

	 }
}
