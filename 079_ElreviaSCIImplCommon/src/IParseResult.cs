/*
 * Holds what one parse returns: root node, comments, errors and directives.
 */
using System.Collections;

namespace Elrevia.SCI.Impl.Common 
{
	public interface IParseResult
	{
		INode RootNode {get;}

		IList Coments {get;}

		IList Errors {get;}

		IList Directives {get;}
	}
}
