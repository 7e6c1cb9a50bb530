/*
 * Selects the Inputs items whose spec matches one of the ';'-separated Filenames, and returns
 * copies of them that keep their custom metadata.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	 public class FindItems : Task
	 {
		  private string filenames;
		  private ITaskItem[] inputs;
		  private ITaskItem[] outputs;
		  private List<ITaskItem> outputList = new List<ITaskItem>();

		  [Required]
		  public string Filenames
		  {
				get { return filenames; }
				set { filenames = value; }
		  }

		  [Required]
		  public ITaskItem[] Inputs
		  {
				get { return inputs; }
				set { inputs = value; }
		  }

		  [Output]
		  public ITaskItem[] Outputs
		  {
				get { return outputs; }
				set { outputs = value; }
		  }

		  public override bool Execute()
		  {
				foreach (string filename in filenames.Split(';'))
				{
					 foreach (ITaskItem item in inputs)
					 {
						  // The comparison ignores case. Outputs follow the order of Filenames, so
						  // a name listed twice adds its matches twice.
						  if (String.Compare(item.ItemSpec, filename, true) == 0)
						  {
								outputList.Add(new TaskItem(item.ItemSpec, item.CloneCustomMetadata()));
						  }
					 }
				}

				outputs = outputList.ToArray();
				return true;
		  }
	 }
}
