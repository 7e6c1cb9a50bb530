/*
 * A directive with two writable strings, Name and NamespaceOrTypeName, each with a Can check, plus
 * a SciReference.
 */
namespace Elrevia.SCI
{
	public interface SciAliasDirective : SciDirective, SciObject
	{
		string Name { get; set; }
		bool CanSetName( string name );
		string NamespaceOrTypeName{get; set;}
		bool CanSetNamespaceOrTypeName( string newNamespaceOrTypeName );
		SciReference GetReference();
	}
}
