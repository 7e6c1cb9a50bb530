/*
 * Identifies a message pane type by its display name and Guid.
 */
using System;

namespace Elrevia.Together.OpenAPI3.IDECore.MessagePane
{
    public interface IMessagePaneType
    {
        string Name
        {get;}

        Guid Guid
        {get;}
    }
}
