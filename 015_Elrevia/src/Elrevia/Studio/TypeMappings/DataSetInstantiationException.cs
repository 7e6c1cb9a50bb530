/*
 * Raised when a DataSet instance cannot be created for the active designer.
 */
using System;

namespace Elrevia.Studio.TypeMappings
{
	public class DataSetInstantiationException : System.Exception
	{
		internal DataSetInstantiationException( string message ) : base( message )
		{
		}
	}
}
