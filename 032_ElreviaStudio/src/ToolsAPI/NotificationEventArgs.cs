/*
 * Event argument objects that carry one notification's data from whoever raises the event to its
 * handlers. Each class takes its values in the constructor and stores them without checks. Its
 * read-only properties hand the same references back to handlers. The child-walk arguments alone
 * have a writable Result, so a handler can pass an answer back to the code that raised the event.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Reflection;

namespace Elrevia.Studio.ToolsAPI
{
	public class MessageGroupEventArgs : System.EventArgs
	{
		private IOTAMessageGroup group;

		public MessageGroupEventArgs(IOTAMessageGroup group)
		{
			this.group = group;
		}

		public IOTAMessageGroup Group { get { return group; } }
	}

	public class RenameNotificationEventArgs : System.EventArgs
	{
		private string oldFileName;
		private string newFileName;

		public RenameNotificationEventArgs(string oldFileName, string newFileName)
		{
			this.oldFileName = oldFileName;
			this.newFileName = newFileName;
		}

		public string OldFileName { get { return oldFileName; } }

		public string NewFileName { get { return newFileName; } }
	}

	public class ViewNotificationEventArgs : System.EventArgs
	{
		private IOTAEditView view;
		private OTAOperation operation;

		public ViewNotificationEventArgs(IOTAEditView view, OTAOperation operation)
		{
			this.view = view;
			this.operation = operation;
		}

		public IOTAEditView View { get { return view; } }

		public OTAOperation Operation { get { return operation; } }
	}

	public class ToolboxItemAddedEventArgs : System.EventArgs
	{
		private ToolboxItem item;
		private string category;
		private IDesignerHost host;

		/// <summary>
		/// Stores the three references as given; a null item, category or host is accepted and
		/// later returned as null.
		/// </summary>
		public ToolboxItemAddedEventArgs(ToolboxItem item, string category, IDesignerHost host)
		{
			this.item = item;
			this.category = category;
			this.host = host;
		}

		public ToolboxItem ToolboxItem { get { return item; } }

		public string Category { get { return category; } }

		public IDesignerHost Host { get { return host; } }
	}

	public class AssemblyUnloadedEventArgs : System.EventArgs
	{
		private Assembly assembly;

		public AssemblyUnloadedEventArgs(Assembly assembly)
		{
			this.assembly = assembly;
		}

		public Assembly Assembly { get { return assembly; } }
	}

	/// <summary>
	/// Passed to a TOTAGetChildCallback for each child; the callback clears Result to stop the walk.
	/// </summary>
	public class gccEventArgs : System.EventArgs
	{
		private object param;
		private IOTAComponent component;
		/// <summary>
		/// Starts true, so a handler that never touches Result lets the walk go on to the next
		/// child.
		/// </summary>
		private bool result = true;

		public gccEventArgs(object param, IOTAComponent component)
		{
			this.param = param;
			this.component = component;
		}

		public object Param { get { return param; } }

		public IOTAComponent Component { get { return component; } }

		/// <summary>
		/// The only settable member in these classes; the raiser reads it back after each handler
		/// call.
		/// </summary>
		public bool Result { get { return result; } set { result = value; } }
	}
}
