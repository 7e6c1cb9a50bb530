/*
 * Joins the item specs of Source into one ';'-separated string, keeping only the first item for
 * each spec.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
	 public class ExpandItemNoDups : Task
	 {
		  private ITaskItem[] inputs;
		  private string include;

		  [Required]
		  public ITaskItem[] Source
		  {
				get { return inputs; }
				set { inputs = value; }
		  }

		  [Output]
		  public string Value
		  {
				get { return include; }
		  }

		  public override bool Execute()
		  {
				Dictionary<string, ITaskItem> outputs = new Dictionary<string, ITaskItem>();
				foreach (ITaskItem item in inputs)
				{
					 // The dictionary uses the default comparer, which is case-sensitive, so
					 // "a.cs" and "A.cs" both appear.
					 if (!outputs.ContainsKey(item.ItemSpec))
					 {
						  outputs.Add(item.ItemSpec, item);
						  // The separator goes only before later entries, so specs a, b, a give
						  // "a;b".
						  if ((include != null) && (!include.Equals(String.Empty)))
								include += ';';
						  include += item.ItemSpec;
					 }
				}
				return true;
		  }
	 }
}
