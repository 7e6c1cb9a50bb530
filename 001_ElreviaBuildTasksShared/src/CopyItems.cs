/*
 * Passes every item in Items through to Outputs in the same order, with no filtering or change.
 */
using System.Collections.Generic;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	 public class CopyItems : Task
	 {
		  private ITaskItem[] items;
		  private ITaskItem[] outputs;
		  private List<ITaskItem> outputList = new List<ITaskItem>();

		  [Required]
		  public ITaskItem[] Items
		  {
				get { return items; }
				set { items = value; }
		  }

		  [Output]
		  public ITaskItem[] Outputs
		  {
				get { return outputs; }
		  }

		  public override bool Execute()
		  {
				// easy concept: copy the items into the output.
				foreach (ITaskItem item in items)
				{
					 // The same item objects are added, not new ones, so Outputs shares them with
					 // Items.
					 outputList.Add(item);
				}

				outputs = outputList.ToArray();
				return true;
		  }
	 }
}
