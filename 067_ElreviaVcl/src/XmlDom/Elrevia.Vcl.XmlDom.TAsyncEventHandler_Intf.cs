using System.ComponentModel;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// TAsyncEventHandler
    /// </summary>
    public delegate void TAsyncEventHandler(
                       object Sender,       //Component
                       int AsyncLoadState);
}
