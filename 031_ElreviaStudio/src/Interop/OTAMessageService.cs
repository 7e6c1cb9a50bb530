/*
 * Implements the message service on top of the IDE's IInteropMessageService, which the constructor
 * fetches from ElreviaIDE. Each IOTAMessageService member is implemented explicitly and forwards
 * straight to that service. The instance also registers itself as a notifier, turning
 * MessageGroupAdded and MessageGroupDeleted callbacks into .NET events with this object as sender.
 * It unregisters when Destroyed is called, after which services is null and the forwarding members
 * can no longer be used.
 */
using Elrevia.Studio.ToolsAPI;
using System;

namespace Elrevia.Studio.Interop
{
	internal class OTAMessageService : IOTAMessageService, IInteropMessageNotifier, IInteropNotifier
	{
		private IInteropMessageService services;
		/// <summary>
		/// Holds the index returned by AddNotifier, or -1 once the notifier has been removed.
		/// </summary>
		private int notifierIndex;
		public OTAMessageService()
		{
			this.services = (IInteropMessageService)ElreviaIDE.GetService(typeof(IInteropMessageService));
			// Registration passes this, so the service calls back on the IInteropMessageNotifier
			// and IInteropNotifier members below.
			this.notifierIndex = this.services.AddNotifier(this);
		}
		void IOTAMessageService.ClearAllMessages()
		{
			this.services.ClearAllMessages();
		}
		void IOTAMessageService.ClearCompilerMessages()
		{
			this.services.ClearCompilerMessages();
		}
		void IOTAMessageService.ClearSearchMessages()
		{
			this.services.ClearSearchMessages();
		}
		void IOTAMessageService.ClearToolMessages()
		{
			this.services.ClearToolMessages();
		}
		/// <summary>
		/// These events share names with the notifier callbacks; explicit interface implementation
		/// keeps the two apart.
		/// </summary>
		public event MessageGroupHandler MessageGroupAdded;
		public event MessageGroupHandler MessageGroupDeleted;
		void IInteropMessageNotifier.MessageGroupAdded(IOTAMessageGroup group)
		{
			// Raising is skipped when nobody has subscribed.
			if (this.MessageGroupAdded != null)
			{
				this.MessageGroupAdded(this, new MessageGroupEventArgs(group));
			}
		}
		void IInteropMessageNotifier.MessageGroupDeleted(IOTAMessageGroup group)
		{
			if (this.MessageGroupDeleted != null)
			{
				this.MessageGroupDeleted(this, new MessageGroupEventArgs(group));
			}
		}
		/// <summary>
		/// Save and modification notifications are accepted but not acted on.
		/// </summary>
		void IInteropNotifier.AfterSave()
		{
		}
		void IInteropNotifier.BeforeSave()
		{
		}
		void IInteropNotifier.Modified()
		{
		}
		void IInteropNotifier.Destroyed()
		{
			// The -1 check makes repeated Destroyed calls skip removal; resetting the index means
			// removal happens at most once.
			if (this.services != null && this.notifierIndex > -1)
			{
				this.services.RemoveNotifer(this.notifierIndex);
				this.notifierIndex = -1;
			}
			this.services = null;
		}
		/// <summary>
		/// The compiler-message overloads differ only in the help argument: none, a keyword or a
		/// numeric context. lineRef comes back from the service untouched.
		/// </summary>
		void IOTAMessageService.AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef)
		{
			this.services.AddCompilerMessage(fileName, messageStr, toolName, kind, lineNumber, columnNumber, parent, out lineRef);
		}
		void IOTAMessageService.AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, string helpKeyword, IntPtr parent, out IntPtr lineRef)
		{
			this.services.AddCompilerMessage(fileName, messageStr, toolName, kind, lineNumber, columnNumber, helpKeyword, parent, out lineRef);
		}
		void IOTAMessageService.AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, int helpContext, IntPtr parent, out IntPtr lineRef)
		{
			this.services.AddCompilerMessage(fileName, messageStr, toolName, kind, lineNumber, columnNumber, helpContext, parent, out lineRef);
		}
		IntPtr IOTAMessageService.AddCustomMessage(IOTACustomMessage customMsg)
		{
			// Without a parent or a group, IntPtr.Zero is passed as the parent.
			return this.services.AddCustomMessage(customMsg, System.IntPtr.Zero);
		}
		IntPtr IOTAMessageService.AddCustomMessage(IOTACustomMessage customMsg, IOTAMessageGroup messageGroup)
		{
			return this.services.AddCustomMessage(customMsg, messageGroup);
		}
		IntPtr IOTAMessageService.AddCustomMessage(IOTACustomMessage customMsg, IntPtr parent)
		{
			return this.services.AddCustomMessage(customMsg, parent);
		}
		IOTAMessageGroup IOTAMessageService.AddMessageGroup(string groupName)
		{
			return this.services.AddMessageGroup(groupName);
		}
		void IOTAMessageService.AddTitleMessage(string messageStr)
		{
			this.services.AddTitleMessage(messageStr);
		}
		void IOTAMessageService.AddTitleMessage(string messageStr, IOTAMessageGroup messageGroup)
		{
			this.services.AddTitleMessage(messageStr, messageGroup);
		}
		/// <summary>
		/// The shortest overload returns no lineRef; the others add a parent handle and,
		/// optionally, a message group.
		/// </summary>
		void IOTAMessageService.AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber)
		{
			this.services.AddToolMessage(fileName, messageStr, prefixStr, lineNumber, columnNumber);
		}
		void IOTAMessageService.AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef)
		{
			this.services.AddToolMessage(fileName, messageStr, prefixStr, lineNumber, columnNumber, parent, out lineRef);
		}
		void IOTAMessageService.AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef, IOTAMessageGroup messageGroup)
		{
			this.services.AddToolMessage(fileName, messageStr, prefixStr, lineNumber, columnNumber, parent, out lineRef, messageGroup);
		}
		void IOTAMessageService.ClearMessageGroup(IOTAMessageGroup messageGroup)
		{
			this.services.ClearMessageGroup(messageGroup);
		}
		void IOTAMessageService.ClearToolMessages(IOTAMessageGroup messageGroup)
		{
			this.services.ClearToolMessages(messageGroup);
		}
		/// <summary>
		/// Read from the service on every access; nothing is cached here.
		/// </summary>
		int IOTAMessageService.MessageGroupCount
		{
			get
			{
				return this.services.MessageGroupCount;
			}
		}
		IOTAMessageGroup IOTAMessageService.GetMessageGroup(int index)
		{
			return this.services.GetMessageGroup(index);
		}
		IOTAMessageGroup IOTAMessageService.GetGroup(string groupName)
		{
			return this.services.GetGroup(groupName);
		}
		void IOTAMessageService.ShowMessageView(IOTAMessageGroup messageGroup)
		{
			this.services.ShowMessageView(messageGroup);
		}
		void IOTAMessageService.RemoveMessageGroup(IOTAMessageGroup messageGroup)
		{
			this.services.RemoveMessageGroup(messageGroup);
		}
		void IOTAMessageService.NextMessage(bool goForward)
		{
			this.services.NextMessage(goForward);
		}
		/// <summary>
		/// errorsOnly is passed through along with the direction; the service chooses which
		/// messages to visit.
		/// </summary>
		void IOTAMessageService.NextErrorMessage(bool goForward, bool errorsOnly)
		{
			this.services.NextErrorMessage(goForward, errorsOnly);
		}
	}
}
