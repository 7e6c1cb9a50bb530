/*
 * Enumerates a syntax node's children by category: file or namespace members, class members,
 * inheritances, parameters, generic and type parameters, and get and set accessors.
 */
using System.Collections;
using Elrevia.SCI.Impl.Common;

namespace Elrevia.SCI.Impl.Common 
{
	/// <summary>
	/// Summary description for ChildPerformer.
	/// </summary>
	public interface ChildPerformer
	{
		IList  FileOrNamespaceElements(INode o);

		IList  Class(INode o);
		
		IEnumerable Objects(INode o);

		IEnumerable Inheritances(INode o);

		IEnumerable Parameters(INode o);

		IEnumerable GenericParameters(INode o);

		INode AcessorGet(INode o);

		INode AcessorSet(INode o);

		System.Collections.IEnumerable TypeParameters(INode o);
	}
}
