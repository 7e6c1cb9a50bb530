/*
 * Wraps schema generation failures. Only the message-and-inner constructor also stores the inner
 * exception in the public exception field, and the parameterless form has an empty message.
 */
using System;

namespace Elrevia.Studio.TypeMappings
{
	public class SchemaGeneratorException : System.Exception
	{
		public Exception exception;

		internal SchemaGeneratorException() : base( string.Empty, null )
		{
		}

		internal SchemaGeneratorException( Exception e ) : base( e.Message, e )
		{
		}

		internal SchemaGeneratorException( string message, Exception e ) : base( message, e )
		{
			exception = e;
		}
	}
}
