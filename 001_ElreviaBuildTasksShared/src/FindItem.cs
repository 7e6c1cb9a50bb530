/*
 * Looks up an item in In whose name matches Filename, ignoring case, and outputs a copy carrying
 * its custom metadata. If nothing matches, it outputs a bare item named by Filename, so Execute
 * returns true in both cases.
 */
using System;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	public class FindItem : Task
	{
		private string filename;
		[Required]
		public string Filename
		{
			get { return filename; }
			set { filename = value; }
		}

		private ITaskItem[] _in;
		[Required]
		public ITaskItem[] In
		{
			get { return _in; }
			set { _in = value; }
		}

		private ITaskItem _out;
		[Output]
		public ITaskItem Item
		{
			get { return _out; }
			set { _out = value; }
		}

		public override bool Execute()
		{
			foreach (ITaskItem item in _in)
			{
				// Case-insensitive, and the first match wins.
				if (String.Compare(item.ItemSpec, filename, true) == 0)
				{
					_out = new TaskItem(item.ItemSpec, item.CloneCustomMetadata());
					return true;
				}
			}
			_out = new TaskItem(filename);
			return true;
		}
	}
}
