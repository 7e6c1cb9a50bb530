/*
 * Produces a new item for each source item with the same item spec and cloned custom metadata,
 * then sets extra metadata on it. The MetaDataNames and MetaDataValues arrays are matched by
 * index, and the new items are returned through Dest.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
	 public class CopyItem : Task
	 {
		  private ITaskItem[] inputs;
		  private ITaskItem[] outputs;
		  private string[] metaDataNames;
		  private string[] metaDataValues;

		  public string[] MetaDataNames
		  {
				get { return metaDataNames; }
				set { metaDataNames = value; }
		  }

		  public string[] MetaDataValues
		  {
				get { return metaDataValues; }
				set { metaDataValues = value; }
		  }

		  [Required]
		  public ITaskItem[] Source
		  {
				get { return inputs; }
				set { inputs = value; }
		  }

		  [Output]
		  public ITaskItem[] Dest
		  {
				get { return outputs; }
				set { outputs = value; }
		  }

		  public override bool Execute()
		  {
				List<ITaskItem> taskItems = new List<ITaskItem>();
				foreach (ITaskItem item in inputs)
				{
					 taskItems.Add(AddAdditionalMetadata(new TaskItem(item.ItemSpec, item.CloneCustomMetadata())));
				}
				outputs = taskItems.ToArray();
				return true;
		  }

		  public ITaskItem AddAdditionalMetadata(ITaskItem item)
		  {
				// add any extra metadata
				if ((metaDataNames != null) && (metaDataValues != null))
				{
					 for (int n = 0; n < metaDataNames.Length; n++)
					 {
						  // Each name gets the value at the same index, or "" when that index is
						  // past the end of MetaDataValues or holds an empty value. For example,
						  // names [Kind, Tag] with values [X] give Kind=X and Tag="".
						  item.SetMetadata(metaDataNames[n], ((n < metaDataValues.Length) && !String.IsNullOrEmpty(metaDataValues[n]) ? metaDataValues[n] : ""));
					 }
				}
				return item;
		  }
	 }
}
