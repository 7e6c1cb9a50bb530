/*
 * Connection-failure hook whose default HandleConnectionException returns false, leaving the
 * exception unhandled unless overridden.
 */
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Studio.AdoDesign
{
	public class DataConnectionBehaviour
	{
		public virtual bool HandleConnectionException(IServiceProvider serviceProvider, IDataConnectionProperties Properties, Exception exception)
		{
			return false;
		}
	}
}
