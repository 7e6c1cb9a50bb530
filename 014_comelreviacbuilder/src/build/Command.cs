#pragma warning disable 109

namespace com.elrevia.cbuilder.build
{



/// <summary> Contract for classes that wish to expose a command 
/// that can be executed.
/// </summary>
/// <date>  08/12/2002 13:29:07
/// </date>
public interface Command
{
	
	/// <summary> Boolean declaration of whether the command takes input arguments. If true
	/// invokeCommand will be called with a array of input Strings.
	/// </summary>
	/// <returns> 
	/// true of the command may be invoked with input arguments, false otherwise.
	/// </returns>
	bool takesCommandArguments();

	/// <summary> Allows a caller to invoke the command implemented by the implementer.
	/// If takesCommandArguments returns
	/// true, clients should pass any input arguments in the stringArray array.
	/// If takesCommandArguments return false, clients should pass null as the 
	/// input argument.
	/// NOTE: it is the client's responsibility to deal with any exceptions thrown
	/// by the implementer.
	/// </summary>
	/// <param name="stringArray">
	/// an array of input arguments if takesCommandArguments returns true, or null otherwise.
	/// </param>
	void  invokeCommand(System.String  [] stringArray);
	
	/// <summary> Accessor method for the command description. A command must 
	/// provide a description of what the command will do when invoked.
	/// </summary>
	/// <returns> 
	/// a Sting describing what a command does. If no description is required, 
	/// null should be returned.
	/// </returns>
	System.String  getCommandDescription();
} // Command
}
