using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	internal class DelphiStrings
	{
		public const string getAccessor = "Get";
		public const string setAccessor = "Set";
		public const string DefaultUnitName = "Unit1";
		public const string FQN_unitclass_postfix = ".@unitclass";
		public const string UnitClass_name_prefix = "globals ";
		public const string VarSection = "var\n";
		public const string ClassVarSection = "class var\n";
		public const string ConstSection = "const\n";
		public const string ThreadVarSection = "threadvar\n";
		public const string ResStringSection = "resourcestring\n";
		public const string TypeSection = "type\n";
		public const string TObject = "TObject";
		public const string TInterfacedObject = "TInterfacedObject";
		public const string PrivateSection = "private\n";
		public const string ProtectedSection = "protected\n";
		public const string StrictProtectedSection = "strict protected\n";
		public const string StrictPrivateSection = "strict private\n";
		public const string PublicSection = "public\n";
		public const string PublishedSection = "published\n";
		public const string ImplicitVisibilitySection = "\n";
		public static string GetRootObjectName(DelphiProject p)
		{
			// .NET targets derive from TObject; others use TInterfacedObject as the root class.
			if (p.IsDelphiDotNet)
				return TObject;
			else
				return TInterfacedObject;
		}
		public const char DOT = '.';
		public const string NAMESPACE_NAME_SEPARATOR = ".";
		public static bool IsDottedName(string name)
		{
			if (name == null)
				return false;
			// Any '.' makes the name count as dotted, including a leading or trailing one.
			return name.IndexOf(NAMESPACE_NAME_SEPARATOR) != -1;
		}
		public const string OPTION_IDE_DEFAULTNAMESPACE =
			"DefaultNamespace";
		public const string OPTION_PROJECT_ISDELPHIDOTNET =
			"IsDelphiDotNet";
		public const string OPTION_USE_TABS = "!UseTabCharacter";
		public const string OPTION_INDENT_SIZE = "!BlockIndent";
		public const string OPTION_TABSIZE = "!TabStops";
		public const string EmptyBody = "begin\nend;\n";
		public const string PrefixProcedure = "procedure ";
		public const string PrefixFunction = "function ";
		public const string PrefixCtor = "constructor ";
		public const string PrefixDtor = "destructor ";
		public const string PrefixOperator = "operator ";
		public const string Procedure = "procedure";
		public const string Function = "function";
		public const string ParametersSeparator = "; ";

		public static string GetPropertyText (SciProperty p, bool is_member, bool is_field)
		{
			switch(p)
			{
				case SciProperty.ImplisitVisibility:
					return string.Empty; 
				case SciProperty.External:
					return string.Empty;
				case SciProperty.Private:
					return "private";
				case SciProperty.Protected:
					return "protected";
				case SciProperty.Strict_Protected:
					return "strict protected";
				case SciProperty.Strict_Private:
					return "strict private";
				case SciProperty.Public:
					return "public";
				case SciProperty.Published:
					return "published";
				case SciProperty.Virtual:
					return "virtual";
				case SciProperty.Dynamic:
					return "dynamic";
				case SciProperty.Override:
					return "override";
				case SciProperty.Abstract:
					return "abstract";
				case SciProperty.Static:
					return "static";
				case SciProperty.New:
					return "reintroduce";
				case SciProperty.MethOverload:
					return "overload";
				case SciProperty.Final:
					// The same property prints as "final" on a member and as "sealed" on a type.
					if (is_member) return "final";
					return "sealed";
#if SCI_OTHER_VERSION_NAMES
				case SciProperty.Static:
#endif
					// Static is a class-level field inside a class var section, and otherwise the
					// "class" prefix of a method or property.
					if (is_field) return "class var";
					return "class";
				default:
					// Visibility or modifier flags without keyword text give null, so callers must
					// check before appending.
					return null;
			}
		}

		/// <summary>
		/// Order sets precedence when several visibility flags are set: strict forms are checked
		/// before their plain forms, and VarStatic is checked last.
		/// </summary>
		private static SciProperty[] visibility_props = new SciProperty[] { 
			SciProperty.Strict_Protected, 
			SciProperty.Protected, 
			SciProperty.Strict_Private,
			SciProperty.Private,
			SciProperty.Public,
			SciProperty.Published,
			SciProperty.ImplisitVisibility	// Indicates annonymous visibility - second section of type or str
		};

		private static SciProperty PropertiesToVisibility(SciProperties prop)
		{
			for(int i = 0; i < visibility_props.Length; ++i)
			{
					if (prop [visibility_props[i]])
						return visibility_props[i];
			}
			// Reached when no visibility flag is set.
			return SciProperty.Public; // Default visibility
		}

		public static string GetVisibilityPrefix(SciProperties prop, bool is_member)
		{
			// VarStatic maps to empty text, so the anonymous section prefix is a bare "\n", which
			// ExtractVisibilityPrefix reads back as VarStatic.
			return GetPropertyText(PropertiesToVisibility(prop), is_member, false) + "\n";
		}

		public static Elrevia.SCI.SciProperty ExtractVisibilityPrefix(ref string text)
		{
			// Each prefix must match exactly at the start, including the trailing '\n'; on a match
			// it is removed from the caller's string.
			if(text.StartsWith(PrivateSection))
			{
				text = text.Substring(PrivateSection.Length);
				return SciProperty.Private;
			}
			else if(text.StartsWith(ProtectedSection))
			{
				text = text.Substring(ProtectedSection.Length);
				return SciProperty.Protected;
			}
			else if(text.StartsWith(StrictProtectedSection))
			{
				text = text.Substring(StrictProtectedSection.Length);
				return SciProperty.Strict_Protected;
			}
			else if(text.StartsWith(StrictPrivateSection))
			{
				text = text.Substring(StrictPrivateSection.Length);
				return SciProperty.Strict_Private;
			}
			else if(text.StartsWith(PublicSection))
			{
				text = text.Substring(PublicSection.Length);
				return SciProperty.Public;
			}
			else if(text.StartsWith(PublishedSection))
			{
				text = text.Substring(PublishedSection.Length);
				return SciProperty.Published;
			}
			else if(text.StartsWith(ImplicitVisibilitySection))
			{
				text = text.Substring(ImplicitVisibilitySection.Length);
				return SciProperty.ImplisitVisibility;
			}
			// Assume that the consumer has detemined this was meant to be a visibility
			//  type, but in the absence of anything else, assume public.
			return SciProperty.Public;
		}

		internal static Elrevia.Delphi.SectionType ExtractSectionPrefix(ref string text)
		{
			// "class var\n" does not start with "var\n", so check order between these two is free;
			// a new section whose text starts with another's would need to come first.
			if (text.StartsWith(VarSection))
			{
				text = text.Substring(VarSection.Length);
				return Elrevia.Delphi.SectionType.Var;
			}
			else if(text.StartsWith(ClassVarSection))
			{
				text = text.Substring(ClassVarSection.Length);
				return Elrevia.Delphi.SectionType.ClassVar;
			}
			else if (text.StartsWith(ConstSection))
			{
				text = text.Substring(ConstSection.Length);
				return Elrevia.Delphi.SectionType.Const;
			}
			else if(text.StartsWith(ThreadVarSection))
			{
				text = text.Substring(ThreadVarSection.Length);
				return Elrevia.Delphi.SectionType.ThreadVar;
			}
			else if(text.StartsWith(ResStringSection))
			{
				text = text.Substring(ResStringSection.Length);
				return Elrevia.Delphi.SectionType.ResString;
			}
			// No prefix is removed here, matching SectionToString, which writes an anonymous
			// section as empty text.
			return Elrevia.Delphi.SectionType.Normal;
		}

		internal static string SectionToString(Elrevia.Delphi.SectionType s)
		{
			switch (s)
			{
				case Elrevia.Delphi.SectionType.ClassVar : return ClassVarSection;
				case Elrevia.Delphi.SectionType.Const : return ConstSection;
				case Elrevia.Delphi.SectionType.Normal : return string.Empty;
				case Elrevia.Delphi.SectionType.ThreadVar : return ThreadVarSection;
				case Elrevia.Delphi.SectionType.ResString : return ResStringSection;
				case Elrevia.Delphi.SectionType.Var : return VarSection;
				default : return null;
			}
		}
		internal static string AddComentToken(string str)
		{
			StringBuilder builder = new StringBuilder();
			// Every segment gets '///' and a '\n', so text ending in '\n' yields a final "///\n"
			// line, and empty input yields "///\n".
			string[] parsed_strings = str.Split('\n');
			// RemoveComentToken keeps the text after each '///' marker together with its line's
			// newline, so this round-trips apart from that extra final line.
			foreach (string s in parsed_strings)
			{
				builder.Append("///").Append(s).Append('\n');
			}
			return builder.ToString();
		}
		internal static string RemoveComentToken(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			// Scanner states: 0 plain text, 1 and 2 after one or two '/', 3 inside a '///' line
			// (copied), 4 inside {...}, 5 inside a '//' line, 6 after '(', 7 inside (*...*), 8
			// after '*' inside it.
			int state = 0;
			// Only the text of '///' comment lines is kept, including each line's trailing '\n';
			// everything outside comments and all other comment kinds are dropped.
			for(int i = 0; i < s.Length; ++i)
			{
				char c = s[i];
				switch(state)
				{
						// Default state
					case 0: 
						switch(c)
						{
							case '/': ++state; break;
							case '(': state = 6; break;
							case '{': state = 4; break;
							default: break;
						}
						break;
						// First or Second '/' char in comment
					case 1: case 2:
						// A '/' followed by anything else returns to plain text; '//' followed by
						// a non-'/' becomes an ordinary line comment that is skipped to end of
						// line.
						if (c == '/') ++state; else state = state == 1 ? 0 : 5;
						break;
						// Starting to read the comment
					case 3:
						// The newline ending a '///' line is appended before the state resets, so
						// lines stay separated in the result; a last line without '\n' ends with
						// no newline.
						sb.Append(c);
						if(c == '\n') state = 0;
						break;
						// Ignoring comment entered with {}
					case 4:
						if(c == '}') state = 0;
						break;
					case 5:
						if(c == '\n') state = 0;
						break;
						// Ignoring the ansi comment (* *)
					case 6:
						// A '(' not directly followed by '*' is ordinary text, and that following
						// character is consumed without being checked for '/' or '{'.
						if(c == '*')
							state = 7;
						else
							state = 0;
						break;
					case 7:
						if(c == '*')
							state = 8;
						break;
					case 8:
						// A '*' followed by anything but ')' stays inside the comment, so "**)"
						// still closes it.
						if(c == ')')
							state = 0;
						else
							state = 7;
						break;
					default:
						break;
				}
			}
			return sb.ToString();
		}
	}

	internal class DelphiTemplateParameterConstraint :
		AbstractTemplateParametersConstraint
	{
		private class ConstraintItem :
			AbstractTemplateParametersConstraintItem
		{
			private readonly Node node;

			internal ConstraintItem(Node n, SourceFile file, SourceObjectBase owner)
				: base(file, owner)
			{
				this.node = n;
			}

			protected override SciTemplateConstraintItemKind GetKind()
			{
				if (this.node.kind == Node.Kind.Ctor)
					return SciTemplateConstraintItemKind.Ctor;
				return SciTemplateConstraintItemKind.TypeName;
			}

			protected override bool IsImplements()
			{
				return false;
			}

			protected override SciElement GetReferencedElement()
			{
				// A constructor constraint names no type, so there is nothing to resolve.
				if (this.node.kind ==
					Node.Kind.Ctor)
					return null;
				return NewResolver.Resolve(file.project, node, this);
			}

			public override SciTextPositions GetPositions()
			{
				return new SciTextPositions(
					node.startLoc, node.endLoc);
			}
		}

		private TypeParamNode typeParamNode;
		private TypeParameterItemNode typeParameterItemNode;

		internal DelphiTemplateParameterConstraint(TypeParamNode tpn,
			TypeParameterItemNode tpin,
			SourceFile file,
			SourceObjectBase owner) : base(file, owner)
		{
			this.typeParamNode = tpn;
			this.typeParameterItemNode = tpin;
		}

		protected override string GetName()
		{
			// Assumes the type parameter's name node is always an Unresolved; any other node type
			// makes the cast throw.
			return ((Unresolved)this.typeParameterItemNode.name).name;
		}

		public override SciTextPositions GetPositions()
		{
			return new SciTextPositions(
				this.typeParamNode.constraints.startLoc,
				this.typeParamNode.constraints.endLoc);
		}

		protected override System.Collections.IEnumerable
			GetConstraintsItems()
		{
			foreach (Node n in this.typeParamNode.constraints)
				yield return new ConstraintItem(n, file, this);
		}
	}

	internal class DelphiTransferable : Transferable
	{
		protected override void CopyTo(SciContainer container)
		{
			// Maps each source element to its copy so references between copied elements can be
			// pointed at the copies instead of the originals.
			Hashtable mapping = new Hashtable();
			foreach (SciElement element in this.list)
			{
				SciObject newObject = ((SciObject)element).Copy();
				container.Paste(newObject, null, false); 
				mapping[element] = newObject;
			}
			// Runs only after every element is pasted, so each reference target already exists in
			// the mapping.
			foreach (SciElement element in mapping.Keys)
			{
				new MapReferenceUpdater(mapping).
					SynchronizeReferences(element, (SciElement)mapping[element]);   
			}
		}

		protected override void MoveTo(SciContainer container)
		{
			Hashtable mapping = new Hashtable();
			foreach (SciElement element in this.list)
			{
				// Same as CopyTo, but the elements are cut so the originals leave their old
				// container.
				SciObject newObject = ((SciObject)element).Cut();
				container.Paste(newObject, null, false); 
				mapping[element] = newObject;
			}
			foreach (SciElement element in mapping.Keys)
			{
				new MapReferenceUpdater(mapping).
					SynchronizeReferences(element, (SciElement)mapping[element]);   
			}
		}
	}

	internal class DelphiMemberTransformer
	{
		private SourceElement transformableMember;

		private DelphiMemberTransformer(SourceMember transformableMember)
		{
			this.transformableMember = transformableMember;
		}

		private SourceElement GetResult()
		{
			return this.transformableMember;
		}

		internal static SourceElement
			Transform(SourceMember transformableMember,
			SciClass dstContainer)
		{
			// Destructors are returned unchanged for every destination kind.
			if (transformableMember.Kind == SciElementKind.Destructor)
				return transformableMember;

			DelphiMemberTransformer trans =
				new DelphiMemberTransformer(transformableMember);

			switch (dstContainer.Kind)
			{
				case SciElementKind.Class:
					trans.transformForClass(dstContainer);
					return trans.GetResult();
				case SciElementKind.Enum:
					trans.transformForEnum(dstContainer);
					return trans.GetResult();
				case SciElementKind.Interface:
					trans.transformForInterface(dstContainer);
					return trans.GetResult();
				case SciElementKind.Struct:
					trans.transformForStruct(dstContainer);
					return trans.GetResult();
				case SciElementKind.Namespace:
					// Members moved to namespace level keep all their modifiers.
					return transformableMember;
				default:
					throw new ArgumentException(
						"Illegal dst container kind : " +
						dstContainer.Kind, "dstContainer");
			}
		}

		private void transformForClass(SciClass dstClassContainer)
		{
			switch (this.transformableMember.Kind)
			{
				case SciElementKind.Method:
				case SciElementKind.Constructor:
				case SciElementKind.Event:
				case SciElementKind.Property:
				case SciElementKind.Indexer:
					// Final and override have no base method to apply to in the new class, so they
					// are dropped.
					RemoveModifier(SciProperty.Final);
					RemoveModifier(SciProperty.Override);
					// An abstract destination keeps abstract members abstract; only members coming
					// from an interface get a body, since interface members have none.
					if (dstClassContainer.SciProperties[
						SciProperty.Abstract])
					{
						if (((SciElement)((SciMember)
							this.transformableMember).
								ContainingClass).Kind ==
								SciElementKind.Interface)
						{
							this.TransformMemberToNonAbstract(
								GetDefaultReturnStatementText(
								this.transformableMember));
						}
						// Otherwise the member stays abstract.
						break;
					}

					TransformMemberToNonAbstract(
						GetDefaultReturnStatementText(
						this.transformableMember));
					break;

				case SciElementKind.Field:
					// Enum components placed in a class flagged Class become static.
					if (dstClassContainer.SciProperties[SciProperty.DelphiStatic])
					{
						((SciElement)this.transformableMember).
							SciProperties[SciProperty.Static] = true;
					}
					break;
				case SciElementKind.Class:
				case SciElementKind.Struct:
					break;
				default:
					throw new Exception
						("Incompatible member with Kind : " +
						this.transformableMember.Kind + " for Class");
			}
		}

		private void transformForStruct(SciClass dstStructContainer)
		{
			// A struct (record in Delphi) can't: 
			//  protected, abstract, virtual, overriden, final, override
			// A protected member becomes private, which a record, having no descendants, reads
			// alike.
			this.RemoveModifier(SciProperty.Strict_Protected);
			if (((SciElement)this.transformableMember).
				SciProperties[SciProperty.Protected])
			{
				((SciElement)this.transformableMember).
					SciProperties[SciProperty.Private] = true;
			}

			this.RemoveModifier(SciProperty.Virtual);
			this.RemoveModifier(SciProperty.Final);
			switch (this.transformableMember.Kind)
			{
				case SciElementKind.Method:
				case SciElementKind.Event:
				case SciElementKind.Property:
				case SciElementKind.Indexer:
					RemoveModifier(SciProperty.Override);
					this.TransformMemberToNonAbstract(
						GetDefaultReturnStatementText(
						this.transformableMember));
					break;

				case SciElementKind.Field:
				case SciElementKind.Class:
				case SciElementKind.Struct:
					break;
				default:
					throw new Exception
						("Incompatible member with Kind : " +
						this.transformableMember.Kind + " for Class");
			}
		}

		private void transformForEnum(SciClass dstEnumContainer)
		{
			// Only enum components coming from an enum or a class may move into an enum; anything
			// else throws.
			SciElementKind containter_kind = ((SciElement)((SciMember)
				this.transformableMember).ContainingClass).Kind;
			if ((containter_kind == SciElementKind.Enum ||
				containter_kind == SciElementKind.Class) &&
				this.transformableMember.Kind == SciElementKind.Field)
				return;
			throw new Exception("Member with kind " +
				this.transformableMember.Kind +
				" from container with kind " +
				((SciElement)
					((SciMember)
						this.transformableMember).
					ContainingClass).Kind +
				" can not transformed for the Enum.");
		}

		private void
			transformForInterface(SciClass dstInterfaceContainer)
		{
			// Interface members carry no visibility or method modifiers, so every such flag is
			// cleared before the member is reshaped.
			this.RemoveModifiersForInterface();
			switch (this.transformableMember.Kind)
			{
				case SciElementKind.Indexer:
					ReplaceAccessorsBodyToSemicolon();
					break;
				case SciElementKind.Event:
					ReplaceEventAccessorsToSemicolon();
					break;
				case SciElementKind.Property:
					ReplaceAccessorsBodyToSemicolon();
					break;
				case SciElementKind.Method:
					RemoveImplementation((DelphiMethod)
						this.transformableMember);
					break;
				default:
					throw new Exception("Incompatible member with Kind : " +
						this.transformableMember.Kind + " for Interface");
			}
		}

		private void RemoveModifiersForInterface()
		{
			this.RemoveModifier(SciProperty.Abstract);
			this.RemoveModifier(SciProperty.Private);
			this.RemoveModifier(SciProperty.Strict_Private);
			this.RemoveModifier(SciProperty.Protected);
			this.RemoveModifier(SciProperty.Strict_Protected);
			this.RemoveModifier(SciProperty.Public);
			this.RemoveModifier(SciProperty.Virtual);
			this.RemoveModifier(SciProperty.Override);
			this.RemoveModifier(SciProperty.Final);
			this.RemoveModifier(SciProperty.Static);  
		}

		private void RemoveImplementation(DelphiMethod m)
		{
			// The body is removed inside the file updater so the source-text change is applied as
			// one update.
			using(m.file.GetUpdater())
				m.RemoveImplementation();
		}

		private void ReplaceAccessorsBodyToSemicolon()
		{
		}

		private void ReplaceEventAccessorsToSemicolon()
		{
		}

		private void
			ReplaceSemicolonToDefaultMethodBody(
			string defaultReturnStatementText)
		{
			DelphiMethod m = (DelphiMethod)this.transformableMember;
			// Only a member with no body gets the empty begin/end block; an existing body is kept.
			// The return-statement text is not used.
			if (!m.HasBody())
				m.SetBodyText(DelphiStrings.EmptyBody);
		}

		private void
			ReplaceAbstractAccessorsToDefaultImplementation_(
			string defaultReturnStatementText)
		{
		}

		private void TransformMemberToNonAbstract(string defaultReturnStatementText)
		{
			switch (this.transformableMember.Kind)
			{
				case SciElementKind.Indexer:
				case SciElementKind.Property:
					TransformPropertyOrIndexerToNonAbstract(
						defaultReturnStatementText);
					break;
				case SciElementKind.Event:
					this.TransformEventToNonAbstract(
						defaultReturnStatementText);
					break;
				case SciElementKind.Method:
				case SciElementKind.Constructor:
					this.TransformMethodToNonAbstract(
						defaultReturnStatementText);
					break;
				default:
					throw new Exception("Member with Kind : " +
						this.transformableMember.Kind +
						" can not transformed to non-abstract");
			}
		}

		private void
			TransformMethodToNonAbstract(
			string defaultReturnStatementText)
		{
			RemoveModifier(SciProperty.Abstract);
			this.ReplaceSemicolonToDefaultMethodBody(
				defaultReturnStatementText);
		}

		private void
			TransformPropertyOrIndexerToNonAbstract(
			string defaultReturnStatementText)
		{
			this.RemoveModifier(SciProperty.Abstract);
		}

		private void TransformEventToNonAbstract(
			string defaultReturnStatementText)
		{
			this.RemoveModifier(SciProperty.Abstract);
		}

		private string
			GetDefaultReturnStatementText(
			SourceElement transformableMember)
		{
			return string.Empty;
		}

		private void RemoveModifier(SciProperty modifier)
		{
			((SciElement)this.transformableMember).
				SciProperties[modifier] = false;
		}

	}

	public class DelphiTypedef : SourceTypedef
	{
		/// <summary>
		/// The built type is cached and then kept in step with node changes and deletion, not
		/// rebuilt.
		/// </summary>
		private DelphiType cashed_type;
		public DelphiTypedef(SourceFile file, SourceObject owner) :
		    base(file, owner)
		{
		}
		public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner)
		{
            DelphiTypedef newDelphiTypedef = new DelphiTypedef(file, owner);
            this.CloneTo((SourceObject)newDelphiTypedef);
            return newDelphiTypedef;
		}
        protected override void doDelete()
		{
		}

		public override SciType OriginalType
		{
			get
			{
				if (this.cashed_type == null)
				{
					// Built lazily on first access.
					this.cashed_type = TypeBuilder.NewType(this);
				}
				return this.cashed_type;
			}
		}
        public override void AdjustNode(INode n)
		{
			base.AdjustNode(n);
			if (this.cashed_type != null)
			{
				// Passed by ref because adjusting may replace the cached type object.
				TypeBuilder.AdjustType(ref this.cashed_type, n);
			}
		}
        public override void MarkDeleted()
		{
			base.MarkDeleted();
			if (this.cashed_type != null)
			{
				TypeBuilder.MarkTypeDeleted(this.cashed_type);
			}
		}
		internal string Namespace
		{
			get
			{
				SciScope scope = this.ContainingScope;
				// Walks out through enclosing scopes to the nearest namespace declaration; null
				// when there is none.
				while(scope != null && !(scope is SciNamespaceDeclaration))
				{
					scope = ((SciObject)scope).ContainingScope;
				}
				SciNamespaceDeclaration nsd = scope as SciNamespaceDeclaration;
				if(nsd != null)
				{
					return nsd.Namespace.QualifiedName;
				}
				return null;
			}
		}
	}
}
