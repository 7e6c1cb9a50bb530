using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
	/// <summary>
	/// Generate a MapFile for a UWP application.
	/// UWP requires a map file to be created containing
	///  a 'legacy' format mapping each file to be deployed
	///  to its remote directory on the device.
	/// This Task will create such a file in an appropriate
	///  format.
	/// The output mappings will be from the project output
	///  directory to a remote directory.
	/// </summary>
	public class UWPCreateMapFile : Task
	{
		/// <summary>
		/// Files to Add to the Mapping file.
		/// This is a list of all the files that are accessible to 
		///  the Deployment manager and can be used as a source
		///  for deployment.
		/// </summary>
		[Required]
		public ITaskItem[] DeployFiles { get; set; }
		/// <summary>
		/// MetaData Item containing Remote Directory.
		/// The named metadata item in the DeployFiles that
		///  specifies the remote directory to deploy it to.
		/// </summary>
		[Required]
		public string MetaDataRemoteDirName { get; set; }
		/// <summary>
		/// MetaData Item containing remote name.
		/// The name metadata item in the DeployFiles that
		///  specifies the remote name to deploy it as.
		/// </summary>
		[Required]
		public string MetaDataRemoteName { get; set; }
		/// <summary>
		/// Directory to make UWP output files.
		/// Remote directories of DeployFiles that start with
		///  this directory are written relative to it in the
		///  output map file.
		/// </summary>
		[Required]
		public string UWPOutputDirName { get; set; }
		/// <summary>
		/// Base directory of the project.
		/// This value is used as prefix for relative paths
		///  of elements in the DeployFiles Files.
		/// </summary>
		[Required]
		public string ProjectOutputDir { get; set; }
		/// <summary>
		/// Name of the map file to create.
		/// </summary>
		[Required]
		public string MapFileName { get; set; }

		public override bool Execute()
		{
			if (HostObject != null)
			{
				if (HostObject is IIDENotificationHostObject)
				{
					IIDENotificationHostObject ide = HostObject as IIDENotificationHostObject;
					string progressMessage = string.Format(ResourceStrings.strGenerateMapFile, MapFileName);
					if (!ide.NotifyIDEProgress(ResourceStrings.strUWPPrefix, progressMessage))
						return false; // IDE Cancelled.
				}
			}
			// The prefix is lowercased and given a trailing separator, so the test is
			// case-insensitive and "out" does not match "outer".
			string uwpOutputDir = UWPOutputDirName.ToLower();
			if (!uwpOutputDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				uwpOutputDir += Path.DirectorySeparatorChar;
			List<string> mapLines = new List<string>();
			mapLines.Add("[Files]");
			foreach (ITaskItem item in DeployFiles)
			{
				string itemRemoteDir = item.GetMetadata(MetaDataRemoteDirName);
				string itemRemoteName = item.GetMetadata(MetaDataRemoteName);
				
				// Rooted remote directories are used as local paths directly; relative ones are
				// resolved against ProjectOutputDir.
				string localPath = Path.IsPathRooted(itemRemoteDir) ?
					itemRemoteDir : Path.Combine(ProjectOutputDir,  itemRemoteDir);
				localPath = Path.Combine(localPath, itemRemoteName);
				
				// A remote directory inside the UWP output directory
				// is made relative to it.
				string remoteRelPath = itemRemoteDir.ToLower().StartsWith(uwpOutputDir) ?
					itemRemoteDir.Remove(0, uwpOutputDir.Length) : itemRemoteDir;
				remoteRelPath = Path.Combine(remoteRelPath, itemRemoteName);
				// Writes one line of two quoted paths separated by a tab, for example
				// "C:\p\out\a.txt" then "assets\a.txt".
				mapLines.Add(string.Format("\"{0}\"" + char.ConvertFromUtf32(9) + "\"{1}\"", localPath, remoteRelPath));
			}
			// The whole map file is overwritten each run; with no deploy files it holds only the
			// "[Files]" header.
			File.WriteAllLines(MapFileName, mapLines.ToArray());
			return true;
		}
	}
}
