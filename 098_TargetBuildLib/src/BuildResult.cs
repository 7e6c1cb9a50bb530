/*
 * Carries an error message and an optional inner message back from the build steps, where a null
 * result means success and any BuildResult means failure. ToString joins both messages with a
 * newline.
 */
using System;

namespace TargetBuildLib
{
    [Serializable()]
    public class BuildResult
    {
        public string ExceptionMessage;
        public string InnerExceptionMessage;
        public BuildResult()
        {
            ExceptionMessage = null;
            InnerExceptionMessage = null;

        }
        /// <summary>
        /// Keeps only the messages of e and its direct inner exception; deeper inner exceptions are
        /// dropped.
        /// </summary>
        public BuildResult(Exception e)
        {
            ExceptionMessage = e.Message;
            if (e.InnerException != null)
                InnerExceptionMessage = e.InnerException.Message;
        }

        public BuildResult(string message1, string message2)
        {
            ExceptionMessage = message1;
            InnerExceptionMessage = message2;

        }

        public BuildResult(string message1)
        {
            ExceptionMessage = message1;
        }

        public override string ToString()
        {
            return ExceptionMessage + "\n" + (InnerExceptionMessage != null ? InnerExceptionMessage : "");
        }
    }
}
