/*
 * Edits Visual Basic types in place by working on their source text through EnvDTE edit points:
 * changes are written as VB snippets, or as cuts and inserts at computed offsets. New members are
 * pasted at the end of a type's body by SciClassPasteSciMember, which reformats them and returns
 * the type's last member, while the Add methods only build the VB text they pass to it. Names,
 * inheritance lists and modifiers are found by reading the declaration text, stripping comments
 * with VbCodeText and scanning the result, using static keyword tables shared by all instances.
 * Edits run inside an EditSuppression.BeginEdit/Resume pair that is closed in a finally block.
 */
using System;
using EnvDTE;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl
{
	///<summary>ICodeModelEditor that uses EnvDTE.</summary>
    class VbCodeEditor : ICodeModelEditor
    {
		/// <summary>
		/// Modifier keywords that may precede a declaration's main keyword; GetNameSpan skips past
		/// them, and the modifier helpers in VbCodeText receive them as the set of known modifiers.
		/// </summary>
		private static System.Collections.ArrayList excludedWords;
		/// <summary>
		/// Maps each supported SciProperty to its VB keyword, with Default and Sealed both mapping
		/// to "notinheritable". Properties missing from the map are ignored by HasProperty,
		/// SetProperty and ClearProperty.
		/// </summary>
		private static System.Collections.Hashtable sciPropertyValues;
        /// <summary>
        /// Keywords that open a type declaration; GetNameSpan looks for the name right after them,
        /// and uses invalidSubStarts instead for delegates.
        /// </summary>
        private static readonly string[] invalidClassStarts;
        private static readonly string[] invalidSubStarts;

        static VbCodeEditor() {
            excludedWords = new System.Collections.ArrayList(new string[]{
                "public", 
                "protected", 
                "friend", 
                "private", 
                "shadows", 
                "mustinherit", 
                "notinheritable"
                });
            sciPropertyValues = new System.Collections.Hashtable();
            invalidClassStarts = new string[] {
                "class",
                "enum",
                "structure",
                "interface",
                "module"
                };
            invalidSubStarts = new string[] {
                "sub",
                "function"
                };
            sciPropertyValues.Add(SciProperty.Protected,"protected");
            sciPropertyValues.Add(SciProperty.Private,"private");
            sciPropertyValues.Add(SciProperty.Default,"notinheritable");
            sciPropertyValues.Add(SciProperty.New,"shadows");
            sciPropertyValues.Add(SciProperty.Sealed,"notinheritable");
            sciPropertyValues.Add(SciProperty.Internal,"friend");
            sciPropertyValues.Add(SciProperty.Public,"public");
        }
 
		/// <summary>
		/// Descends from the given elements into whichever namespace or type contains position, one
		/// level at a time. Parameters, attributes, delegates and members of other kinds are
		/// skipped, and an enum that contains the point is returned at once. That enum is the only
		/// return path; any level where no containing element can be descended into ends in the
		/// exception.
		/// </summary>
		internal static CodeElement FindElementAt(CodeElements ces, TextPoint position) {
			while (true) {
				CodeElements children = null;
				foreach(CodeElement ce in ces) {
					if(DocCommentEditor2.ContainsPoint(position, ce)) {
						switch(ce.Kind) {
							case vsCMElement.vsCMElementParameter :
							case vsCMElement.vsCMElementAttribute :
							case vsCMElement.vsCMElementDelegate :
								continue;
							case vsCMElement.vsCMElementEnum :
								return ce;
							case vsCMElement.vsCMElementNamespace :
								children=((CodeNamespace)ce).Members;
								break;
							case vsCMElement.vsCMElementModule :
							case vsCMElement.vsCMElementClass :
							case vsCMElement.vsCMElementInterface :
							case vsCMElement.vsCMElementStruct :
								children=((CodeType)ce).Members;
								break;
							default :
								continue;
						}
						// Leaves the foreach after the first container that holds the point, so
						// the outer loop carries on with that container's members.
						break;
					}
				}
				if(children == null) {
					throw new Exception("this exception should never occure");
				}
				ces = children;
			}
		}

		/// <summary>
		/// Replaces the declared name of a type or delegate; the offsets from GetNameSpan are
		/// applied as character counts from the declaration's StartPoint.
		/// </summary>
		public void SetName(CodeType codeClass, String newName) {
			EditSuppression.BeginEdit(codeClass.ProjectItem);
			try {
				TextPoint sp=codeClass.StartPoint;
				TextPoint ep=codeClass.EndPoint;
				String text = sp.CreateEditPoint().GetText(ep);
				string str = SourceCodeHelper.NormalizeNewlines(text);
				int startPos, stopPos;
				GetNameSpan(str,(codeClass.Kind==vsCMElement.vsCMElementDelegate), out startPos, out stopPos);
				EditPoint tmp = sp.CreateEditPoint();
				tmp.CharRight(startPos);
				tmp.ReplaceText((stopPos - startPos), newName, 0);
			} finally {
				EditSuppression.Resume();
			}
		}

        /// <summary>
        /// Finds the identifier after the earliest keyword that follows the modifiers, comparing in
        /// lower case. For "public class foo\n", "class" matches at 7, startIndex becomes 12,
        /// whitespace moves it to 13, and the name scan stops at 16, giving "foo". Brackets and
        /// underscores count as name characters, so an escaped name such as [Class] is kept whole.
        /// </summary>
        internal static void GetNameSpan(string str, bool isDelegate, out int startIndex, out int nameEndIndex) {
            str = VbCodeText.StripComments(str).ToLower();
            string[] keywords;
            if(isDelegate) {
                keywords = invalidSubStarts;
            } else {
                keywords = invalidClassStarts;
            }
            int startPos=VbCodeText.SkipModifiers(str, excludedWords);
            // startIndex begins at the text's length so that any match is smaller; the smallest
            // keyword end wins, so the keyword that comes first in the text decides.
            startIndex=str.Length;
            for(int i = 0; i < keywords.Length; i++) {
                int wordPos = str.IndexOf(keywords[i], startPos);
                if(wordPos >= 0) {
                    wordPos+=keywords[i].Length;
                    if(wordPos < startIndex) {
                        startIndex = wordPos;
                    }
                }
            }
            // The bound checks inside both loops stop the scans at the end of the text.
            while(Char.IsWhiteSpace(str, startIndex)) {
                ++startIndex;
                if(startIndex >= str.Length) {
                    break;
                }
            }
            nameEndIndex = startIndex;
            while (Char.IsLetterOrDigit(str,nameEndIndex) || str[nameEndIndex] == '[' || str[nameEndIndex] == ']' || str[nameEndIndex] == '_') {
                ++nameEndIndex;
                if(nameEndIndex >= str.Length) {
                    return;
                }
            }
        }

        //returns newly created SciMember
        public CodeElement SciClassPasteSciMember(CodeType codeType, String value) {
            EditSuppression.BeginEdit(codeType.ProjectItem);
            try {
                // The text goes in at the end of the body, wrapped in CRLFs so it sits on its own
                // lines. The edit point then steps back one character, and SmartFormat reformats
                // the range between it and the body's end point.
                TextPoint tp = codeType.GetEndPoint(vsCMPart.vsCMPartBody);
                FileCodeModel fc = codeType.ProjectItem.FileCodeModel;

                EditPoint artificialEditPoint = tp.CreateEditPoint();
                artificialEditPoint.Insert("\r\n" + value + "\r\n");
                artificialEditPoint.CharLeft();
                artificialEditPoint.SmartFormat(tp);
                // The result is whichever member the code model lists last for the type after the
                // insert, and it is null if the type lists no members.
                CodeElement latestMemeber=null;
                foreach(CodeElement elm in codeType.Members) {
                    latestMemeber = elm;
                }
                return latestMemeber;
            } finally {
                EditSuppression.Resume();
            }
        }

        /// <summary>
        /// Builds a VB parameter list of count Integer parameters, each named var plus a 1-based
        /// index: count 2 with "param" gives "param1 As Integer, param2 As Integer", and count 0
        /// gives an empty string.
        /// </summary>
        private string GenerateParams(int count, string var) {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < count; ++i) {
                if(i>0) b.Append(", ");
                b.Append(var+(i+1)).Append(" As Integer");
            }
            return b.ToString();
        }

        public CodeElement AddCtor(CodeType codeClass, vsCMFunction ctorKind) {
            CodeElement ce;
            switch(ctorKind) {
                case vsCMFunction.vsCMFunctionConstructor : {
                    // The parameter count comes from SourceCodeHelper.FindFreeSlotIndex over the
                    // existing members, started at 0 here and at 1 in AddCtorToStruct.
                    ce = SciClassPasteSciMember(codeClass, "Sub New(" + GenerateParams(SourceCodeHelper.FindFreeSlotIndex(codeClass.Members, 0), "param") + ")" +
                        "\n" +
                        "End Sub");
                    break;
                } 
                case vsCMFunction.vsCMFunctionDestructor : {
                    // A destructor is written as an override of Finalize.
                    ce = SciClassPasteSciMember(codeClass, "Protected Overrides Sub Finalize()" +
                        "\n" +
                        "End Sub");
                    break;
                }
                default : {
                    throw new NotSupportedException(ctorKind + " not supported");
                }
            }
            return ce;
        }

        public CodeElement AddCtorToStruct(CodeType codeClass, vsCMFunction ctorKind) {
            CodeElement ce;
            switch(ctorKind) {
                case vsCMFunction.vsCMFunctionConstructor : {
                    ce = SciClassPasteSciMember(codeClass, "Sub New(" + GenerateParams(SourceCodeHelper.FindFreeSlotIndex(codeClass.Members, 1), "param") + ")" +
                        "\n" +
                        "End Sub");
                    break;
                } 
                case vsCMFunction.vsCMFunctionDestructor : {
                    ce = SciClassPasteSciMember(codeClass, "Protected Overrides Sub Finalize()" +
                        "\n" +
                        "End Sub");
                    break;
                }
                default : {
                    throw new NotSupportedException(ctorKind + " not supported");
                }
            }
            return ce;
        }

		public void RemoveInheritance(CodeType where, String what) {
			EditSuppression.BeginEdit(where.ProjectItem);
			try {
				// Only the last segment of a qualified name is matched, so "A.B.C" is searched as
				// "C", and compared with the last segment of each listed type.
				what = what.Substring(what.LastIndexOf('.') + 1);

				TextPoint sp = where.StartPoint;
				TextPoint ep = where.EndPoint;
				String text = sp.CreateEditPoint().GetText(ep);
				String str = SourceCodeHelper.NormalizeNewlines(text);
				str = VbCodeText.StripComments(str);
				// Only InheritsClause entries are searched; a ClausePosition is consulted just
				// when it is the first entry and the matching clause is the second.
				System.Collections.ArrayList o = VbCodeText.ParseInheritsClauses(str);
				for(int cou = 0; cou < o.Count; ++cou) {
					object data = o[cou];
					if(data is VbCodeText.InheritsClause) {
						VbCodeText.InheritsClause span = (VbCodeText.InheritsClause)data;
						for(int cou2 = 0; cou2 < span.GetItems().Count; ++cou2) {
							VbCodeText.TextSpan data2 = (VbCodeText.TextSpan)span.GetItems()[cou2];
							// Generic arguments after '(' and any qualifiers are cut off before a
							// case-insensitive comparison, so "Sys.IList(Of T)" matches "IList".
							string itemName = str.Substring(data2.GetStart(), data2.GetEnd() - data2.GetStart());
							if(itemName.IndexOf('(') >= 0) {
								itemName = itemName.Substring(0, itemName.IndexOf('('));
							}
							itemName = itemName.Trim();
							itemName = itemName.Substring(itemName.LastIndexOf('.') + 1);
							if(String.Compare(itemName, what, true) == 0) //it is our element
							{
								EditPoint artificialEditPoint = sp.CreateEditPoint();
								// A sole item removes its whole clause. When this clause is the
								// second entry and the first is a ClausePosition, the cut runs
								// from that position to the item's end; otherwise it covers the
								// clause span.
								if(span.GetItems().Count == 1) {
									if(cou == 1 && o[0] is VbCodeText.ClausePosition) {
										VbCodeText.ClausePosition prevSpan = (VbCodeText.ClausePosition)o[0];
										artificialEditPoint.CharRight(prevSpan.GetPosition());
										artificialEditPoint.ReplaceText((data2.GetEnd() - prevSpan.GetPosition()), String.Empty, 0);
									} else {
										artificialEditPoint.CharRight(span.GetStart());
										artificialEditPoint.ReplaceText((span.GetEnd() - span.GetStart()), String.Empty, 0);
									}
								} else {
									// With several items, the first is cut up to the next item's
									// start, and any other from the previous item's end, so the
									// separating comma goes with it: removing IB from "Implements
									// IA, IB" cuts ", IB".
									if(cou2 == 0) {
										VbCodeText.TextSpan nextTypeSpan =(VbCodeText.TextSpan)span.GetItems()[1];
										artificialEditPoint.CharRight(data2.GetStart());
										artificialEditPoint.ReplaceText((nextTypeSpan.GetStart() - data2.GetStart()), String.Empty, 0);
									} else {
										VbCodeText.TextSpan prevTypeSpan = (VbCodeText.TextSpan)span.GetItems()[(cou2 - 1)];
										artificialEditPoint.CharRight(prevTypeSpan.GetEnd());
										artificialEditPoint.ReplaceText((data2.GetEnd() - prevTypeSpan.GetEnd()), String.Empty, 0);
									}
								}
								// Ends the search in this clause after one removal.
								break;
							}
						}
					}
				}
			} finally {
				EditSuppression.Resume();
			}
		}

		/// <summary>
		/// The types of the Inherits clauses and then those of the Implements clauses, joined by
		/// ", " as a C# base list reads ("B, IA, IB"), so callers split bases from interfaces by
		/// counting commas.
		/// </summary>
		public string GetInheritancesText(CodeType codeType) {
			String str = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(codeType.StartPoint.CreateEditPoint().GetText(codeType.EndPoint)));
			System.Collections.ArrayList bases = new System.Collections.ArrayList();
			System.Collections.ArrayList interfaces = new System.Collections.ArrayList();
			foreach(object data in VbCodeText.ParseInheritsClauses(str)) {
				VbCodeText.InheritsClause clause = data as VbCodeText.InheritsClause;
				if(clause == null)
					continue;
				foreach(VbCodeText.TextSpan item in clause.GetItems()) {
					// Names are trimmed but keep any generic arguments, unlike the matching in
					// RemoveInheritance.
					String name = str.Substring(item.GetStart(), item.GetEnd() - item.GetStart()).Trim();
					if(clause.GetKind() == VbCodeText.InheritsClause.InheritanceKind.declaration)
						bases.Add(name);
					else
						interfaces.Add(name);
				}
			}
			bases.AddRange(interfaces);
			return String.Join(", ", (String[])bases.ToArray(typeof(String)));
		}

		/// <summary>
		/// Position 0 writes a base class: an Inherits line right after the declaration's header.
		/// Any other position adds an interface: to the end of the first Implements clause, or as an
		/// Implements line after the Inherits clauses (after the header when there is none).
		/// </summary>
		public void SciInheritanceListPasteInheritanse(CodeType codeClass, String value, int position) {
			EditSuppression.BeginEdit(codeClass.ProjectItem);
			try {
				TextPoint sp = codeClass.StartPoint;
				String str = VbCodeText.StripComments(SourceCodeHelper.NormalizeNewlines(sp.CreateEditPoint().GetText(codeClass.EndPoint)));
				// afterHeader is the offset just past the declaration's first line, or 0 when the
				// text has no line break. afterInherits moves to the end of the last Inherits
				// clause, and only the first Implements clause is kept.
				int afterHeader = str.IndexOf('\n') + 1;
				int afterInherits = afterHeader;
				VbCodeText.InheritsClause implementsClause = null;
				foreach(object data in VbCodeText.ParseInheritsClauses(str)) {
					VbCodeText.InheritsClause clause = data as VbCodeText.InheritsClause;
					if(clause == null)
						continue;
					if(clause.GetKind() == VbCodeText.InheritsClause.InheritanceKind.declaration)
						afterInherits = clause.GetEnd();
					else if(implementsClause == null)
						implementsClause = clause;
				}
				EditPoint ep = sp.CreateEditPoint();
				// Position 0 inserts a new Inherits line without looking at any existing one.
				if(position == 0) {
					ep.CharRight(afterHeader);
					ep.Insert("Inherits " + value + "\r\n");
				} else if(implementsClause != null && implementsClause.GetItems().Count > 0) {
					VbCodeText.TextSpan last = (VbCodeText.TextSpan)implementsClause.GetItems()[implementsClause.GetItems().Count - 1];
					// The insert lands right after the last item's trimmed text, so a span "IA \n"
					// receives ", IB" straight after "IA" and before the line break.
					ep.CharRight(last.GetStart() + str.Substring(last.GetStart(), last.GetEnd() - last.GetStart()).TrimEnd().Length);
					ep.Insert(", " + value);
				} else {
					ep.CharRight(afterInherits);
					ep.Insert("Implements " + value + "\r\n");
				}
			} finally {
				EditSuppression.Resume();
			}
		}

		public bool HasProperty(CodeType codeFunction, Elrevia.SCI.SciProperty property) {
			// A property with no VB keyword reads as absent.
			if(!sciPropertyValues.Contains(property)) {
				return false;
			}
			return VbCodeText.HasModifier((CodeElement)codeFunction, (string)sciPropertyValues[property], excludedWords);
		}

		public void SetProperty(CodeType codeFunction, Elrevia.SCI.SciProperty property) {
			if(!sciPropertyValues.Contains(property)) {
				return;
			}
			VbCodeText.AddModifier((CodeElement)codeFunction, (string)sciPropertyValues[property], excludedWords);
		}

		public void ClearProperty(CodeType codeFunction, Elrevia.SCI.SciProperty property) {
			if(!sciPropertyValues.Contains(property)) {
				return;
			}
			VbCodeText.RemoveModifier((CodeElement)codeFunction, (string)sciPropertyValues[property], excludedWords);
		}

		internal static string StripProperty(string str, Elrevia.SCI.SciProperty property) {
			int wordStart;
			int wordEnd;
			// The shared list is copied so that removing the property's own keyword from the
			// modifiers to skip leaves excludedWords unchanged.
			System.Collections.ArrayList words = new System.Collections.ArrayList(excludedWords);
			string prop=(string)sciPropertyValues[property];
			words.Remove(prop);
			if(VbCodeText.FindModifierSpan(str, prop , words, out wordStart, out wordEnd)) {
				// Cuts the keyword's span out and joins the text around it; text without the
				// modifier comes back unchanged.
				return str.Substring(0, wordStart) + str.Substring(wordEnd);
			}
			return str;
		}

		public CodeElement AddClass(CodeType codeClass, String name) {
			CodeElement res=SciClassPasteSciMember(codeClass, "Class " + name + "\n" + "End Class");
			return res;
		}

		public CodeElement AddDelegate (CodeType codeClass, String name, bool isProcedure) {
			CodeElement res;
			if(isProcedure) {
					res=SciClassPasteSciMember(codeClass, "Delegate Sub " + name + "()" + "\r\n");
				} else {
					res=SciClassPasteSciMember(codeClass, "Delegate Function " + name + "() As Integer" + "\r\n");
				}
			return res;
		}

		public CodeElement AddEnum (CodeType codeClass, String name) {
			CodeElement res = SciClassPasteSciMember(codeClass, "Enum " + name + "\r\nEnd Enum" + "\r\n");
			return res;
		}

		public CodeElement AddInterface (CodeType codeClass, String name) {
			CodeElement res= SciClassPasteSciMember(codeClass, "Interface " + name + "\r\nEnd Interface" + "\r\n");
			return res;
		}

		public CodeElement AddStruct (CodeType codeClass, String name) {
			CodeElement res=SciClassPasteSciMember(codeClass, "Structure " + name + "\r\nEnd Structure" + "\r\n");
			return res;
		}

		public CodeElement AddProperty (CodeType codeClass, String name) {
			CodeElement res= SciClassPasteSciMember(codeClass,"Property "+name+"() As Integer" + "\r\n"
				+"Get" + "\r\n"
				+"Return -1" + "\r\n"
				+"End Get" + "\r\n"
				+"Set(ByVal Value As Integer)" + "\r\n"
				+"End Set" + "\r\n"
				+"End Property");
			return res;
		}

		public CodeElement AddPropertyTonterface (CodeInterface codeClass, String name) {
			// Interface members are declarations only, so this snippet and those of the other
			// ...ToInterface methods have no Get, Set, body or End lines.
			CodeElement res=SciClassPasteSciMember((CodeType)codeClass,"Property "+name+"() As Integer" + "\r\n");
			return res;
		}

		public CodeElement AddVariable (CodeType codeClass, String name) {
			CodeElement res;
			// Inside an enum a member is just its name; anywhere else a field of type Integer is
			// declared.
			if(codeClass.Kind == vsCMElement.vsCMElementEnum) {
				res= SciClassPasteSciMember(codeClass, name + "\r\n");
			} else {
				res = SciClassPasteSciMember(codeClass, "Dim " + name + " As Integer" + "\r\n");
			}
			return res;
		}

		public CodeElement AddFunction (CodeType codeClass, vsCMFunction funcKind, String name) {
			CodeElement el;
			switch(funcKind) {
				case vsCMFunction.vsCMFunctionSub : {
					el = SciClassPasteSciMember(codeClass, "Sub " + name + "()" + "\r\n" + "End Sub");
					break;
				} 
				case vsCMFunction.vsCMFunctionFunction : {
					// The generated function gets a Return 0 so that its body yields a value.
					el = SciClassPasteSciMember(codeClass, "Function " + name + "() As Integer" + "\r\n" + "Return 0" + "\r\n" + "End Function");
					break;
				}
				default : {
					throw new NotSupportedException(funcKind + "not supported");
				}
			}
			return el;
		}

		public CodeElement AddIndexer (CodeType codeClass, String name) {
		CodeElement el = SciClassPasteSciMember(codeClass, "Property "+name+"(ByVal index1 As Integer) As Integer" + "\r\n" +
				"\tGet" + "\r\n" +
				"\t\tReturn -1" + "\r\n"+
				"\tEnd Get" + "\n" +
				"\tSet(ByVal Value As Integer)" + "\r\n" +
				"\tEnd Set" + "\r\n" +
				"End Property"); 
			return el;
		}

		public CodeElement AddIndexerToInterface (CodeInterface codeClass, String name) {
			CodeElement el=SciClassPasteSciMember((CodeType)codeClass,"Property "+name+"(ByVal index1 As Integer) As Integer" + "\r\n");
			return el;
		}

		public CodeElement AddFunctionToInterface (CodeInterface codeClass, vsCMFunction funcKind, String name) {
			CodeElement el;
			switch(funcKind) {
				case vsCMFunction.vsCMFunctionSub : {
					el=SciClassPasteSciMember((CodeType)codeClass, "Sub "+name+"()"+"\r\n");
					break;
				}
				case vsCMFunction.vsCMFunctionFunction : {
					el=SciClassPasteSciMember((CodeType)codeClass,"Function "+name+"() As Integer"+"\r\n");
					break;
				} 
				default : {
					throw new NotSupportedException(funcKind+"not supported");
				}
			}
			return el;
		}

		public CodeElement AddEvent (CodeType codeClass, String name) {
			// The event is declared with System.EventHandler as its type.
			return SciClassPasteSciMember(codeClass, "Event " + name + " As System.EventHandler");
		}

		public CodeElement AddEventAsProperty (CodeType codeClass, String name) {
			throw new System.NotSupportedException();
		}

		public void SetAccessModifier (CodeType codeClass, Elrevia.SCI.SciProperty access) {
			// VbCodeText.SetAccess gets the type's current access together with the new one and
			// the known modifiers.
			VbCodeText.SetAccess((CodeElement)codeClass, codeClass.Access, access, excludedWords);
		}
	}
}
