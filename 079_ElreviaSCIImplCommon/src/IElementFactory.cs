/*
 * Creates source-model objects for a file: accessors, elements, parameters and generic parameters
 * from syntax nodes, and namespace declarations by name. It also creates classes under a virtual
 * parent and source files for a project.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common.Util;
using VFS;

namespace Elrevia.SCI.Impl.Common 
{
	public interface IElementFactory 
	{
		SourceAccessor CreateAccessor(INode node, SourceFile file, SourceCompoundMember compoundMember, SciElementKind kind);
		
		SourceObject CreateElement(INode node, SourceFile file, SourceObject owner);
		
		/// <summary>
		/// Unlike the node-based creators, this takes no node, only the file and the owner.
		/// </summary>
		SourceInheritance CreateInheritance(SourceFile file, SourceObject owner);
		
		SourceParameter CreateParameter(INode node, SourceFile file, SourceObject owner);

		SourceGenericParameter CreateGenericParam(INode node, SourceFile file, SourceObject owner);
		
		SourceNamespaceDeclaration CreateNamespaceDeclaration(string name, SourceFile file, SourceObject owner);

		SourceClass CreateClass(string name, VirtualElement parent, SourceProject project);

		SourceFile CreateSourceFile(PlatformFile file, SourceProject sourceProject);
	}
}
