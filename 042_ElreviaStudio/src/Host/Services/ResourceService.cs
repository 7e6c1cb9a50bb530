/*
 * Builds the path of the .resx file for a designer's culture and opens that file for reading or
 * writing through the ResX reader and writer. Both interface methods get their path from
 * ResourceFileName, so a read and a write for the same culture use the same file.
 */
using System;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Resources;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host.Services
{
	/// <summary>
	/// The designer's resources live in a .resx file beside the module's source: Form1.resx for
	/// the invariant culture, Form1.de.resx for German, and so on.
	/// </summary>
	public class ResourceService : IResourceService, IDisposable
	{
		private IOTAProject project;
		private IDesignerHost host;
		private IOTADotNetModule module;

		public ResourceService(IOTAProject project, IDesignerHost host, IOTADotNetModule module)
		{
			this.project = project;
			this.host = host;
			this.module = module;
		}

		private string ResourceFileName(CultureInfo info)
		{
			// The host's own module service is used first, and the module passed to the
			// constructor only when the host has none.
			IOTAModule sourceModule = (host.GetService(typeof(IOTAModule)) as IOTAModule) ?? (module as IOTAModule);
			// A null culture or the invariant culture (empty Name) gives .resx, and culture de
			// gives .de.resx, so Form1.cs becomes Form1.de.resx in the same folder.
			string extension = (info == null || info.Name.Length == 0) ? ".resx" : "." + info.Name + ".resx";
			return Path.ChangeExtension(sourceModule.FileName, null) + extension;
		}

		IResourceReader IResourceService.GetResourceReader(CultureInfo info)
		{
			string fileName = ResourceFileName(info);
			// A culture with no file yet gives null, not an empty reader, so callers must handle
			// null.
			if (!File.Exists(fileName))
				return null;
			return new ResXResourceReader(fileName);
		}

		IResourceWriter IResourceService.GetResourceWriter(CultureInfo info)
		{
			// No existence check is made here, so the writer creates the file or overwrites it at
			// that path.
			return new ResXResourceWriter(ResourceFileName(info));
		}

		/// <summary>
		/// Only the references are dropped; readers and writers already handed out belong to their
		/// callers.
		/// </summary>
		public void Dispose()
		{
			project = null;
			host = null;
			module = null;
		}
	}
}
