/*
 * One textual namespace declaration, which reaches its SciNamespace element through Namespace,
 * with its own classes and nested declarations.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciNamespaceDeclaration : SciScope, SciContainer, SciObject
	{
		string Name { get; set; }
		bool CanSetName( string name );
		SciNamespace Namespace { get; }
		IEnumerable Classes { get; }
		IEnumerable NamespaceDeclarationList { get; }
	}
}
