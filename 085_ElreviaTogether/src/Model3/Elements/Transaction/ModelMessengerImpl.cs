/*
 * Registers itself as ModelMessengerAccess.Instance when constructed, and relays rename
 * notifications to the handlers subscribed to OnRename.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Core.ModelMessenger;

namespace Elrevia.Together.Model3.Elements.Transaction
{
    internal class ModelMessengerImpl : IModelMessenger
    {
        private OnRenameHandler _onRenameHandler = null;

        public ModelMessengerImpl()
        {
            ModelMessengerAccess.Instance = this;
        }

        public event OnRenameHandler OnRename
        {
            // Synchronized accessors lock on this instance while delegates are combined or
            // removed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _onRenameHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _onRenameHandler -= value;
            }
        }

        internal void FireRename(Element element, string newName, string OldName)
        {
            // Nothing fires when no handler is attached; handlers receive the element, then the
            // new name, then the old one.
            if (_onRenameHandler != null)
                _onRenameHandler(element, newName, OldName);
        }
    }
}
