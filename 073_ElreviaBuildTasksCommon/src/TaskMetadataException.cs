/*
 * Reports metadata errors, with a message built by String.Format. Each format argument must be
 * non-null, because ToString is called on it first.
 */
using System;

namespace Elrevia.Build.Tasks.Common
{
    public class TaskMetadataException : Exception
    {
        public TaskMetadataException(string message) : base(message)
        {
        }

        public TaskMetadataException(string fmt, object arg0)
            : base(String.Format(fmt, arg0.ToString()))
        {
        }

        public TaskMetadataException(string fmt, object arg0, object arg1)
            : base(String.Format(fmt, arg0.ToString(), arg1.ToString()))
        {
        }
    }
}
