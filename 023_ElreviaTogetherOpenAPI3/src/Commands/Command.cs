using System;
using Elrevia.Together.OpenAPI3.Commands;

namespace Elrevia.Together.OpenAPI3.Commands
{
	/// <summary>Default implementation of ICommand interface.</summary>
	public class Command : ICommand
	{
		private CommandHandler handler;
		private object[] m_data;

		/// <summary>
		/// Initializes <code>Command</code> instance by a specified action and additional data that should be passed
		/// to the command.
		/// </summary>
		/// <param name="handler">Action that should be done by the command.</param>
		/// <param name="data">Command-specific additional data.</param>
		public Command(CommandHandler handler, params object[] data)
		{
			this.handler = handler;
			// The data array is stored by reference. With the single-argument constructor it is
			// null.
			m_data = data;
		}

		/// <summary>
		/// Initializes <code>Command</code> instance by a specified action and additional data that should be passed
		/// to the command.
		/// </summary>
		/// <param name="handler">Action that should be done by the command.</param>
		public Command(CommandHandler handler)
			: this(handler, null)
		{
		}

		/// <summary>Called by the command processor when the command need to be executed.</summary>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Commands.ICommand.Execute()" />
		public void Execute()
		{
			// A command with no handler does nothing when executed.
			if (handler != null)
			{
				handler(m_data);
			}
		}
	}
}
