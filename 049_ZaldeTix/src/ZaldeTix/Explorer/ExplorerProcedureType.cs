/*
 * Kinds of procedure, each a distinct power of two, so they can be combined bitwise.
 */
namespace ZaldeTix.Explorer
{

public enum ExplorerProcedureType
{
	Procedure = 0x00000001,
	Function = 0x00000002,
	Package = 0x00000004,
	SysProcedure = 0x00000008
}; // ExplorerProcedureType

}
