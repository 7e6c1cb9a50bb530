using System;
using System.Windows.Forms;

namespace Elrevia.Studio.Together.Impl.MessagePane
{
    /// <summary>
    /// An interface that IDE implements for TVS. TVS cannot create the container itself.
    /// </summary>
    public interface IMessagePaneProvider
    {
        /// <summary>
        /// Create container.
        /// </summary>
        WindowWrapper CreateMessagePanesContainer(string Name, Guid Id, Control ChildControl);
    }
}
