/*
 * Declares an ApplicationException subclass whose three constructors pass either nothing, a
 * message, or a message with an inner exception straight to the base.
 */
using Elrevia.Together.OpenAPI3.Config;
using System;
namespace Elrevia.Together.Core.Config
{
	public class DesignerConfigManagerException : ApplicationException
	{
		public DesignerConfigManagerException() : base()
		{
		}
		public DesignerConfigManagerException(string message) : base(message)
		{
		}
		public DesignerConfigManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
