/*
 * Static constructor calls the empty InitializeStreams hook, so first use of the class runs no
 * other code.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Studio.ToolsAPI;



namespace Elrevia.Vcl.Design.Units
{
	public sealed class IStreams
	{
		static IStreams()
		{
			InitializeStreams();
		}
		public static void InitializeStreams() {}


	}  // end IStreams
}  // End of namespace Elrevia.Vcl.Design.Units
