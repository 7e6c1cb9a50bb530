/*
 * Static constructor calls the empty InitializeEvents hook, so first use of the class runs no
 * other code.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Studio.ToolsAPI;



namespace Elrevia.Vcl.Design.Units
{
	public sealed class Events
	{
		static Events()
		{
			InitializeEvents();
		}
		public static void InitializeEvents() {}


	}  // end Events
}  // End of namespace Elrevia.Vcl.Design.Units
