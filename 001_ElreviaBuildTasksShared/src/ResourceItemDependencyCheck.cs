/*
 * Keeps a resource script in step with its items; the output holds one line per item whose
 * ResourceType is not None. Execute calls GenerateRcFile when Build is set, when the output is
 * missing, when any additional input or input is newer than the output, or when the set of lines
 * it would write differs from the lines already in the file. GenerateRcFile also adds the output
 * to newerFiles and OutOfDate.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Microsoft.Build.Framework;
namespace Elrevia.Build.Tasks.Shared
{
	public class ResourceItemDependencyCheck : DependencyCheck
	{
		public override bool Execute()
		{

			 if (Build  || !File.Exists (OutputFile.ItemSpec)) {
				GenerateRcFile();
				return true;
			 }

			// get project directory
			rootPath = (ProjectFileName == null || ProjectFileName.Length == 0) ? Directory.GetCurrentDirectory() : Path.GetDirectoryName(ProjectFileName);
			long outputTicks = GetFileNameTime(OutputFile.ItemSpec);

			foreach (ITaskItem item in AdditionalInputs) {
				long itemTicks = GetFileNameTime(item.ItemSpec);
				// An additional input newer than the output also triggers regeneration, in the
				// same way as the input-file check.
				if (itemTicks > outputTicks) {
					GenerateRcFile();
					return true;
				}
			}

			foreach (ITaskItem item in InputFiles){
				long itemTicks = GetFileNameTime(item.ItemSpec);
				if (itemTicks > outputTicks) {
					GenerateRcFile();
					return true;
				}
			}

			// The comparison is by set, so line order does not matter. Each matched old line is
			// removed, and any lines left over afterwards no longer belong to an input.
			Dictionary<string, string> newlist = new Dictionary<string, string>();
			foreach (ITaskItem item in InputFiles){
				string line = RcEntryLine(item);
				// Items of type None produce no line, so they take no part in the comparison.
				if (!line.Equals(""))
					newlist.Add(line, "");
			}

			Dictionary<string, string> oldlist = new Dictionary<string, string>();
			StreamReader stream = new StreamReader(OutputFile.ItemSpec);
			string inString;
			while ((inString = stream.ReadLine()) != null)
				oldlist.Add(inString, "");

			stream.Close();

			foreach (KeyValuePair<string, string> entry in newlist) {
				if (!oldlist.ContainsKey(entry.Key)) {
					GenerateRcFile();
					return true;
				}
				else
					oldlist.Remove(entry.Key);
			}

			if (oldlist.Count> 0)
				GenerateRcFile();

			return true;
		}

		private string RcEntryLine(ITaskItem item){
			string ret="";
			if (!item.GetMetadata("ResourceType").Equals("None"))
				ret = string.Format("{0} {1} \"{2}\"", item.GetMetadata("ResourceId"), item.GetMetadata("ResourceType"), item.ItemSpec.Replace("\\", "\\\\"));
			return ret;
		}

		protected void GenerateRcFile()
		{
			StreamWriter stream = new StreamWriter(OutputFile.ItemSpec, false);
			foreach (ITaskItem item in InputFiles)
			{
				string line = RcEntryLine(item);
				if (line != null && !line.Equals(""))
					stream.WriteLine(line);
			}
			stream.Close();
			stream = null;
			newerFiles.Add(OutputFile);
			OutOfDate = newerFiles.ToArray();
		}
	}
}
