// Stands in for the native IDE core: its message view. Messages go into named groups kept in
// memory (the first group is the build group), and each line is also written to the console.
using System;
using System.Collections;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public class MessageGroup : IOTAMessageGroup
    {
        private string name;
        private bool autoScroll = true;
        public readonly ArrayList Lines = new ArrayList();

        public MessageGroup(string name) { this.name = name; }
        public string Name { get { return name; } }
        public bool AutoScroll { get { return autoScroll; } set { autoScroll = value; } }
    }

    public class MessageView : IInteropMessageService
    {
        private ArrayList groups = new ArrayList();
        private ArrayList notifiers = new ArrayList();
        private MessageGroup current;

        public MessageView()
        {
            current = (MessageGroup)AddMessageGroup("Build");
        }

        private IntPtr Add(IOTAMessageGroup group, string line)
        {
            MessageGroup target = (MessageGroup)(group ?? current);
            Console.WriteLine("[" + target.Name + "] " + line);
            return new IntPtr(target.Lines.Add(line) + 1);
        }

        private static string Place(string fileName, int lineNumber, int columnNumber)
        {
            return fileName == null || fileName.Length == 0 ? "" : fileName + "(" + lineNumber + "," + columnNumber + "): ";
        }

        public IntPtr AddCustomMessage(IOTACustomMessage customMsg, IntPtr parent) { return Add(null, customMsg.ToString()); }
        public IntPtr AddCustomMessage(IOTACustomMessage customMsg, IOTAMessageGroup messageGroup) { return Add(messageGroup, customMsg.ToString()); }
        public void AddTitleMessage(string messageStr) { Add(null, messageStr); }
        public void AddTitleMessage(string messageStr, IOTAMessageGroup messageGroup) { Add(messageGroup, messageStr); }

        public void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber)
        {
            Add(null, prefixStr + " " + Place(fileName, lineNumber, columnNumber) + messageStr);
        }

        public void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef)
        {
            lineRef = Add(null, prefixStr + " " + Place(fileName, lineNumber, columnNumber) + messageStr);
        }

        public void AddToolMessage(string fileName, string messageStr, string prefixStr, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef, IOTAMessageGroup messageGroup)
        {
            lineRef = Add(messageGroup, prefixStr + " " + Place(fileName, lineNumber, columnNumber) + messageStr);
        }

        public void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, IntPtr parent, out IntPtr lineRef)
        {
            lineRef = Add(null, toolName + " " + kind + ": " + Place(fileName, lineNumber, columnNumber) + messageStr);
        }

        public void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, string helpKeyword, IntPtr parent, out IntPtr lineRef)
        {
            AddCompilerMessage(fileName, messageStr, toolName, kind, lineNumber, columnNumber, parent, out lineRef);
        }

        public void AddCompilerMessage(string fileName, string messageStr, string toolName, OTAMessageKind kind, int lineNumber, int columnNumber, int helpContext, IntPtr parent, out IntPtr lineRef)
        {
            AddCompilerMessage(fileName, messageStr, toolName, kind, lineNumber, columnNumber, parent, out lineRef);
        }

        public IOTAMessageGroup AddMessageGroup(string groupName)
        {
            MessageGroup group = new MessageGroup(groupName);
            groups.Add(group);
            foreach (IInteropMessageNotifier notifier in notifiers)
                if (notifier != null)
                    notifier.MessageGroupAdded(group);
            return group;
        }

        public void RemoveMessageGroup(IOTAMessageGroup messageGroup)
        {
            groups.Remove(messageGroup);
            foreach (IInteropMessageNotifier notifier in notifiers)
                if (notifier != null)
                    notifier.MessageGroupDeleted(messageGroup);
        }

        public void ClearAllMessages() { foreach (MessageGroup group in groups) group.Lines.Clear(); }
        public void ClearCompilerMessages() { current.Lines.Clear(); }
        public void ClearSearchMessages() { }
        public void ClearToolMessages() { current.Lines.Clear(); }
        public void ClearMessageGroup(IOTAMessageGroup messageGroup) { ((MessageGroup)messageGroup).Lines.Clear(); }
        public void ClearToolMessages(IOTAMessageGroup messageGroup) { ((MessageGroup)messageGroup).Lines.Clear(); }
        public int MessageGroupCount { get { return groups.Count; } }
        public IOTAMessageGroup GetMessageGroup(int index) { return (IOTAMessageGroup)groups[index]; }

        public IOTAMessageGroup GetGroup(string groupName)
        {
            foreach (MessageGroup group in groups)
                if (group.Name == groupName)
                    return group;
            return null;
        }

        public void ShowMessageView(IOTAMessageGroup messageGroup) { current = (MessageGroup)(messageGroup ?? current); }
        public int AddNotifier(IInteropMessageNotifier notifier) { return notifiers.Add(notifier); }
        public void RemoveNotifer(int index) { notifiers[index] = null; }
        public void NextMessage(bool goForward) { }
        public void NextErrorMessage(bool goForward, bool errorsOnly) { }
    }
}
