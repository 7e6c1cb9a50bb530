using System;

namespace Elrevia.Vcl.Messages
{
    public partial class TMessage
    {
        /// <summary>
        /// A message method that takes a typed view (TWMKey, TWMContextMenu ...) gets the message
        /// through Convert.ChangeType (TObjectHelper.Dispatch): the view is made over this message,
        /// so what the handler sets (Result) is this message's. Other types are refused.
        /// </summary>
        object IConvertible.ToType(Type ToType, IFormatProvider Provider)
        {
            if (typeof(TMessageCracker).IsAssignableFrom(ToType))
                return Activator.CreateInstance(ToType, new object[] { this });
            Invalid();
            return null;
        }
    }
}
