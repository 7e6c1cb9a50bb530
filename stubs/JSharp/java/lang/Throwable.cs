// Stands in for the J# class library: java.lang's exception classes. A Java Throwable is a .NET
// exception, so Java-style code throws and catches them with the ordinary statements.
using System;

namespace java.lang
{
    public class Throwable : global::System.Exception
    {
        private readonly string detailMessage;
        private Throwable cause;

        public Throwable() { }
        public Throwable(string message) { detailMessage = message; }
        public Throwable(string message, Throwable cause) : base(message, cause) { detailMessage = message; this.cause = cause; }
        public Throwable(Throwable cause) : base(cause == null ? null : cause.ToString(), cause)
        {
            detailMessage = cause == null ? null : cause.ToString();
            this.cause = cause;
        }
        internal Throwable(string message, global::System.Exception inner) : base(message, inner) { detailMessage = message; }

        public virtual string getMessage() { return detailMessage; }
        public virtual string getLocalizedMessage() { return getMessage(); }
        public virtual Throwable getCause() { return cause; }
        public virtual Throwable initCause(Throwable cause) { this.cause = cause; return this; }
        public virtual Throwable fillInStackTrace() { return this; }

        /// <summary>Object.clone() for Java exceptions, which their subclasses override.</summary>
        public virtual new object MemberwiseClone() { return base.MemberwiseClone(); }

        public override string Message { get { return getMessage() ?? base.Message; } }

        /// <summary>Throwable.toString(): the class name, then ": " and the message if there is one.</summary>
        public override string ToString()
        {
            string message = getLocalizedMessage();
            return message != null ? GetType().FullName + ": " + message : GetType().FullName;
        }

        public virtual void printStackTrace() { printStackTrace(System.err); }
        public virtual void printStackTrace(java.io.PrintStream s) { s.println(ToString() + Environment.NewLine + StackTrace); }
        public virtual void printStackTrace(java.io.PrintWriter s) { s.println(ToString() + Environment.NewLine + StackTrace); }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, Throwable cause) : base(message, cause) { }
        public Exception(Throwable cause) : base(cause) { }
    }

    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
        public Error(string message, Throwable cause) : base(message, cause) { }
        public Error(Throwable cause) : base(cause) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Throwable cause) : base(message, cause) { }
        public RuntimeException(Throwable cause) : base(cause) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException() { }
        public NumberFormatException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    public class ClassCastException : RuntimeException
    {
        public ClassCastException() { }
        public ClassCastException(string message) : base(message) { }
    }

    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public ArrayIndexOutOfBoundsException() { }
        public ArrayIndexOutOfBoundsException(string message) : base(message) { }
    }

    public class NegativeArraySizeException : RuntimeException
    {
        public NegativeArraySizeException() { }
        public NegativeArraySizeException(string message) : base(message) { }
    }

    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
    }

    public class CloneNotSupportedException : Exception
    {
        public CloneNotSupportedException() { }
        public CloneNotSupportedException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
    }

    public class InstantiationException : Exception
    {
        public InstantiationException() { }
        public InstantiationException(string message) : base(message) { }
    }

    public class IllegalAccessException : Exception
    {
        public IllegalAccessException() { }
        public IllegalAccessException(string message) : base(message) { }
    }

    public class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
    }
}
