/*
 * Finds the IDE project that matches a SciProject by file name, writes new Pascal unit files into
 * that project's directory and adds them to the project. findProject walks the main project group
 * and releases the interop wrapper of each project that does not match, and of the group itself.
 * The matching project is returned unreleased, and each caller releases it in its own finally
 * block. A new file takes the unit name in the project directory; if that file already exists,
 * newDelphiFile puts it in a new numbered subdirectory instead.
 */
using System.IO;
using System.Runtime.InteropServices;

using Elrevia.SCI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Delphi.SCI {
	public class IdeUtil {
		private static IOTAModuleServices getModuleServices() {
			return ElreviaIDE.GetService(typeof(IOTAModuleServices)) as IOTAModuleServices;
		}

		private static IOTAProject findProject(SciProject sciProject) {
			IOTAModuleServices moduleServices = IdeUtil.getModuleServices();
			IOTAProjectGroup projectGroup = moduleServices.MainProjectGroup;
			try {
				for (int i = 0; i < projectGroup.ProjectCount; i++) {
					IOTAProject project = projectGroup[i];
					// The match is on the project file name without its extension, so a SciProject
					// named Demo matches a project file Demo with any extension; null is returned
					// when no project matches.
					if (sciProject.Name == Path.GetFileNameWithoutExtension(project.FileName)) {
						return project;
					}
					// Only non-matching projects are released here; the matching one passes to the
					// caller.
					if (project is IInteropModule) {
						Marshal.ReleaseComObject(project);
					}
				}
			}
			finally {
				if (projectGroup is IInteropModule) {
					Marshal.ReleaseComObject(projectGroup);
					projectGroup = null;
				}
			}
			return null;
		}

		private static string getFreeFileName(IOTAProject project, string name, string extension) {
			string fileName = Path.GetDirectoryName(project.FileName)
				+ Path.DirectorySeparatorChar + name + extension;
			if (File.Exists(fileName)) {
				return null;
			}
			return fileName;
		}

		/// <summary>
		/// Starts at 1 and takes the first name_N directory that does not exist yet, then creates
		/// it. For example, unit Foo with Foo_1 already present yields Foo_2 and returns
		/// Foo_2\Foo.pas.
		/// </summary>
		private static string getProtectedFileName(IOTAProject project, string name, string extension) {
			int i = 1;
			string directory = Path.GetDirectoryName(project.FileName)
				+ Path.DirectorySeparatorChar + name + "_";
			while (Directory.Exists(directory + i + Path.DirectorySeparatorChar)) {
				++i;
			}
			directory = directory + i + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(directory);
			return directory + name + extension;
		}

		internal static bool isDelphiProject(IOTAProject project) {
			return project.Personality == OTAIDEPersonalities.sDelphiPersonality;
		}

		internal static bool isDelphiDotNetProject(IOTAProject project) {
			return project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality;
		}

		/// <summary>
		/// creates a new Delphi pas file
		/// </summary>
		public static string newDelphiFile(SciProject sciProject, string unitName, string text) {
			IOTAProject project = findProject(sciProject);
			try {
				// Only Delphi and Delphi .NET personalities go on; a null result means no file was
				// written.
				if (project == null || !isDelphiProject(project) && !isDelphiDotNetProject(project)) {
					return null;
				}
				string fileName = getFreeFileName(project, unitName, ".pas");
				if (fileName == null) {
					fileName = getProtectedFileName(project, unitName, ".pas");
				}
				// The writer is closed before AddFile, so the file is complete when it is added to
				// the project.
				TextWriter writer = File.CreateText(fileName);
				writer.WriteLine(text);
				writer.Close();
				project.AddFile(fileName);
				return fileName;
			}
			finally {
				if (project != null && project is IInteropModule) {
					Marshal.ReleaseComObject(project);
					project = null;
				}
			}
		}

		private static SciClass newDelphiClass(SciProject sciProject, string unitName, string className) {
			IOTAProject project = findProject(sciProject);
			try {
				if (project == null || !isDelphiProject(project) && !isDelphiDotNetProject(project)) {
					return null;
				}
				string fileName = getFreeFileName(project, unitName, ".pas");
				// Unlike newDelphiFile, an existing file makes this return null instead of using a
				// numbered directory.
				if (fileName == null) {
					return null;
				}
				TextWriter writer = File.CreateText(fileName);
				writer.WriteLine("unit " + unitName + ";");
				writer.WriteLine();
				writer.WriteLine("interface");
				writer.WriteLine();
				writer.WriteLine("type");
				writer.WriteLine("\t" + className + " = class");
				writer.WriteLine("\tend;");
				writer.WriteLine();
				writer.WriteLine("implementation");
				writer.WriteLine();
				writer.WriteLine("end.");
				writer.Close();
				project.AddFile(fileName);
				// The model is synchronized before the lookup so that FindClass can find the new
				// class as unitName.className.
				SciModelAccess.Model.SynchronizeSource();
				return sciProject.FindClass(unitName + '.' + className);
			}
			finally {
				if (project != null && project is IInteropModule) {
					Marshal.ReleaseComObject(project);
					project = null;
				}
			}
		}
	}
}
