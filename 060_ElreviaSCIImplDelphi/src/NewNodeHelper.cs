namespace Elrevia.SCI.Impl.Delphi {
    using System;
    using System.Collections;
    using Elrevia.Delphi;

    using Elrevia.SCI.Impl.Common;
    using Impl = Elrevia.SCI.Impl.Common.Source;
    using Elrevia.SCI.Impl.Delphi.DeepObjects;

    using BDL = Elrevia.Delphi;
    using Kind = Elrevia.Delphi.Node.Kind;
    using SourceTypeKind = Elrevia.SCI.Impl.Common.Source.SourceTypeKind;
    using SciPropertiesAsFlags = Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags;




    internal static class NewNodeHelper
    {
        #region Identification

        internal static string GetLastId(string GenId)
        {
            int pos = GenId.LastIndexOf('.');
            if (pos == -1)
                return GenId; 
            return GenId.Substring(pos + 1);
        }

        #endregion Identification
        #region Delete/paste


        /// <summary>
        /// Removes the text of a declaration. When the node is the only entry in its class section,
        /// the whole section, including its visibility or section header, is removed instead, so no
        /// empty header is left behind.
        /// </summary>
        internal static void DeleteNode(BDL.Node n, IFileUpdater fu)
        {
			int start_pos = n.startLoc, end_pos = n.endLoc;
			if (n is BasicTypeNode){
				BasicTypeNode bt = (BasicTypeNode)n;
				// An ordinary type declaration is cut up to the start of its type text only, which
				// leaves the type part in place. A field taken from the middle of a variant record
				// is cut up to its semicolon, when one was recorded.
				if(!bt.fromVarCaseMiddle)	end_pos = bt.typeDecl.startLoc; else
				if(bt.semicolon != 0)		end_pos = bt.semicolon;
			} else
			if (n is VariableNode || n is ConstNode && (( ConstNode)n).sectionNode != null){
				ClassSectionNode s = ((ScopedNode)n).sectionNode;
				if(s != null && s.Count == 1){ start_pos = s.startLoc; end_pos = s.endLoc; }
			} else
			if (n is ScopedNode){
				ClassSectionNode s  = ((ScopedNode)n).sectionNode;
				if(s != null && s.Count == 1){ start_pos = s.startLoc; end_pos = s.endLoc; }
			}

			fu.Replace(start_pos, end_pos, String.Empty);
        }


        #endregion Delete/paste
        #region Collectors


        /// <summary>
        /// Returns the declaration lists of a compiled file. Programs and libraries have only an
        /// implementation-side list, from their main block. Units give the interface and
        /// implementation section lists. Any list can be null when the expected node shape is
        /// missing.
        /// </summary>
        internal static void GetSectionLists(CompiledNode compiled, out NodeList iface, out NodeList impl)
        {
            impl = iface = null;
            switch(compiled.kind){
            case Kind.Program:
                ProgramNode pn = (ProgramNode)compiled;
                if(pn.block != null && pn.block.kind == Kind.Block && pn.block.block != null && pn.block.block.kind == Kind.Compound){                    
                    impl = pn.block.block.declSections;
                }
                break;
            case Kind.Library:
                LibraryNode ln = (LibraryNode)compiled;
                if(ln.block != null && ln.block.kind == Kind.Block && ln.block.block != null && ln.block.block.kind == Kind.Compound)
                    impl = ln.block.block.declSections;
                break;

            case Kind.Unit:
                UnitNode un = (UnitNode)compiled;
                if(un.interfaceSection != null && un.interfaceSection.kind == Kind.InterfaceSection)
                    iface = un.interfaceSection.section;                    
                if(un.implementationSection != null && un.implementationSection.kind == Kind.ImplementationSection)
                    impl = un.implementationSection.section;                    
                break;
            }
        }


        /// <summary>
        /// Lists the method, constructor and destructor implementations of the file's
        /// implementation side. A null genid returns all of them. Otherwise the name must match
        /// without regard to case, and operators are compared as "operator " plus their name.
        /// </summary>
        internal static ArrayList GetMethodImplementations(CompiledNode file, string genid){
			ArrayList list = new ArrayList();
            NodeList iface, impl;
            GetSectionLists(file, out iface, out impl);
            // impl is null when GetSectionLists finds no implementation list. foreach then throws,
            // so callers need a file whose implementation part parsed.
            foreach(Node node in impl)
                switch (node.kind){
                case Kind.Method :
                case Kind.Ctor :
                case Kind.Dtor :
                    MethodNode function = ((MethodNode)node);
                    if(genid != null){
                        string name = NamedNode.NameOf(function.name);
                        if(function.ContainsDirective(Modifiers.ClassOperator))
                            name = "operator " + name;
                        if(String.Compare(name, genid, true) == 0)
						    list.Add(function);
                    } else
                        list.Add(function);
                    break;
                }
			return list;
        }

        
        #endregion


        /// <summary>
        /// Swaps the part after the last dot, for example "A.B.Foo" with "Bar" gives "A.B.Bar". A
        /// name without a dot is replaced whole.
        /// </summary>
        internal static string ReplaceLastId(string GenId, string id)
        {
            int pos = GenId.LastIndexOf('.');
            if (pos == -1)
                return id;
            return GenId.Substring(0, pos + 1) + id;
        }

        /// <summary>
        /// Returns the node describing the declared type of a member, unwrapping fake wrapper nodes
        /// first. Methods give their return type. Returns null for a procedure, or when there is no
        /// type.
        /// </summary>
        internal static Node GetTypeNode(Node o){

            if(o == null) return null;
            if(o is FakeNode)
                o = ((FakeNode)o).innerNode;

			if(o is VirtualTypeHolder.SpecTypeNode)
				return ((VirtualTypeHolder.SpecTypeNode)o).n;

			if(o is MethodNode){
				MethodNode m = (MethodNode)o;
				if(m.returnType != null && m.returnType.kind == Kind.ReturnType)
					return m.returnType.returnType;

			} else
			if(o is FakeFieldNode){
				Node fld = ((FakeFieldNode)o).field;
				if(fld is FieldNode)		return ((FieldNode)fld).typeName;
				if(fld is FormalParamNode)	return ((FormalParamNode)fld).typeName;
				if(fld is VariableNode)		return ((VariableNode)fld).varType;
				if(fld is ConstNode)		return ((ConstNode)fld).typeName;
				if(fld is BasicTypeNode)	return ((BasicTypeNode)fld).typeDecl;
			} else
			if(o is PropertyNode)
				return ((PropertyNode)o).typeName;
			else
			if(o is BasicTypeNode){
				BasicTypeNode bt = (BasicTypeNode)o;
				if(bt.typeDecl != null && bt.typeDecl.kind != Kind.Unknown)
					return bt.typeDecl;
			}

			return null;
        }

		/// <summary>
		/// For simple and dynamic arrays, returns the element type directly. An enumerated array is
		/// unwrapped once, and then handled only if its element is itself an array range.
		/// </summary>
		internal static Node GetBaseNode(Node n){
			

			if(n is ArrayNode){
				ArrayNode anode = (ArrayNode)n;
				switch(anode.arrayNodeType){
				case ArrayNodeType.Index:
				case ArrayNodeType.Open:		return anode.arrayType;
				case ArrayNodeType.Const:	n = anode.arrayType; break;
				}
			}

			if(n is ArrayRangeNode)
				return ((ArrayRangeNode)n).arrayType;

			return null;
		}


        /// <summary>
        /// A null node means "not a type". An empty node counts as a simple type. Constant
        /// expressions are classified by the node they wrap.
        /// </summary>
        internal static SourceTypeKind GetTypeKind(Node n) {
            if(n == null)
                return SourceTypeKind.NotSpecified;
            if(n.kind == Kind.Unknown)
                return SourceTypeKind.Ordinary;
            if(n.kind == Kind.ConstExpr)
                return GetTypeKind(((ConstExprNode)n).node);

            switch(n.kind){
			case Kind.Unresolved:
#if SCI_OTHER_VERSION_NAMES
            case Kind.Unresolved:
#endif
				// An unresolved name with type arguments is treated as a generic type before any
				// check by name.
				if (n.kind == Kind.Unresolved && ((BDL.Unresolved)n).GenericParms != null && ((BDL.Unresolved)n).GenericParms.Count > 0)
					return SourceTypeKind.ParametrizedType;
				string s = NamedNode.NameOf(n).ToLower();
				// The name "text" is matched without regard to case and reported as a text file.
				// Any other plain name is treated as simple.
				if(String.Compare(s, "text", true) == 0)
					return SourceTypeKind.Ordinary;
                return SourceTypeKind.Ordinary;
			case Kind.FileType:					 return SourceTypeKind.Ordinary;
			case Kind.SubRange:			 return SourceTypeKind.Ordinary;
#if SCI_OTHER_VERSION_NAMES
			case Kind.FileType:				        return SourceTypeKind.Ordinary;
#endif
			case Kind.PointerType:			        return SourceTypeKind.Pointer;
			case Kind.ClassOf:			        return SourceTypeKind.Pointer;
			case Kind.Array:			        return SourceTypeKind.Array;
			case Kind.Set:			        return SourceTypeKind.Ordinary;
			case Kind.Record:			            return SourceTypeKind.InlineRecord;
			case Kind.Interface:		            return SourceTypeKind.Ordinary;
			case Kind.Method:
			case Kind.ProceduralTypeDecl:	                return SourceTypeKind.InlineDelegate;
			default:                                return SourceTypeKind.Ordinary;
			}
        }

        /// <summary>
        /// Gives the order in which method directives must appear. A new directive is placed before
        /// the first existing one of the same or a higher rank. 0 means the directive has no fixed
        /// place and is added at the end.
        /// </summary>
        private static int ModifierPriority(Modifiers m){
            switch(m){
            case Modifiers.Reintroduce:     return 1;
            case Modifiers.Overload:        return 2;
            case Modifiers.Dynamic:
            case Modifiers.Override:
            case Modifiers.Virtual:         return 3;
            case Modifiers.CDecl:
            case Modifiers.Pascal:
            case Modifiers.Register:
            case Modifiers.SafeCall:
            case Modifiers.StdCall:         return 4;
            case Modifiers.Abstract:        return 5;
            case Modifiers.Final:           return 6;
            case Modifiers.Deprecated:
            case Modifiers.Experimental:
            case Modifiers.Library:
            case Modifiers.Platform:        return 7;
            default:                        return 0;
            }
        }

        private static Modifiers SciPropertyToModifiers(SciProperty p){
            switch(p){
            case SciProperty.Reintroduce:  return Modifiers.Reintroduce;
            case SciProperty.MethOverload:     return Modifiers.Overload;
            case SciProperty.Override:     return Modifiers.Override;
            case SciProperty.Virtual:      return Modifiers.Virtual;
            case SciProperty.Dynamic:      return Modifiers.Dynamic;
            case SciProperty.Abstract:     return Modifiers.Abstract;
            case SciProperty.Sealed:       return Modifiers.Final;
            default:                        return Modifiers.None;
            }
        }

        /// <summary>
        /// Switches a procedure to a function or back. The return type is edited before the keyword
        /// because it comes later in the text, so the keyword replacement does not shift the return
        /// type's positions. The keyword span is taken from the length of the old keyword,
        /// "procedure" or "function".
        /// </summary>
        public static void TransformHeading(MethodNode mn, string new_kw, string new_type, IFileUpdater fu){
            if(mn.returnType == null){
                if(new_type != null){
                    // A procedure has no return type, so the new one goes after the parameter
                    // list, or after the name when there are no parameters.
                    int pos = mn.parms != null ? mn.parms.endLoc : mn.name.endLoc;
                    fu.Replace(pos, pos, ": " + new_type + " ");
                }
                fu.Replace(mn.startLoc, mn.startLoc + "procedure".Length, new_kw);
                return;
            }
            fu.Replace(mn.returnType.startLoc, mn.returnType.endLoc, new_type != null ? ": " + new_type : String.Empty);
            fu.Replace(mn.startLoc, mn.startLoc + "function".Length, new_kw);
        }


        /// <summary>
        /// Finds where new global variable text goes, and strips the visibility and section
        /// prefixes from the text. If a matching section exists, the text is put at its end.
        /// Otherwise a new section header is added in front of the text at the fallback position.
        /// </summary>
        internal static int GetPositionForNewGlobalVar(CompiledNode compiled, ref String text)
        {
            int res = 0;

            {
                NodeList section_list = null;
                SciProperty v = DelphiStrings.ExtractVisibilityPrefix(ref text);
				SectionType section_type = DelphiStrings.ExtractSectionPrefix(ref text);

                // In a unit, public or published visibility means the interface part, so the
                // fallback is the start of the implementation section. Anything else goes before
                // the initialization section.
                bool is_iface = (v == SciProperty.Public || v == SciProperty.Published);
                switch(compiled.kind){
                case Kind.Program : {
                        ProgramNode pn = (ProgramNode)compiled;
                        if(pn.block != null && pn.block.kind == Kind.Block){
                            res = pn.block.pastePosition;
                            section_list = pn.block.block.declSections;
                        }                   
                    } break;
                case Kind.Library : {
                        LibraryNode ln = (LibraryNode)compiled;                        
                        if(ln.block != null && ln.block.kind == Kind.Block){
                            res = ln.block.pastePosition;
                            section_list = ln.block.block.declSections;
                        }               
                    } break;

                case Kind.Unit : {
                        UnitNode un = (UnitNode)compiled;
                        if(is_iface){
                            res = un.implementationSection.startLoc;                                
                            section_list = un.interfaceSection.section;
                        } else{
                            res = un.initSection.startLoc;
                            section_list = un.implementationSection.section;                            
                        }
                    } break;
                }

                Kind section_kind = Kind.VarSection;

				switch(section_type){
				case SectionType.Const :      section_kind = Kind.ConstSection; break;
				// Class var and class const are mapped to threadvar and resourcestring sections
				// for global declarations.
				case SectionType.ClassVar :   section_kind = Kind.ThreadVarSection; break;
				case SectionType.ResString : section_kind = Kind.ResourceStrSection; break;
				default:				      section_type = SectionType.Var;  break;
				}


                // section_list stays null if a program or library has no block. foreach then
                // throws here.
                foreach(Node section in section_list){
                    if( section != null && section.kind == section_kind){
                        text = "\n" + text;
						res = ((SectionNode)section).endLoc;
                        return res;
                    }
                }
                text = "\n" + DelphiStrings.SectionToString(section_type) + "\n" + text;          
            }

            return res;
        }

		/// <summary>
		/// For programs and libraries, the new code goes before the main block's statements. For
		/// units, it goes at the end of the implementation section. In any other case it goes at
		/// the end of the file.
		/// </summary>
		internal static int GetPositionForNewImpl(CompiledNode compiled){
			switch(compiled.kind){
			case Kind.Program : {
				ProgramNode pn = (ProgramNode)compiled;
				if(pn.block != null && pn.block.kind == Kind.Block && pn.block.block != null && pn.block.block.kind == Kind.Compound)
					return CompoundStatement_Helper.PasteBeforeLocation(pn.block.block.statements);
				} break;
			case Kind.Library : {
				LibraryNode ln = (LibraryNode)compiled;
				if(ln.block != null && ln.block.kind == Kind.Block && ln.block.block != null && ln.block.block.kind == Kind.Compound)
					return CompoundStatement_Helper.PasteBeforeLocation(ln.block.block.statements);
				} break;
			case Kind.Unit : {
				// a unit stub (a unit made from its file name alone) has no sections
				UnitNode un = compiled as UnitNode;
				if (un != null)
					return un.implementationSection.section.endLoc;
				} break;
			}		
			
			return compiled.endLoc;
		}
        
        /// <summary>
        /// Picks where a directive is inserted and adds the separator it needs to text.
        /// "class"/"static" goes before the member's heading, and class modifiers go in the class
        /// header slot. Method directives go before the first existing directive of equal or higher
        /// priority, and otherwise at the end.
        /// </summary>
        private static int PropertyPastePosition(NamedNode node, SciProperty p, ref string text){
            if(node is MethodNode){
                if(p == SciProperty.DelphiStatic){
                    text += " ";
                    return ((AttributableNode)node).nonAttrStart;
                }
				
				int pos = node.endLoc;
				int maxPriority = Int32.MaxValue;
				int myPriority = ModifierPriority(SciPropertyToModifiers(p));
				text += ";";
				if(myPriority > 0){
					for(Modifier a = node.directives; a != null; a = a.next){
						int pr = ModifierPriority(a.modifier);
						// Among the directives of sufficient priority, the position moves to the
						// earliest one with the lowest such priority, so ordering by rank is kept.
						if(pr >= myPriority && pr <= maxPriority && a.startLoc < pos){
							maxPriority = pr;
							pos = a.startLoc;
						}
					}
				}
				return pos;
			}

			if(node is ClassNode) {
				text = " " + text + " ";
				return ((ClassNode)node).modifiersPlace;
			}			
			
			if(node is PropertyNode && p == SciProperty.DelphiStatic){
                text += " ";
                return ((AttributableNode)node).nonAttrStart;
			}
            
			if(node.directives != null){
				text += " ";
				return node.directives.startLoc;
			}

            text += ";";
			return node.endLoc;
        }


		/// <summary>
		/// Some directives exclude each other: abstract and sealed on a class, virtual and dynamic
		/// on a method. When one is already present, it is returned so that it is replaced rather
		/// than added next to.
		/// </summary>
		private static Modifier modifier_to_replace(NamedNode nn, SciProperty p){
			SciPropertiesAsFlags change_togeteher = 0;

			if(nn is ClassNode)
				change_togeteher = SciPropertiesAsFlags.Clr_Abstract | SciPropertiesAsFlags.Clr_Sealed;
			else
			if(nn is MethodNode){
				switch(p){
				case SciProperty.Dynamic :
				case SciProperty.Virtual : change_togeteher = SciPropertiesAsFlags.Dynamic | SciPropertiesAsFlags.Clr_Virtual; break;
				default : return null;
				}
			} else
				return null;

            for (Modifier a = nn.directives; a != null; a = a.next){
                SciPropertiesAsFlags ar = NodeModifierToProperty(a);
                if ((ar & change_togeteher) != 0){
                    // When the parser's span for this directive overlaps the next one, the span is
                    // cut to end just before the next directive, so replacing it does not eat its
                    // neighbour.
                    if (a.next != null && a.next.startLoc < a.endLoc && a.next.startLoc > a.startLoc)
                        ((Node)a).endLoc = a.next.startLoc - 1;

                    return a;
                }                
            }
            return null;
		}


		internal static void ClearProperty(NamedNode node, SciProperty p, IFileUpdater fu){
            for(Modifier m = node.directives; m != null; m = m.next){
                SciPropertiesAsFlags prop = NodeModifierToProperty(m);
                // Properties are tested as bit positions in the flags value. This works because
                // SciProperty values are used as shift counts into SciPropertiesAsFlags.
                if(((long)prop & (1L << (int)p)) != 0){
					int end = m.endLoc;
	                if (m.next != null && m.next.startLoc < m.endLoc && m.next.startLoc > m.startLoc)
		                end = m.next.startLoc;

                    // Removing "dynamic" writes "virtual" in its place, because dynamic also sets
                    // the virtual flag (see NodeModifierToProperty), and the method stays virtual.
                    if(p == SciProperty.Dynamic)
                        fu.Replace(m.startLoc, end, DelphiStrings.GetPropertyText(SciProperty.Virtual, true, false) + " ");
                    else
                        fu.Replace(m.startLoc, end, String.Empty);
                }
            }
		}

        /// <summary>
        /// Does nothing when the directive is already present. Otherwise it replaces a directive
        /// that excludes it, or inserts at the position given by its priority.
        /// </summary>
        internal static void InsertProperty(NamedNode nn, SciProperty p, Helper h, IFileUpdater fu){
            for (Modifier m = nn.directives; m != null; m = m.next){
                SciPropertiesAsFlags prop = NodeModifierToProperty(m);
                if(((long)prop & (1L << (int)p)) != 0)
                    return;
            }

            string t = DelphiStrings.GetPropertyText(p, h.Identification.isMember(NewParserHelper.Convert(nn)), nn.kind == Kind.Field);
            Modifier mo = modifier_to_replace(nn, p);
            if(mo != null)
                fu.Replace(mo.startLoc, mo.endLoc, t);
            else {
                int pos = PropertyPastePosition(nn, p, ref t);
                fu.Replace(pos, pos, t);
            }
        }

        internal static SciPropertiesAsFlags NodeModifierToProperty(Modifier m) {
            SciPropertiesAsFlags prop_kind = 0;
            switch (m.modifier) {
                case Modifiers.Reintroduce: prop_kind |= SciPropertiesAsFlags.Shadows; break;
                case Modifiers.Overload: prop_kind |= SciPropertiesAsFlags.MethOverload; break;
                case Modifiers.Class: prop_kind |= SciPropertiesAsFlags.DelphiStatic; break;
                case Modifiers.Static: prop_kind |= SciPropertiesAsFlags.Clr_Static; break;
                case Modifiers.Virtual: prop_kind |= SciPropertiesAsFlags.Clr_Virtual; break;
                // Dynamic reports both flags, so a dynamic method counts as virtual too.
                case Modifiers.Dynamic: prop_kind |= SciPropertiesAsFlags.Clr_Virtual; prop_kind |= SciPropertiesAsFlags.Dynamic; break;
                case Modifiers.ClassOperator: prop_kind |= SciPropertiesAsFlags.Operator; break;
                case Modifiers.Override: prop_kind |= SciPropertiesAsFlags.Clr_Override; break;
                case Modifiers.Abstract: prop_kind |= SciPropertiesAsFlags.Clr_Abstract; break;
                case Modifiers.Final:
                case Modifiers.Sealed: prop_kind |= SciPropertiesAsFlags.Clr_Sealed; break;
            }
            return prop_kind;
        }

		#region Visibility

        /// <summary>
        /// An anchor of 0 means no anchor, so any position is accepted.
        /// </summary>
        private static bool good_pos(int pos, bool before, int anchor_pos){
			if(anchor_pos == 0)
				return true;
			if(before)
				return pos <= anchor_pos;
			return pos >= anchor_pos;
        }


		/// <summary>
		/// Maps the source visibilities onto the generic model. Note that plain private and
		/// protected map to internal and protected internal, and the strict forms map to private
		/// and protected.
		/// </summary>
		internal static SciProperty Visibility2Property(Visibility v){
			switch(v){
			case Visibility.StrictPrivate	: return  SciProperty.Private;
			case Visibility.Private		: return  SciProperty.Internal;
			case Visibility.StrictProtected	: return  SciProperty.Protected;
			case Visibility.Protected	: return  SciProperty.Protected_Internal;
			case Visibility.Published	: return  SciProperty.Published;
			case Visibility.Public		: 
			case Visibility.Automated	: return SciProperty.Public;
			case Visibility.None		: return SciProperty.PackageLocal;
			default:						  return SciProperty.ImplisitVisibility;
			}
		}   
     

        /// <summary>
        /// Moves a field into a section of another kind (var, const, class var ...) by deleting its
        /// text and inserting it again. The member is then moved to the new position in the model's
        /// child list so its order stays consistent.
        /// </summary>
        internal static void UpdateMemberSection(DelphiField member, SectionType new_section, IFileUpdater fu, bool before, int anchor_pos){

            Node node = NewParserHelper.Convert(fu.Get(member));
			ClassSectionNode sect = node is ScopedNode ? ((ScopedNode)node).sectionNode : null;
            if(node is FakeFieldNode && ((FakeFieldNode)node).field != null && ((FakeFieldNode)node).field is ScopedNode)
                sect = ((ScopedNode)((FakeFieldNode)node).field).sectionNode;

			if(sect.sectionType == new_section)
				return;


			Impl.Childs childs = ((Impl.SourceClassPart)member.ContainingScope).childs;

			// A section holding only one entry is left unchanged unless that entry is a field with
			// a resolved name.
			if(sect.Count == 1)
				if(sect[0].kind != Kind.Field || ((FieldNode)sect[0]).name.kind == Kind.Unresolved)
					return;
			
			string text = member.GetTextToPaste(member.GetContainingClass().Kind);

			SciProperty visibility = DelphiStrings.ExtractVisibilityPrefix(ref text);
			DelphiStrings.ExtractSectionPrefix(ref text);
			text =  DelphiStrings.SectionToString(new_section) + text;

			member.TextualDelete();


			Node cl = NewParserHelper.Convert(fu.Get(member.GetContainingClass()));
            int newPos = InsertMember(text, cl as AggregateNode, visibility, fu, sect, before, anchor_pos);

			childs.MoveToPos(newPos, member);
        }

        /// <summary>
        /// Inserts member text into a class and returns the insert position. Text that starts with
        /// "type\n" joins an existing nested type section, or is placed at the start of the body.
        /// Other text joins a section of the same visibility, and section kind when one exists. If
        /// none fits, it is added with a new visibility header.
        /// </summary>
        internal static int InsertMember(string text, AggregateNode into, SciProperty new_visibility, IFileUpdater fu, ClassSectionNode near_class_sect, bool before, int anchor_pos){

			int res = AggregateNode_Helper.EndClassPastePosition(into);
			ClassSectionNode best = null, best_section = null;

			// A class with no members gets its body written out here, closed with "end".
			if(into.members == null){
				if(!text.StartsWith("type\n"))
					text = "\n" + DelphiStrings.GetPropertyText(new_visibility, true, false) + "\n" + text;
				fu.Replace(res, res, text + "\nend");
				return res;
			}


			if(text.StartsWith("type\n")){
				res = AggregateNode_Helper.start_body_position(into);
				foreach(Node n in into.members)
					if(n.kind == Kind.TypeSection){
						SectionNode sn = (SectionNode)n;
						res = SectionNode_Helper.NewTypePastePosition(sn);
						text = text.Substring("type\n".Length);
						break;
					}
				fu.Replace(res, res, "\n" + text);
				return res;
			}

			if(before){
				res = AggregateNode_Helper.start_body_position(into);
				if(into.members.Count >= 2 && into.members[0].kind == Kind.ClassSection && into.members[1].kind == Kind.TypeSection && into.members[0].startLoc == into.members[0].endLoc)
					res = into.members[1].endLoc;
			}

		    
            string body = text;
            SectionType section_type = DelphiStrings.ExtractSectionPrefix(ref body);
			

			if(section_type == SectionType.ClassVar || section_type == SectionType.ResString){
				// On other platforms, class var and class const have no section of their own. They
				// are written with an inline "class var" or "const" prefix and handled as var or
				// const sections.
				if(!(fu.File.platformFile is DelphiGenericFactory.PlatformFileImpl)){
					if(section_type == SectionType.ClassVar){
						section_type = SectionType.Var;
						text = "class var\n" + body;
					} else {
						section_type = SectionType.Const;
						text = "const\n" + body;
					}
				}
			}

			{
				if(near_class_sect == null){
					foreach(Node n in into.members)
						if(n is ClassSectionNode){
							ClassSectionNode cs = (ClassSectionNode)n;
							if(Visibility2Property(cs.visibility) == new_visibility){
								if(cs.sectionType == SectionType.Normal && best == null)
									best = cs;
								if(cs.sectionType == section_type){
									best_section = cs;
									break;
								}
							}
						}
				}

				// A section that already has the right kind absorbs the text without its section
				// prefix. A plain section of the same visibility takes the prefixed text.
				if(best_section != null){
					best = best_section;
					text = body;
				}

				if(best != null){
					switch(section_type){
					case SectionType.Normal : 
					case SectionType.Var : 
					case SectionType.Const : {
						if(best.Count > 0 && best[0] != null && best[0].kind == Kind.Field)
							res = best.endLoc;
						else
							res = best.endLoc;
					} break;
					default :
						res = best.endLoc;
						break;
					}

					fu.Replace(res, res, "\n" + text + "\n");
					return res;
				}

				// If the members before the position start with an unmarked default section
				// holding entries, "public" is added after the inserted text, so the members that
				// follow keep their visibility.
				foreach(Node n in into.members)
					if(n.kind == Kind.ClassSection){
						if(((ClassSectionNode)n).visibility != Visibility.None)		break;
						if(((ClassSectionNode)n).Count > 0 && res <= n.startLoc){
							text += "\npublic";
							break;
						}
					}
            }


			text = "\n" + DelphiStrings.GetPropertyText(new_visibility, true, false) + "\n" + text + "\n";
			fu.Replace(res, res, text);
			return res;
        }

       
        
		
		/// <summary>
		/// Changes visibility in place. The first entry of a section with its own visibility
		/// keyword has that keyword rewritten. Otherwise a keyword is put in front of the member,
		/// and the old visibility is written again after it when more members follow.
		/// </summary>
		internal static void SetMemberVisibility(Impl.SourceMember member, SciProperty new_visibility){
			using(IFileUpdater fu = ((Impl.SourceObjectBase)member).file.GetUpdater()){

				AggregateNode cl = (AggregateNode)NewParserHelper.Convert(fu.Get(((Impl.SourceObjectBase)member).Owner));  
				Node member_node = NewParserHelper.Convert(fu.Get(member));  
				Node node = member_node;
				if(node is FakeFieldNode)
					node = ((FakeFieldNode)node).field;
				else
				if(node is FakeNode) 
					node = ((FakeNode)node).innerNode;
				ClassSectionNode sect = AggregateNode_Helper.GetClassSection(member_node, cl);								
				
				Node next, prev;
				AlgUtil.FindSibling<Node>(sect, node, out prev, out next);
				if(AlgUtil.Nth(sect, 0).Equals(node) && sect.visibilityEnd != 0){
					string text = (DelphiStrings.GetPropertyText(new_visibility, true, false) + " ");
					fu.Replace(sect.visibilityStart, sect.visibilityEnd, text);
				} else {
					string text = (DelphiStrings.GetPropertyText(new_visibility, true, false) + " ");
					Node insert_beore = node;
					if(member.Kind == SciElementKind.Field){
						// A field written with its own "var" keyword gets the visibility keyword
						// in front of "var" instead of in front of its name.
						Node var_kw = GetFieldVarKeyword(node, sect);
						if(var_kw != null)
							insert_beore = var_kw;
					}
					fu.Replace(insert_beore.startLoc, insert_beore.startLoc, text);
				}

				if(next != null){
					SciProperty cureent_visibility = Visibility2Property(sect.visibility);
					string text = ("\n" + DelphiStrings.GetPropertyText(cureent_visibility, true, false) + " ");
					fu.Replace(node.endLoc, node.endLoc, text);
				}
			}
		}

        /// <summary>
        /// Turns a field into a class field. If a following field in the same section had no "var",
        /// it gets one so it stays an instance field.
        /// </summary>
        internal static void SetFieldClass(DelphiField member) {
            using (IFileUpdater fu = ((Impl.SourceObjectBase)member).file.GetUpdater()) {
                
                AggregateNode cl = (AggregateNode)NewParserHelper.Convert(fu.Get(((Impl.SourceObjectBase)member).Owner));
                Node member_node = NewParserHelper.Convert(fu.Get(member));
                Node field = ((FakeFieldNode)member_node).field;
                ClassSectionNode sect = AggregateNode_Helper.GetClassSection(member_node, cl);

                Node var_node = GetFieldVarKeyword(field, sect);
                if(var_node != null && sect.visibilityEnd != 0)
                    fu.Replace(var_node.startLoc, var_node.startLoc, "class ");
                else
                    fu.Replace(field.startLoc, field.startLoc, "class var\n");
				
				SciElement prev, next;
				AlgUtil.FindSibling<SciElement>(((Impl.SourceObjectBase)member).ContainingScope.DeclaredElements, member, out next, out prev);
				if(prev != null && prev.Kind == SciElementKind.Field){
                    Node prevNode = NewParserHelper.Convert(fu.Get(prev));
					ClassSectionNode prevSect = AggregateNode_Helper.GetClassSection(prevNode, cl);
					if(sect == prevSect){
                        Node prevField = ((FakeFieldNode)prevNode).field;
                        Node prevVarNode = GetFieldVarKeyword(prevField, prevSect);
                        if(prevVarNode == null)
						    fu.Replace(prevField.startLoc, prevField.startLoc, "var ");
					}
				}
            }

            
        }

        /// <summary>
        /// A field's own keyword is the one that ends exactly where the field's mark position is.
        /// </summary>
        private static Node GetFieldVarKeyword(Node real, ClassSectionNode cs){
            Node var_node = null;
            foreach(Node kw in cs.keywords){
                if(kw.endLoc == real.markLoc){
                    var_node = kw;
                    break;
                }
            }
            return var_node;
        }

            

        /// <summary>
        /// Turns a class field back into an instance field. The following field in the same section
        /// then has its "var" removed, or gets "class var" added so it keeps its class status.
        /// </summary>
        internal static void ClearFieldClass(DelphiField member) {
            using (IFileUpdater fu = ((Impl.SourceObjectBase)member).file.GetUpdater()) {

                AggregateNode cl = (AggregateNode)NewParserHelper.Convert(fu.Get(((Impl.SourceObjectBase)member).Owner));
                Node member_node = NewParserHelper.Convert(fu.Get(member));
                Node field = ((FakeFieldNode)member_node).field;
                ClassSectionNode sect = AggregateNode_Helper.GetClassSection(member_node, cl);
                if(sect[0] != field)
                    fu.Replace(field.startLoc, field.startLoc, "var\n");
                else{                
                    foreach(Node n in sect.keywords)
                        if(n.kind == Kind.KeywordClass){
                            fu.Replace(n.startLoc, n.endLoc, String.Empty);
                            break;
                        }
                }

				SciElement prev, next;
				AlgUtil.FindSibling<SciElement>(((Impl.SourceObjectBase)member).ContainingScope.DeclaredElements, member, out next, out prev);
				if(prev != null && prev.Kind == SciElementKind.Field){
                    Node prevNode = NewParserHelper.Convert(fu.Get(prev));
					ClassSectionNode prevSect = AggregateNode_Helper.GetClassSection(prevNode, cl);
					if(sect == prevSect){
                        Node prevField = ((FakeFieldNode)prevNode).field;
                        Node var_node = GetFieldVarKeyword(prevField, prevSect);
                        if(var_node != null) 
                            fu.Replace(var_node.startLoc, var_node.endLoc, String.Empty);
                        else
						    fu.Replace(prevField.startLoc, prevField.startLoc, "class var\n");
					}
				}
            }

        }
		
		/// <summary>
		/// Changes visibility by deleting the member and inserting it again in a section of the new
		/// visibility. Nothing is done when the visibility is already the same.
		/// </summary>
		internal static void UpdateMemberVisibility(Impl.SourceMember member, SciProperty new_visibility, IFileUpdater fu, bool before, int anchor_pos){
            Node node = NewParserHelper.Convert(fu.Get(member));
            ClassSectionNode sect = node is ScopedNode ? ((ScopedNode)node).sectionNode : null;
            if(node is FakeFieldNode && ((FakeFieldNode)node).field != null && ((FakeFieldNode)node).field is ScopedNode)
                sect = ((ScopedNode)((FakeFieldNode)node).field).sectionNode;
            SciProperty current_visibility = Visibility2Property(sect.visibility);
            if(current_visibility == new_visibility)
                return;
			string text = member.GetTextToPaste(((SciMember)member).ContainingClass.Kind);

			DelphiStrings.ExtractVisibilityPrefix(ref text);
            
            if(member is DelphiField)
                ((DelphiField)member).TextualDelete();
            else
                DeleteNode(node, fu);
			

			Node cl = NewParserHelper.Convert(fu.Get(member.Owner));			
			Impl.Childs childs = ((Impl.SourceClassPart)member.Owner).childs;
            int newPos = InsertMember(text, cl as AggregateNode, new_visibility, fu, sect, before, anchor_pos);

			childs.MoveToPos(newPos, member);
        }


        #endregion


        /// <summary>
        /// Collects the fields of a variant record part: the case selector (when it has a name),
        /// each variant's fields, and nested variant parts, recursively.
        /// </summary>
        internal static void CollectRecordCaseSection(System.Collections.ArrayList list, RecordCaseSection sect){
            if(sect == null || sect.kind != Kind.RecordCaseSection)
                return ;

            if(sect.caseTypeDecl != null && sect.caseTypeDecl.kind == Kind.BasicType){
                BasicTypeNode meb = (BasicTypeNode)sect.caseTypeDecl;
                if(meb.name != null && meb.name.kind == Kind.Unresolved)
                    list.Add(new FakeFieldNode(Kind.CaseSelector, meb, meb.name));
            }

            if(sect.caseOf != null)
                foreach(RecordVariantSection r in sect.caseOf)
                    if(r != null && r.fieldList != null && r.fieldList.kind == Kind.List){
                        foreach(Node n in r.fieldList) 
                            if(n != null){
                        switch(n.kind){
                        case Kind.BasicType: CollectFieldsNames(list, n, ((BasicTypeNode)n).name, true); break;
                        case Kind.RecordCaseSection : CollectRecordCaseSection(list, (RecordCaseSection)n); break;
                        }
                    }
                }
        }


		internal static IEnumerable CollectGenericParams(TypeParamsNodeList typeParamsNodeList){
			foreach(Node n in typeParamsNodeList)
				if(n is TypeParamNode)
					foreach(Node nn in ((TypeParamNode)n))
						yield return nn;
				else
					yield return n;
		}





        /// <summary>
        /// A forward declaration matches a method when the name, and each parameter's modifier,
        /// name and type name, are equal without regard to case. The parameter counts must also be
        /// the same, and both or neither may have a parameter list.
        /// </summary>
        internal static bool isForwardFor(MethodNode fwd, MethodNode meth){
            if(String.Compare(NamedNode.NameOf(fwd.name), NamedNode.NameOf(meth.name), true) != 0)
                return false;
            if(fwd.parms != null && meth.parms != null){
                if(fwd.parms.Count != meth.parms.Count)
                    return false;
                for(int i = 0; i < fwd.parms.Count; i++){
                    FormalParamNode fp1 = fwd.parms[i] as FormalParamNode;
                    FormalParamNode fp2 = meth.parms[i] as FormalParamNode;
                    if(fp1 == null || fp2 == null)
                        return false;
                    if(fp1.modifier != fp2.modifier)
                        return false;
                    if(String.Compare(NamedNode.NameOf(fp1.name), NamedNode.NameOf(fp2.name), true) != 0)
                        return false;
                    if(String.Compare(NamedNode.NameOf(fp1.typeName), NamedNode.NameOf(fp2.typeName), true) != 0)
                        return false;
                }
            } else if (fwd.parms != null || meth.parms != null)
                return false;
            return true;
        }


        /// <summary>
        /// A comma-separated name list is nested to the left, so it is walked from the last name to
        /// the first. The collected list is reversed to give source order.
        /// </summary>
        internal static void CollectFieldsNames(System.Collections.ArrayList target, Node field, Node names, bool fromVariantRecord){
            System.Collections.ArrayList reverse = new ArrayList();
            for( ;names != null && names.kind == Kind.Comma; names = ((BinaryOp)names).left)
                if(((BinaryOp)names).right != null && ((BinaryOp)names).right.kind != Kind.Unknown)
                    reverse.Add(new FakeFieldNode(field, (Unresolved)((BinaryOp)names).right));

            if(names != null && names.kind != Kind.Unknown)
                reverse.Add(fromVariantRecord ? new FakeFieldNode(Kind.VariantRecordField, field, (Unresolved)names) : new FakeFieldNode(field, (Unresolved)names));
                
            reverse.Reverse();
            target.AddRange(reverse);
        }

        internal static void CollectCommaSeparatedNames_(System.Collections.ArrayList target, Node names){
            System.Collections.ArrayList reverse = new ArrayList();
            for( ;names != null && names.kind == Kind.Comma; names = ((BinaryOp)names).left)
                if(((BinaryOp)names).right != null && ((BinaryOp)names).right.kind != Kind.Unknown)
                    reverse.Add(((BinaryOp)names).right);

            if(names != null && names.kind != Kind.Unknown)
                reverse.Add(names);
                
            reverse.Reverse();
            target.AddRange(reverse);
        }




        internal static void CollectClassTypeBody(System.Collections.ArrayList list, NodeList members){
          foreach(Node memb in members){
              if (memb is ClassSectionNode){
                  foreach(Node n in (ClassSectionNode)memb)
                      switch(n.kind){
                          case Kind.Property :
                          case Kind.Method :
                          case Kind.Ctor :
                          case Kind.Dtor : 
                              list.Add(n); break;
                          case Kind.Field : {
                                FieldNode fld = (FieldNode)n;
                                CollectFieldsNames(list, fld, fld.name, false);
                            } break;
                          case Kind.TypeSection : CollectTypeSectionElements(list, (SectionNode)n); break;  
                      }
              }                  
          }
        }

		internal static void CollectTypeSectionElements(System.Collections.ArrayList list, SectionNode sect){
			foreach(Node n in sect.nodes)
				switch(n.kind){
				case Kind.Class :
				case Kind.DispInterface :
				case Kind.ClassHelper :
				case Kind.Interface :
#if SCI_OTHER_VERSION_NAMES
				case Kind.ClassHelper : 
#endif
					// Forward class declarations are skipped, so only complete type definitions
					// are listed.
					if(!AggregateNode_Helper.forvard((AggregateNode)n))
						list.Add(n);
					break;
				case Kind.Method :
					list.Add(new FakeNode(Kind.ProceduralTypeDecl, n));
					break;
				case Kind.Record :
					list.Add(n);
					break;
				case Kind.BasicType :
					if(((BasicTypeNode)n).typeDecl != null && ((BasicTypeNode)n).typeDecl.kind != Kind.Unknown)
						list.Add(n);
					break;
				}
		}



        internal static void CollectGlobalDeclarations(System.Collections.ArrayList list, NodeList members, bool impl, NodeList ifacemembers){
			foreach(Node st in members)
				switch(st.kind){
				default:
					if(st.kind == Kind.Method){
						MethodNode m = ((MethodNode)st);
						// The interface search only breaks out of its inner loop, so global
						// methods are listed whether or not they have a forward declaration.
						if(MethodNode_Helper.IsGlobal(m)) {
                            if(ifacemembers != null){
                                foreach(Node iface in ifacemembers) 
                                    if(iface.kind == Kind.Method && MethodNode_Helper.IsForward((MethodNode)iface) && isForwardFor((MethodNode)iface, m))
                                        break;
                            }
                            list.Add(m);
                        }
					}
					break;
				case Kind.VarSection :
				case Kind.ThreadVarSection :
				case Kind.ConstSection :
				case Kind.ResourceStrSection :
						foreach(Node n in ((SectionNode)st))
							switch(n.kind){
							case Kind.Const :
							case Kind.ResourceString :
								list.Add(new FakeFieldNode(n, ((NamedNode)n).name));
								break;
							case Kind.Var :
#if SCI_OTHER_VERSION_NAMES
							case Kind.Var :
#endif
								CollectFieldsNames(list, n, ((VariableNode)n).name, false);
								break;
							}
					break;
				}
        }
        
        
        
        /// <summary>
        /// Unlike CollectTypeSectionElements, this collects only forward class and interface
        /// declarations.
        /// </summary>
        internal static void CollectTypeSectionObjects(SectionNode sect, ArrayList list){
            if(sect.kind == Kind.TypeSection && sect.nodes != null && sect.nodes.kind == Kind.List){
                foreach(Node n in sect.nodes)
                    switch(n.kind){
                        case Kind.Class : 
                        case Kind.DispInterface : 
                        case Kind.Interface :
                        case Kind.ClassHelper : 
                            if(AggregateNode_Helper.forvard((AggregateNode)n))
                                list.Add(n);
                            break;
                    }
            }
        }
        
        




        internal static void CollectUnitObjects(NodeList decls, ArrayList list){
			if(decls != null && decls.kind == Kind.List)
				foreach(Node n in decls) 
					switch(n.kind){
					case Kind.Method: {
											MethodNode m = ((MethodNode)n);
											if(MethodNode_Helper.IsForward(m))
												list.Add(m);
										 	} break;
					}
        }

        internal static void CollectGlobalObjects(NodeList decls, ArrayList list){
			if(decls != null && decls.kind == Kind.List)
				foreach(Node n in decls) 
					switch(n.kind){
					case Kind.TypeSection : CollectTypeSectionObjects((SectionNode)n, list); break;
					}
        }
        
        
        internal static void CollectClassObjects(AggregateNode cl, ArrayList list){
			if(cl.members != null && cl.members.kind == Kind.List)
				foreach(Node n in cl.members) 
					switch(n.kind){
					case Kind.TypeSection : CollectTypeSectionObjects((SectionNode)n, list); break;
					}
        }






        
        internal static void CollectImplementations(NodeList decls, ArrayList list){
			if(decls != null && decls.kind == Kind.List)
				foreach(Node n in decls) 
					switch(n.kind){
					case Kind.Method : 
					case Kind.Ctor : 
					case Kind.Dtor : {
											MethodNode m = ((MethodNode)n);
											if(MethodNode_Helper.IsImplementation(m))
												list.Add(m);
										 	} break;
					}
        }


        private static void CollectLocalVarsAndVarlines(ArrayList list, ArrayList var_lines, SectionNode sect){
			if(sect.nodes != null && sect.nodes.kind == Kind.List){
				foreach(Node n in sect.nodes){
					switch(n.kind){
					// Each name gets its own FakeFieldNode, and the whole declaration is kept as a
					// line. The names are later grouped back by their field.
					case Kind.Var : CollectFieldsNames(list, n, ((VarNode)n).name, false); var_lines.Add(n); break;
					case Kind.Const  : list.Add(((ConstNode)n).name); var_lines.Add(n); break;
					}
				}				
			}
        }
        

        /// <summary>
        /// Returns the text ranges to delete so that every local name in nodes disappears from the
        /// method's var and const sections. If every name a section declares is listed, the whole
        /// section goes. Otherwise each declaration line is handled on its own: a whole line when
        /// all its names go, else runs of names together with their separating commas.
        /// </summary>
        internal static System.Collections.IEnumerable GetDeletePositionsForLocalVars(MethodBodyBlock code_block, ArrayList nodes, bool keep_first_varsect){
            ArrayList result = new ArrayList();
            Block block = code_block.block;
			ArrayList var_nodes = new ArrayList(16);
			ArrayList var_lines = new ArrayList(16);
			int var_section_count = 0;
			if (block.declSections != null && block.declSections.kind != Kind.Unknown) { 
                foreach(Node decl_section in block.declSections)
					switch(decl_section.kind){
					case Kind.VarSection :
					case Kind.ConstSection :
						// Only var sections are counted, because keep_first_varsect applies to the
						// first var section and not to const sections.
						if (decl_section.kind == Kind.VarSection) var_section_count++;
							CollectLocalVarsAndVarlines(var_nodes, var_lines, (SectionNode)decl_section);
						bool nested = true;
						foreach(FakeFieldNode ff in var_nodes)
							if(AlgUtil.Find(nodes, delegate(object tmp){ return  ((FakeFieldNode)NewParserHelper.Convert((INode)tmp)).name == ff.name; }) == null){
								nested = false;
								break;
							}

						if(!nested){
							foreach(Node var_line in var_lines){
								// A listed const declaration is removed as a whole line, because
								// it declares a single name.
								if(var_line.kind == Kind.Const &&  nodes.IndexOf(var_line) != -1){
			                        result.Add(new SciTextPositions(var_line.startLoc, var_line.endLoc));
			                        continue;
								}
								Node n = var_line;

								bool all = true;
								foreach(FakeFieldNode ff in var_nodes)
									if(ff.field == n && AlgUtil.Find(nodes, delegate(object tmp){ return  ((FakeFieldNode)NewParserHelper.Convert((INode)tmp)).name == ff.name; }) == null){
										all = false;
										break;
									}

								if(!all){
									int currStart = -1, currEnd = -1;
									// state 0 means no kept name has been seen yet on this line;
									// state 1 means at least one has. This decides whether a
									// removed run is cut up to the next kept name (leading run) or
									// starting after the previous kept name (later runs).
									int state = 0; // передыдущий элемент был вычищен
										foreach(FakeFieldNode ff in var_nodes)
											if(ff.field == n){
												bool contains = (AlgUtil.Find(nodes, delegate(object tmp){ return  ((FakeFieldNode)NewParserHelper.Convert((INode)tmp)).name == ff.name; }) != null);
												switch(state){
												case 0 : {
													if(contains){
														if(currStart == -1)
															currStart = ff.name.startLoc;
														continue;
													}

													// Leading removed names are cut from the first of
													// them up to the start of the first kept name, which
													// takes their trailing commas too. For example, with
													// a, b, c where a is removed, the range runs from
													// a's start to b's start.
													if(currStart >= 0)
														result.Add(new SciTextPositions(currStart, ff.name.startLoc));
													state = 1;
													// From here on a gap starts at the end of the last
													// kept name, so it includes the comma before the
													// next removed name.
													currEnd = currStart = ff.name.endLoc;
													
												} continue;
												case 1 : {
													if(!contains){
														// The range closes at the end of the last removed
														// name in the run, between two kept names. For a, b,
														// c where only b is removed, this cuts from a's end
														// to b's end, taking the comma and b.
														if(currStart < currEnd)
															result.Add(new SciTextPositions(currStart, currEnd));
														currStart = ff.name.endLoc;
													}
													currEnd = ff.name.endLoc;
												} continue;
												}
											}
									// A run of removed names at the end of the line is still open
									// when the loop ends. It is flushed here, starting just after
									// the last kept name.
									if(currStart < currEnd && currStart != -1 && currEnd != -1)
										result.Add(new SciTextPositions(currStart, currEnd));
								} else
			                        result.Add(new SciTextPositions(n.startLoc, n.endLoc));
							}
						} else {
							// When asked to keep the first var section, only its body is deleted.
							// The first three characters, the length of "var", stay in place so
							// the section header survives for later inserts.
							if(keep_first_varsect && decl_section.kind == Kind.VarSection && var_section_count == 1)
								result.Add(new SciTextPositions(decl_section.startLoc + 3, decl_section.endLoc));
							else
								result.Add(new SciTextPositions(decl_section.startLoc, decl_section.endLoc));
						}
						// The collected names and lines belong to this section only. They are
						// cleared so the next section starts fresh and the whole-section test does
						// not see earlier names.
						var_lines.Clear();
						var_nodes.Clear();
						break;
					}
				}
            return result;
        }

    }
}
