/*
 * Builds an extra SciObject from a node, its file and its owner.
 */
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common 
{
	public interface Deep
	{
		SciObject CreateExtraObject(INode n, SourceFile file, SourceObject owner);
	}
}
