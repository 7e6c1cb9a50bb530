namespace Elrevia.SCI.Impl.Delphi
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Elrevia.SCI.Impl.Common;
	using Elrevia.SCI.Impl.Common.Source;
	
	using Elrevia.Delphi;
	using Kind = Elrevia.Delphi.Node.Kind;
	using Tuples = Elrevia.SCI.Impl.Common.Tuples;

	/// <summary>
	/// Adapts Delphi parse trees to the language-neutral code model. The constructor casts the
	/// project to DelphiProject, so it must be given one, or construction throws.
	/// </summary>
	internal class DelphiHelper : Helper
	{
		public DelphiHelper(SourceProject sourceProject)
		{
			this.sourceProject = sourceProject;
			this.childPerformer = new DelphiChildPerformer(sourceProject);
			this.write = new DelphiWrite(sourceProject);
			this.characteristics = new DelphiCharacteristics(sourceProject);
			this.decorator = new DelphiCodeDecorator((DelphiProject)sourceProject);
		}
		
		/// <summary>
		/// These strategy objects keep no per-project state, so all helpers share one instance. The
		/// per-project strategies are created in the constructor.
		/// </summary>
		private readonly static DelphiIdentification	identification = new DelphiIdentification();
		private readonly static DelphiDeep				deep = new DelphiDeep();
		private readonly static ElementFactory			elementFactory = new ElementFactory();
		private readonly static DelphiValidation		validation = new DelphiValidation();

		private readonly static DelphiType delphiType = new DelphiType();
		
		private SourceProject sourceProject;
		private readonly DelphiChildPerformer childPerformer;
		private readonly DelphiWrite write;
		private readonly DelphiCharacteristics characteristics;
		private readonly DelphiCodeDecorator decorator;
		private class DelphiType : Elrevia.SCI.Impl.Common.LanguageType
		{
			string Elrevia.SCI.Impl.Common.LanguageType.ToVerbatimForm(string qn)
			{
				// Verbatim form marks identifiers that clash with reserved words. FromVerbatimForm
				// reverses it by dropping every '&'.
				return NewParserHelper.ToVerbatim(qn);
			}

			string Elrevia.SCI.Impl.Common.LanguageType.FromVerbatimForm(string s)
			{
				// Removes every '&' anywhere in the string, not only a leading one.
				return s.Replace("&", "");
			}

			string Elrevia.SCI.Impl.Common.LanguageType.QNToPredefinedAlias(string qn)
			{
				// The lookup ignores case, so "system.integer" and "System.Integer" map to the
				// same alias. Names with no alias are returned unchanged.
				if( qNToPredefinedAlias.ContainsKey(qn))
					return qNToPredefinedAlias[qn] as string;

				return qn;
			}
			string Elrevia.SCI.Impl.Common.LanguageType.ConvertToLanguage(SciElement value, SciObject ownerObject)
			{
				return value.Name;
			}
		}


		Elrevia.SCI.Impl.Common.CodeDecorator Elrevia.SCI.Impl.Common.Helper.CodeDecorator
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return this.decorator;}
		}

		Elrevia.SCI.Impl.Common.ChildPerformer Elrevia.SCI.Impl.Common.Helper.ChildPerformer
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return this.childPerformer;}
		}

		Elrevia.SCI.Impl.Common.Identification Elrevia.SCI.Impl.Common.Helper.Identification
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return DelphiHelper.identification;}
		}
	   
		Elrevia.SCI.Impl.Common.Characteristics Elrevia.SCI.Impl.Common.Helper.Characteristics
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{return this.characteristics;}
		}

		Elrevia.SCI.Impl.Common.Write Elrevia.SCI.Impl.Common.Helper.Write
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return this.write;}
		}
	
		Elrevia.SCI.Impl.Common.Deep Elrevia.SCI.Impl.Common.Helper.Deep
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return DelphiHelper.deep;}
		}
		   
		Elrevia.SCI.Impl.Common.Validation Elrevia.SCI.Impl.Common.Helper.Validation
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return DelphiHelper.validation;}
		}
		   
		Elrevia.SCI.Impl.Common.IElementFactory Elrevia.SCI.Impl.Common.Helper.IElementFactory
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return elementFactory;}
		}

		Elrevia.SCI.Impl.Common.LanguageType Elrevia.SCI.Impl.Common.Helper.LanguageType
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return DelphiHelper.delphiType;}
		}
		   

		IParseResult Elrevia.SCI.Impl.Common.Helper.ParseWithoutBody(string filename, string text, string[] defines)
		{
			// The parse with body and the parse without body go through the same call, so both
			// give the same result.
			return NewParserHelper.Parse((DelphiProject)sourceProject, filename, text, defines);
		}

		IParseResult Elrevia.SCI.Impl.Common.Helper.ParseWithBody(string filename, string text, string[] defines)
		{
			return NewParserHelper.Parse((DelphiProject)sourceProject, filename, text, defines);
		}

		/// <summary>
		/// Returns null when the text is null, when it does not parse, or when it contains anything
		/// other than formal parameters. Returns an empty list only for text that parses to no
		/// parameters.
		/// </summary>
		IEnumerable Elrevia.SCI.Impl.Common.Helper.ParseParameterListText(string text)
		{
			if (text == null)
				return null;
			// The parser reads a full parenthesised list, so bare text such as "a: Integer; b:
			// string" is wrapped in brackets first.
			NodeList decls = NewParserHelper.ParseParameterListText("(" + text + ")"); 
			if (decls == null)
				return null;
			
			ArrayList ret = new ArrayList();
			foreach (Elrevia.Delphi.Node param in decls)
			{
				switch (param.kind)
				{
					case Elrevia.Delphi.Node.Kind.FormalParam:
						{
							FormalParamNode current = (FormalParamNode)param;
							if (current != null && current.name != null)
								NewNodeHelper.CollectFieldsNames(ret, current, current.name, false);
							break;
						}
					default:
						// A single non-parameter item rejects the whole text rather than skipping
						// that item.
						return null;
				}
			}

			return NewParserHelper.ConvertAll(ret);
		}
		
		SciElement Elrevia.SCI.Impl.Common.Helper.ResolveInline(SciType type, SciObject owner)
		{			
			// Only procedural, enum and record types declared inline get a model element. Any
			// other kind returns null.
			SourceAbstractType srcType = (SourceAbstractType)type;
			switch (srcType.Kind)
			{
				case SourceTypeKind.InlineDelegate:
					return new DelphiInlineDelegate(srcType.file, type);
				case SourceTypeKind.InlineEnum:
					return new DelphiInlineClass( SciElementKind.Enum, srcType.file, type);
				case SourceTypeKind.InlineRecord:
					return new DelphiInlineClass( SciElementKind.Class, srcType.file, type);
				default:
					return null;
			}
		}
		
		SciElement Elrevia.SCI.Impl.Common.Helper.Resolve(SciType tn, SciScope s, SciObject o)
		{		
			// Resolves through the parse tree first. If that fails, it falls back to resolving the
			// reference text in the scope.
			SciElement prolog = NewResolver.Resolve((SourceAbstractType) tn);
			if (prolog == null)
				prolog = Resolver.ResolveType(tn.ReferenceText, s, -1);
			return prolog;
		}

		SciElement Elrevia.SCI.Impl.Common.Helper.Resolve(string tn, SciScope s)
		{			
			return Resolver.ResolveType(tn, s, -1);
		}
		
		SciElement Elrevia.SCI.Impl.Common.Helper.ResolveInheritance(SciReference tn, SciScope s)
		{
			// A real inheritance entry uses the inheritance resolver. Any other reference is
			// treated as a plain type.
			if (tn is SourceInheritance)
				return NewResolver.ResolveInheritance((SourceInheritance)tn);
			return NewResolver.Resolve((SourceAbstractType)tn);
		}
		SciElement Elrevia.SCI.Impl.Common.Helper.ResolveInheritance(string tn, SciScope s)
		{			
			return Resolver.ResolveInheritance(tn, s, -1);
		}

		SciElement Elrevia.SCI.Impl.Common.Helper.DeriveReferenceElement(SourceObjectBase sob)
		{			
			if (sob is SciField)
			{
				// A field gets a reference element only through its initial value. A field with no
				// initializer returns null.
				SciExpression exp = ((SciField)sob).InitialValue;
				if (exp == null)
					return null;
				return ((SciReference)exp.Type).ReferencedElement;
			}
			else
				return null;
		}

		/// <summary>
		/// Maps a fully qualified type name to its predefined language alias. The table ignores
		/// case, as Delphi identifiers do.
		/// </summary>
		private static  Hashtable/*qn -> predefined alias*/ qNToPredefinedAlias = fillQNToPredefinedAlias(); 
		private static Hashtable fillQNToPredefinedAlias()
		{
			Hashtable ht = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			// Length on a two-dimensional array counts every cell, so dividing by 2 gives the
			// number of [alias, name] rows. For example, 40 cells make 20 rows.
			for (int i = 0; i < resolver.DelphiLanguage.conversion.Length / 2; i++)
			{
				// When several aliases share one qualified name, the first row wins and later rows
				// are ignored.
				if (!ht.ContainsKey(resolver.DelphiLanguage.conversion[i, 1]))
					ht[resolver.DelphiLanguage.conversion[i, 1]] = resolver.DelphiLanguage.conversion[i, 0];
			}
			return ht;
		}
	   
	
		/// <summary>
		/// Lists the model children of each node kind: members, uses entries, parameters, base
		/// types and generic parameters.
		/// </summary>
		internal class DelphiChildPerformer : ChildPerformer
		{
			private SourceProject sourceProject;

			public DelphiChildPerformer(SourceProject sourceProject)
			{
				this.sourceProject = sourceProject;	
			}

			public IList  Class(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				ArrayList childs = new ArrayList(); 
				
				switch (node.kind)
				{
					case Elrevia.Delphi.Node.Kind.Class:
					case Elrevia.Delphi.Node.Kind.Record:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Class:
#endif
					{
						AggregateNode aggNode = (AggregateNode)node;
						// Members are read only when the member list parsed as a node list. A
						// malformed body yields no members.
						if (aggNode.members != null && aggNode.members.kind == Elrevia.Delphi.Node.Kind.List)
							NewNodeHelper.CollectClassTypeBody(childs, aggNode.members);
                        if (node.kind == Elrevia.Delphi.Node.Kind.Record)
                        {
                            RecordNode recordNode = (RecordNode)node;
                            // Fields in a record's variant (case) part are listed after the
                            // ordinary members.
                            if (recordNode.variantSection != null && recordNode.variantSection.kind == Elrevia.Delphi.Node.Kind.List)
                            {
                                foreach (RecordCaseSection recordCaseSection in recordNode.variantSection)
                                    NewNodeHelper.CollectRecordCaseSection(childs, recordCaseSection);
                            }
                        }
                        break;
					}
				   
					case Elrevia.Delphi.Node.Kind.Enum:
						NewNodeHelper.CollectCommaSeparatedNames_(childs, ((EnumNode)node).enums);
						break;
               
					case Elrevia.Delphi.Node.Kind.UnitClass:
						childs = ((UnitClassFakeNode)node).GetChilds();
						break;

					case Elrevia.Delphi.Node.Kind.Interface:
						InterfaceNode iface = (InterfaceNode)node;
						// An interface exposes only method and property headers. Any other member
						// node is ignored.
						if (iface.members != null
							&& iface.members.kind == Elrevia.Delphi.Node.Kind.List)
						{
							foreach (Elrevia.Delphi.Node method in (NodeList)iface.members)
							{
								if (method.kind == Elrevia.Delphi.Node.Kind.Method 
									|| method.kind == Elrevia.Delphi.Node.Kind.Property)
									childs.Add(method);
							}
						}
						break;
				}

				return NewParserHelper.ConvertAll(childs);
			}

			public IList FileOrNamespaceElements(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				IList result = new ArrayList();
				if (node == null)
					return result;

				switch (node.kind)
				{
					case Elrevia.Delphi.Node.Kind.Unit:
					case Elrevia.Delphi.Node.Kind.Program:
					case Elrevia.Delphi.Node.Kind.Library:
						{
							// A unit, program or library is wrapped in a namespace node. When it
							// emits to root, its children are listed directly without the wrapper.
							ModuleNamespaceFakeNode currentUnitClass = new ModuleNamespaceFakeNode((CompiledNode)node, sourceProject);
							if (!currentUnitClass.IsEmitToRoot())
								result.Add(currentUnitClass);
							else
								result = currentUnitClass.GetChilds();
							break;
						}

					case Elrevia.Delphi.Node.Kind.Namespace:
						result = ((NamespaceFakeNode)node).GetChilds();
						break;
				}
				return NewParserHelper.ConvertAll(result);
			}

			/// <summary>
			/// Returns the uses entries in source order, interface section first, then the
			/// remaining objects of the node.
			/// </summary>
			public IEnumerable Objects(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				ArrayList childs = new ArrayList();
				Elrevia.Delphi.Node cf_uses = null, i_uses = null;

				if (node == null)
					return childs;
				
				switch (node.kind)
				{
					case Elrevia.Delphi.Node.Kind.Program:
						{
							// The checks on kind stop a block that failed to parse, or has no uses
							// clause, from being read as a uses list.
							if (((ProgramNode)node).block.kind == Kind.Block
								&& (((ProgramNode)node).block.uses != null)
								&& (((ProgramNode)node).block.uses.kind == Kind.UsesClause))
							cf_uses = ((ProgramNode)node).block.uses.usesList;
							break;
						}
					case Elrevia.Delphi.Node.Kind.Library:
						{
							if (((LibraryNode)node).block.kind == Kind.Block 
								&& ((LibraryNode)node).block.uses != null
								&& ((LibraryNode)node).block.uses.kind == Kind.UsesClause)
							cf_uses = ((LibraryNode)node).block.uses.usesList;
							break;
						}
					case Elrevia.Delphi.Node.Kind.Unit:
						{	
							UnitNode current = (UnitNode)node;
							if (current.interfaceSection.kind == Kind.InterfaceSection &&
								current.interfaceSection.usesClause != null &&
								current.interfaceSection.usesClause.kind == Kind.UsesClause)
							cf_uses = current.interfaceSection.usesClause.usesList;
							if (current.implementationSection != null &&
								current.implementationSection.kind == Kind.ImplementationSection &&
								current.implementationSection.usesClause != null &&
								current.implementationSection.usesClause.kind == Kind.UsesClause)
							i_uses = current.implementationSection.usesClause.usesList;

						    // When the interface section has no uses, the implementation list
						    // moves into the first slot. The loop below stops at the first null,
						    // so without this move the implementation uses would be skipped.
						    if (cf_uses == null)
						    {
						        cf_uses = i_uses;
						        i_uses = null;
                            }
							break;
						}
				}
				// Runs at most twice: the implementation list is walked before the interface list,
				// so that the final reverse puts the interface entries first. Each list is a
				// left-nested chain of comma nodes, so it is walked from the right and invalid
				// entries are skipped.
				if (i_uses != null)
				{
					Elrevia.Delphi.Node first_uses = cf_uses;
					cf_uses = i_uses;
					i_uses = first_uses;
				}
				for (int counter = 0; counter < 2 && cf_uses != null; cf_uses = i_uses, counter++)
				{
					while (cf_uses.kind == Kind.Comma)
					{
						if (((BinaryOp)cf_uses).right.kind != (Kind.Unknown))
							childs.Add(((BinaryOp)cf_uses).right);
						cf_uses = ((BinaryOp)cf_uses).left;
					}
					if (cf_uses.kind != (Kind.Unknown))
						childs.Add(cf_uses);
				}
				// The walk collects items last to first, so reversing restores source order. For
				// example, "A, B, C" is collected as C, B, A.
				childs.Reverse();

				// The compiled node itself contributes only its uses entries. Fake wrapper nodes
				// also collect their declared objects.
				if (!(node is Elrevia.Delphi.CompiledNode))
				{
					if (node is AggregateNode)
					{
						NewNodeHelper.CollectClassObjects((AggregateNode)node, childs);
					}
					else if (node is ModuleNamespaceFakeNode)
					{
						NodeList cf, imp;
						NewNodeHelper.GetSectionLists(((ModuleNamespaceFakeNode)node).compiledNode, 
							out cf, out imp);
						
						NewNodeHelper.CollectGlobalObjects(cf, childs);
						NewNodeHelper.CollectGlobalObjects(imp, childs);
						// Implementations are taken only from the implementation section, after
						// the global objects of both sections.
						NewNodeHelper.CollectImplementations(imp, childs);
					}
					else if (node is UnitClassFakeNode)
					{
						NodeList cf, imp;
						NewNodeHelper.GetSectionLists(((UnitClassFakeNode)node).compiled, out 
							cf, out imp);
						NewNodeHelper.CollectUnitObjects(cf, childs);
						NewNodeHelper.CollectUnitObjects(imp, childs);
					}
				}

				return NewParserHelper.ConvertAll(childs);
			}

			public INode AcessorSet(INode o)
			{
				PropertyNode property = (PropertyNode)NewParserHelper.Convert(o);
				// When the property has no valid specifier list, both accessors return null.
				if (property != null && 
					property.specifiers != null &&
					property.specifiers.kind != Kind.Unknown)
					return NewParserHelper.Convert(property.specifiers.writeIdent);
				return null;
			}

			public INode AcessorGet(INode o)
			{
				PropertyNode property = (PropertyNode)NewParserHelper.Convert(o);
				if (property != null && 
					property.specifiers != null &&
					property.specifiers.kind != Kind.Unknown)
					return NewParserHelper.Convert(property.specifiers.readIdent);
				return null;
			}
		   
			public IEnumerable Parameters(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				ArrayList ret = new ArrayList();
				if (node == null) 
					return ret;
				switch (node.kind)
				{
					case Elrevia.Delphi.Node.Kind.Property:
						node = ((PropertyNode)node).arrayParameters;
						break;
					case Elrevia.Delphi.Node.Kind.Method:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
					case Elrevia.Delphi.Node.Kind.Ctor:
					case Elrevia.Delphi.Node.Kind.Dtor:
						node = ((MethodNode)node).parms;
						break;
					// A possible property access expression wraps a property or a method. Its
					// parameters come from whichever node it wraps.
					case Elrevia.Delphi.Node.Kind.Dot:
						node = ((FakeNode) node).innerNode;
						//delegate
						node = node.kind == Elrevia.Delphi.Node.Kind.Property
							? ((PropertyNode)node).arrayParameters 
							: ((MethodNode)node).parms;
						break;
					// Any other kind has no parameters and gives an empty list.
					default:
						return NewParserHelper.ConvertAll(ret);
				}

				if (node != null)
				{
					foreach (Elrevia.Delphi.Node param in node)
					{
						switch (param.kind)
						{
							case Elrevia.Delphi.Node.Kind.FormalParam:
								{
									FormalParamNode current = (FormalParamNode)param;
									if (current != null && current.name != null)
										NewNodeHelper.CollectFieldsNames(ret, current, current.name, false);
									break;
								}
						}
					}
				}
				
				return NewParserHelper.ConvertAll(ret);
			}

			/// <summary>
			/// Lists base types and implemented interfaces in source order. Only plain and
			/// qualified type identifiers count.
			/// </summary>
			public IEnumerable Inheritances(INode o)
			{
				Elrevia.Delphi.Node n = NewParserHelper.Convert(o);
				List<Elrevia.Delphi.Node> childs = new List<Elrevia.Delphi.Node>();
				
				if (n == null)
					return childs;
				
				switch (n.kind)
				{
					case Elrevia.Delphi.Node.Kind.Class:
					case Elrevia.Delphi.Node.Kind.Record:
					case Elrevia.Delphi.Node.Kind.Interface:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Class:
#endif
					{
						AggregateNode aggNode = (AggregateNode)n;
						// The type list is a left-nested comma chain, like the uses list. It is
						// walked right to left and reversed at the end.
						BinaryOp binaryOp = aggNode.typeList as BinaryOp;
						// (037's parser keeps the names themselves, no node around the chain)
						if (aggNode.typeList != null)
						{
							Elrevia.Delphi.Node node = aggNode.typeList;
							while (node != null && node.kind == Elrevia.Delphi.Node.Kind.Comma)
							{
								if (((BinaryOp)node).right != null)
								{
									if (((BinaryOp)node).right.kind == Elrevia.Delphi.Node.Kind.Unresolved
										|| ((BinaryOp)node).right.kind == Elrevia.Delphi.Node.Kind.Dot)
									{
										childs.Add(((BinaryOp)node).right);
									}
								}
								node = ((BinaryOp)node).left;
							}
							if (node != null)
							{
								if (node.kind == Elrevia.Delphi.Node.Kind.Unresolved
									|| node.kind == Elrevia.Delphi.Node.Kind.Dot)
									childs.Add(node);
							}
						}
					}
						break;
					}
				
				// After the reverse, index 0 is the first name written in the heritage list.
				// isExtends and PasteInheritance depend on that.
				childs.Reverse();

				return NewParserHelper.ConvertAll(childs);
			}

			IEnumerable Elrevia.SCI.Impl.Common.ChildPerformer.GenericParameters(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				// Returns an empty enumerable when the node has no generic parameters, instead of
				// null.
				if (node.GenericParms != null)
					return NewParserHelper.ConvertAll(NewNodeHelper.CollectGenericParams(node.GenericParms));
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}

			IEnumerable Elrevia.SCI.Impl.Common.ChildPerformer.TypeParameters(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				// This is an iterator, so the node is converted only when enumeration starts, not
				// when the method is called.
				if (node.GenericParms == null)
					yield break;
				foreach (Elrevia.Delphi.Node param in (IEnumerable)node.GenericParms)
					yield return NewParserHelper.Convert(param);
			}
		}

		private class DelphiIdentification : Identification
		{
			/// <summary>
			/// Maps a parse node kind to a model element kind. Kinds not listed become
			/// sciNoneElement.
			/// </summary>
			public SciElementKind GetKind(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				switch (node.kind)
				{
					case Elrevia.Delphi.Node.Kind.Namespace:
						return SciElementKind.Namespace;
				
					case Elrevia.Delphi.Node.Kind.UnitClass:
						return SciElementKind.UnitClass;

					case Elrevia.Delphi.Node.Kind.Class:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Class:
#endif
					case Elrevia.Delphi.Node.Kind.DispInterface:
						return SciElementKind.Class;

					case Elrevia.Delphi.Node.Kind.Interface:
						return SciElementKind.Interface;
				
					case Elrevia.Delphi.Node.Kind.Method:
						return SciElementKind.Method;

					// 037's parser makes constructors and destructors nodes of their own kinds
					case Elrevia.Delphi.Node.Kind.Ctor:
						return SciElementKind.Constructor;
					case Elrevia.Delphi.Node.Kind.Dtor:
						return SciElementKind.Method;

					case Elrevia.Delphi.Node.Kind.Dot:
						return SciElementKind.Delegate;

#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
						return SciElementKind.Method;

#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
						return SciElementKind.Method;
				
					case Elrevia.Delphi.Node.Kind.Property:
						PropertyNode prop = (PropertyNode)node;
						// A property that declares add or remove specifiers is reported as an
						// event, not as a property.
						if (prop.specifiers != null
							&& (prop.specifiers.addIdent != null
							|| prop.specifiers.removeIdent != null))
							return SciElementKind.Event;
						return SciElementKind.Property;

					case Elrevia.Delphi.Node.Kind.EnumValue:
						return SciElementKind.Field;
					
					case Elrevia.Delphi.Node.Kind.Var:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Var:
#endif
					case Elrevia.Delphi.Node.Kind.Field:
					case Elrevia.Delphi.Node.Kind.ThreadVar:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Field:
#endif
					// A record case section is listed as a field because its variant fields are
					// exposed as members of the record.
					case Elrevia.Delphi.Node.Kind.RecordCaseSection:
					case Elrevia.Delphi.Node.Kind.Label:
						return SciElementKind.Field;

					case Elrevia.Delphi.Node.Kind.FormalParam:
						return SciElementKind.Parameter;
					
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Dot:
#endif
						return SciElementKind.Field;
						
					case Elrevia.Delphi.Node.Kind.Enum:
						return SciElementKind.Enum;

					case Elrevia.Delphi.Node.Kind.Record:
						return SciElementKind.Class;

					case Elrevia.Delphi.Node.Kind.BasicType:
						return SciElementKind.TypeDef;

					default:
						return SciElementKind.Other;
				}
			}

			/// <summary>
			/// A unit class and a wrapped property or method expression count as class-like
			/// containers here, as do enums.
			/// </summary>
			public bool isClass(INode o)
			{
				switch (NewParserHelper.Convert(o).kind)
				{
					case Elrevia.Delphi.Node.Kind.Class:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Class:
#endif
					case Elrevia.Delphi.Node.Kind.DispInterface:
					case Elrevia.Delphi.Node.Kind.Record:
					case Elrevia.Delphi.Node.Kind.Interface:
					case Elrevia.Delphi.Node.Kind.Enum:
					case Elrevia.Delphi.Node.Kind.UnitClass:
					case Elrevia.Delphi.Node.Kind.Dot:
						return true;
					default:
						return false;
				}
			}
			public bool isFileOrNamespace(INode o)
			{
				switch (NewParserHelper.Convert(o).kind)
				{
					case Elrevia.Delphi.Node.Kind.Unit:
					case Elrevia.Delphi.Node.Kind.Program:
					case Elrevia.Delphi.Node.Kind.Library:
					case Elrevia.Delphi.Node.Kind.Package:
					case Elrevia.Delphi.Node.Kind.Namespace:
						return true;
					default:
						return false;
				}
			}
			
			public bool isMember(INode o)
			{
				switch (NewParserHelper.Convert(o).kind)
				{
					case Elrevia.Delphi.Node.Kind.Unresolved:
					case Elrevia.Delphi.Node.Kind.Dot:
						return false;
					case Elrevia.Delphi.Node.Kind.Property:
					case Elrevia.Delphi.Node.Kind.Method:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
						return true;
					case Elrevia.Delphi.Node.Kind.EnumValue:
					case Elrevia.Delphi.Node.Kind.Var:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Var:
#endif
					case Elrevia.Delphi.Node.Kind.Field:
					case Elrevia.Delphi.Node.Kind.ThreadVar:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Field:
#endif
					case Elrevia.Delphi.Node.Kind.RecordCaseSection:
						return true;
					default:
						return false;
				}
			}
			
			/// <summary>
			/// Every base of an interface counts as "extends". For classes, only the first entry in
			/// the heritage list is the base class; later entries are implemented interfaces.
			/// </summary>
			bool Elrevia.SCI.Impl.Common.Identification.isExtends(SourceInheritance inh, SciElementKind kind)
			{				
				if (kind == SciElementKind.Interface)
					return true;
				else if (((ChildBase)((SourceClassPart)inh.Owner).inheritances).Find(inh) == 0)
					return true;
				else
					return false;
			}
		} 
		
		
		
		private class DelphiCharacteristics : Characteristics
		{
			private SourceProject sourceProject;
			public DelphiCharacteristics(SourceProject sourceProject)
			{
				this.sourceProject = sourceProject;	
			}
			
			SciTextPositions Elrevia.SCI.Impl.Common.Characteristics.GetDirectivePositions(Object o)
			{
				return new SciTextPositions(0, 0);
			}
		   
			SciTextPositions Elrevia.SCI.Impl.Common.Characteristics.GetParameterListPositions(INode io)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(io);
				if (node is FakeNode)
					node = ((FakeNode)node).innerNode;

				if (node is MethodNode)
				{
					MethodNode method = (MethodNode)node;
					if (method.parms != null
						&& method.parms.kind != Kind.Unknown)
					{
						// When the list has content, the returned range excludes the enclosing
						// brackets. For example, start 10 and end 20 give 11 to 19. A list of two
						// characters or fewer returns its full range.
						if ((method.parms).startLoc + 1 < (method.parms as Elrevia.Delphi.Node).endLoc)
							return new SciTextPositions((method.parms).startLoc + 1, 
								(method.parms as Elrevia.Delphi.Node).endLoc - 1);
						else
							return new SciTextPositions((method.parms).startLoc, 
								(method.parms as Elrevia.Delphi.Node).endLoc);
					}
				}
				else if (node is PropertyNode)
				{
					PropertyNode prop = (PropertyNode)node;
					if (prop.arrayParameters != null
						&& prop.arrayParameters.kind != Kind.Unknown)
					{
						if ((prop.arrayParameters).startLoc + 1 < (prop.arrayParameters as Elrevia.Delphi.Node).endLoc)
							return new SciTextPositions((prop.arrayParameters).startLoc + 1, 
								(prop.arrayParameters as Elrevia.Delphi.Node).endLoc - 1);
						else
							return new SciTextPositions((prop.arrayParameters).startLoc, 
								(prop.arrayParameters as Elrevia.Delphi.Node).endLoc);
					}
				}

				// A (0, 0) range means the node has no parameter list.
				return new SciTextPositions(0, 0);
			}

		   
		   
			/// <summary>
			/// True when the text between start and end is only whitespace. Start must not be
			/// greater than end.
			/// </summary>
			private static bool EmptyRange(string text, int start, int end)
			{	
				return text.Substring(start, end - start).Trim().Length == 0;
			}

			/// <summary>
			/// Finds the doc comment above a node: the last run of curly-brace comments separated
			/// only by whitespace, directly before the node. When there is none, it returns an
			/// empty range at the node start.
			/// </summary>
			Tuples.T<int, int> Elrevia.SCI.Impl.Common.Characteristics.GetComentPos(INode o, IFileUpdater fu)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				if (node is FakeFieldNode)
					node = ((FakeFieldNode)node).field;
				else if (node is FakeNode)
					node = ((FakeNode)node).innerNode;

				CommentNode first = node.comment;
				// In "a: T"-style nodes the comment is attached to the name on the left, not to
				// the whole expression.
				if (first == null && node.kind == Kind.Dot)
					first = ((BinaryOp)node).left.comment;
                // A comment that starts at or after the node cannot document it.
                if (first == null || first.startLoc >= node.startLoc)
                    return new Tuples.T<int, int>(node.startLoc, node.startLoc);
				while (first != null && first.style != CommentStyle.Squiggly)
					first = first.next;

				string s = fu.FileText;
				CommentNode last = first;
				// Scans forward through the comments. A non-curly comment resets the run, and any
				// gap containing text starts a new run at the next comment. The run that remains
				// at the end is the one closest to the node.
				while (last != null && last.next != null)
				{
					if (last.style != CommentStyle.Squiggly)
					{
						first = null;
						last = last.next;
						continue;
					}
					if (first == null)
						first = last;
					if (!EmptyRange(s, last.endLoc, last.next.startLoc))
					{
						last = first = last.next;
					}
					else
						last = last.next;
				}
				if (first == null)
					first = last;
				if (last == null || last.style != CommentStyle.Squiggly)
					return new Tuples.T<int, int>(node.startLoc, node.startLoc);

				// A comment is attached only when nothing but whitespace lies between it and the
				// node.
				if (!EmptyRange(s, last.endLoc, node.startLoc))
					return new Tuples.T<int, int>(node.startLoc, node.startLoc);

				return new Tuples.T<int, int>(first.startLoc, node.startLoc);
			}

			String Elrevia.SCI.Impl.Common.Characteristics.GetComentInnerText(String rawText)
			{
				return DelphiStrings.RemoveComentToken(rawText);
			}

			String Elrevia.SCI.Impl.Common.Characteristics.GetComentRawText(String innerText)
			{
				return DelphiStrings.AddComentToken(innerText);
			}

			int Elrevia.SCI.Impl.Common.Characteristics.GetErrorStart(Object o)
			{
				return NewParserHelper.GetErrorStart(o);
			}
			
			string Elrevia.SCI.Impl.Common.Characteristics.GetErrorText(object o)
			{
				return NewParserHelper.GetErrorText(o);
			}
			
			String Elrevia.SCI.Impl.Common.Characteristics.GetName(INode o)
			{
				Elrevia.Delphi.Node realNode = NewParserHelper.Convert(o);
				//!!! enum & basictype names can be implicit (random, equal to expression from node.name.startLoc to node.name.endLoc)
				switch (realNode.kind)
				{
					case Kind.Enum:
						if (((EnumNode) realNode).name is Unresolved)
							return ((Unresolved)((EnumNode) realNode).name).name;
						// An anonymous enum gets a random placeholder name. Two calls on the same
						// node can therefore give different names.
						return "__noname_enum_" + new System.Random().Next();

					case Elrevia.Delphi.Node.Kind.BasicType:
						if (((BasicTypeNode)realNode).name is Unresolved)
							return ((Unresolved)((BasicTypeNode)realNode).name).name;
						break;

					case Elrevia.Delphi.Node.Kind.UnitClass:
						return ((UnitClassFakeNode)realNode).name;

					case Kind.Class:
#if SCI_OTHER_VERSION_NAMES
					case Kind.Class:
#endif
					case Kind.DispInterface:
					case Kind.Record:
					case Kind.Interface:
						if (((NamedNode)realNode).name is Unresolved)
							return ((Unresolved)((NamedNode)realNode).name).name;
						return "__noname_" + new System.Random().Next();
					
					case Elrevia.Delphi.Node.Kind.Dot:
						realNode = ((FakeNode)realNode).innerNode;
						if (((NamedNode)realNode).name is Unresolved)
							return ((Unresolved)((NamedNode)realNode).name).name;
						return "__noname_" + new System.Random().Next();

					case Kind.Method:
						if (((MethodNode)realNode).name is Unresolved)
						{
							// Operator methods get an "operator " prefix so they do not clash with
							// ordinary methods of the same name.
							if (((MethodNode)realNode).ContainsDirective(Modifiers.ClassOperator))
								return "operator " + ((Unresolved)((MethodNode)realNode).name).name;
							return ((Unresolved)((MethodNode)realNode).name).name;
						}
						break;
				
					case Kind.Property:
					case Kind.Ctor:
					case Kind.Dtor:
#if SCI_OTHER_VERSION_NAMES
					case Kind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
					case Kind.Method:
#endif
						if (((NamedNode)realNode).name is Unresolved)
							return ((Unresolved)((NamedNode)realNode).name).name;
						break;
					
#if SCI_OTHER_VERSION_NAMES
					case Kind.Dot:
#endif
						if (((BinaryOp) realNode).left is Unresolved)
							return ((Unresolved)((BinaryOp)realNode).left).name;
						break;

					case Elrevia.Delphi.Node.Kind.EnumValue:
						Elrevia.Delphi.Node child = ((EnumValueNode)realNode).child;
						// An enum value written with a type or value suffix takes its name from
						// the left side.
						if (child.kind == Elrevia.Delphi.Node.Kind.Dot)
							return Elrevia.Delphi.Node.NameOf(((BinaryOp)child).left);
						else
							return Elrevia.Delphi.Node.NameOf(child);
					
					case Kind.Var:
#if SCI_OTHER_VERSION_NAMES
					case Kind.Var:
#endif
					case Kind.Field:
#if SCI_OTHER_VERSION_NAMES
					case Kind.Field:
#endif
					case Elrevia.Delphi.Node.Kind.FormalParam:
					case Elrevia.Delphi.Node.Kind.RecordCaseSection:
					case Elrevia.Delphi.Node.Kind.Label:
                        return Elrevia.Delphi.Node.NameOf(((FakeFieldNode)realNode).name);

					case Elrevia.Delphi.Node.Kind.Namespace:
						return ((NamespaceFakeNode)realNode).GetName();

					case Elrevia.Delphi.Node.Kind.Program:
						// A program without a title line has no name, so this returns null.
						ProgramTitleNode title = ((ProgramNode)realNode).titleNode;
						if (title != null)
							return Elrevia.Delphi.Node.NameOf(title.title);
						else
							return null;
					case Elrevia.Delphi.Node.Kind.Unit:
					case Elrevia.Delphi.Node.Kind.Library:
					case Elrevia.Delphi.Node.Kind.Package:
						return Elrevia.Delphi.Node.NameOf(((NamedNode) realNode).name);

					case Elrevia.Delphi.Node.Kind.TypeParam:
						return Elrevia.Delphi.Node.NameOf(((TypeParameterItemNode)realNode).name);
				}
				
				
				return null;
			}

			/// <summary>
			/// Builds the model flags for a node from parameter modifiers, declaration section,
			/// visibility, directives and kind.
			/// </summary>
			SciPropertiesAsFlags Elrevia.SCI.Impl.Common.Characteristics.GetProperties(INode oo)
			{	
				SciPropertiesAsFlags ret = SciPropertiesAsFlags.None;
				Elrevia.Delphi.Node node = NewParserHelper.Convert(oo);
				
				if (node is FakeFieldNode)
					node = ((FakeFieldNode)node).field;
				else if (node is FakeNode)
					node = ((FakeNode)node).innerNode;
			   
				if (node == null)
					return ret;
			   
				if (node is FormalParamNode)
				{
					FormalParamNode fpNode = (FormalParamNode)node;

					// Parameter modifiers map one to one. A parameter with no modifier gets no
					// flags.
					switch (fpNode.modifier)
					{
					case ParamModifier.Var:
						ret |= SciPropertiesAsFlags.Parameter_ByRef;
                        break;
					case ParamModifier.Out:
						ret |= SciPropertiesAsFlags.Parameter_Out;
                        break;
					case ParamModifier.Const:
						ret |= SciPropertiesAsFlags.Parameter_Const;
                        break;
					case ParamModifier.ConstRef:
						ret |= SciPropertiesAsFlags.Parameter_Const;
                        break;
                    case ParamModifier.None:
                        break;
                    }
				}
				else if (node is UnitClassFakeNode)
				{
					ret |= SciPropertiesAsFlags.Clr_Public;
					ret |= SciPropertiesAsFlags.Clr_Static;
				}
				else
				{
					if (node is VariableNode)
					{
						ret |= SciPropertiesAsFlags.Fixed;
						if (node.kind == Elrevia.Delphi.Node.Kind.ThreadVar)
							ret |= SciPropertiesAsFlags.ThreadVar;
					}
					else if (node is ConstNode)
					{
						ret |= SciPropertiesAsFlags.Const | SciPropertiesAsFlags.Fixed;
					}
					else if (node is ScopedNode)
					{
						// Only members inside a class section get visibility and section flags.
						// Other scoped nodes go to the branches below.
						ClassSectionNode current = ((ScopedNode)node).sectionNode;
						if (current != null)
						{
							SciProperty visibilityProp = NewNodeHelper.Visibility2Property(current.visibility);
							// The flag value is the bit at the position of the property enum
							// value. For example, a property value of 3 becomes 1L << 3, which is
							// 8.
							ret |= (SciPropertiesAsFlags) (1L << (int)visibilityProp);
						
							if (node is FieldNode)
							{
								if (current.sectionType == SectionType.Var)
									ret |= SciPropertiesAsFlags.Fixed;
								else if (current.sectionType == SectionType.Const)
									ret |= SciPropertiesAsFlags.Const;
								else if (current.sectionType == SectionType.ThreadVar)
									ret |= SciPropertiesAsFlags.ThreadVar;
								else if (current.sectionType == SectionType.ResString)
									ret |= SciPropertiesAsFlags.ResString;
							}
						
							else if (node is PropertyNode && ((PropertyNode) node).isDefault)
							{
								ret |= SciPropertiesAsFlags.Property_Default;
							}
						}
						else if (node is SectionNode)
						{
							if (node is MethodNode)
							{
								MethodNode method = (MethodNode) node;
								if (method.kind == Elrevia.Delphi.Node.Kind.Method)
									ret |= SciPropertiesAsFlags.Fixed;
							}
						}
						else if(node is AggregateNode)
						{
							AggregateNode classNode = (AggregateNode) node;
							if (classNode.kind == Kind.Class)
							{
	                            //!!! STRUCT
								ret |= SciPropertiesAsFlags.None;
							}
							else if (classNode.kind == Kind.DispInterface)
							{
								ret |= SciPropertiesAsFlags.None;
							}

							// Implicit visibility is treated as public. Any other visibility adds
							// no visibility flag.
							// (a class's symbol is the native compiler's, not here: without it, implicit)
							switch (classNode.type == null ? SymbolVisibility.SV_PUBLISHED : classNode.type.Symbol.Visibility)
							{
								case SymbolVisibility.SV_PUBLIC:
									ret |= SciPropertiesAsFlags.Clr_Public;
									break;
								case SymbolVisibility.SV_PUBLISHED:
									ret |= SciPropertiesAsFlags.Clr_Public;
									break;							
							}
						}
					}
					else if (node is ResourceStringNode )
					{
						ret |= SciPropertiesAsFlags.Const | SciPropertiesAsFlags.ResString | SciPropertiesAsFlags.Fixed;
					}
				
					if (node is NamedNode)
					{
						// Directives form a linked list, and each one adds its own flags.
						for (Elrevia.Delphi.Modifier current = ((NamedNode)node).directives;
							current != null;
							current = current.next)
						{
							ret |= NewNodeHelper.NodeModifierToProperty(current);
						}
					}
				}

			    // This is applied after the other branches, so any procedure gets the routine flag
			    // whichever branch matched above.
			    if ((node is MethodNode) && MethodNode_Helper.isProcedure((MethodNode) node))
			    {
			        ret |= (SciPropertiesAsFlags.Procedure);
			    }

				return ret;
			}

			String Elrevia.SCI.Impl.Common.Characteristics.GetTypeNameEx(INode o)
			{
				return NodeTypeUtil.GetSimpleName(NewParserHelper.Convert(o));
			}

			String Elrevia.SCI.Impl.Common.Characteristics.GetInheritanceName(INode o)
			{
				return Elrevia.Delphi.Node.NameOf(NewParserHelper.Convert(o));
			}

			SciTextPositions Elrevia.SCI.Impl.Common.Characteristics.GetPositions(INode o)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				if (node is FakeFieldNode)
					node = ((FakeFieldNode)node).field;
				else if (node is FakeNode)
					node = ((FakeNode)node).innerNode;
				return new SciTextPositions(node.startLoc, node.endLoc); 
			}

			bool Elrevia.SCI.Impl.Common.Characteristics.PasteClassInNewFile
			{
				get { return false; }
			}

			string Elrevia.SCI.Impl.Common.Characteristics.GetNameOfNewFile(SciElement pasting_obj, SciNamespace new_ns)
			{
				// In Delphi for .NET, a dotted namespace gets a ".Unit1" unit inside it. Otherwise
				// the unit file takes the namespace name.
				if (((DelphiProject) sourceProject).IsDelphiDotNet && new_ns.QualifiedName.IndexOf('.') > 0)//??is legal in Delphi?
					return new_ns.QualifiedName + ".Unit1";
				else
					return new_ns.QualifiedName;
			}

			public bool isGenericFactoryFile(SourceFile f)
			{
				return f.platformFile is DelphiGenericFactory.PlatformFileImpl;
			}

			INode Elrevia.SCI.Impl.Common.Characteristics.GetTypeNode(INode o)
			{
				return NewParserHelper.Convert(NewNodeHelper.GetTypeNode(NewParserHelper.Convert(o)));
			}

			SourceTypeKind Elrevia.SCI.Impl.Common.Characteristics.GetTypeKind(INode node)
			{
				return NewNodeHelper.GetTypeKind(NewParserHelper.Convert(node));
			}

			int Elrevia.SCI.Impl.Common.Characteristics.GetTypeArrayRank(INode node)
			{
				return 1;
			}

			INode Elrevia.SCI.Impl.Common.Characteristics.GetTypeBase(INode node)
			{
				return NewParserHelper.Convert(NewNodeHelper.GetBaseNode(NewParserHelper.Convert(node)));
			}

			INode Elrevia.SCI.Impl.Common.Characteristics.GetTypeMemberAcess(INode node)
			{
				Elrevia.Delphi.Node defNode = NewParserHelper.Convert(node);
				// The left side of a type identifier is its qualifier, for example the unit part
				// of "Unit.Type".
				if (defNode.kind == Elrevia.Delphi.Node.Kind.Dot)
					return NewParserHelper.Convert(((BinaryOp)defNode).left);
				return null;
			}

			string Elrevia.SCI.Impl.Common.Characteristics.GetTypeNaqName(INode node)
			{
				return null;
			}

			INode Elrevia.SCI.Impl.Common.Characteristics.GetInheritanceTypeNode(INode o)
			{
				return o;
			}

			/// <summary>
			/// Returns the visibility a member has when none is written. An accessor inherits the
			/// first visibility set on its owner, checked in this order, and falls back to
			/// protected.
			/// </summary>
			SciProperty Elrevia.SCI.Impl.Common.Characteristics.GetDefaultVisibility(SourceElement sourceElement)
			{
				if (sourceElement is SourceMember)
					return SciProperty.Public;

				if (sourceElement is SourceAccessor)
				{
					SciProperties props = ((SciElement) ((SourceAccessor) sourceElement).Owner).SciProperties;

					if (props[SciProperty.Public])
						return SciProperty.Public;
					if (props[SciProperty.Protected])
						return SciProperty.Protected;
					if (props[SciProperty.Private])
						return SciProperty.Private;
					if (props[SciProperty.Internal])
						return SciProperty.Internal;
					if (props[SciProperty.Protected_Internal])
						return SciProperty.Protected_Internal;

					return SciProperty.Protected;
				}

				if (sourceElement is SourceDelegate)
				{
					// A procedural type declared inside a class defaults to protected. At unit
					// level it defaults to internal.
					if (((SourceDelegate)sourceElement).Owner is SourceClassPart)
						return SciProperty.Protected;

					return SciProperty.Internal; 
				}

				if (sourceElement is DelphiUnitClass)
					return SciProperty.Protected;
                
				return SciProperty.Public; //Like in C#: internals always can be seen for current project
			}
		}
		
		
		
		internal class DelphiWrite : Write
		{
			private SourceProject sourceProject;
			public DelphiWrite(SourceProject sourceProject)
			{
				this.sourceProject = sourceProject;	
			}
			
			void Elrevia.SCI.Impl.Common.Write.SetNDNeme(INode obj, String newName, int pos, IFileUpdater fu)
			{
			}

			void Elrevia.SCI.Impl.Common.Write.SetTypeName(SciElement typedElement, String newName, IUpdaterProvider up)
			{
				using (IFileUpdater fu = up.GetUpdater())
				{
					// A routine has no result type, so setting a type turns the procedure into a
					// function instead of editing text.
					if (typedElement.SciProperties[SciProperty.Procedure])
					{
						if (typedElement is IProcFuncTransformable)
							((IProcFuncTransformable)typedElement).TransformToFunction(newName);
						return;
					}

					IHasAssociatedTypes ihat = typedElement as IHasAssociatedTypes;
					// The snapshot is taken before the edit, so the associated types can be
					// adjusted against the old text afterwards.
					object snapshot = null;
					if (ihat != null)
						snapshot = ihat.BeforeTypeChange();

					Elrevia.Delphi.Node defNode = NewParserHelper.Convert(fu.Get(typedElement));
					if (defNode is FakeNode)
						defNode = ((FakeNode)defNode).innerNode;
                    
					Elrevia.Delphi.Node node = NewNodeHelper.GetTypeNode(defNode);
					fu.Replace(node.startLoc, node.endLoc, newName);

					if (ihat != null)
						ihat.AdjustTypeText(snapshot, newName);
				}
			}

			/// <summary>
			/// Adds a unit to a uses clause and returns the position where the unit name was
			/// inserted.
			/// </summary>
			int  Elrevia.SCI.Impl.Common.Write.PasteDirective(INode file, string text, SciObject anchor, bool before, IFileUpdater fu)
			{
				CompiledNode annode = (CompiledNode)NewParserHelper.Convert(file);
				UsesNode uses = null;
				int pos = 0;
				int result;

				bool isNotOnly = true;
				// A leading '!' selects the implementation section of a unit. Without it, the unit
				// is added to the interface section.
				if (text.StartsWith("!"))
				{
					isNotOnly = false;
					text = text.Substring(1);
				}
			
				switch (((Elrevia.Delphi.Node)annode).kind)
				{
					case Kind.Unit:
						if(isNotOnly)
						{
							uses = ((UnitNode)annode).interfaceSection.usesClause;
							pos = ((UnitNode)annode).interfaceSection.insertPosition;
						}
						else
						{
							uses = ((UnitNode)annode).implementationSection.usesClause;
							pos = ((UnitNode)annode).implementationSection.insertPosition;
						}
						break;

					case Kind.Program:
						uses = ((ProgramNode)annode).block.uses;
						pos = ((ProgramNode)annode).block.pastePosition;
						break;
						
					case Kind.Library:
						uses = ((LibraryNode)annode).block.uses;
						pos = ((LibraryNode)annode).block.pastePosition;
						break;
				}

				if (uses != null)
				{
					// An existing clause gets the new unit in front of its first entry, followed
					// by ", ".
					result = pos = uses.usesList.startLoc;
					text += ", ";
				}
				else
				{
					// With no clause, a new one is written at the section's insert position. The
					// returned position is 6 past it, the length of "\nuses ", which is where the
					// name starts.
					text = "\nuses " + text +  ";\n";
					result = pos + 6;
				}

				fu.Replace(pos, pos, text);

				return result;
			}

			void Elrevia.SCI.Impl.Common.Write.PasteParameter(INode iowner, string text, INode anchor, bool before, IFileUpdater fu)
			{
				Elrevia.Delphi.Node owner  = NewParserHelper.Convert(iowner);
				FormalParameters Parms;

				if (owner is MethodNode)
					Parms = ((MethodNode)owner).parms;
				else if (owner is PropertyNode)
					Parms = ((PropertyNode)owner).arrayParameters;
				else return; //just best-effect

				// An empty list is replaced as a whole, brackets included. A property gets square
				// brackets and a method gets round ones.
				if (Parms.Count == 0)
				{
					fu.Replace(Parms.startLoc, Parms.endLoc, (owner is PropertyNode) ? "[ " + text + " ]" : "( " + text + " )");
					return;
				}

				if (anchor == null)
				{
					if (before)
					{
						if (Parms.Count != 0)
							text += "; ";
						// One character past the start is just inside the opening bracket, so the
						// new parameter comes first.
						fu.Replace((Parms).startLoc + 1, (Parms).startLoc + 1, text);
					}
					else
					{
						if (Parms.Count != 0)
							text = "; " + text;
						// One character before the end is just before the closing bracket, so the
						// new parameter comes last.
						fu.Replace((Parms).endLoc - 1, (Parms).endLoc - 1, text);
					}
				}
				else
				{
					// With an anchor, the new text goes directly before or after that parameter,
					// with "; " as the separator.
					FormalParamNode param = (FormalParamNode)anchor;
					if (before)
					{
						text += "; ";
						fu.Replace(((Elrevia.Delphi.Node)param).startLoc, ((Elrevia.Delphi.Node)param).startLoc, text);			  
					}
					else
					{
						text = "; " + text;
						fu.Replace(((Elrevia.Delphi.Node)param).endLoc, ((Elrevia.Delphi.Node)param).endLoc, text); 		   
					}
				}
			}

			void Elrevia.SCI.Impl.Common.Write.SetName(INode obj_, string newName, IFileUpdater fu)
			{
				Elrevia.Delphi.Node obj = NewParserHelper.Convert(obj_);
				if ( obj is FakeNode )
					obj = ((FakeNode)obj).innerNode;

				FakeFieldNode absNode = obj as FakeFieldNode;
				// A field declared as "name: Type" has its name on the left of the expression, so
				// only that part is replaced.
				if (absNode != null && absNode.name.kind == Kind.Dot && ((BinaryOp)absNode.name).left.kind == Kind.Unresolved)
				{
					Unresolved baseUn = (Unresolved)((BinaryOp)absNode.name).left;
					fu.Replace(baseUn.startLoc, baseUn.endLoc, newName);
				}
				else if (absNode != null)
				{	
					Unresolved baseUn = (Unresolved)absNode.name;
					fu.Replace(baseUn.startLoc, baseUn.endLoc, newName);
				}
				else if (obj is NamedNode)
				{
					NamedNode realObj = (NamedNode) obj;
					fu.Replace(realObj.name.startLoc, realObj.name.endLoc, newName);
				}
				else if (obj is EnumValueNode)
				{
					Elrevia.Delphi.Node child = ((EnumValueNode)obj).child;
					if (child.kind == Kind.Dot)
						child = ((BinaryOp)child).left;
					fu.Replace(child.startLoc, child.endLoc, newName);
				}
			}
			
			void Elrevia.SCI.Impl.Common.Write.SetReferenceName(SciElement element, INode obj, string newName, IUpdaterProvider up)
			{
				IHasAssociatedTypes hat = element as IHasAssociatedTypes;
				// An element with associated types may handle the rename itself. When it reports
				// that it did, no text edit is made here.
				if (hat != null && hat.SetReferenceName(element, obj, newName, up))
					return;

				using (IFileUpdater fu = up.GetUpdater())
				{
					Elrevia.Delphi.Node defNode = NewParserHelper.Convert(obj);
					fu.Replace(defNode.startLoc, defNode.endLoc, newName);
				}
			}
			
			void Elrevia.SCI.Impl.Common.Write.PasteInheritance(INode inheritor, string referenceText, bool isImplement, IFileUpdater fu)
			{
				AggregateNode inheritorNode = NewParserHelper.Convert(inheritor) as AggregateNode;
				// With no heritage list, a new "(...)" is inserted. When a class or object
				// implements an interface and has no base, the root object is written first,
				// because the first entry is read as the base class.
				if (inheritorNode.typeList == null)
				{
					if (isImplement && (inheritorNode.kind == Kind.Class || inheritorNode.kind == Kind.Class) )
						referenceText = DelphiStrings.GetRootObjectName((DelphiProject) sourceProject) + ", " + referenceText;
					fu.Replace(AggregateNode_Helper.inheritance_position(inheritorNode), AggregateNode_Helper.inheritance_position(inheritorNode), "(" + referenceText + ")"); 
					return;
				}

				if (isImplement)
				{
					// An interface being implemented is added after the last existing entry.
					Elrevia.Delphi.Node last = NewParserHelper.Convert((INode)AlgUtil.Last(sourceProject.Helper.ChildPerformer.Inheritances(NewParserHelper.Convert(inheritorNode))));
					fu.Replace(last.endLoc, last.endLoc, ", " + referenceText); 
				}
				else
				{
					Elrevia.Delphi.Node first = NewParserHelper.Convert((INode)AlgUtil.Nth(sourceProject.Helper.ChildPerformer.Inheritances(NewParserHelper.Convert(inheritorNode)), 0));
					// A new base replaces the text between "(" and the current first entry, so it
					// becomes the first entry, which is read as the base class.
					fu.Replace(inheritorNode.typeList.startLoc + 1, first.startLoc, referenceText + ", "); 
				}
			}

			public String GenerateNamespaseDeclaration(String namespaceName)
			{
				// Writes a minimal unit with empty interface and implementation sections. The
				// dotted-name rule matches GetNameOfNewFile.
				if (((DelphiProject) sourceProject).IsDelphiDotNet && namespaceName.IndexOf('.') > 0)//??is legal in Delphi?
					return "unit " + namespaceName + ".Unit1;\n\ninterface\nimplementation\nend.\n";
				else					
					return "unit " + namespaceName + ";\n\ninterface\nimplementation\nend.\n";
			}

			public int GetDefaultPositionToPasteTo(INode ncontainer)
			{
				return 0;
			}

			void Elrevia.SCI.Impl.Common.Write.EnsureUses(SciElement elem, SourceObject real_owner)
			{
				// Only classes and typedefs need a forward declaration. Other elements, or a
				// missing owner, are ignored.
				if(elem==null)return;
				if(!(elem is SciClass || elem is SciTypeDef))return;
				if(real_owner==null)return;
				ForwardHelper.EnsureForward(real_owner, elem);
			}

			IEnumerable<SciReference> Elrevia.SCI.Impl.Common.Write.GetReferenceLinkedTo(SciElement sciElement, SourceAbstractType sourceAbstractType)
			{
				IHasAssociatedTypes hat = sciElement as IHasAssociatedTypes;
				if (hat != null)
					return hat.GetReferenceLinkedTo();

				return System.Linq.Enumerable.Empty<SciReference>();
			}

		}
		
		public class DelphiDeep : Deep
		{
			/// <summary>
			/// Creates the extra model object for a node: a forward declaration, a method body or a
			/// uses entry.
			/// </summary>
			public SciObject CreateExtraObject(INode o, SourceFile file, SourceObject owner)
			{
				Elrevia.Delphi.Node node = NewParserHelper.Convert(o);
				switch (node.kind)
				{
					case Elrevia.Delphi.Node.Kind.Class:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Class:
#endif
					case Elrevia.Delphi.Node.Kind.Record:
					case Elrevia.Delphi.Node.Kind.Interface:
						return new DelphiForward(file, owner);

					case Elrevia.Delphi.Node.Kind.Method:
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Method:
#endif
					case Elrevia.Delphi.Node.Kind.Ctor: // 037's parser makes constructors and destructors nodes of their own kinds
					case Elrevia.Delphi.Node.Kind.Dtor:
						 MethodNode mh = (MethodNode)node;
						// A method header that is neither forward nor an implementation falls
						// through to the exception below.
						if (MethodNode_Helper.IsForward(mh))
							return new DelphiForward(file, owner);
						else if (MethodNode_Helper.IsImplementation(mh))
							return new DelphiMethodDefinition(file, owner);
						break;

					case Elrevia.Delphi.Node.Kind.Unresolved:   
					case Elrevia.Delphi.Node.Kind.In:  
#if SCI_OTHER_VERSION_NAMES
					case Elrevia.Delphi.Node.Kind.Unresolved:   		   
#endif
						return new DelphiUsesDirective(node, file, owner);	
				}
				
				// Any kind not handled above is an error, not a null result.
				throw new Exception("CreateUsing: received node with kind = " + node.kind);
			}
		}
		
		private class DelphiValidation : Validation
		{
			public bool IsValidTypeText(string tt)
			{
				// Reference text follows the same rules as type text.
				return NewParserHelper.IsValidTypeText(tt);
			}

			public bool IsValidReferenceText(string rt)
			{
				return IsValidTypeText(rt);
			}

			bool Elrevia.SCI.Impl.Common.Validation.IsValidParameterNode(INode n)
			{
				return true;
			}

			bool Elrevia.SCI.Impl.Common.Validation.CanDeleteNamespace(SourceNamespace ns)
			{
				return true;
			}

			bool Elrevia.SCI.Impl.Common.Validation.CanRenameNamespace(SourceNamespace ns, string new_name)
			{
				return true;
			}
		}
	}
}
