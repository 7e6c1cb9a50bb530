// TSE.NET -- Source Code Interface (SCI) implementation for the CSharp language

using System.Collections;
using System.Text;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	partial class SourceParameterList : SourceObject, SciParameterList
	{
        private const string PARAMETER_LIST_SEPARATOR = ",";
		/// <summary>
		/// One character is trimmed from each end of the list's source text, which drops its
		/// enclosing brackets.
		/// </summary>
		private const int BRACKET_LENGTH = 1;

		private SourceObject owner;
		/// <summary>
		/// Built on the first read of Parameters and kept afterwards; Delete removes entries from
		/// it.
		/// </summary>
		private ArrayList parameters;

        FormalParamList FormalParamListNode {
            get {
                return Node as FormalParamList;
            }
        }

        /// <summary>
        /// Joins the parameters' type texts with commas and no spaces, such as "int,string". An
        /// empty list gives "", and a null signature leaves only its separator.
        /// </summary>
        internal string Signature {
            get {
                StringBuilder list = new StringBuilder ();
                bool first = true;

                foreach (SourceParameter parameter in Parameters) {
                    if (!first) {
                        list.Append (PARAMETER_LIST_SEPARATOR);
                    }

                    string signature = parameter.Signature;

                    if (signature != null) {
                        list.Append (signature);
                    }

                    first = false;
                }

                return list.ToString (); ;
            }
        }

        /// <summary>
        /// Joins each parameter's unique name with commas, in the same way as Signature.
        /// </summary>
        internal string GetUniqueName () {
            StringBuilder list = new StringBuilder ();
            bool first = true;

            foreach (SourceParameter parameter in Parameters) {
                if (!first) {
                    list.Append (PARAMETER_LIST_SEPARATOR);
                }

                string signature = parameter.GetUniqueName ();

                if (signature != null) {
                    list.Append (signature);
                }

                first = false;
            }
            return list.ToString ();
        }

        /// <summary>
        /// Static form for a freshly parsed list, used to work out a member's unique name before
        /// the new text is written.
        /// </summary>
        internal static string GetUniqueName(FormalParamList formalParamList) {
            StringBuilder list = new StringBuilder ();
            bool first = true;

            foreach (FormalParamNode fpn in formalParamList) {
                if (!first) {
                    list.Append (PARAMETER_LIST_SEPARATOR);
                }

                string signature = SourceParameter.GetUniqueName (fpn);

                if (signature != null) {
                    list.Append (signature);
                }

                first = false;
            }
            return list.ToString ();
        }

        internal override string UniqueName {
            get {
                // Every parameter list reports this same fixed unique name.
                return "$ParameterList";
            }
        }

        internal SourceParameterList(SourceProject project, SciScope scope, FormalParamList node, SourceObject owner)
			: base(project, scope, node)
		{
			this.owner = owner;
		}

        internal void Delete(SourceParameter p) {
            parameters.Remove(p);
        }

        #region Interface Implementation

        #region SciParameterList Interface

        public IEnumerable Parameters {
            get {
                if (parameters == null) {
                    this.parameters = new ArrayList ();
                    // Parameter objects are created once from the formal parameter nodes, and each
                    // shares this list's owner.
                    foreach (FormalParamNode fp in FormalParamListNode) {
						SourceParameter parameter = new SourceParameter(this, fp, this.owner);
						this.parameters.Add(parameter);
					}
                }

                return parameters;
            }
        }	

        string SciParameterList.Text {
            get {
                string listWithoutBrackets = File.TextFor (this.Node);
				// For source text "(int a, string b)" this gives "int a, string b".
				string listWithBrackets = listWithoutBrackets.Substring(BRACKET_LENGTH,  listWithoutBrackets.Length - BRACKET_LENGTH - BRACKET_LENGTH);
				return listWithBrackets;
            }
			set {
				// Make sure it is safe
				if (!CanSetText(value)) {
					return;
				}

				// For a member owner, the new list is parsed and the member's cached unique name
				// is replaced before the source changes, so lookups by unique name match the new
				// signature.
				SourceMember m = this.owner as SourceMember;

				if (m != null) {
					FormalParamList newFormalParamList0 = Parser.parseFormalParamList (value);
					m.MakeUniqueName(newFormalParamList0);
					m.SetUniqueName (newFormalParamList0);
				}

				string newParamList = value;

				string oldTextAll = File.TextFor (this.Node);
				// The original opening and closing characters are kept and wrapped round the new
				// text, so old "(int a)" with value "string s" gives "(string s)".
				string left = oldTextAll.Substring (0, 1);
				string right = oldTextAll.Substring (oldTextAll.Length - 1, 1);
				string newParamListText = left + newParamList + right;

				ReplaceNode (this.Node, newParamListText);
			}
        }

		public bool CanSetText (string text) {
			// A change is allowed only on a modifiable list whose new text parses to a non-error
			// list. For a member owner, the resulting unique name must also clash with no
			// sibling's, which keeps overloads distinct.
			if (!Modifiable) {
                return false;
            }

			// Test if parsable
			FormalParamList newFormalParamList0 = Parser.parseFormalParamList (text);

			if (newFormalParamList0 == null || newFormalParamList0.kind == Node.Kind.Error) {
				return false;
			}

			// Work around for explicit interface member implementation checking
			SourceMember m = this.owner as SourceMember;

			if (m != null) {
				string newParamSignature = m.MakeUniqueName (newFormalParamList0);
				
				if (!m.IsSafeUniqueName(newParamSignature)) {
					return false;
				}
			}

			return true;
		}
        #endregion SciParameterList Interface

        #region SciContainer Interface

        /// <summary>
        /// The contained objects are the parameters, and pasting into the list is not supported.
        /// </summary>
        IEnumerable SciContainer.Objects {
            get {
                return Parameters;
            }
        }

		SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before) {
            return null;
        }

        bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before) {
            return false;
        }

        #endregion SciContainer Interface

        #endregion Interface Implementation
    }
}
