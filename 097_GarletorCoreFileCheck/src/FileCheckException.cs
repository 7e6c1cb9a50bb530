using System;

namespace Garletor.Core.FileCheck
{
	public sealed class FileCheckException : Exception
	{
		public FileCheckException (string message, Exception e, CheckCode checkCode)
			: base(message, e)
		{
			CheckCode = checkCode;
		}

		public FileCheckException (string message, CheckCode checkCode)
			: base(message)
		{
			CheckCode = checkCode;
		}

        /// <summary>
        /// Provides access to FileCheckDll's return value.
        /// </summary>
        public CheckCode CheckCode { get; private set; }

        public override string Message
        {
            get
            {
                //return a user friendly message when a known CheckCode result was returned from FileCheck.
				return (Resources.ResourceManager.GetString(CheckCode.ToString()) + "\n(" + base.Message) + ")";
            }
        }

    }
}
