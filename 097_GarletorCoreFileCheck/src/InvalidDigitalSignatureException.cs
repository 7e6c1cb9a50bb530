using System;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// Exception for malformed digital signature exception.
    /// </summary>
    public class InvalidDigitalSignatureException : Exception
    {
        /// <param name="message">Exception message</param>
        public InvalidDigitalSignatureException(string message)
            : base(message)
        {
        }
    }
}
