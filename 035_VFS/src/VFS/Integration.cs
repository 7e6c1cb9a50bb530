/*
 * Connects IDE notifications to a project model. InitVFS subscribes to file and refactoring
 * events. OnFileNotification keeps one static PlatformSolution in step with project groups and
 * projects as they open and close, and matches the editors of opened modules to file entries of
 * the owning project. PlatformSolution's AddProject, RemoveProject and Close tell each listener
 * registered through RegisterListener, and the static events give other code file, rename and
 * refactoring changes.
 */
using System;
using System.IO;
using System.Runtime;
using System.Collections;
using System.Diagnostics;
using System.Xml;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using System.ComponentModel.Design;

namespace VFS
{
	internal class Integration
	{
		/// <summary>
		/// Because of the Conditional attribute, calls to log, and the evaluation of their
		/// arguments, are compiled only when MYDEBUG is defined. Each call opens the file, appends
		/// one line and closes it.
		/// </summary>
		[Conditional("MYDEBUG")]
		internal static void log(string s)
		{
			StreamWriter log = File.AppendText("d:\\vfslog.txt");
			log.WriteLine(s);
			log.Close();
		}
	}

	/// <summary>
	/// Listens to IDE file and refactoring notifications and forwards
	/// project and file changes to the registered listeners.
	/// </summary>
	public class VFSListener
	{
		public static event FileNotificationHandler FileNotificationEv;
		public static event EventHandler FileChanged;
		public static event RenameNotificationEventHandler BeforeRename;
		public static event RenameNotificationEventHandler AfterRename;

		private static ArrayList listeners = new ArrayList();
		/// <summary>
		/// When false, OnAfterRefactoring returns at once and no refactoring is recorded.
		/// </summary>
		public static bool HandleExternalChanges = true;

		public static void InitVFS()
		{
			ElreviaIDE.OTAService.FileNotification += new FileNotificationHandler(OnFileNotification);
			IRefactoringEngine engine = (IRefactoringEngine)ElreviaIDE.GetService(typeof(IRefactoringEngine));
			// Without the refactoring engine service, only file notifications are handled.
			if (engine != null)
			{
				engine.AfterRefactoring += new RefactoringEvent(OnAfterRefactoring);
			}
		}

		private static void OnAfterRefactoring(object sender, RefactoringEventArgs args)
		{
			// Every exception is caught here, including the one thrown when no solution is open,
			// so a failed lookup never reaches the refactoring engine.
			try
			{
				if (!HandleExternalChanges)
					return;

				XmlNode node = args.RefactoringNode;
				RefactoringInfo info = RefactoringInfo.from(node);
				// Only refactorings from the Delphi and Delphi .NET personalities are queued.
				if (!info.personality.Equals(OTAIDEPersonalities.sDelphiDotNetPersonality)
					&& !info.personality.Equals(OTAIDEPersonalities.sDelphiPersonality))
					return;

				IOTAModule module = ElreviaIDE.ModuleServices.FindModule(info.projectName);
				// Only a project the open solution already tracks gets the change added to its
				// ExternalChanges.
				if (module == null || module.FileName == null || !PlatformSolution.instance.projects.ContainsKey(module))
					return;

				PlatformProjectImpl project = (PlatformProjectImpl)PlatformSolution.instance.projects[module];
				project.ExternalChanges.Add(info);
			}
			catch (Exception)
			{
			}
		}

		private static void OnFileNotification(object sender, FileNotificationEventArgs args)
		{
			// Other notification codes, and files without a module, return before the try, so
			// FileNotificationEv is not raised for them.
			if (args.NotifyCode != OTAFileNotification.ofnFileOpened && args.NotifyCode != OTAFileNotification.ofnFileClosing)
				return;

			IOTAModuleServices moduleServices = ElreviaIDE.ModuleServices;
			IOTAModule module = moduleServices.FindModule(args.FileName);
			if (module == null || module.FileName == null)
				return;

			try
			{
				// Opening a project group creates the solution or rebinds its group, and closing
				// it removes every project through Close.
				if (module is IOTAProjectGroup)
				{
					if (args.NotifyCode == OTAFileNotification.ofnFileOpened)
					{
						if (PlatformSolution.instance == null)
							new PlatformSolution(module as IOTAProjectGroup);
						else
							PlatformSolution.instance.projectGroup = module as IOTAProjectGroup;
					}
					else if (args.NotifyCode == OTAFileNotification.ofnFileClosing)
					{
						PlatformSolution.instance.Close();
					}
				}
				else
				{
					// A project or file opened outside any group gets a solution with a null
					// group.
					if (PlatformSolution.instance == null)
						new PlatformSolution(null);

					if (module is IOTAProject)
					{
						if (args.NotifyCode == OTAFileNotification.ofnFileOpened)
							PlatformSolution.instance.AddProject(module as IOTAProject);
						else if (args.NotifyCode == OTAFileNotification.ofnFileClosing && PlatformSolution.instance != null)
							PlatformSolution.instance.RemoveProject(module as IOTAProject);
					}

					if (args.NotifyCode == OTAFileNotification.ofnFileOpened)
					{
						bool handled = false;

						// Find the project owning the module.
						IOTAProject owner = null;
						// The loop stops at the first owner module that is an IOTAProject.
						for (int i = 0; owner == null && i < module.OwnerModuleCount; i++)
						{
							owner = module.GetOwnerModule(i) as IOTAProject;
						}
						if (owner == null)
						{
							IOTAModuleServices services = ElreviaIDE.ModuleServices;
							if (services != null)
								owner = services.FindProjectFromFileNameEntry(args.FileName);
						}

						// An owner the solution does not track leaves project null, so none of the
						// module's editors is handled.
						PlatformProjectImpl project = owner == null ? null : PlatformSolution.instance.projects[owner] as PlatformProjectImpl;
						for (int i = 0; i < module.ModuleFileCount; i++)
						{
							IOTAEditor editor = module.ModuleFileEditors(i);
							if (editor == null)
								continue;

							string fileName = editor.FileName;
							// Only files in the project's language are handled. An existing entry
							// is set up again with the new module and editor, and a new one is
							// added.
							if (project != null && fileName != null && Util.isLang(fileName, project.Language))
							{
								PlatformFileImpl file = project.files[fileName] as PlatformFileImpl;
								if (file == null)
									project.AddModuleFile(fileName, module, editor);
								else
									file.setup(module, editor);
								handled = true;
								// Setting editor to null keeps it from being released below,
								// because the file entry now uses it. Unmatched editors are
								// released at once.
								editor = null;
							}
							if (editor != null)
							{
								Marshal.ReleaseComObject(editor);
								editor = null;
							}
						}

						// A module with no handled file raises FileChanged on each change until it
						// closes.
						if (!handled)
						{
							module.Modified += new EventHandler(OnModuleModified);
							module.Closed += new EventHandler(OnModuleClosed);
						}
					}
				}
			}
			finally
			{
				// In finally, subscribers get the notification even when the handling above
				// throws.
				if (FileNotificationEv != null)
					FileNotificationEv(sender, args);
			}
		}

		private static void OnModuleModified(object sender, EventArgs e)
		{
			FireChanged(sender, e);
		}

		private static void OnModuleClosed(object sender, EventArgs e)
		{
			IOTAModule module = (IOTAModule)sender;
			// A new delegate with the same target and method compares equal, so these lines remove
			// the handlers added on open.
			module.Modified -= new EventHandler(OnModuleModified);
			module.Closed -= new EventHandler(OnModuleClosed);
		}

		public static void FireChanged(object sender, EventArgs e)
		{
			if (FileChanged != null)
				FileChanged(sender, e);
		}

		public static void FireRenamed(object sender, string oldname, string newname, bool before)
		{
			if (before)
			{
				if (BeforeRename != null)
					BeforeRename(sender, new RenameNotificationEventArgs(oldname, newname));
			}
			else if (AfterRename != null)
			{
				AfterRename(sender, new RenameNotificationEventArgs(oldname, newname));
			}
		}

		public static void RegisterListener(VFSProjectsListener listener)
		{
			listeners.Add(listener);
		}

		public static void FireProjectAdded(PlatformProject p)
		{
			foreach (VFSProjectsListener listener in listeners)
			{
				// Each listener's exception is swallowed so the rest are still told.
				try
				{
					listener.ProjectAdded(p);
				}
				catch
				{
				}
			}
		}

		public static void FireProjectRemoved(PlatformProject p)
		{
			foreach (VFSProjectsListener listener in listeners)
			{
				try
				{
					listener.ProjectRemoved(p);
				}
				catch
				{
				}
			}
		}
	}

	/// <summary>
	/// Holds the projects of the currently opened project group.
	/// </summary>
	internal class PlatformSolution
	{
		internal IOTAProjectGroup projectGroup;
		internal Hashtable projects = new Hashtable();
		/// <summary>
		/// The projects of referenced assemblies, by path, made once each.
		/// </summary>
		internal Hashtable fakemap = new Hashtable();
		/// <summary>
		/// File names are keyed case-insensitively, so "A.pas" and "a.pas" share one entry.
		/// </summary>
		internal Hashtable files = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);

		internal static PlatformSolution instance = null;

		internal PlatformSolution(IOTAProjectGroup group)
		{
			projectGroup = group;
			// The newest solution becomes the shared instance that the handlers use.
			instance = this;
		}

		internal void AddProject(IOTAProject project)
		{
			// A project whose language getLanguage can't find is never tracked or announced.
			// Adding the same project again replaces its entry and announces it again.
			string language = Util.getLanguage(project);
			if (language != null)
			{
				projects[project] = new PlatformProjectImpl(project, language);
				VFSListener.FireProjectAdded(projects[project] as PlatformProject);
			}
		}

		internal void RemoveProject(IOTAProject project)
		{
			PlatformProject platformProject = projects[project] as PlatformProject;
			if (platformProject == null)
				return;
			projects.Remove(project);
			VFSListener.FireProjectRemoved(platformProject);
		}

		public void Close()
		{
			foreach (PlatformProject project in projects.Values)
			{
				VFSListener.FireProjectRemoved(project);
			}
			projects.Clear();
			files.Clear();
			// Clearing instance makes the next opened group or project create a fresh solution.
			instance = null;
		}
	}
}
