/*
 * Merges an edited CodeDOM compile unit back into existing source text by driving an ASTUpdater
 * with generated text fragments. When the unit has no parsed "Node" in its UserData, the whole
 * unit is generated and appended at the end. Otherwise it walks namespaces, types and members,
 * compares each CodeDOM object with the parse data kept in its UserData ("Node", "Statements",
 * "CustomAttributes", "MemberAttributes" and others), and regenerates only changed parts as
 * insertions, in-place replacements or deletions. Deleted objects are paired with new ones of
 * matching shape so a replacement takes the old node's location, and the uses list is written last
 * from names gathered during the walk. typeNestingLevel is shared state that sets the indentation
 * of declaration text.
 */
namespace Elrevia.Delphi.CodeDom {
	using System;
	using System.IO;
	using System.CodeDom;
	using CD = System.CodeDom;
	using System.CodeDom.Compiler;
	using Reflection = System.Reflection;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using Elrevia.Delphi;
	using Elrevia.Studio.Delphi;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Studio;


	internal class DomUpdater {

		/// <summary>
		/// Writes source text for units, types, members, properties and attributes, and searches
		/// CodeDOM objects for needed forward declarations and implicit imports.
		/// </summary>
		private InternalDelphiCodeGenerator generator;
		/// <summary>
		/// Parsed unit name plus a trailing dot, e.g. unit "Foo" gives "Foo."; set only for parsed
		/// units and used to add unit-qualified keys in FindTypesLeftUndeclared.
		/// </summary>
		private string unitNodeName;
		/// <summary>
		/// Set when a class or interface is added or base types change; callers read it through
		/// LanguageFixupsRequired after construction.
		/// </summary>
		private bool languageFixupsRequired = false;
		/// <summary>
		/// Stays null when the unit was not parsed, so every method that uses it is reached only
		/// through UpdateAst.
		/// </summary>
		private Elrevia.Studio.Delphi.ASTUpdater astUpdater;
		/// <summary>
		/// Reset to 0 for each namespace and raised by one around each nested type update;
		/// declaration text is indented 2 plus this level.
		/// </summary>
		private int typeNestingLevel;

		public bool LanguageFixupsRequired {
			get { return this.languageFixupsRequired; }
		}

		/// <summary>
		/// All work happens in the constructor: options are copied from generatorOptions when
		/// given, otherwise defaults are used, and the generator is built before either branch
		/// because both need it.
		/// </summary>
		internal DomUpdater(Elrevia.Studio.CodeUpdater updater, IOTACodeDomGeneratorOptions generatorOptions, DelphiProjectSymbolManager compileInfo, CD.CodeCompileUnit unit) {

			DelphiCodeGeneratorOptions options;

			if (generatorOptions != null) {
				options = new DelphiCodeGeneratorOptions();
				options.BlankLinesBetweenMembers = generatorOptions.BlankLinesBetweenMembers;
				options.BracingStyle = generatorOptions.BracingStyle;
				options.ElseOnClosing = generatorOptions.ElseOnClosing;
				options.IndentString = generatorOptions.IndentString;
			}
			else {
				options = new DelphiCodeGeneratorOptions();
			}
			this.generator = new InternalDelphiCodeGenerator(options);	

			// A null "Node" means the unit has no parse data, so nothing can be compared and the
			// full unit text is generated instead.
			UnitNode unitNode = (UnitNode)unit.UserData["Node"];
			if (unitNode == null) {
				// replace the whole unit, adding it at the end of the source
				string unitText = this.CompiledUnitToText(unit);
				// Int32.MaxValue as the location places the generated unit after all existing
				// source.
				updater.Add(Int32.MaxValue, unitText);
			} else {
				this.unitNodeName = Node.NameOf((Node)unitNode.name) + ".";
				this.astUpdater = new Elrevia.Studio.Delphi.ASTUpdater(updater, unitNode, compileInfo, options);
				this.UpdateAst(unit);
			}
		}

		/// <summary>
		/// Removes from newTypes any key made of an import namespace, a dot, and a name declared in
		/// this unit. Example: key "A.B.TFoo", import "A.B", typeDeclarations holding "TFoo"
		/// removes the key. Keys are copied to an array first because removing from a Hashtable
		/// while enumerating its Keys throws.
		/// </summary>
		private void CheckNamespaceTypeConflicts(
			Hashtable newTypes,
			CodeNamespace space,
			ArrayList typeDeclarations) {
			string[] symbols = new string[newTypes.Keys.Count];
			newTypes.Keys.CopyTo(symbols, 0);
			foreach (string symbol in symbols) {
				// s is stripped of each matching prefix in turn, so later imports are tested
				// against the already shortened remainder, while the removal always uses the
				// original key.
				string s = symbol;
				if (s != null) {
					foreach (CD.CodeNamespaceImport ns in space.Imports) {
						string nsComplete = ns.Namespace + ".";
						if (s.StartsWith(nsComplete)) {
							s = s.Remove(0, nsComplete.Length);
							// A key equal to the import plus dot leaves an empty remainder, which
							// never causes a removal.
							if (s != null && s != "" && typeDeclarations.Contains(s)) {
								// this import is included in the removal list
								newTypes.Remove(symbol);
							}
						}
					}
				}
			}
		}

		internal void ClearLinePragmas(CodeObject codeObj) {
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(codeObj);
			PropertyDescriptor lp = props.Find("LinePragma", false);
			if (lp != null) {
				lp.SetValue(codeObj, null);
			}
			foreach (PropertyDescriptor prop in props) {
				// all are statements so we only need to check for those
				if (prop.PropertyType.Equals(typeof(CodeStatementCollection))) {
					CodeStatementCollection statements = (CodeStatementCollection)prop.GetValue(codeObj);
					if (statements != null) {
						foreach (CodeStatement statement in statements) {
							this.ClearLinePragmas(statement);
						}
					}
				} else if (prop.PropertyType.Equals(typeof(CodeCatchClauseCollection))) {
					foreach (CodeCatchClause catchClause in (CodeCatchClauseCollection)prop.GetValue(codeObj)) {
						foreach (CodeStatement statement in catchClause.Statements) {
							this.ClearLinePragmas(statement);
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns the parsed children of obj (read through GetParsedData, so a replaced object's
		/// list is used when obj has none) that carried a Node and are absent from the current
		/// child lists. The lookup table is keyed on the objects themselves and only holds current
		/// children that carry a Node. With no parsed children the result is an empty list, never
		/// null.
		/// </summary>
		private static ArrayList FindDeletedNodes(
			CodeObject obj,
			params IEnumerable[] lists) {
			ArrayList deletedNodes = new ArrayList();
			ArrayList oldChildren = DomUpdater.GetParsedData("children", obj) as ArrayList;
			if (oldChildren != null) {
				ArrayList newChildren = NodeConverter.GetChildren(lists);
				Hashtable newTable = new Hashtable(newChildren.Count);
				foreach (CodeObject c in newChildren) {
					if (c.UserData["Node"] != null)
						newTable[c] = c;
				}
				foreach (CodeObject oldCodeObj in oldChildren) {
					if (newTable[oldCodeObj] == null && oldCodeObj.UserData["Node"] != null) {
						// this child is not in the new list, so it must have been deleted
						deletedNodes.Add(oldCodeObj);
					}
				}
			}
			return deletedNodes;
		}
		/// <summary>
		/// Walks the parsed type section in source order: names up to and including aggNode go into
		/// declaredTypesHash, later names go into typesLeft with value true in plain and
		/// unit-qualified form. Then every other CodeDOM type not declared earlier and not marked
		/// "ForwardDeclared" is added with its declaration as value. Example: section TA, TB
		/// (aggNode), TC gives declared {TA, TB} and left {TC, Unit.TC}. Deleted nodes are skipped;
		/// the result is null when nothing is left or any input is null.
		/// </summary>
		private Hashtable FindTypesLeftUndeclared(CodeTypeMember member, AggregateNode aggNode, CodeTypeDeclarationCollection types) {

			if (aggNode != null && aggNode.typeSection != null && types != null) {

				Hashtable typesLeft = null;
				Hashtable declaredTypesHash = NodeConverter.NewHashTable();
				NamedNode namedNode;
				string name;

				foreach (Node childNode in aggNode.typeSection.nodes) {
					namedNode = childNode as NamedNode;
					if (namedNode != null && namedNode.name != null && !astUpdater.IsDeleted(namedNode)) {
						name = Node.NameOf(namedNode.name);
						if (typesLeft != null) {
							if (!declaredTypesHash.Contains(name)) {
								typesLeft[name] = true;
								typesLeft[this.unitNodeName + name] = true;
							}
						} else {
							declaredTypesHash[name] = true;
						}
					}
					// The check runs after the name is recorded, so aggNode's own name counts as
					// already declared.
					if (aggNode == childNode) {
						typesLeft = NodeConverter.NewHashTable();
					}
				}
				for (int i=0; i<types.Count; i++) {
					if (types[i] != member) {
						string tName = types[i].Name;
						if (declaredTypesHash[tName] == null) {
							if (types[i].UserData["ForwardDeclared"] == null) {
								if (typesLeft == null)
									typesLeft = NodeConverter.NewHashTable();
								typesLeft[tName] = types[i];
								typesLeft[this.unitNodeName + tName] = types[i];
							}
						}
					}
				}
				return typesLeft;
			}
			return null;
		}


		/// <summary>
		/// Collects forward declarations only for types referenced by the member's custom
		/// attributes; when aggNode is null FindTypesLeftUndeclared returns null and nothing is
		/// inserted.
		/// </summary>
		private void FindForwardsInAttributes(CodeTypeMember member,
											  AggregateNode aggNode,
											  CodeTypeDeclarationCollection types) {

			// The generator receives typesLeft and writes forward declaration text for the
			// referenced types into sw.
			Hashtable typesLeft = this.FindTypesLeftUndeclared(member, aggNode, types);

			if (typesLeft != null && typesLeft.Count > 0) {
				StringWriter sw = new StringWriter();
				generator.FindForwardDeclarations(
					member.CustomAttributes,
					typesLeft,
					sw
				);
				this.astUpdater.InsertForwardDeclarations(aggNode, sw.ToString());
			}
		}

		/// <summary>
		/// Runs only for parsed types whose members were recorded. Takes a snapshot of typesLeft's
		/// keys, scans each immediate member for references, inserts the forward declarations
		/// written, then removes from the snapshot every name still in typesLeft. The names passed
		/// to RemovePreviousForwards are therefore those that were in typesLeft before the scan and
		/// are missing after it.
		/// </summary>
		private void FindForwardsInMembers(CodeTypeDeclaration typeDecl,
										   CodeTypeDeclarationCollection types) {

			AggregateNode aggNode = typeDecl.UserData["Node"] as AggregateNode;

			if (aggNode != null && typeDecl.UserData["Members"] != null) {

				Hashtable typesLeft = this.FindTypesLeftUndeclared(typeDecl, aggNode, types);

				if (typesLeft != null && typesLeft.Count > 0) {

					ArrayList typesLeftNames = new ArrayList();
					foreach (string t in typesLeft.Keys) {
						typesLeftNames.Add(t);
					}

					StringWriter sw = new StringWriter();

					foreach (CodeTypeMember immediateType in typeDecl.Members) {
						generator.FindForwardDeclarations(
							immediateType,
							typesLeft,
							sw
						);
					}

					this.astUpdater.InsertForwardDeclarations(aggNode, sw.ToString());

					foreach (string s in typesLeft.Keys) {
						typesLeftNames.Remove(s);
					}
					this.astUpdater.RemovePreviousForwards(aggNode, typesLeftNames);
				}
			}
		}

		/// <summary>
		/// Returns the parsed type node of a field or property, or a method's return type node;
		/// other kinds give null.
		/// </summary>
		private Node FindMemberTypeNode(Node memberNode) {
			switch (memberNode.kind) {
				case Node.Kind.Field:
					return ((FieldNode)memberNode).typeName;
				case Node.Kind.Property:
					return ((PropertyNode)memberNode).typeName;
				case Node.Kind.Method:
					return ((MethodNode)memberNode).returnType;
				default:
					return null;
			}
		}

		/// <summary>
		/// CodeDOM counterpart of FindMemberTypeNode; the casts rely on the member's CodeDOM class
		/// matching the kind of its parsed node.
		/// </summary>
		private CodeTypeReference FindCodeTypeReference(CodeTypeMember member, Node.Kind kind) {
			switch (kind) {
				case Node.Kind.Field:
					return ((CodeMemberField)member).Type;
				case Node.Kind.Property:
					return ((CodeMemberProperty)member).Type;
				case Node.Kind.Method:
					return ((CodeMemberMethod)member).ReturnType;
				default:
					return null;
			}
		}

		/// <summary>
		/// Falls back to the object this one replaced, set as "ReplacedCodeObject" by
		/// DeleteDeletedMembers and DeleteDeletedTypes, so a new object standing in for a deleted
		/// one reads the old parse data. Only one level of replacement is followed.
		/// </summary>
		internal static object GetParsedData(string key, CodeObject codeObj) {
			object data = codeObj.UserData[key];
			if (data == null) {
				CodeObject replaced = codeObj.UserData["ReplacedCodeObject"] as CodeObject;
				if (replaced != null) {
					data = replaced.UserData[key];
				}
			}
			return data;
		}
		private int EndRegion(int location) {
			return location;
		}

		/// <summary>
		/// Private maps to Assembly, StrictPrivate to Private, Protected to FamilyOrAssembly,
		/// StrictProtected to Family, and anything else to Public; MemberAttrToVisibility reverses
		/// these four.
		/// </summary>
		internal static CD.MemberAttributes VisibilityToMemberAttr(Visibility v) {
			switch (v) {
				case Visibility.Private:
					return CD.MemberAttributes.Assembly;
				case Visibility.Protected:
					return CD.MemberAttributes.FamilyOrAssembly;
				case Visibility.StrictPrivate:
					return CD.MemberAttributes.Private;
				case Visibility.StrictProtected:
					return CD.MemberAttributes.Family;
				default:
					return CD.MemberAttributes.Public;
			}
		}

		/// <summary>
		/// Top-level types can only be Public or NotPublic, so all four non-public visibilities
		/// collapse to NotPublic; nested Private and StrictPrivate both become NestedPrivate.
		/// </summary>
		internal static Reflection.TypeAttributes VisibilityToTypeAttr(Visibility v, bool isNested) {
			if (isNested) {
				switch (v) {
					case Visibility.Private:
					case Visibility.StrictPrivate:
						return Reflection.TypeAttributes.NestedPrivate;
					case Visibility.Protected:
						return Reflection.TypeAttributes.NestedFamORAssem;
					case Visibility.StrictProtected:
						return Reflection.TypeAttributes.NestedFamily;
					default:
						return Reflection.TypeAttributes.NestedPublic;
				}
			} else {
				switch (v) {
					case Visibility.Private:
					case Visibility.Protected:
					case Visibility.StrictPrivate:
					case Visibility.StrictProtected:
						return Reflection.TypeAttributes.NotPublic;
					default:
						return Reflection.TypeAttributes.Public;
				}
			}
		}

		/// <summary>
		/// Masking with AccessMask first keeps scope and other bits out of the switch, e.g.
		/// Public|Final masks to Public and gives Visibility.Public.
		/// </summary>
		internal static Visibility MemberAttrToVisibility(CD.MemberAttributes ma) {
			ma &= MemberAttributes.AccessMask;
			switch (ma) {
				case MemberAttributes.Assembly:
					return Visibility.Private;
				case MemberAttributes.FamilyOrAssembly:
					return Visibility.Protected;
				case MemberAttributes.Private:
					return Visibility.StrictPrivate;
				case MemberAttributes.Family:
					return Visibility.StrictProtected;
				default:
					return Visibility.Public;
			}
		}

		/// <summary>
		/// Masks to the visibility bits before matching. Example: Private nested gives
		/// NestedPrivate in VisibilityToTypeAttr, which maps back here to StrictPrivate, and
		/// NestedFamANDAssem also maps to Protected.
		/// </summary>
		internal static Visibility TypeAttrToVisibility(Reflection.TypeAttributes ta) {
			ta &= Reflection.TypeAttributes.VisibilityMask;
			switch (ta) {
				case Reflection.TypeAttributes.NestedAssembly:
					return Visibility.Private;
				case Reflection.TypeAttributes.NestedFamANDAssem:
				case Reflection.TypeAttributes.NestedFamORAssem:
					return Visibility.Protected;
				case Reflection.TypeAttributes.NotPublic:
				case Reflection.TypeAttributes.NestedPrivate:
					return Visibility.StrictPrivate;
				case Reflection.TypeAttributes.NestedFamily:
					return Visibility.StrictProtected;
				default:
					return Visibility.Public;
			}
		}

		/// <summary>
		/// Type declarations keep visibility in TypeAttributes, other members in MemberAttributes.
		/// </summary>
		internal static Visibility GetMemberVisibility(CodeTypeMember member) {
			if (member is CodeTypeDeclaration) {
				return TypeAttrToVisibility(((CodeTypeDeclaration)member).TypeAttributes);
			} else {
				return MemberAttrToVisibility(member.Attributes);
			}
		}

		/// <summary>
		/// Classes, interfaces and enums map to their own kinds; structs and any other declaration
		/// map to Record.
		/// </summary>
		internal static Node.Kind TypeDeclToNodeKind(CodeTypeDeclaration typeDecl) {
			if (typeDecl.IsClass) {
				return Node.Kind.Class;
			} else if (typeDecl.IsInterface) {
				return Node.Kind.Interface;
			} else if (typeDecl.IsEnum) {
				return Node.Kind.Enum;
			} else if (typeDecl.IsStruct) {
				return Node.Kind.Record;
			} else {
				return Node.Kind.Record;
			}
		}

		/// <summary>
		/// Adds the dotted prefix of a type name as a uses entry, e.g. "A.B.TFoo" adds "A.B"; null
		/// names and names with no dot add nothing.
		/// </summary>
		private void AddTypeUnitToList(Hashtable list, string typeName) {
			if (typeName != null) {
				int length = typeName.LastIndexOf('.');
				if (length != -1) {
					typeName = typeName.Remove(length, typeName.Length - length);
					this.AddUsesToList(list, typeName);
				}
			}
		}

		/// <summary>
		/// The Hashtable serves as a set; a repeated name overwrites the same key.
		/// </summary>
		private void AddUsesToList(Hashtable list, string usesName) {
			list[usesName] = true;
		}

		/// <summary>
		/// Case-insensitive check against the parsed uses clause; "System" always counts as
		/// present, even when usesClause is null.
		/// </summary>
		private bool InUsesList(string usesName, UsesNode usesClause) {
			if (String.Compare(usesName, "System", true) == 0)
				return true;
			if (usesClause != null) {
				foreach (Node unitNode in usesClause) {
					if (String.Compare(usesName, Node.NameOf(unitNode), true) == 0) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The keys become the list written into the interface section; allOldImports holds the
		/// lower-cased names of imports that came from the parsed source.
		/// </summary>
		private void WriteUsesList(Hashtable hash, Hashtable allOldImports) {
			ArrayList list = new ArrayList(hash.Keys);
			this.astUpdater.UpdateUsesList(Elrevia.Studio.Delphi.InsertLocation.InterfaceSection, list, allOldImports);
		}

		/// <summary>
		/// Two type declarations compare their visibility bits; any other pair, including a type
		/// against a non-type, compares MemberAttributes access bits.
		/// </summary>
		private bool SameAccess(CodeTypeMember firstMember, CodeTypeMember secondMember) {
			if (firstMember is CodeTypeDeclaration && secondMember is CodeTypeDeclaration) {
				return (((CodeTypeDeclaration)firstMember as CodeTypeDeclaration).TypeAttributes & Reflection.TypeAttributes.VisibilityMask) == (((CodeTypeDeclaration)secondMember as CodeTypeDeclaration).TypeAttributes & Reflection.TypeAttributes.VisibilityMask);
			}
			return (firstMember.Attributes & MemberAttributes.AccessMask) == (secondMember.Attributes & MemberAttributes.AccessMask);
		}

		/// <summary>
		/// A method with no explicit interface type counts as the empty string, so two such methods
		/// match, and otherwise the interface base type names must be equal.
		/// </summary>
		private bool SamePrivateImpl(CodeMemberMethod first, CodeMemberMethod second) {
			string firstType = string.Empty;
			string secondType = string.Empty;
			if (first.PrivateImplementationType != null) {
				firstType = first.PrivateImplementationType.BaseType;
			}
			if (second.PrivateImplementationType != null) {
				secondType = second.PrivateImplementationType.BaseType;
			}
			return firstType.Equals(secondType);
		}

		/// <summary>
		/// Two references are compatible when base type name and array rank match; type arguments
		/// are not compared.
		/// </summary>
		internal bool CompatibleTypes(CodeTypeReference t1, CodeTypeReference t2) {
			return t1.BaseType == t2.BaseType && t1.ArrayRank == t2.ArrayRank;
		}

		/// <summary>
		/// Two null collections match and one null does not; otherwise counts, and each position's
		/// direction and type, must match, while parameter names are not compared.
		/// </summary>
		internal bool CompatibleParameters(CodeParameterDeclarationExpressionCollection p1,
														   CodeParameterDeclarationExpressionCollection p2) {
			if (p1 == null) {
				if (p2 == null)
					return true;
				else
					return false;
			}
			if (p2 == null)
				return false;
			if (p1.Count != p2.Count)
				return false;
			for (int i=0; i<p1.Count; i++) {
				CD.CodeParameterDeclarationExpression pde1 = (CD.CodeParameterDeclarationExpression)p1[i];
				CD.CodeParameterDeclarationExpression pde2 = (CD.CodeParameterDeclarationExpression)p2[i];
				if (pde1.Direction != pde2.Direction)
					return false;
				if (!this.CompatibleTypes(pde1.Type, pde2.Type))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Decides whether a new member replaces a deleted one: same CodeDOM class,
		/// case-insensitive name and same access. Methods also need the same return base type, the
		/// same parameter count, each parameter type equal or ending with the other's, and the same
		/// explicit interface. Non-method pairs that pass the first test match.
		/// </summary>
		private bool IsSameMember(CodeTypeMember firstMember, CodeTypeMember secondMember) {
			if (firstMember.GetType() == secondMember.GetType()
				&& String.Compare(firstMember.Name, secondMember.Name, true) == 0
										&& this.SameAccess(firstMember, secondMember)) {
				CodeMemberMethod firstMeth = firstMember as CodeMemberMethod;
				CodeMemberMethod secondMeth = secondMember as CodeMemberMethod;
				if (firstMeth != null && secondMeth != null) {
					if (firstMeth.ReturnType.BaseType == secondMeth.ReturnType.BaseType) {
						if (firstMeth.Parameters.Count == secondMeth.Parameters.Count) {
							for (int i = 0; i < firstMeth.Parameters.Count; i++) {
								string firstType = firstMeth.Parameters[i].Type.BaseType;
								string secondType = secondMeth.Parameters[i].Type.BaseType;
								if (firstType != secondType) {
									// Example: parsed "Int32" against new "System.Int32" passes
									// because the second ends with the first; the reverse order
									// fails.
									if (secondType == null || (!secondType.EndsWith(firstType))) {
										return false; // parameter types differ
									}
								}
							}
							return this.SameAccess(firstMember, secondMember) && this.SamePrivateImpl(firstMeth, secondMeth);
						}
					}
				} else if (firstMeth == null && secondMeth == null) {
					// not a method, could be a declaration, etc.
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares arguments by position, by name and by reference of the Value expression, so a
		/// new expression object counts as a change even with identical text.
		/// </summary>
		private bool CustomAttributeArgumentsChanged(CodeAttributeArgumentCollection arguments, ArrayList parsedArgs) {
			if (arguments.Count != parsedArgs.Count)
				return true;
			int i = 0;
			foreach (CD.CodeAttributeArgument arg in arguments) {
				CD.CodeAttributeArgument parsedArg = (CD.CodeAttributeArgument)parsedArgs[i++];
				if (arg.Name != parsedArg.Name || arg.Value != parsedArg.Value) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// With no parsed attributes, any current attribute counts as a change. Otherwise each
		/// position must hold the same declaration object with the same name and unchanged
		/// arguments, so a reordering counts as a change.
		/// </summary>
		private bool CustomAttributesChanged(CodeAttributeDeclarationCollection attributes,
											 ArrayList parsedAttributes) {
			if (parsedAttributes == null || parsedAttributes.Count == 0)
				return attributes.Count != 0;

			if (attributes.Count != parsedAttributes.Count)
				return true;
			int i = 0;
			foreach (CD.CodeAttributeDeclaration ad in attributes) {
				ParsedAttributeInfo pa = (ParsedAttributeInfo)parsedAttributes[i++];
				if (pa.AttrDecl != ad || pa.Name != ad.Name || this.CustomAttributeArgumentsChanged(ad.Arguments, pa.Arguments))
					return true;
			}
			return false;
		}
		private bool CustomAttributesChanged(CodeTypeMember member) {
			ArrayList parsedAttributes = (ArrayList)member.UserData["CustomAttributes"];
			return this.CustomAttributesChanged(member.CustomAttributes, parsedAttributes);
		}
	
		/// <summary>
		/// Missing data on either side counts as a change. Statements are compared by reference and
		/// position, so a new, removed or reordered statement object is a change, while edits
		/// inside a kept statement object are not seen here.
		/// </summary>
		private bool CodeStatementsChanged(CodeStatementCollection statements, ArrayList parsedStatements) {
			if (statements == null || parsedStatements == null)
				return true;

			if (statements.Count != parsedStatements.Count)
				return true;

			for (int i=0; i<parsedStatements.Count; i++) {
				if (parsedStatements[i] != statements[i])
					return true;
			}

			return false;
		}
			
		/// <summary>
		/// Rebuilds CodeDOM parameter declarations from the parsed formal parameters and reports a
		/// change when CompatibleParameters rejects the pair.
		/// </summary>
		private bool ParametersChanged(CodeParameterDeclarationExpressionCollection parameters, FormalParameters paramList) {

			CD.CodeParameterDeclarationExpressionCollection pdecs =
				new CD.CodeParameterDeclarationExpressionCollection();
			NodeConverter.UnitPopulator.PopulateParameters(pdecs, paramList);
			
			return !this.CompatibleParameters(parameters, pdecs);
		}

		/// <summary>
		/// Callers reach this only for members with a parsed Node. The parsed type's Name or
		/// FullName is compared first with BaseType, then with the generator's type output.
		/// Example: BaseType "System.Int32" matches a FullName of "System.Int32" on the first test.
		/// </summary>
		private bool MemberTypeChanged(CodeTypeMember member) {
			Node memberNode = (Node)member.UserData["Node"];
			Node typeNode = this.FindMemberTypeNode(memberNode);
			CodeTypeReference memberType = this.FindCodeTypeReference(member, memberNode.kind);
			if (typeNode != null && memberType != null) {
				// The parsed type name can be "int", avoiding this with type in the AST
				bool typeSame = typeNode.type.Name.Equals(memberType.BaseType) || typeNode.type.FullName.Equals(memberType.BaseType);
				if (!typeSame) {
					// The parsed type name can be "System.Int32", this test avoids this
					string typeOut = CodeGenUtils.GetTypeOutput(memberType);
					typeSame = typeNode.type.Name.Equals(typeOut) || typeNode.type.FullName.Equals(typeOut);
				}
				return !typeSame;
			} else if (member is CodeMemberMethod) {
				bool so = memberType != null && memberType.BaseType != "System.Void";
				bool node = (typeNode != null);
				return so != node;
			}
			return false;
		}

		/// <summary>
		/// A method's body is compared only when parsed statements were recorded. For a property, a
		/// getter or setter added or removed against the parse data counts as a change, and
		/// existing bodies are compared.
		/// </summary>
		private bool MemberStatementsChanged(CodeTypeMember member) {
			if (member is CodeMemberMethod) {
				ArrayList parsedStatements = (ArrayList)member.UserData["Statements"];
				return parsedStatements != null ? this.CodeStatementsChanged(((CodeMemberMethod)member).Statements, parsedStatements) : false;
			} else if (member is CodeMemberProperty) {
				CodeMemberProperty prop = (CodeMemberProperty)member;
				ArrayList parsedGetStatements = (ArrayList)member.UserData["GetStatements"];
				ArrayList parsedSetStatements = (ArrayList)member.UserData["SetStatements"];
				bool hasPGS = parsedGetStatements != null;
				bool hasPSS = parsedSetStatements != null;
				bool getStatChanged = prop.HasGet != hasPGS || (hasPGS && this.CodeStatementsChanged(prop.GetStatements, parsedGetStatements));
				bool setStatChanged = prop.HasSet != hasPSS || (hasPSS && this.CodeStatementsChanged(prop.SetStatements, parsedSetStatements));
				return getStatChanged || setStatChanged;
			}
			return false;
		}

		private bool MemberParametersChanged(CodeTypeMember member) {
			if (member is CodeMemberMethod && member.UserData["Parameters"] != null) {
				MethodNode node = (MethodNode)member.UserData["Node"];
				return this.ParametersChanged(((CodeMemberMethod)member).Parameters, node.parms);
			}
			return false;
		}

		/// <summary>
		/// Compares the whole MemberAttributes value, so scope or modifier changes count as well as
		/// access.
		/// </summary>
		private bool MemberAttributesChanged(CodeTypeMember member) {
			CD.MemberAttributes parsedAttr = (CD.MemberAttributes)member.UserData["MemberAttributes"];
			return member.Attributes != parsedAttr;
		}

		/// <summary>
		/// Looks only at access bits, so UpdateField, UpdateProperty and UpdateMethod can swap
		/// visibility without regenerating text; without parsed attributes it reports false.
		/// </summary>
		private bool MemberAccessChanged(CodeTypeMember member) {
			if (member.UserData["MemberAttributes"] != null) {
				CD.MemberAttributes parsedAttr = (CD.MemberAttributes)member.UserData["MemberAttributes"];
				return (member.Attributes & MemberAttributes.AccessMask) != (parsedAttr & MemberAttributes.AccessMask);
			}
			return false;
		}

		/// <summary>
		/// Methods tagged with "PropertyName" are never reported as changed here. The checks are
		/// chained with ||, so evaluation stops at the first change found, and nested types also
		/// compare their own members.
		/// </summary>
		private bool MemberChanged(CodeTypeMember member) {
			bool changed;
			if ((member is CodeMemberMethod) && member.UserData["PropertyName"] != null) {
				changed = false;
			} else {
				changed = this.MemberTypeChanged(member) ||
					this.MemberStatementsChanged(member) ||
					this.MemberParametersChanged(member) ||
					this.CustomAttributesChanged(member) ||
					this.MemberAttributesChanged(member);

				if (!changed && member is CodeTypeDeclaration) {
					changed = this.MembersChanged(member as CodeTypeDeclaration);
				}
			}
			return changed;
		}

		/// <summary>
		/// A type changed when any member lacks a Node, any member changed, or any parsed child no
		/// longer appears; recursion through MemberChanged covers nested types. Without recorded
		/// members it reports false.
		/// </summary>
		private bool MembersChanged(CodeTypeDeclaration typeDecl) {
			if (typeDecl.UserData["Members"] != null) {
				foreach(CodeTypeMember member in typeDecl.Members) {
					bool newMember = member.UserData["Node"] == null;
					if (newMember || this.MemberChanged(member))
						return true;
				}
				IEnumerable[] lists = NodeConverter.GetChildLists(typeDecl, false);
				ArrayList deletedNodes = FindDeletedNodes(typeDecl, lists);
				if (deletedNodes.Count > 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Compares expressions by reference and position, so only the same objects in the same
		/// order count as unchanged.
		/// </summary>
		private bool ExpressionListChanged(CodeExpressionCollection list1, ArrayList list2) {
			if (list1.Count != list2.Count)
				return true;
			for (int i=0; i<list1.Count; i++) {
				if (list1[i] != list2[i])
					return true;
			}
			return false;
		}

		private string CompiledUnitToText(CodeCompileUnit unit) {
			StringWriter sw = new StringWriter();
			this.generator.WriteCodeCompileUnitTo(unit, sw);
			return sw.ToString();
		}

		private string TypeDeclarationToText(CodeNamespace ns, CodeTypeDeclaration type, bool declaration, string parentTypeName) {
			StringWriter sw = new StringWriter();
			this.generator.WriteTypeDeclarationTo(ns, type, sw, declaration, parentTypeName);
			return sw.ToString();
		}

		private string TypeMemberToText(CodeTypeDeclaration type, CodeTypeMember member, bool replacement, bool declaration, string containerTypeName) {
			return this.TypeMemberToText(type, member, replacement, declaration, containerTypeName, true);
		}

		/// <summary>
		/// Declaration text is indented 2 plus the nesting level and implementation text is not
		/// indented; e.g. a member of a type nested one level gets indent 3.
		/// </summary>
		private string TypeMemberToText(CodeTypeDeclaration type, CodeTypeMember member, bool replacement, bool declaration, string containerTypeName, bool emitBody) {
			StringWriter sw = new StringWriter();
			int indent = 0;
			if (declaration) {
				indent = 2 + this.typeNestingLevel;
			}
			this.generator.WriteTypeMemberTo(type, member, sw, indent, replacement, declaration, containerTypeName, emitBody);
			return sw.ToString();
		}

		private string PropertyMemberToText(CodeTypeDeclaration type, CodeMemberProperty member, bool replacement, bool declaration, PropertyGenKind genKind, string containerTypeName) {
			return this.PropertyMemberToText(type, member, replacement, declaration, genKind, containerTypeName, true);
		}

		/// <summary>
		/// Same indentation rule as TypeMemberToText; genKind selects property, getter or setter
		/// output.
		/// </summary>
		private string PropertyMemberToText(CodeTypeDeclaration type, CodeMemberProperty member, bool replacement, bool declaration, PropertyGenKind genKind, string containerTypeName, bool emitBody) {
			StringWriter sw = new StringWriter();
			int indent = 0;
			if (declaration) {
				indent = 2 + this.typeNestingLevel;
			}
			this.generator.WritePropertyTo(type, member, sw, indent, replacement, declaration, genKind, containerTypeName, emitBody);
			return sw.ToString();
		}

		private string AssemblyAttributesToText(CodeAttributeDeclarationCollection attributes, bool includeNewLine) {
			StringWriter sw = new StringWriter();
			this.generator.WriteAssemblyAttributesTo(attributes, sw, includeNewLine);
			return sw.ToString();
		}

		private string AttributesToText(CodeAttributeDeclarationCollection attributes, int indent, bool includeNewLine) {
			StringWriter sw = new StringWriter();
			this.generator.WriteAttributesTo(attributes, sw, indent, includeNewLine);
			return sw.ToString();
		}

		/// <summary>
		/// When the assembly attributes differ from the parse data, the old block is deleted and
		/// regenerated text inserted; a trailing newline is requested only when the unit had no
		/// assembly attributes before.
		/// </summary>
		private void UpdateAssemblyAttributes(CodeCompileUnit unit) {
			ArrayList parsedAttributes = (ArrayList)unit.UserData["CustomAttributes"];
			if (this.CustomAttributesChanged(unit.AssemblyCustomAttributes, parsedAttributes)) {
				UnitNode unitNode = unit.UserData["Node"] as UnitNode;
				if (unitNode != null) {
					bool hasAssemblyAttributes = unitNode.assemblyAttributes.Count > 0;
					if (hasAssemblyAttributes) {
						this.astUpdater.DeleteNode(unitNode.assemblyAttributes, false);
					}
					string attrString = this.AssemblyAttributesToText(unit.AssemblyCustomAttributes, !hasAssemblyAttributes);
					this.astUpdater.InsertAssemblyAttributes(unitNode, attrString);
				}
			}
		}

		/// <summary>
		/// For each deleted child, looks for a new member (one without a Node) that IsSameMember
		/// accepts. A match records the old node and object on the new member, so UpdateTypeMember
		/// can write the replacement at the old location and GetParsedData can reach the old parse
		/// data. Method mapping nodes of deleted members are always deleted fully.
		/// </summary>
		private void DeleteDeletedMembers(
			CodeTypeDeclaration typeDecl,
			AggregateNode aggNode,
			ArrayList newMembers,
			params IEnumerable[] newLists) {
			ArrayList deletedNodes = DomUpdater.FindDeletedNodes(typeDecl, newLists);
			foreach (CodeObject codeObj in deletedNodes) {
				Node node = (Node)codeObj.UserData["Node"];
				bool delete = true;
				CodeTypeMember memberDecl = codeObj as CodeTypeMember;
				if (newMembers != null && memberDecl != null) {
					for (int i=0; i<newMembers.Count; i++) {
						CodeTypeMember newMemberDecl = (CodeTypeMember)newMembers[i];
						if (this.IsSameMember(newMemberDecl, memberDecl)) {
							// the member has been replaced, it will transfer the userdata
							// and the nodes when added to the AST.
							newMemberDecl.UserData["ReplacedNode"] = node;
							newMemberDecl.UserData["ReplacedCodeObject"] = memberDecl;
							delete = false;
							break;
						}
					}
				}
				// The flag is false when a replacement was found, since UpdateTypeMember later
				// uses that node's start location.
				this.astUpdater.DeleteNode(node, delete);
				if (memberDecl.UserData["MethodMappingNode"] != null) {
					this.astUpdater.DeleteNode((Node)memberDecl.UserData["MethodMappingNode"], true);
				}
			}
		}
		/// <summary>
		/// Any difference in TypeAttributes, even a visibility bit alone, recomputes the modifiers:
		/// Abstract wins over Sealed and neither gives None.
		/// </summary>
		private void UpdateTypeAttributes(CodeTypeDeclaration typeDecl, AggregateNode aggNode) {
			Reflection.TypeAttributes parsedAttributes = (Reflection.TypeAttributes)typeDecl.UserData["TypeAttributes"];
			if (!typeDecl.TypeAttributes.Equals(parsedAttributes)) {
				Modifiers mods = Modifiers.None;
				if ((typeDecl.TypeAttributes & Reflection.TypeAttributes.Abstract) == Reflection.TypeAttributes.Abstract) {
					mods = Modifiers.Abstract;
				} else if ((typeDecl.TypeAttributes & Reflection.TypeAttributes.Sealed) == Reflection.TypeAttributes.Sealed) {
					mods = Modifiers.Sealed;
				}
				this.astUpdater.UpdateClassModifiers(aggNode, mods);
			}
		}
		/// <summary>
		/// Runs when base types were parsed or exist now, so removing every base type still reaches
		/// UpdateBaseTypes with an empty list.
		/// </summary>
		private void UpdateBaseTypes(CodeTypeDeclaration typeDecl, AggregateNode aggNode) {
			if (aggNode != null && typeDecl != null) {
				if (typeDecl.UserData["BaseTypes"] != null || typeDecl.BaseTypes.Count > 0) {
					ArrayList baseTypes = new ArrayList();
					foreach (CodeTypeReference typeRef in typeDecl.BaseTypes) {
						string name;
						if (typeRef.UserData.Contains("EmitType")) {
							name = (string)typeRef.UserData["EmitType"];
						} else {
							// Nested type names use '+' in CodeDOM, e.g. "Outer+Inner" becomes
							// "Outer.Inner"; an "EmitType" entry on the reference overrides this.
							name = typeRef.BaseType.Replace('+', '.');
						}
						baseTypes.Add(name);
					}
					if (this.astUpdater.UpdateBaseTypes(aggNode, baseTypes)) {
						// a type was updated or added and the usunit has to be updated so it
						// can be refound on next compile
						this.languageFixupsRequired = true;
					}
				}
			}
		}
		/// <summary>
		/// Rewrites a changed attribute block: deletes the old one, inserts forward declarations
		/// for types the attributes use, gathers implicit imports when newTypes is given, then
		/// inserts regenerated text with a newline only if the node had no attributes before.
		/// </summary>
		private void UpdateCustomAttributes(CodeTypeMember member,
											int indent,
											CodeTypeDeclarationCollection types,
											Hashtable newTypes) {
			if (this.CustomAttributesChanged(member)) {
				AttributableNode attrNode = member.UserData["Node"] as AttributableNode;
				if (attrNode != null) {
					if (attrNode.attributes != null) {
						this.astUpdater.DeleteNode(attrNode.attributes, false);
					}
					this.FindForwardsInAttributes(member, attrNode as AggregateNode, types);
					if (newTypes != null)
						((DelphiCodeGenerator)this.generator).FindImplicitImportsIn(member.CustomAttributes, newTypes);
					string attrString = this.AttributesToText(member.CustomAttributes, indent, attrNode.attributes == null);
					this.astUpdater.InsertAttributes(attrNode, attrString);
				}
			}
		}

		/// <summary>
		/// For a replaced field, an access change only updates visibility, otherwise the text
		/// replaces the declaration at the old node's start; a new field is inserted under the
		/// given visibility as a Field.
		/// </summary>
		private void UpdateField(CodeMemberField memField,
								Visibility visibility,
								AggregateNode parentType,
								CodeTypeDeclaration type,
								string containerTypeName,
								ScopedNode replacedNode) {
			bool replace = replacedNode != null;
			string siText = this.TypeMemberToText(type, memField, replace, true, containerTypeName);
			if (replace) {
				if (this.MemberAccessChanged(memField)) {
					this.astUpdater.SetVisibility(replacedNode, visibility);
				} else {
					this.astUpdater.ReplaceTypeMember(siText, replacedNode.startLoc);
				}
			} else {
				this.astUpdater.InsertTypeMember(siText, parentType, visibility, Node.Kind.Field);
			}
		}

		/// <summary>
		/// Writes one accessor in two places: its declaration at mgLoc and its implementation at
		/// siLoc. mgLoc is the property's start, or the old accessor's own start when one exists;
		/// siLoc is set only from the old accessor's implementation. With no old property both are
		/// inserted; updateBody controls whether the old body is kept on deletion and whether a
		/// body is emitted.
		/// </summary>
		private void UpdatePropertyAccessor(CodeMemberProperty memProp,
			PropertyNode pn,
			MethodNode accessorNode,
			PropertyGenKind propGenKind,
			Visibility visibility,
			AggregateNode parentType,
			CodeTypeDeclaration type,
			string containerTypeName,
			bool updateBody) {

			int siLoc = -1;
			int mgLoc = -1;

			// previous accessor node may exist
			if (pn != null) {

				mgLoc = pn.startLoc;

				if (accessorNode != null) {
					this.astUpdater.DeleteNode(accessorNode, false, updateBody);
					mgLoc = accessorNode.startLoc;
					if (accessorNode.implNode != null)
						siLoc = accessorNode.implNode.startLoc;
				}
			}

			bool replace = mgLoc != -1;
			string mgText = this.PropertyMemberToText(type, memProp, replace, true, propGenKind, containerTypeName);
			if (replace) {
				if (this.MemberAccessChanged(memProp)) {
					this.astUpdater.SetVisibility(accessorNode, visibility);
				} else {
					this.astUpdater.ReplaceTypeMember(mgText, mgLoc);
				}
			} else {
				this.astUpdater.InsertTypeMember(mgText, parentType, visibility, Node.Kind.Method);
			}

			string siText = this.PropertyMemberToText(type, memProp, siLoc != -1, false, propGenKind, containerTypeName, updateBody);
			if (siLoc != -1) {
				this.astUpdater.ReplaceTypeMember(siText, siLoc);
			} else {
				this.astUpdater.InsertTypeMemberImpl(siText, parentType);
			}
		}

		private void UpdateProperty(CodeMemberProperty memProp,
									Visibility visibility,
									AggregateNode parentType,
									CodeTypeDeclaration type,
									string containerTypeName,
									PropertyNode replacedNode)
		{
			UpdateProperty(memProp, visibility, parentType, type, containerTypeName, replacedNode, true);
		}

		/// <summary>
		/// Finds the old getter and setter from the old property's read and write symbols,
		/// regenerates each accessor the property still has, deletes ones it lost, and then writes
		/// the property declaration itself.
		/// </summary>
		private void UpdateProperty(CodeMemberProperty memProp,
									Visibility visibility,
									AggregateNode parentType,
									CodeTypeDeclaration type,
									string containerTypeName,
									PropertyNode replacedNode,
									bool updateBody)
		{
			MethodNode readerNode = null;
			MethodNode writerNode = null;

			if (replacedNode != null) {
				if (replacedNode.readSymbol != null) {
					readerNode = (MethodNode)ASTUpdater.FindNodeFromSymbol(parentType, replacedNode.readSymbol);
				}
				if (replacedNode.writeSymbol != null) {
					writerNode = (MethodNode)ASTUpdater.FindNodeFromSymbol(parentType, replacedNode.writeSymbol);
				}
			}
			if (memProp.HasGet) {
				this.UpdatePropertyAccessor(memProp, replacedNode, readerNode, PropertyGenKind.Get, visibility, parentType, type, containerTypeName, updateBody);
			} else if (readerNode != null) {
				// property no longer has a get, so kill the get accessor
				this.astUpdater.DeleteNode(readerNode, true);
			}
			if (memProp.HasSet) {
				this.UpdatePropertyAccessor(memProp, replacedNode, writerNode, PropertyGenKind.Set, visibility, parentType, type, containerTypeName, updateBody);
			} else if (writerNode != null) {
				// property no longer has a set, so kill the set accessor
				this.astUpdater.DeleteNode(writerNode, true);
			}

			bool replace = replacedNode != null;
			string propText = this.PropertyMemberToText(type, memProp, replace, true, PropertyGenKind.Null, containerTypeName);
			if (replace) {
				if (this.MemberAccessChanged(memProp)) {
					this.astUpdater.SetVisibility(replacedNode, visibility);
				} else {
					this.astUpdater.ReplaceTypeMember(propText, replacedNode.startLoc);
				}
			} else {
				this.astUpdater.InsertTypeMember(propText, parentType, visibility, Node.Kind.Property);
			}
		}

		/// <summary>
		/// Writes the declaration first, then the implementation: it replaces the old
		/// implementation only when the old node is a MethodNode with an implNode, and otherwise
		/// inserts into parentType's implementation; replaceBody chooses whether a body is emitted.
		/// </summary>
		private void UpdateMethod(CodeMemberMethod memMethod,
									Visibility visibility,
									AggregateNode parentType,
									CodeTypeDeclaration type,
									string containerTypeName,
									ScopedNode replacedNode,
									bool replaceBody) {
			bool replace = replacedNode != null;
			string siText = this.TypeMemberToText(type, memMethod, replace, true, containerTypeName);
			if (replace) {
				if (this.MemberAccessChanged(memMethod)) {
					this.astUpdater.SetVisibility(replacedNode, visibility);
				} else {
					this.astUpdater.ReplaceTypeMember(siText, replacedNode.startLoc);
				}
			} else {
				this.astUpdater.InsertTypeMember(siText, parentType, visibility, Node.Kind.Method);
			}

			// see if there is an existing implementation node
			int siLoc = -1;
			if (replace) {
				MethodNode mn = replacedNode as MethodNode;
				if (mn != null && mn.implNode != null) {
					siLoc = mn.implNode.startLoc;
				}
			}
			siText = this.TypeMemberToText(type, memMethod, siLoc != -1, false, containerTypeName, replaceBody);
			if (siLoc != -1) {
				this.astUpdater.ReplaceTypeMember(siText, siLoc);
			} else {
				this.astUpdater.InsertTypeMemberImpl(siText, parentType);
			}
		}

		/// <summary>
		/// containerTypeName grows by the escaped name of the owning type, e.g. "TOuter" and type
		/// "TInner" give "TOuter.TInner". replacedNode is the member's own Node when parsed, or the
		/// "ReplacedNode" left by DeleteDeletedMembers when new. Changed members are regenerated:
		/// nested types recurse, other members lose their old node and are rewritten.
		/// </summary>
		private void UpdateTypeMember(CodeTypeMember member,
										CodeTypeDeclaration type,
										AggregateNode parentType,
										bool isField,
										Hashtable newTypes,
										ArrayList typeDeclarations,
										CodeNamespace space,
										string containerTypeName,
										CodeTypeDeclarationCollection types) {

			string subTypeName = ((ICodeGenerator)generator).CreateEscapedIdentifier(type.Name);
			if (containerTypeName != null)
				containerTypeName = containerTypeName + "." + subTypeName;
			else
				containerTypeName = subTypeName;

			Visibility visibility = GetMemberVisibility(member);

			ScopedNode replacedNode = null;

			Node memberNode = (Node)member.UserData["Node"];
			bool isNewMember = memberNode == null;
			if (isNewMember) {
				replacedNode = (ScopedNode)member.UserData["ReplacedNode"];
			} else {
				replacedNode = (ScopedNode)memberNode;
			}
			// next check to see if the member changed
			if (isNewMember || this.MemberChanged(member)) {
				((DelphiCodeGenerator)this.generator).FindImplicitImportsIn(member, newTypes, typeDeclarations);
				if (member is CodeTypeDeclaration) {
					// if its an embedded type, don't change its type declaration
					if (isNewMember && replacedNode != null &&
						member.UserData["FullReplacement"] == null) {
						// we need to undelete the node, since it is still needed.
						this.astUpdater.UnDeleteNode(replacedNode);
					}
					// Raising the level around the recursion indents the nested type's
					// declarations one step further.
					this.typeNestingLevel++;
					// Nested types of the owning type are passed as the list searched for forward
					// declarations.
					CodeTypeDeclarationCollection childTypeCol = new CodeTypeDeclarationCollection();
					foreach (CodeTypeMember t in type.Members) {
						if (t is CodeTypeDeclaration) {
							childTypeCol.Add((CodeTypeDeclaration)t);
						}
					}
					this.UpdateTypeDeclaration((CodeTypeDeclaration)member, replacedNode, childTypeCol, newTypes, typeDeclarations, space, containerTypeName, parentType);
					this.typeNestingLevel--;
				} else {
					// Computed before the old node is deleted, so the old body is kept when
					// statements are unchanged; new methods always get a body.
					bool replaceBody = this.MemberStatementsChanged(member);
					if (!isNewMember) {
						// We determined there was a change; thefore, delete the old node.
						this.astUpdater.DeleteNode(memberNode, false, replaceBody);
						if (member.UserData["MethodMappingNode"] != null) {
							this.astUpdater.DeleteNode((Node)member.UserData["MethodMappingNode"], true);
						}
						this.ClearLinePragmas(member);
					}
					if (member is CodeMemberField) {
						this.UpdateField((CodeMemberField)member, visibility, parentType, type, containerTypeName, replacedNode);
					} else if (member is CodeMemberProperty) {
						this.UpdateProperty((CodeMemberProperty)member, visibility, parentType, type, containerTypeName, (PropertyNode)replacedNode, replaceBody);
					} else if (member is CodeMemberMethod) {
						this.UpdateMethod((CodeMemberMethod)member, visibility, parentType, type, containerTypeName, replacedNode, replaceBody || isNewMember);
					}
				}
			} else if (!isNewMember) {
				// An unchanged member whose parsed name is Unresolved gets its declaration, and
				// any implementation, renamed to the CodeDOM name, except constructors, type
				// constructors and explicit interface implementations.
				if (((NamedNode)memberNode).name.kind == Node.Kind.Unresolved) {
					if (!(member is CodeConstructor) && !(member is CodeTypeConstructor)) {
						// unresolved node.  The Unresolved node seems to have just Name information
						// so that we can match it up with the element in the CodeDOM
						CodeMemberMethod memberMethod = member as CodeMemberMethod;
						if (memberMethod == null || memberMethod.PrivateImplementationType == null) {
							// private interfaces aren't resolved?
							this.astUpdater.UpdateNodeName((NamedNode)memberNode, member.Name);
							MethodNode mn = memberNode as MethodNode;
							if (mn != null && mn.implNode != null) {
								this.astUpdater.UpdateImplNodeName(mn.implNode, member.Name);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Like DeleteDeletedMembers for top-level types, but the replacement is chosen by exact,
		/// case-sensitive name among new types without a Node.
		/// </summary>
		private void DeleteDeletedTypes(CodeNamespace space, params IEnumerable[] currentLists) {
			ArrayList deletedNodes = DomUpdater.FindDeletedNodes(space, currentLists);
			foreach (CodeObject codeObj in deletedNodes) {
				Node memberNode = (Node)codeObj.UserData["Node"];
				// find a replacement declaration with the same name
				bool delete = true;
				foreach (CodeTypeDeclaration decl in space.Types) {
					CodeTypeDeclaration o = codeObj as CodeTypeDeclaration;
					if (o != null) {
						if (decl.Name.Equals(o.Name) && decl.UserData["Node"] == null) {
							// this type is new, so it has replaced the old
							decl.UserData["ReplacedNode"] = memberNode;
							decl.UserData["ReplacedCodeObject"] = codeObj;
							delete = false;
							break;
						}
					}
				}
				this.astUpdater.DeleteNode(memberNode, delete);
			}
		}

		/// <summary>
		/// Records the type's names in typeDeclarations, adds each base type with all its dotted
		/// prefixes, then either generates the whole type or updates an existing one. New types go
		/// to the old location, the interface section or the parent type; existing ones have
		/// forwards, attributes, modifiers, base types and members updated and their name
		/// rewritten.
		/// </summary>
		private void UpdateTypeDeclaration(CodeTypeDeclaration type,
											ScopedNode typeNode,
											CodeTypeDeclarationCollection types,
											Hashtable newTypes,
											ArrayList typeDeclarations,
											CodeNamespace space,
											string containerTypeName,
											AggregateNode parentTypeNode) {

			typeDeclarations.Add(type.Name);
			string namespaceString = space.Name;
			if (namespaceString != null) {
				string nsnt = ((ICodeGenerator)this.generator).CreateEscapedIdentifier(type.Name);
				string fullName;
				if (containerTypeName != null) {
					fullName = containerTypeName + "." + nsnt;
					typeDeclarations.Add(fullName);
				} else {
					fullName = nsnt;
				}
				fullName = fullName + "." + nsnt;
				typeDeclarations.Add(fullName);
			}

			// Example: base "A.B.TBase" adds "A.B.TBase", "A.B" and "A", each only once.
			foreach (CodeTypeReference typeRef in type.BaseTypes) {
				string typeName = typeRef.BaseType;
				while (typeName != null) {
					if (!typeDeclarations.Contains(typeName)) {
						typeDeclarations.Add(typeName);
					}
					int length = typeName.LastIndexOf('.');
					if (length > 0) {
						typeName = typeName.Remove(length, typeName.Length - length);
					} else {
						typeName = null;
					}
				}
			}

			// FullReplacement regenerates the whole type at the old node's start and nulls
			// typeNode so the new-type path runs; a ReplacedNode only supplies the insertion
			// location.
			int insertionPoint = 0;
			if (type.UserData["FullReplacement"] != null && typeNode != null) {
				// replace the whole type, including attributes and all members
				insertionPoint = typeNode.startLoc;
				typeNode = null;		// to get it added later
			} else if (type.UserData["ReplacedNode"] != null) {
				// add this declaration at this node, move previous one out of the way
				insertionPoint = ((Node)type.UserData["ReplacedNode"]).startLoc;
			}

			if (typeNode == null) {
				((DelphiCodeGenerator)this.generator).FindImplicitImportsIn(type, newTypes, typeDeclarations);
				// new type, just add it
				string typeDeclaration = this.TypeDeclarationToText(space, type, true, containerTypeName);
				Visibility visibility = GetMemberVisibility(type);
				Node.Kind typeKind = TypeDeclToNodeKind(type);
				// A location of 0 is treated as no insertion point.
				if (insertionPoint > 0) {
					this.astUpdater.ReplaceTypeMember(typeDeclaration, insertionPoint);
				} else if (containerTypeName == null) {
					this.astUpdater.InsertTypeDeclaration(typeDeclaration, InsertLocation.InterfaceSection);
				} else {
					this.astUpdater.InsertTypeMember(typeDeclaration, parentTypeNode, visibility, typeKind);
				}
				// Only classes get implementation text: top-level classes into the unit's
				// implementation, nested ones into the parent type's.
				if (type.IsClass) {
					typeDeclaration = this.TypeDeclarationToText(space, type, false, containerTypeName);
					if (containerTypeName == null) {
						this.astUpdater.InsertTypeImplementation(typeDeclaration);
					} else {
						this.astUpdater.InsertTypeMemberImpl(typeDeclaration, parentTypeNode);
					}
				}
				// if there is a class or interface the unit use file may need
				// to be modified so the new types can be found on the next compile
				if (type.IsClass || type.IsInterface) {
					this.languageFixupsRequired = true;
				}
			} else {
				AggregateNode aggNode = typeNode as AggregateNode;

				this.FindForwardsInMembers(type, types);

				this.UpdateCustomAttributes(type, 1, types, newTypes);

				// check if any of the typeDecl attributes changed.
				this.UpdateTypeAttributes(type, aggNode);

				// check if any of the type base list changed.
				this.UpdateBaseTypes(type, aggNode);

				// Members are processed only when parse data lists them, directly or through a
				// replaced object.
				if (DomUpdater.GetParsedData("Members", type) != null) {

					ArrayList newMembers = new ArrayList();
					foreach (CodeTypeMember member in type.Members) {
						// Nested type names are recorded as "Outer.Inner", plus a
						// namespace-qualified form when the namespace has a name.
						if (member is CodeTypeDeclaration) {
							string sp = type.Name + "." + member.Name;
							typeDeclarations.Add(sp);
							if (namespaceString != null) {
								typeDeclarations.Add(namespaceString + "." + sp);
							}
						}
						if (member.UserData["Node"] == null) {
							newMembers.Add(member);
						}
					}
					IEnumerable[] newLists = NodeConverter.GetChildLists(type, false);
					// Deletions run before updates so that replacement members already carry
					// ReplacedNode when UpdateTypeMember sees them.
					this.DeleteDeletedMembers(type, aggNode, newMembers, newLists);

					// Fields are updated in a pass of their own before any other member.
					foreach (CodeTypeMember member in type.Members) {
						CodeMemberField memberField = member as CodeMemberField;
						if (memberField != null) {
							this.UpdateTypeMember(member, type, aggNode, true, newTypes, typeDeclarations, space, containerTypeName, null);
						}
					}
					foreach (CodeTypeMember member in type.Members) {
						if (!(member is CodeMemberField)) {
							this.UpdateTypeMember(member, type, aggNode, false, newTypes, typeDeclarations, space, containerTypeName, types);
						}
					}
				}
				string decl = ((ICodeGenerator)this.generator).CreateEscapedIdentifier(type.Name);
				this.astUpdater.UpdateNodeName(typeNode, decl);
			}
		}

		/// <summary>
		/// An import whose parsed node text differs, case-sensitively, from its namespace has that
		/// node's text replaced.
		/// </summary>
		private void RenameRenamedUses(CodeNamespace space) {
			foreach (CD.CodeNamespaceImport import in space.Imports) {
				Node importNode = import.UserData["Node"] as Node;
				if (importNode != null && Node.NameOf(importNode) != import.Namespace) {
					this.astUpdater.ReplaceNode(importNode, import.Namespace);
				}
			}
		}

		/// <summary>
		/// Per namespace: records imports as uses when imports were parsed, renames changed
		/// imports, and, when types were parsed, deletes removed types, updates every type and
		/// prunes newTypes keys that name types declared here.
		/// </summary>
		private void UpdateNamespaces(CodeCompileUnit unit, Hashtable newTypes, ArrayList typeDeclarations) {
			foreach (CodeNamespace space in unit.Namespaces) {
				if (space.UserData["Imports"] != null) {
					foreach (CD.CodeNamespaceImport ns in space.Imports) {
						this.AddUsesToList(newTypes, ns.Namespace);
					}
				}
				this.RenameRenamedUses(space);
				if (space.UserData["Types"] != null) {
					this.DeleteDeletedTypes(space, NodeConverter.GetChildLists(space, false));
					this.typeNestingLevel = 0;
					CodeTypeDeclaration[] typeDecls = new CodeTypeDeclaration[space.Types.Count];
					// Iterating over a copy keeps the loop unaffected by any change to space.Types
					// during the updates.
					space.Types.CopyTo(typeDecls, 0);
					foreach (CodeTypeDeclaration type in typeDecls) {
						ScopedNode typeNode = type.UserData["Node"] as ScopedNode;
						this.UpdateTypeDeclaration(type, typeNode, space.Types, newTypes, typeDeclarations, space, null, null);
					}
					this.CheckNamespaceTypeConflicts(newTypes, space, typeDeclarations);
				}
			}
		}

		/// <summary>
		/// A unit with no namespaces deletes all source. Otherwise uses and declared names are
		/// gathered first, checked by VerifyImports, assembly attributes updated, and the uses list
		/// written last.
		/// </summary>
		private void UpdateAst(CodeCompileUnit unit) {
			if (unit.Namespaces.Count == 0) {
				this.astUpdater.DeleteEverything();
				return;
			}
			Hashtable newUses = NodeConverter.NewHashTable();
			ArrayList typeDeclarations = new ArrayList();
			this.UpdateNamespaces(unit, newUses, typeDeclarations);

			CodeGenUtils.VerifyImports(newUses, typeDeclarations);

			this.UpdateAssemblyAttributes(unit);

			Hashtable allOldImports = new Hashtable();
			foreach (CodeNamespace space in unit.Namespaces) {
				// A namespace declared in this unit is never written as its own uses entry.
				if (newUses[space.Name] != null) {
					// this is just a triviality, since this namespace is already in the uses list.
					newUses.Remove(space.Name);
				}
				foreach (CD.CodeNamespaceImport import in space.Imports) {
					if (import.UserData["Node"] != null) {
						// Keys are lower-cased with the invariant culture, e.g. "System.Drawing"
						// becomes "system.drawing", so they do not depend on the current culture.
						allOldImports[import.Namespace.ToLower(System.Globalization.CultureInfo.InvariantCulture)] = true;
					}
				}
			}
			// the uses clause is handled separately
			this.WriteUsesList(newUses, allOldImports);
		}
	}
}
