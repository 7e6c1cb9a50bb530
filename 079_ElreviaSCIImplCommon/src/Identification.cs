/*
 * Classifies syntax nodes as members, classes, or files and namespaces, reports a node's kind, and
 * tests inheritance kinds.
 */
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common 
{
	public interface Identification
	{
		bool isExtends (SourceInheritance inh, SciElementKind kind);

		bool isMember(INode o);

		bool isClass (INode o);

		bool isFileOrNamespace (INode o);

		SciElementKind GetKind (INode o);
	}
}
