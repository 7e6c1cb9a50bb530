/*
 * Wraps a .NET exception as a java.lang Throwable, for example to pass to Logger.severe. The stack
 * trace and message come from the wrapped exception. An optional user message goes first, followed
 * by a colon and a new line.
 */
using System;
using java.lang;

namespace Elrevia.Together.Refactoring.Platform.Diagnostic
{
	public class JavaThrowable:Throwable
	{
		//fields
		System.Exception exception;
		string userMessage;
		public JavaThrowable(System.Exception e, string message):base()
		{
			this.exception=e;
			userMessage=message;
		}
		public JavaThrowable(System.Exception e):base()
		{
			this.exception = e;
		}
		public override string StackTrace
		{
			get
			{
				return this.exception.StackTrace;
			}
		}
		public override string Message
		{
			get
			{
				if (userMessage==null)
				{
					return exception.Message;
				}
				else
				{
					return userMessage+":"+Environment.NewLine+exception.Message;
				}
			}
		}
	}
}
