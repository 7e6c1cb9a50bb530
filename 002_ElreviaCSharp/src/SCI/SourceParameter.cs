// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	partial class SourceParameter : SourceVariable, SciParameter
	{
		/// <summary>
		/// owner is returned by SciParameter.Owner and is passed in by the list. parent is the list
		/// that created this parameter.
		/// </summary>
		private SciObject owner;
        private SourceParameterList parent;

		internal SourceParameter(SourceParameterList parent, FormalParamNode node, SciObject owner)
			: base(parent.project, parent.scope, node)
		{
            this.parent = parent;
			this.owner = owner;
		}

        /// <summary>A parameter's node (FormalParamNode) is no named node: it holds no symbol.</summary>
        internal override Symbol GetSymbol() {
            return null;
        }

        internal override void Delete() {
            base.Delete();
            // After the element itself is deleted, the parameter leaves its parent's cached list,
            // so Parameters no longer returns it.
            parent.Delete(this);
        }

        internal string Signature {
            get {
                // The canonical text of the parameter's type; SourceParameterList.Signature joins
                // these with commas.
                string result = Type.GetCanonicalText();
                return result;
            }
        }

        internal string GetUniqueName () {
            string result = ((SourceType)Type).GetUniqueName ();
            return result;
        }

        /// <summary>
        /// The same unique name worked out straight from a parsed node's type. This serves
        /// parameter lists that are parsed but not yet written into the source.
        /// </summary>
        internal static string GetUniqueName(FormalParamNode fpn) {
            string result = SourceType.GetUniqueName (fpn.typeName);
            return result;
        }

        internal override string Name {
			get {
				string name = null;
                if (newName != null) {
                    return newName;
                }

				FormalParamNode forParam = (FormalParamNode)Node;
				// The name is read from the node and then stripped of the verbatim sign.
				name = Node.NameOf(forParam.name);

				name = CSharp.Identifiers.RemoveVerbatimSign(name);

				return name;
			}
			set {
				FormalParamNode node = (FormalParamNode)Node;
				// A parameter node without a name is left unchanged by a rename.
				if (node.name != null) {
                    newName = CSharp.Identifiers.RemoveVerbatimSign (value);
                    string verbatimIdent = CSharp.Identifiers.MakeVerbatimIdentifier (newName);

                    ReplaceNameNode (node.name, verbatimIdent);
				}
			}
		}

        protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement) {
			// Adds nothing to the base behaviour.
			base.VisitReferences (visitor, referencedElement);
		}

		internal override SciElementKind Kind {
			get {
				return SciElementKind.Parameter;
			}
		}

		#region Interface Implementation

		SciObject SciParameter.Owner {
			get {
				return this.owner;
			}
		}

		#endregion Interface Implementation
	}
}
