using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Build.Utilities;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Framework;
using Elrevia.Build.Tasks.Common;


namespace Elrevia.Build.Tasks.Shared
{
	 /// <summary>
	 /// Splits InputFiles into OutOfDate and Skipped by comparing each file's write time, and its
	 /// dependents', with OutputFile.
	 /// </summary>
	 public class DependencyCheck : Task
	 {
		  /// <summary>
		  /// A missing file reads as -1, which is never newer than an existing output; when the
		  /// output is missing too, -1 &gt; -1 is false and the input is skipped.
		  /// </summary>
		  private const int FILE_NOT_FOUND = -1;

		  private ITaskItem[] inputfiles;
		  private ITaskItem outputfile;
		  private ITaskItem[] additionalInputs;
		  private ITaskItem[] searchPaths;
		  private ITaskItem[] outofdate;
		  private ITaskItem[] skipped;
		  protected List<ITaskItem> skippedFiles = new List<ITaskItem>();
		  protected List<ITaskItem> newerFiles = new List<ITaskItem>();
		  protected long outputfiletime;
		  private string projectfilename;
		  protected string rootPath;
		  protected IBDSHostObject quavabexHost = null;
		  private bool build;
		  private string kibitzTask;
		  private bool allornone = false;

		  [Required]
		  public ITaskItem[] InputFiles          //Files to check for updates
		  {
				get { return inputfiles; }
				set { inputfiles = value; }
		  }

		  public ITaskItem[] AdditionalInputs     //Additional input files used by Execute to determine if the inputs are newer than the output
		  {
				get { return additionalInputs; }
				set { additionalInputs = value; }
		  }

		  public ITaskItem[] SearchPaths          //If a DependentOn is missing, we try to locate it.  SearchPaths dictates the locations the machine will try to locate files at
		  {
				get { return searchPaths; }
				set { searchPaths = value; }
		  }

		  [Required]
		  public ITaskItem OutputFile            //The OutputFile to check timestamps with
		  {
				get { return outputfile; }
				set { outputfile = value; }
		  }

		  public bool AllOrNone
		  {
				get { return allornone; }
				set { allornone = value; }
		  }

		  [Output]
		  public ITaskItem[] OutOfDate           //Files that are out of date
		  {
				get { return outofdate; }
				set { outofdate = value; }
		  }

		  [Output]
		  public ITaskItem[] Skipped           //Files that are not out of date
		  {
				get { return skipped; }
		  }

		  public string ProjectFileName                //The project file whose directory relative file names are resolved against
		  {
				get { return projectfilename; }
				set { projectfilename = value; }
		  }

		  public bool Build                          //Set this to override our dependency check and always compile.
		  {                                        //     Convenient if you just want to quickly update some TaskItem[]s
				get { return build; }
				set { build = value; }
		  }

		  public string KibitzTask               //Task name passed to the host along with the kibitz result.
		  {
				get { return kibitzTask; }
				set { kibitzTask = value; }
		  }

		  //Execute stuff

		  public override bool Execute()
		  {
				bool result = true;
				// No inputs leaves OutOfDate and Skipped null, not empty.
				if (InputFiles.Length == 0)
					 return result;
				if (build)
				{
					 // Build forces every input out of date without touching the host, the file
					 // system or Skipped.
					 outofdate = inputfiles;
					 return result;
				}
				quavabexHost = this.HostObject as IBDSHostObject;
				// Progress is only reported when no KibitzTask is set; a false result cancels
				// before any check runs.
				if (quavabexHost != null && this.kibitzTask == null)
				{
					 result = quavabexHost.UpdateProgressDialog(5, this.InputFiles[0].ItemSpec, 0, 0);
					 if (!result)
						  return false;
				}
				try
				{

					 // Relative names resolve against the project's directory, or the working
					 // directory when no project file is given.
					 if (projectfilename == null || projectfilename.Length == 0)
						  rootPath = System.IO.Directory.GetCurrentDirectory();
					 else
						  rootPath = System.IO.Path.GetDirectoryName(projectfilename);

					 // The host's file-age cache is cleared so times from an earlier run are not
					 // reused.
					 if (quavabexHost != null)
						  quavabexHost.ClearFileAgeCache();

					 outputfiletime = GetFileNameTime(outputfile.ItemSpec);

					 CheckDependencies();

					 // With AllOrNone, one changed file moves every skipped file into OutOfDate as
					 // well, while Skipped still lists them.
					 if (allornone && newerFiles.Count > 0)
					 {
						  foreach (ITaskItem item in this.skippedFiles)
								this.newerFiles.Add(item);
					 }

					 outofdate = newerFiles.ToArray();
					 skipped = this.skippedFiles.ToArray();

					 // "kibitz" the result of the DependencyCheck to the host.
					 if (kibitzTask != null && kibitzTask.Equals("IDEDepCheck"))
					 {
						  // Each ItemSpec is followed by ';', e.g. "a.pas;b.pas;".
						  string kibitz = "";
						  foreach (ITaskItem item in this.outofdate)
								kibitz = kibitz + item.ItemSpec + ";";
						  if (quavabexHost != null)
								quavabexHost.KibitzResult(this.kibitzTask, kibitz);
						  else
								Log.LogMessage(kibitz);
					 }

				}
				finally
				{
					 // Runs even when the check throws, and its result replaces the earlier one as
					 // the task's return value.
					 if (quavabexHost != null && this.kibitzTask == null)
					 {
						  result = quavabexHost.UpdateProgressDialog(3, "", 0, 0);
					 }
				}
				return result;

		  }

		  //############################################################
		  // Utility methods go here


		  //Virtual procedure to be executed per configuration.
		  protected virtual void CheckDependencies()
		  {
				// get the current item's timestamp
				long targettime;
				bool fileChanged; //true if the file or one of its dependencies is newer than the output

				foreach (ITaskItem item in inputfiles)
				{
					 targettime = GetFileNameTime(item.ItemSpec);
					 fileChanged = targettime > outputfiletime;
					 if (!fileChanged)
					 {
						  string[] dependents = GetDependentsOf(item);
						  if (dependents != null)
						  {
								foreach (string srcfile in dependents)
								{
									 targettime = GetFileNameTime(srcfile);
									 fileChanged = targettime > outputfiletime;
									 if (fileChanged)
										  break;
								}
						  }
					 }
					 if (!fileChanged && this.additionalInputs != null)
					 {
						  foreach (ITaskItem item2 in this.additionalInputs)
						  {
								targettime = GetFileNameTime(item2.ItemSpec);
								fileChanged = targettime > outputfiletime;
								if (fileChanged)
									 break;
						  }
					 }

					 // let the host have the final say on whether the file has to be built
					 if (this.quavabexHost != null)
					 {
						  string inputFile = item.ItemSpec;
						  // The host is given rooted paths, so relative ItemSpecs are resolved
						  // against rootPath first.
						  if (!Path.IsPathRooted(inputFile))
								inputFile = Path.GetFullPath(Path.Combine(rootPath, inputFile));
						  string outputFile = this.outputfile.ItemSpec;
						  if (!Path.IsPathRooted(outputFile))
								outputFile = Path.GetFullPath(Path.Combine(rootPath, outputFile));
						  // The host may overturn the timestamp result either way.
						  quavabexHost.ShouldBuild(inputFile, outputFile, ref fileChanged);
					 }

					 if (fileChanged)
						  newerFiles.Add(item);
					 else
						  skippedFiles.Add(item);
				}
		  }

		  /// <summary>
		  /// DependentOn is split on ';' with no trimming, so an empty entry appears for a trailing
		  /// separator.
		  /// </summary>
		  protected virtual string[] GetDependentsOf(ITaskItem item)
		  {
				string dependsOn = item.GetMetadata("DependentOn");
				if (dependsOn != null && dependsOn.Length > 0)
					 return dependsOn.Split(';');
				return null;
		  }

		  private long DoGetFileTime(string filename)
		  {
				// With a host, its times are used and no disk access or IOException handling
				// happens here.
				if (quavabexHost != null)
					 return quavabexHost.GetFileTime(filename);

				long fileTime;

				try
				{
					 fileTime = File.Exists(filename) ? File.GetLastWriteTime(filename).ToFileTime() : FILE_NOT_FOUND;
				}
				catch (IOException)
				{
					 fileTime = FILE_NOT_FOUND;
				}
				return fileTime;
		  }

		  /// <summary>
		  /// Tries the name under rootPath first, then the bare file name in each search path in
		  /// order, returning the first time found.
		  /// </summary>
		  protected long PathSearch(string filename)
		  {
				long retval = FILE_NOT_FOUND;
				// default is to prepend the project path
				filename = Path.GetFullPath(Path.Combine(rootPath, filename));
				if (!File.Exists(filename))
				{
					 if (this.searchPaths != null && this.searchPaths.Length > 0)
					 {
						  foreach (ITaskItem searchPath in searchPaths)
						  {
								// read the filename and APPEND the filename we're trying to resolve
								filename = Path.Combine(searchPath.ItemSpec, Path.GetFileName(filename));
								retval = DoGetFileTime(filename);
								// Any value of 0 or more counts as found; -1 moves on to the next
								// search path.
								if (retval > -1)
									 break;
						  }
					 }
				}
				else
					 retval = DoGetFileTime(filename);
				return retval;
		  }

		  protected virtual long GetFileNameTime(string filename)
		  {
				long fileTime;

				fileTime = DoGetFileTime(filename);
				if (fileTime == FILE_NOT_FOUND)
				{
					 // It's a file we're trying to find, not an absolute path, search the paths
					 if (Path.GetFileName(filename).Equals(filename))
						  fileTime = PathSearch(filename);
					 // It's already a relative name, so just try to combine the path with the root path
					 else if (!Path.IsPathRooted(filename))
					 {
						  filename = Path.GetFullPath(Path.Combine(rootPath, filename));
						  fileTime = DoGetFileTime(filename);
					 }
				}
				return fileTime;
		  }
	 }
}
