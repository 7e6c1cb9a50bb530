using Elrevia.Studio.ToolsAPI;
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
	public class Intialize
	{
		public static void IDERegister()
		{
			// Initialize the global compiler object so don't need to create one each time we need to parse a file
			Compiler.CompilerGlobalsInstance = new ExternalCompilerGlobals();

			//register module handler for this provider
			IOTAModuleHandlerGauntletService gauntlet = (IOTAModuleHandlerGauntletService)ElreviaIDE.GetService(typeof(IOTAModuleHandlerGauntletService));

            CompilerFactory compFactory = new CompilerFactory();

			// The number passed with the handler is its position among the gauntlet's members, so
			// changing it moves this handler relative to the others.
			gauntlet.AddMember(new DelphiDomHandler(compFactory), 500);
		}
	} // end class

	public class CompilerFactory
	{
		/// <summary>
		/// A .NET project gets the IL compiler and ignores platform; any other project gets the
		/// native compiler built for the given platform.
		/// </summary>
		protected internal virtual Compiler CreateCompiler(bool isDelphiDotNet, string platform)
		{
			if (isDelphiDotNet)
			{
				return new DccilCompiler();
			}
			else
			{
				return new Dcc32Compiler(platform);
			}
		}
	} // end class

} // end namespace
