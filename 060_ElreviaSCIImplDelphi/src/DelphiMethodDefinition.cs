/*
 * Models the implementation of a Delphi method in a source file and links it back to the member it
 * implements. DefinitionNode finds the parse node by ordinal: it counts how many
 * DelphiMethodDefinition objects come before this one in the file's first namespace declaration,
 * then takes the implementation MethodNode at that same position among the namespace's parse
 * nodes. GetPositions, ObjectAtPosition and Member all start from that node. Member hands the node
 * to GetMember, which resolves a dotted name through nested class parts, or a plain name through
 * the unit class, and then matches signatures case-insensitively. The definition reports itself as
 * read-only and returns no tag list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Elrevia.Delphi;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// Represents a method definition
	/// </summary>
	public class DelphiMethodDefinition : SourceObjectBase, SciMemberDefinition, com.elrevia.tg.sci.SciMemberDefinition
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="file">The file the method definition belongs to</param>
		/// <param name="owner">The owner of the method definition</param>
		public DelphiMethodDefinition(SourceFile file, SourceObject owner)
			: base(file, owner)
		{
		}

		#endregion

		#region Methods

		protected override SourceObjectBase Copy() { return null; }

		/// <summary>
		/// The search relies on the model objects and the parse nodes listing method
		/// implementations in the same order. Example: if this is the third DelphiMethodDefinition
		/// in decl.objects, ofs becomes 2 and the third implementation node is returned. The result
		/// is null when fewer implementations are found.
		/// </summary>
		internal MethodNode DefinitionNode
		{
			get
			{
				using (IFileUpdater updater = this.file.GetUpdater())
				{
					int ofs = 0;
                    
					SourceNamespaceDeclaration decl =
						(SourceNamespaceDeclaration)AlgUtil.Nth(this.file.childs, 0);
					foreach (SciObject o in decl.objects)
					{
						// Other kinds of objects are skipped, so only earlier method definitions
						// raise the ordinal.
						if (o is DelphiMethodDefinition
							&& o == this)
							break;
						else if (o is DelphiMethodDefinition)
							ofs++;
					}
					INode block = (INode)AlgUtil.Nth(
						this.file.project.Helper.ChildPerformer.FileOrNamespaceElements(updater.CompilationUnitNode), 0);
					System.Collections.IEnumerable en = file.project.Helper.ChildPerformer.Objects(block);
					foreach (INode node in en)
					{
						Node n = NewParserHelper.Convert(node);

						// Only implementation nodes are counted, so prototypes among the same
						// nodes don't shift the match.
						if (n is MethodNode
							&& MethodNode_Helper.IsImplementation((MethodNode)n))
						{
							// The post-decrement compares before it subtracts, so an ofs of 0
							// matches the first implementation found.
							if (ofs-- == 0)
							{
								MethodNode mn = (MethodNode)n;
								return mn;
							}
						}
					}
					return null;
				}
			}
		}

		public override bool ReadOnly
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// At Member level the whole definition is the answer. Deeper levels look into the body for
		/// parameter and local variable definitions, and fall back to this definition when the
		/// offset lies outside the body or nothing there matches.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset)
		{
			if (level == SciObjectAtPositionLevel.Member)
			{
				return this;
			}
			// Now we search for parameters and local variables definitions
			MethodNode mn = this.DefinitionNode;

			MethodBodyBlock body = new MethodBodyBlock(this.file, this, mn, this.ContainingScope);

			SciTextPositions pos = body.GetPositions();
			// Both bounds are inclusive, so an offset equal to the body's end still counts as
			// inside it.
			if (pos.StartOffset <= offset && pos.EndOffset >= offset)
			{
                SciObject obj = body.ObjectAtPosition(offset);
                if (obj != null)
                    return obj;
			}
			return this;
		}

		/// <summary>
		/// The span runs from the parse node's start to its end location, or is (0, 0) when no
		/// matching implementation node exists.
		/// </summary>
		public override Elrevia.SCI.SciTextPositions GetPositions()
		{
			Node n = DefinitionNode;
			if (n != null)
				return new SciTextPositions(n.startLoc, n.endLoc);
			else
				return new SciTextPositions(0, 0);
		}

		#endregion

        internal static Elrevia.SCI.SciMember GetMember(MethodNode found_body, SciNamespaceDeclaration nsdecl )
        {
            string name = Elrevia.Delphi.Node.NameOf(((Elrevia.Delphi.NamedNode)found_body).name);
            int dot_pos = name.LastIndexOf('.');

            if (dot_pos != -1)
            {
                //class method
                String class_name = name.Substring(0, dot_pos);
                SciClassPart class_part = null;

                foreach (string part in class_name.Split('.'))
                {
                    System.Collections.IEnumerable enumerable = (class_part == null) ? ((Elrevia.SCI.SciContainer)nsdecl).Objects : ((Elrevia.SCI.SciContainer)class_part).Objects;

                    // Cleared before each lookup, so a part that is not found leaves null and ends
                    // the walk.
                    class_part = null;
                    foreach (SciObject obj in enumerable)
                    {
                        if (obj is SciClassPart
                       && String.Compare(((Elrevia.SCI.SciClassPart)(SciClassPart)obj).CorrespondingClass.Name, part, true) == 0)
                        {
                            class_part = (SciClassPart)obj;
                            break;
                        }
                    }
                    if (class_part == null)
                    {
                        break;
                    }
                }

                if (class_part != null)
                {
                    //search for method prototype
                    String short_name = name.Substring(dot_pos + 1) + "(" + NodeUtil.parametersSignature(NewParserHelper.Convert((Node)found_body), (SciScope)class_part, (((Elrevia.SCI.SciObject)nsdecl).Project as SourceProject).Helper) + ")";
                    // A static method gets 'static' appended after the closing parenthesis, for
                    // example 'Foo(Integer)static', and is compared in that form.
                    if (((Elrevia.Delphi.Node)found_body).kind == Elrevia.Delphi.Node.Kind.Method
                        && ((Elrevia.Delphi.NamedNode)found_body).directives != null
                        && ((Elrevia.Delphi.NamedNode)found_body).directives.Contains(Elrevia.Delphi.Modifiers.Static))
                        short_name += "static";

                    foreach (SciObject obj in class_part.Objects)
                    {
                        if (obj is SciMethod
                            && String.Compare(((Elrevia.SCI.SciMember)(SciMethod)obj).Signature, short_name, true) == 0)
                        {
                            return (SciMethod)obj;
                        }
                    }
                }
            }
            else
            {
                //global procedure\function
                SciClass item = null;
                // A name without dots is looked for in the first class of kind UnitClass. Without
                // such a class the result is null.
                foreach (SciClass c in nsdecl.Classes)
                {
                    if (((Elrevia.SCI.SciElement)c).Kind == Elrevia.SCI.SciElementKind.UnitClass)
                    {
                        item = c;
                        break;
                    }
                }
                if (item == null)
                    return null;
                String short_name = name + "(" + NodeUtil.parametersSignature(NewParserHelper.Convert((Node)found_body), (SciScope)item, (((Elrevia.SCI.SciObject)nsdecl).Project as SourceProject).Helper) + ")";
                foreach (SciMethod m in item.Methods)
                {
                    if (String.Compare(((Elrevia.SCI.SciMember)m).Signature, short_name, true) == 0)
                    {
                        return m;
                    }
                }

            }
            return null;
        }

        #region SciMemberDefinition Members

        public SciMember Member
        {
            get
            {
                // Uses the first namespace declaration among the file's declared elements. The
                // result is null when there is none, or when no definition node is found.
                foreach (SciObject obj in ((Elrevia.SCI.SciScope)this.file).DeclaredElements)
                    if (obj is SciNamespaceDeclaration)
                    {
                        MethodNode node = DefinitionNode;
                        return node == null ? null : GetMember(node, (SciNamespaceDeclaration)obj);
                    }
                return (Elrevia.SCI.SciMember)null;
            }
        }

        public SciTagList TagList
        {
            get { return null; }
        }

        /// <summary>
        /// Lets the explicit com.elrevia.tg.sci members reach Member and TagList through the
        /// SciMemberDefinition interface.
        /// </summary>
        private SciMemberDefinition AsSciMemberDefinition { get { return this; } }

        /// <summary>
        /// A null Member passes through the cast as null.
        /// </summary>
        com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciMemberDefinition.getMember()
        {
            return (com.elrevia.tg.sci.SciMember)AsSciMemberDefinition.Member;
        }

        com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciMemberDefinition.getTagList()
        {
            return (com.elrevia.tg.sci.SciTagList)AsSciMemberDefinition.TagList;
        }

        void com.elrevia.tg.sci.SciMemberDefinition.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void com.elrevia.tg.sci.SciMemberDefinition.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void com.elrevia.tg.sci.SciMemberDefinition.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
