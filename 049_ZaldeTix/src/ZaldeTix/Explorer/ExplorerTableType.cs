/*
 * Kinds of table, each a distinct single bit from 0x01 to 0x20.
 */
namespace ZaldeTix.Explorer
{

public enum ExplorerTableType
{
	Table = 0x00000001,
	View = 0x00000002,
	SystemTable = 0x00000004,
	Synonym = 0x00000008,
	TempTable = 0x00000010,
	Local = 0x00000020
}; // ExplorerTableType

}
