using System;
using System.Windows.Forms;

using Elrevia.Studio.Interop;
using Elrevia.Studio.Together.Interop;

namespace Elrevia.Studio.Together.Impl.MessagePane
{

    /// <summary>
    /// This class wraps a message pane container
    /// Note: it is a class because a struct cannot have a null value
    /// </summary>
    public class WindowWrapper
    {
        private string guid;

        public WindowWrapper(string id)
        {
            this.guid = id;
        }

        public void Close()
        {
            // The id must be the same string that was passed to ShowDockable, since the host finds
            // the dockable only by this id.
            TogetherInterop2.Instance.Host.CloseDockable(this.guid);
        }

        public void Activate()
        {
            TogetherInterop2.Instance.Host.ActivateDockable(this.guid);
        }
    }

	/// <summary>
	/// Implementation of IMessagePane for QUAVABEX
	/// </summary>
	public class QUAVABEXMessagePaneProvider : IMessagePaneProvider
	{
		
		public QUAVABEXMessagePaneProvider()
		{
		}

        /// <summary>
        /// This method create a message pane container for the child control specified in parameter.
        /// </summary>
        /// <param name="Name">the name of the container</param>
        /// <param name="Id">the unique identifier</param>
        /// <param name="ChildControl">the control that must be shown in the container</param>
        /// <returns></returns>
        public WindowWrapper CreateMessagePanesContainer(string Name, Guid Id, Control ChildControl)
        {
            // The control is wrapped so the host can dock it, and the id given here is the one the
            // returned wrapper later uses to close or activate it.
            IInteropWindow window = new InteropWindow(ChildControl, true);
            TogetherInterop2.Instance.Host.ShowDockable(window, Name, Id.ToString());
            return new WindowWrapper(Id.ToString());
        }
    }
}
