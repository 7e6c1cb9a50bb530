/*
 * Wraps a compiled program, unit, package or library node as a namespace node, copying its
 * locations. The constructor builds a pseudo-unit named "globals " plus the last segment of the
 * module name. GetChilds returns that pseudo-unit first, followed by the types declared in the
 * interface and implementation type sections. GetName works out the namespace name, and for Delphi
 * .NET projects it adds the DefaultNamespace IDE option.
 */
using System.Collections;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Delphi;
using System.Collections.Generic;


namespace Elrevia.SCI.Impl.Delphi {
	internal class ModuleNamespaceFakeNode : NamespaceFakeNode {
		// Compiled node Program, Unit, Package or Library 
		internal CompiledNode compiledNode;

		private SourceProject sourceProject;
		private UnitClassFakeNode pseudounit;

		public ModuleNamespaceFakeNode(
			CompiledNode compiledNode, 
			SourceProject sourceProject)
		{
			this.compiledNode = compiledNode;
			this.startLoc = compiledNode.startLoc;
			this.endLoc = compiledNode.endLoc;
			this.markLoc = compiledNode.markLoc;
			this.sourceProject = sourceProject;
			// Only the last dotted segment is kept. Example: "Vcl.Forms" gives a pseudo-unit named
			// "globals Forms".
			string unitname = GetCompileUnitName();
			if (unitname.IndexOf('.') != -1) {
				unitname = unitname.Substring(unitname.LastIndexOf('.') + 1);
			}
			this.pseudounit= new UnitClassFakeNode(compiledNode, "globals " + unitname);
		}

        /// <summary>
        /// A dotted name is a left-nested chain of Dot BinaryOps, so A.B.C is ((A.B).C). The loop
        /// collects each right operand while moving left (C, B, then the leaf A), and the reverse
        /// restores the order A, B, C.
        /// </summary>
        public override System.Collections.Generic.List<Unresolved> GetNameParts()
        {
            List<Unresolved> result = new List<Unresolved>();
            Elrevia.Delphi.Node n;
            if (this.compiledNode is ProgramNode)
                n = (this.compiledNode as ProgramNode).titleNode.title;
            else 
                n = (this.compiledNode as NamedNode).name;
            for (;n != null; )
            {
                if (n.kind == Node.Kind.Dot)
                {
                    result.Add((Unresolved)(n as BinaryOp).right);
                    n = (n as BinaryOp).left;
                }
                else 
                {
                    result.Add(n as Unresolved);
                    n = null;
                }
            }
            result.Reverse();
            return result;
        }

		/// <summary>
		/// A new list is built on every call, with the pseudo-unit first, then interface types,
		/// then implementation types. Sections that are not type sections are skipped.
		/// </summary>
		public override ArrayList GetChilds() {
			ArrayList result = new ArrayList();
			result.Add(pseudounit);
			Elrevia.Delphi.NodeList intfList;
			Elrevia.Delphi.NodeList implList;
			NewNodeHelper.GetSectionLists(compiledNode, out intfList, out implList);
			if(intfList != null) {
				foreach(Node child in intfList) {
					if(child.kind == Node.Kind.TypeSection) {
						NewNodeHelper.CollectTypeSectionElements(result, (Elrevia.Delphi.SectionNode) child);
					}
				}
			}
			if(implList != null) {
				foreach(Node child in implList) {
					if(child.kind == Node.Kind.TypeSection) {
						NewNodeHelper.CollectTypeSectionElements(result, (Elrevia.Delphi.SectionNode) child);
					}
				}
			}
			return result;
		}

        /// <summary>
        /// A program's name comes from its title node; every other module kind is read as a
        /// NamedNode.
        /// </summary>
        private string GetCompileUnitName() 
        {
            Elrevia.Delphi.Node node = null;
            if (this.compiledNode is ProgramNode)
                node = (this.compiledNode as ProgramNode).titleNode.title;
            else node = (this.compiledNode as NamedNode).name;
            string name = Elrevia.Delphi.Node.NameOf(node);
            return name;
        }

        /// <summary>
        /// Drops the last segment: "A.B.C" becomes "A.B", and a name without dots is returned
        /// unchanged.
        /// </summary>
        private string RemoveRightmostID(string name) 
        {
            if (!DelphiStrings.IsDottedName(name))
                return name;
            string result = name.Substring(0, name.LastIndexOf("."));
            return result;
        }

		public bool IsEmitToRoot() {
			return false;
		}

        /// <summary>
        /// Full qualified name of a namespace - 'root' name + unit name
        /// </summary>
		public override string GetName() {
			string unitname = this.GetCompileUnitName();
			if (!((DelphiProject)sourceProject).IsDelphiDotNet) 
				return unitname;

			// A failed or null option read leaves the default namespace empty.
			string defaultnamespace = "";
			try 
            {
				defaultnamespace = sourceProject.platformProject.GetIDEOption("DefaultNamespace");
			} 
            catch
            {			
			}
			if (defaultnamespace == null)
				defaultnamespace = "";
			string result = "";
			// Example with DefaultNamespace "Base": unit "Tools" gives "Base.Tools", a dotted unit
			// is left as it is, package "Base.Pkg" gives "Base", and an undotted package gives
			// "Base". Kinds not listed here give an empty string.
			switch(this.compiledNode.kind) {
                case Node.Kind.Unit:
                case Node.Kind.Program:
                    if (DelphiStrings.IsDottedName(unitname))
                        result = unitname;
                    else 
                        if (defaultnamespace != "")
                            result = defaultnamespace + "." + unitname;
                        else 
                            result = unitname;
                    break;
                case Node.Kind.Package:
                    if (DelphiStrings.IsDottedName(unitname))
                        result = RemoveRightmostID(unitname);
                    else 
                        if (defaultnamespace != "")
                            result = defaultnamespace;
                        else 
                            result = unitname; 
					break;
			}
			return result;
		}

		/// <summary>
		/// Non-null only for a dotted package name in a Delphi .NET project, where it is the last
		/// segment: "Base.Pkg" gives "Pkg".
		/// </summary>
		public string IntermediateName {
			get {
				if(compiledNode.kind == Node.Kind.Package && ((DelphiProject)sourceProject).IsDelphiDotNet) {
					string result = GetCompileUnitName();
					if(result.LastIndexOf('.') >= 0) {
						return result.Substring(result.LastIndexOf('.') + 1);
					}
				}
				return null;
			}
		}
	}
}
