/*
 * Parse-tree nodes for a Delphi unit's interface and implementation sections, each holding an
 * optional uses clause plus a declarations node and handing them to a visitor.
 */
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Globalization;
using Elrevia.Delphi;

namespace Elrevia.Delphi {
	// InterfaceSection = interface [UsesClause] InterfaceDeclarations
	internal class InterfaceSectionNode : Node {
		internal InterfaceSectionNode(UsesNode usesClause, Node interfaceDecl)
		: base(Kind.InterfaceSection) {
				UsesClause = usesClause;
				InterfaceDecl = interfaceDecl;
			}

		/// <summary>
		/// Base children are visited first, then the uses clause, then the declarations; null parts
		/// are skipped, so a section without a uses clause visits only its declarations.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if(UsesClause != null)
				visitor(UsesClause);
			if(InterfaceDecl != null)
				visitor(InterfaceDecl);
		}

		internal UsesNode UsesClause;
		internal Node InterfaceDecl;
	} //InterfaceSectionNode


	// ImplementationSection = implementation [UsesClause] DeclSection
	internal class ImplementationSectionNode : Node {
		internal ImplementationSectionNode(UsesNode usesClause, Node impl)
		: base(Kind.ImplementationSection) {
				UsesClause = usesClause;
				Impl = impl;
			}

		/// <summary>
		/// Same order and null handling as the interface section.
		/// </summary>
		internal override void VisitChildren(Visitor visitor) {
			base.VisitChildren(visitor);
			if(UsesClause != null)
				visitor(UsesClause);
			if(Impl != null)
				visitor(Impl);
		}

		internal UsesNode UsesClause;
		internal Node Impl;
	} //ImplementationSectionNode
}
