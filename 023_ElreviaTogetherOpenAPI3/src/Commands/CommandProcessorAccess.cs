using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.OpenAPI3.Commands
{
	/// <summary>
	/// Access class for Command Processor service.
	/// </summary>
	public sealed class CommandProcessorAccess
	{
		private CommandProcessorAccess()
		{
		}

		/// <summary>This property is the standard entry point into command processor.</summary>
		static public ICommandProcessor CommandProcessor
		{
			// The processor is looked up on every access. The result is null when the service is
			// not registered.
			get{ return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(ICommandProcessor)) as ICommandProcessor); }
		}
	}
}
