/*
 * Exception type whose constructors pass a message and an optional cause to Exception; the
 * cause-only form reuses the cause's own message.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public class VetoException : Exception
    {
        public VetoException(String message)
            : base(message)
        {
        }

        public VetoException(String message, Exception cause)
            : base(message, cause)
        {
        }


        /// <summary>
        /// A null cause throws NullReferenceException while its Message is read.
        /// </summary>
        public VetoException(Exception cause)
            : base(cause.Message, cause)
        {
        }


    }
}
