/*
 * Turns a parsed Delphi unit tree into a System.CodeDom graph whose contents are filled in lazily.
 * DomFromNodes builds the compile unit and one namespace, and a UnitPopulator subscribes to that
 * namespace's Populate events. Each handler unsubscribes itself, fills its collection, sets a
 * marker key in UserData and rebuilds the "children" snapshot through UpdateChildren. Type
 * declarations and methods are wired the same way, so members, parameters and statements are
 * converted only when first requested. While a body or member list is being converted, the
 * populator holds the current type, method and function flag in fields that the expression and
 * statement converters read.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Globalization;

using Elrevia.Studio.Delphi;

namespace Elrevia.Delphi.CodeDom
{
	/// <summary>
	/// Converts a parsed unit node tree into a CodeDom graph.
	/// </summary>
	internal partial class NodeConverter
	{
#region DOM conversion from node routines

		/// <summary>
		/// DomFromNodes: Returns a CodeCompileUnit from Delphi node tree.
		/// </summary>
		/// <param name="node">The root Node.</param>
		/// <returns>System.CodeDom.CodeCompileUnit.</returns>
		internal static CodeCompileUnit DomFromNodes(Node node, string[] assemblies, ICompileInformation compileInfo)
		{
			// Create the root CodeCompileUnit()
			CodeCompileUnit root = new CodeCompileUnit();

			// Make node availible through UserData member.
			root.UserData["Node"] = node;

			// Add referenced assemblies to CodeCompileUnit:
			foreach(string assembly in assemblies)
				root.ReferencedAssemblies.Add(assembly);

			// Only a UnitNode produces a namespace. Any other root yields a compile unit with
			// referenced assemblies and the node in UserData but no namespaces, and its children
			// list is empty.
			UnitNode unitNode = node as UnitNode;
			if(unitNode != null)
			{
				// Create a namespace for the unit.
				string name = Node.NameOf(unitNode.name);
				CodeNamespace codeNamespace = new CodeNamespace(name); 
				// The UnitPopulator created next is not stored here. Its constructor subscribes
				// handlers to this namespace's Populate events, and those delegates keep it
				// reachable, so imports, comments and types fill in on first access.
				// Assembly-level attributes, by contrast, are converted inside that constructor.
				codeNamespace.UserData["Node"] = unitNode;

				// Load the unit into the namespace.
				new UnitPopulator(root, codeNamespace, unitNode, compileInfo); 

				// This namespace will be represented by the single CodeNamespace
				// object we will return.
				root.Namespaces.Add(codeNamespace);
			}

			// Records the namespaces as the compile unit's "children" list. The list is a snapshot
			// ArrayList, so it has to be rebuilt through UpdateChildren whenever a collection is
			// filled later.
			UpdateChildren(root, root.Namespaces); 

			return root;
		}

		/// <summary>
		/// Flattens several collections into one ArrayList, in argument order, skipping null
		/// entries. Null slots are expected: the GetChildLists overloads size their arrays for
		/// every possible list but fill only the ones already populated. Each element is cast to
		/// CodeObject, so a collection holding other objects throws InvalidCastException.
		/// </summary>
		static internal ArrayList GetChildren(params IEnumerable[] lists)
		{
			ArrayList result = new ArrayList();
			foreach(IEnumerable list in lists)
				if(list != null)
					foreach(CodeObject co in list)
						result.Add(co);
			return result;
		}

		/// <summary>
		/// Stores the flattened snapshot under UserData["children"]. Later changes to the source
		/// collections are not reflected until this runs again.
		/// </summary>
		static internal void UpdateChildren(CodeObject obj, params IEnumerable[] lists)
		{
			obj.UserData["children"] = GetChildren(lists);
		}

		/// <summary>
		/// Dispatches on the runtime type to the overload that knows which collections the object
		/// has. Any other CodeObject has no child lists and gets an empty array.
		/// </summary>
		static internal IEnumerable[] GetChildLists(CodeObject obj, bool original){
			if(obj is CodeTypeDeclaration)
				return GetChildLists((CodeTypeDeclaration)obj, original);
			else if(obj is CodeNamespace)
				return GetChildLists((CodeNamespace)obj, original);
			else if(obj is CodeCompileUnit)
				return GetChildLists((CodeCompileUnit)obj);
			else
				return new IEnumerable[]{};
		}

		static internal IEnumerable[] GetChildLists(CodeCompileUnit unit)
		{
			return new IEnumerable[]{unit.Namespaces};
		}

		static IEnumerable GetChildList(string key, CodeObject obj, IEnumerable currentList, bool original)
		{
			original = false;
			if(original)
			{
				key += "List";
				IEnumerable retList = (IEnumerable)obj.UserData[key];
				if(retList == null)
				{
					ArrayList list = new ArrayList();
					foreach(object o in currentList)
						list.Add(o);
					obj.UserData[key] = list;
					retList = list;
				}
				return retList;
			}
			else 
				return currentList;
		}

		/// <summary>
		/// Returns only the lists whose populate handler has already run, detected by the marker
		/// keys that PopulateComments, PopulateImports and PopulateTypes set in UserData. Reading
		/// the CodeDom collections themselves raises the namespace's Populate events on first
		/// access, so the markers let this gather children without forcing population. Filled lists
		/// go to the front and unused slots stay null. Example: after only types are populated the
		/// result is {Types, null, null}.
		/// </summary>
		static internal IEnumerable[] GetChildLists(CodeNamespace space, bool original)
		{
			int i = 0;
			IEnumerable[] lists = new IEnumerable[3];

			if(space.UserData["Comments"] != null)
				lists[i++] = GetChildList("Comments", space, space.Comments, original);

			if(space.UserData["Imports"] != null)
				lists[i++] = GetChildList("Imports", space, space.Imports, original);

			if(space.UserData["Types"] != null)
				lists[i++] = GetChildList("Types", space, space.Types, original);

			return lists;
		}

		/// <summary>
		/// Same scheme for a type declaration: base types appear only after TypePopulateBaseTypes
		/// found at least one, and members only after TypePopulateMembers ran.
		/// </summary>
		static internal IEnumerable[] GetChildLists(CodeTypeDeclaration type, bool original)
		{
			int i = 0;
			IEnumerable[] lists = new IEnumerable[2];

			if(type.UserData["BaseTypes"] != null)
				lists[i++] = GetChildList("BaseTypes", type, type.BaseTypes, original);

			if(type.UserData["Members"] != null)
				lists[i++] = GetChildList("Members", type, type.Members, original);
			 
			return lists;
		}

		/// <summary>
		/// Rebuilds the children snapshot after a populate handler has set its marker.
		/// </summary>
		static internal void UpdateChildren(CodeNamespace space)
		{
			UpdateChildren(space, GetChildLists(space, true));
		}

		static internal void UpdateChildren(CodeTypeDeclaration type)
		{
			UpdateChildren(type, GetChildLists(type, true));
		}

		/// <summary>
		/// ModifiersContain: Checks if a list of modifiers contains a specific modifier.
		/// </summary>
		/// <param name="modifiers">The list of modifers.</param>
		/// <param name="modifier">The modifier to search for.</param>
		/// <returns>true if the list contains the modifier.</returns>
		internal static bool ModifiersContain(Modifier modifiers, Modifiers modifier)
		{
			// A null modifier list counts as not containing the modifier.
			return modifiers != null && modifiers.Contains(modifier);
		}

		/// <summary>
		/// NewHashTable: Creates a new case insensitive HashTable.
		/// </summary>
		/// <returns></returns>
		public static Hashtable NewHashTable()
		{
			// Keys compare with the invariant culture and ignore case, in line with Delphi's
			// case-insensitive identifiers, so TFoo and tfoo address the same entry. Used for the
			// forward-declaration and method-mapping tables.
			return new Hashtable(StringComparer.InvariantCultureIgnoreCase);
		}
#endregion

#region UnitPopulator inner class
		/// <summary>
		/// UnitPopulator: The inner class that handles populating a CodeNamespace
		/// object with the contents of a Unit. 
		/// </summary>
		internal partial class UnitPopulator: System.IDisposable
		{
#region Private members
			private ICompileInformation compileInfo;

			/// <summary>
			/// True while converting the body of a method with a return type. Exit then returns
			/// Result, and the body gets a Result declaration and a final return.
			/// </summary>
			private bool methodIsFunction;

			/// <summary>
			/// Method whose body or accessor is being converted. Inherited calls take its name and
			/// parameters, and ThisReference checks whether it is static.
			/// </summary>
			private MethodNode currentMethodNode;
			/// <summary>
			/// Type whose members are being converted; TagPropertyAccessor removes accessor methods
			/// from it. DomFromTypeNode saves and restores it, while TypePopulateMembers sets it
			/// and then clears it to null.
			/// </summary>
			private CodeTypeDeclaration currentTypeDeclaration;

			private UnitNode unitNode;
			private CodeNamespace codeNamespace;

			/// <summary>
			/// Forward-declared type names within the current type section, created on demand and
			/// cleared at both ends of PopulateTypesFromNodes.
			/// </summary>
			private Hashtable forwardDeclarations;
			/// <summary>
			/// Shared cache behind DelphiToClrTypeHash, built on first use.
			/// </summary>
			private static Hashtable delphiToClrTypeHash;
			#endregion

			#region Contructors and cleanup
			/// <summary>
			/// Subscribes the three lazy namespace handlers, then converts the unit's assembly
			/// attributes right away into the compile unit's AssemblyCustomAttributes. A
			/// ParsedAttributeInfo for each attribute is kept, in the same order, under
			/// UserData["CustomAttributes"].
			/// </summary>
			public UnitPopulator(CodeCompileUnit codeUnit, CodeNamespace codeNamespace, UnitNode unitNode, ICompileInformation compileInfo)
			{
				this.unitNode = unitNode;
				this.compileInfo = compileInfo;
				this.codeNamespace = codeNamespace;

				codeNamespace.PopulateComments += new EventHandler(PopulateComments);
				codeNamespace.PopulateImports += new EventHandler(PopulateImports);
				codeNamespace.PopulateTypes += new EventHandler(PopulateTypes);

				ArrayList parsedAttributes = new ArrayList();
				PopulateCustomAttributeCollection(codeUnit.AssemblyCustomAttributes, parsedAttributes, unitNode.assemblyAttributes);
				codeUnit.UserData["CustomAttributes"] = parsedAttributes;
			}

			~UnitPopulator()
			{
				Dispose();
			}

			/// <summary>
			/// Drops the references and unsubscribes the namespace handlers. Removing with a new
			/// EventHandler works because delegates compare equal when target and method match.
			/// Namespace handlers that had not fired yet are no longer called.
			/// </summary>
			public void Dispose()
			{
				unitNode = null;
				currentTypeDeclaration = null;
				currentMethodNode = null;
				compileInfo = null;

				if(codeNamespace != null)
				{
					codeNamespace.PopulateComments -= new EventHandler(PopulateComments);
					codeNamespace.PopulateImports -= new EventHandler(PopulateImports);
					codeNamespace.PopulateTypes -= new EventHandler(PopulateTypes);
					codeNamespace = null;
				}
			}

			#endregion

			/// <summary>
			/// Attaches a CodeLinePragma for the node's start position to statements and type
			/// members; other CodeObjects are left alone. A start offset of zero or less means no
			/// known position and skips everything.
			/// </summary>
			private void AddLinePragma(CodeObject codeObject, Node node)
			{
				if(node.startLoc <= 0)
					return;

				Elrevia.Studio.Location location = compileInfo.LocationFromOffset(node.fileMarker, node.startLoc);
				CodeLinePragma codeLinePragma = new CodeLinePragma(location.Filename, location.Line);

				if(codeObject is CodeStatement)
				{
					CodeStatement codeStatement = (CodeStatement)codeObject;
					codeStatement.LinePragma = codeLinePragma;
				}
				else if(codeObject is CodeTypeMember)
				{
					((CodeTypeMember)codeObject).LinePragma = codeLinePragma;

					// For methods this also records where a designer should place the caret or
					// breakpoint: TopPosition is the line of the implementation, and Line/Col
					// point into the body. Without a body, Line/Col fall back to the declaration
					// location computed above.
					if(codeObject is CodeMemberMethod && node is MethodNode)
					{
						MethodNode methodNode = (MethodNode)node;
						Elrevia.Studio.Location bodyLocation;

						if(methodNode.body != null && methodNode.body.statements != null)
						{
							if(methodNode.implNode != null)
							{
								bodyLocation = compileInfo.LocationFromOffset(methodNode.implNode.fileMarker, methodNode.implNode.startLoc);
								codeObject.UserData["TopPosition"] = bodyLocation.Line;
							}

							CompoundStatement statements = methodNode.body.statements;
							// When the body has statements, the position is that of the first
							// statement.
							if(statements.statementList != null)
								location = compileInfo.LocationFromOffset(statements.statementList.fileMarker, statements.statementList.startLoc);
							else
							{
								// Get the position to the left of begin or end.
								Elrevia.Studio.Location beginLocation = compileInfo.LocationFromOffset(statements.fileMarker, statements.startLoc);
								Elrevia.Studio.Location endLocation = compileInfo.LocationFromOffset(statements.fileMarker, statements.endLoc);
								if(endLocation.Line > beginLocation.Line + 1)
								{
									// Add one line to the begin position so the break point doesn't 
									// appear between two lines in the forms designer view.
									location = beginLocation;
									location.Line++;
									location.Column = 3;
								}
								else
								{
									location = endLocation;
									location.Column = 1;
								}
							}
						}
						codeObject.UserData["Line"] = location.Line;
						codeObject.UserData["Col"] = location.Column;
					}
				}
			}

			/// <summary>
			/// Builds MemberAttributes from the directive list and then from the enclosing class
			/// section. The start value is Public|Final, and only override, abstract and virtual
			/// clear Final, so only those members come out overridable.
			/// </summary>
			private void PopulateMemberAttributes(CodeTypeMember typeMember, Modifier modifiers, ClassSectionNode sectionNode)
			{
				// Everything except the access bits. It keeps the directive-derived flags when the
				// section's visibility replaces the access part.
				MemberAttributes preserveMap = ~MemberAttributes.AccessMask;

				MemberAttributes member = MemberAttributes.Public | MemberAttributes.Final;
				for(Modifier modifier = modifiers; modifier != null; modifier = modifier.next)
				{
					switch (modifier.modifier)
					{
						case Modifiers.Overload:
							member |= MemberAttributes.Overloaded;
							break;
						case Modifiers.Override:
							member |= MemberAttributes.Override;
							member &= ~MemberAttributes.Final;
							break;
						case Modifiers.Abstract:
							member |= MemberAttributes.Abstract;
							member &= ~MemberAttributes.Final;
							break;

						case Modifiers.Reintroduce:
							member |= MemberAttributes.New;
							break;
						case Modifiers.Static:
							member |= MemberAttributes.Static;
							break;
						case Modifiers.Virtual:
							member &= ~MemberAttributes.Final;
							break;
					}
				}

				if(sectionNode != null)
				{
					// Example: an override method in a private section is Public|Final before the
					// loop, Public|Override after it, and Private|Override here.
					member = DomUpdater.VisibilityToMemberAttr(sectionNode.visibility) | (member & preserveMap);

					// A class var section makes the member static. A const section replaces the
					// scope part with Const.
					switch(sectionNode.sectionType)
					{
						case SectionType.ClassVar:
							member |= MemberAttributes.Static;
							break;
						case SectionType.Const:
							member = (member & ~MemberAttributes.ScopeMask) | MemberAttributes.Const;
							break;
					}
				}
				// Class constructors always come out Static|Private, discarding directives and
				// section visibility.
				if(typeMember is CodeTypeConstructor)
					member = MemberAttributes.Static | MemberAttributes.Private;

				// The computed value is also kept in UserData["MemberAttributes"].
				typeMember.Attributes = member;
				typeMember.UserData["MemberAttributes"] = member;
			}

			/// <summary>
			/// Sets the kind flag matching the node (class, interface, record as struct, enum) and
			/// adds Abstract and Sealed from the directives. When a section is given, only the
			/// visibility bits of TypeAttributes are replaced with the section's visibility.
			/// Top-level types, which arrive with a null section, keep their default visibility.
			/// </summary>
			private void PopulateTypeAttributes(CodeTypeDeclaration typeDecl, ScopedNode node, ClassSectionNode sectionNode)
			{
				switch (node.kind)
				{	
					case Node.Kind.Class:
						typeDecl.IsClass = true;
						break;
					case Node.Kind.Interface:
						typeDecl.IsInterface = true;
						break;
					case Node.Kind.Record:
						typeDecl.IsStruct = true;
						break;
					case Node.Kind.Enum:
						typeDecl.IsEnum = true;
						break;
				}

				System.Reflection.TypeAttributes typeAttributes = typeDecl.TypeAttributes;
				for (Modifier modifier = node.directives; modifier != null; modifier = modifier.next)
				{
					switch (modifier.modifier)
					{	
						case Modifiers.Abstract:
							typeAttributes |= System.Reflection.TypeAttributes.Abstract;
							break;
						case Modifiers.Sealed:
							typeAttributes |= System.Reflection.TypeAttributes.Sealed;
							break;
					}
				}
				if(sectionNode != null)
				{
					typeAttributes &= ~(System.Reflection.TypeAttributes.VisibilityMask);
					typeAttributes |= DomUpdater.VisibilityToTypeAttr(sectionNode.visibility, true);
				}
				typeDecl.TypeAttributes = typeAttributes;
				typeDecl.UserData["TypeAttributes"] = typeDecl.TypeAttributes;
			}

			private CodeAttributeDeclaration DomFromAttributeNode(Attribute attribute)
			{
				// An attribute without a name yields null, and the caller drops it.
				if(attribute.name == null)
					return null;
				string name = Node.NameOf(attribute.name);
				CodeAttributeDeclaration codeAttribute = new CodeAttributeDeclaration(name);
				DomPopulateAttributeArguments(codeAttribute, attribute.parms);
				return codeAttribute;
			}

			/// <summary>
			/// Joins a chain of string literals combined with + into one string, so a literal split
			/// over several lines becomes a single attribute argument. Example: 'ab' + 'cd' + 'ef'
			/// gives "abcdef". Any part that is not a string literal or another + makes the whole
			/// result null, and the caller falls back to converting an ordinary expression.
			/// </summary>
			private string UnwrapLongLines(Node node)
			{
				string s = null;
				if(node.kind == Node.Kind.Literal)
				{
					object literalValue = ((Literal)node).value;
					if(literalValue is string)
						s = (string)literalValue;
				}
				else if(node.kind == Node.Kind.Add)
				{
					BinaryOp op = (BinaryOp)node;
					if(op.left.kind == Node.Kind.Add || op.left.kind == Node.Kind.Literal)
						s = UnwrapLongLines(op.left);
					if(s != null && (op.right.kind == Node.Kind.Add || op.right.kind == Node.Kind.Literal))
						s = s + UnwrapLongLines(op.right);
					else
						return null;
				}
				return s;
			}

			/// <summary>
			/// Flattens comma-separated arguments left to right. name = value and name := value
			/// become named arguments, and an error node adds nothing.
			/// </summary>
			private void DomPopulateAttributeArguments(CodeAttributeDeclaration attribute, Node args)
			{
				if(args != null)
				{
					switch(args.kind){
						case Node.Kind.Error:
							break;
						case Node.Kind.Comma:
							BinaryOp commaOp = (BinaryOp)args;
							DomPopulateAttributeArguments(attribute, commaOp.left);
							DomPopulateAttributeArguments(attribute, commaOp.right);
							break;
						case Node.Kind.EQ:
						case Node.Kind.Assign:
							BinaryOp eqOp = (BinaryOp)args;
							string argName = Node.NameOf(eqOp.left);
							attribute.Arguments.Add(new CodeAttributeArgument(argName, DomFromExprNode(eqOp.right)));
							break;
						default:
							if(args.kind == Node.Kind.Add)
							{
								string longLine = UnwrapLongLines(args);
								if(longLine != null)
								{
									attribute.Arguments.Add(new CodeAttributeArgument(new CodePrimitiveExpression(longLine)));
									break;
								}
							}
							attribute.Arguments.Add(new CodeAttributeArgument(DomFromExprNode(args)));
							break;
					}
				}
			}

			/// <summary>
			/// Walks lists, brackets (Index) and commas recursively and converts each attribute
			/// node it reaches. Each attribute is added to the CodeDom collection and, wrapped in
			/// ParsedAttributeInfo, to parsedAttributes in the same order. Other node kinds are
			/// ignored.
			/// </summary>
			private void PopulateCustomAttributeCollection(CodeAttributeDeclarationCollection attributes, ArrayList parsedAttributes, Node node)
			{
				if(node == null)
					return;
				switch(node.kind)
				{
					case Node.Kind.List:		
						foreach(Node n in (IEnumerable)node)
							PopulateCustomAttributeCollection(attributes, parsedAttributes, n);
						break;

					case Node.Kind.Index:
					case Node.Kind.Comma:
						BinaryOp op = (BinaryOp)node;
						PopulateCustomAttributeCollection(attributes, parsedAttributes, op.left);
						PopulateCustomAttributeCollection(attributes, parsedAttributes, op.right);
						break;
					
					case Node.Kind.Attribute:
						Attribute attribute = (Attribute)node;
						CodeAttributeDeclaration codeAttribute = DomFromAttributeNode(attribute);
						if(codeAttribute != null)
						{
							attributes.Add(codeAttribute);
							parsedAttributes.Add(new ParsedAttributeInfo(codeAttribute));
						}
						break;
				}
			}

			/// <summary>
			/// Both overloads store the parsed list in UserData["CustomAttributes"]; the list is
			/// empty when there are no attributes.
			/// </summary>
			protected void PopulateCustomAttributes(CodeTypeParameter typeParam, Node attributes)
			{
				ArrayList parsedAttributes = new ArrayList();
				PopulateCustomAttributeCollection(typeParam.CustomAttributes, parsedAttributes, attributes);
				typeParam.UserData["CustomAttributes"] = parsedAttributes;	
			}

			protected void PopulateCustomAttributes(CodeTypeMember typeMember, Node attributes)
			{
				ArrayList parsedAttributes = new ArrayList();
				PopulateCustomAttributeCollection(typeMember.CustomAttributes, parsedAttributes, attributes);
				typeMember.UserData["CustomAttributes"] = parsedAttributes;
			}

			/// <summary>
			/// Copies generic arguments from the node onto the reference, recursing so nested
			/// generics get their own arguments. For a dotted name only the right-most part carries
			/// arguments, so Ns.TList&lt;Integer&gt; takes Integer from its TList&lt;Integer&gt;
			/// part.
			/// </summary>
			private static void PopulateTypeArguments(CodeTypeReference typeParam, Node node)
			{
				if(node != null)
				{
					if(node.kind == Node.Kind.Dot)
					{
						PopulateTypeArguments(typeParam, ((BinaryOp)node).right);
						return;
					}

					if(node.GenericParms != null)
					{
						foreach(Node n in node.GenericParms)
						{
							CodeTypeReference typeArg = TypeReferenceFromNodes(n);
							PopulateTypeArguments(typeArg, n);
							typeParam.TypeArguments.Add(typeArg);
						}
					}
				}
			}

			private void PopulateTypeParamConstraints(CodeTypeParameter typeParam, TypeParamNode node)
			{
				// A constructor constraint sets HasConstructorConstraint; every other constraint
				// becomes a type reference.
				if(node != null && node.constraints != null && node.constraints.Count > 0)
				{
					foreach(Node constraint in node.constraints)
					{
						if(constraint.kind == Node.Kind.Ctor)
							typeParam.HasConstructorConstraint = true;
						else
						{
							CodeTypeReference constraintType = TypeReferenceFromNodes(constraint);
							typeParam.Constraints.Add(constraintType);
						}
					} 
				}
			}

			/// <summary>
			/// Each generic parameter group is a list of names sharing one constraint list. Every
			/// name in a group therefore gets the same constraints, while attributes come from each
			/// name.
			/// </summary>
			private void PopulateTypeParameters(CodeTypeParameterCollection typeParams, ScopedNode node)
			{
				if(node != null && node.GenericParms != null)
				{
					foreach(Node parameter in node.GenericParms)
					{
						foreach(TypeParameterItemNode typeParameter in (IEnumerable)parameter)
						{
							string name = Node.NameOf(typeParameter.name);

							CodeTypeParameter typeParam = new CodeTypeParameter(name);
							PopulateTypeParamConstraints(typeParam, (TypeParamNode)parameter);
							PopulateCustomAttributes(typeParam, typeParameter.attributes);
							typeParams.Add(typeParam);
						}
					}
				}
			}

			/// <summary>
			/// Flattens a comma tree into the collection left to right. Parts that do not convert
			/// are skipped, so the collection can end up shorter than the source argument list.
			/// </summary>
			private void PopulateExpressions(CodeExpressionCollection list, Node node)
			{
				if(node != null)
				{
					if(node.kind == Node.Kind.Comma)
					{
						BinaryOp parity = (BinaryOp)node;
						PopulateExpressions(list, parity.left);
						PopulateExpressions(list, parity.right);
					}
					else
					{
						CodeExpression e = DomFromExprNode(node);
						if(e != null)
							list.Add(e);
					}
				}
			}

			/// <summary>
			/// Converts the type nodes of one type section into declarations added to the given
			/// collection. Forward declarations return null and are not added. The forward table is
			/// cleared before and after, so a forward declaration only marks a full declaration
			/// that comes later in the same section.
			/// </summary>
			private void PopulateTypesFromNodes(NodeList nodes, IList collection, ClassSectionNode sectionNode)
			{
				forwardDeclarations = null;
				foreach (Node node in nodes)
				{
					switch (node.kind)
					{
						case Node.Kind.Class:
						case Node.Kind.Record:
						case Node.Kind.Interface:
						case Node.Kind.Enum:
						CodeTypeDeclaration typeDecl = DomFromTypeNode((ScopedNode)node, sectionNode);
							if(typeDecl != null)
								collection.Add(typeDecl);
							break;
					}
				}
				forwardDeclarations = null;
			}

			/// <summary>
			/// A class, interface or record without a member list is a forward declaration. Its
			/// name is remembered case-insensitively in forwardDeclarations.
			/// </summary>
			private bool IsForward(ScopedNode node)
			{
				bool isForward = false;

				if(node.kind == Node.Kind.Class || node.kind == Node.Kind.Interface || node.kind == Node.Kind.Record)
				{
					string name = Node.NameOf(node);

					isForward = ((AggregateNode)node).members == null;
					if(isForward)
					{
						if(forwardDeclarations == null)
							forwardDeclarations = NewHashTable();
						forwardDeclarations[name] = node;
					}
				}
				return isForward;
			}

			/// <summary>
			/// When the left side is another dot, the answer comes from that left chain. At the
			/// innermost dot both sides must resolve to type symbols. The result decides whether a
			/// dotted type name is emitted as written.
			/// </summary>
			private bool IsTypeRef(BinaryOp op)
			{
				bool res = true;
				if(op.left.kind == Node.Kind.Dot)
					res &= IsTypeRef((BinaryOp)op.left);
				else
					res = op.left.symbol.Kind == SymKind.SY_TYPE && op.right.symbol.Kind == SymKind.SY_TYPE;

				return res;
			}

			/// <summary>
			/// Returns null for forward declarations. Otherwise it creates the declaration and
			/// marks it ForwardDeclared when an earlier forward declaration in this section has the
			/// same name, compared case-insensitively. It then fills attributes, modifiers and
			/// generic parameters and hooks lazy member population. currentTypeDeclaration is
			/// swapped in and restored, so nested conversion sees this type.
			/// </summary>
			private CodeTypeDeclaration DomFromTypeNode(ScopedNode node, ClassSectionNode sectionNode)
			{
				if(IsForward(node))
					return null;

				CodeTypeDeclaration typeDecl = new CodeTypeDeclaration(Node.NameOf(node.name));

				CodeTypeDeclaration savedTypeDeclaration = currentTypeDeclaration;
				currentTypeDeclaration = typeDecl;

				PopulateCustomAttributes(typeDecl, node.attributes);
				AddLinePragma(typeDecl, node);
				typeDecl.UserData["Node"] = node;

				if(forwardDeclarations != null && forwardDeclarations[typeDecl.Name] != null)
					typeDecl.UserData["ForwardDeclared"] = true;

				PopulateMemberAttributes(typeDecl, node.directives, sectionNode);
				PopulateTypeAttributes(typeDecl, node, sectionNode);

				PopulateTypeParameters(typeDecl.TypeParameters, node);

				SetupTypePopulator(typeDecl);

				currentTypeDeclaration = savedTypeDeclaration;

				return typeDecl;
			}

			/// <summary>
			/// A comma list of declarators yields one field per name, all sharing the type and the
			/// initializer expression. Each field keeps the name node, the declaring node and the
			/// whole declarator in UserData. Example: A, B: Integer yields fields A and B, both
			/// Int32.
			/// </summary>
			protected void PopulateFields(CodeTypeMemberCollection collection, ScopedNode root, MemberAttributes attributes, CodeTypeReference type, Node declarators, ClassSectionNode sectionNode, Node initializer)
			{		
				switch (declarators.kind)
				{
					case Node.Kind.Comma:
					{
						BinaryOp comma = (BinaryOp)declarators;
						PopulateFields(collection, root, attributes, type, comma.left, sectionNode, initializer);
						PopulateFields(collection, root, attributes, type, comma.right, sectionNode, initializer);
						break;
					}

					default:
					{
						Node node = declarators;
					
						string name = Node.NameOf(node);
						
						CodeMemberField memberField = new CodeMemberField(type, name);
						
						AddLinePragma(memberField, declarators);
						
						if(initializer != null){
							memberField.InitExpression = DomFromExprNode(initializer);
						}
						
						PopulateCustomAttributes(memberField, root.attributes);
						PopulateMemberAttributes(memberField, root.directives, sectionNode);

						memberField.UserData["Name"] = node;
						memberField.UserData["Node"] = root;
						memberField.UserData["Decl"] = declarators;

						collection.Add(memberField);
						break;
					}
				}
			}

			/// <summary>
			/// Builds argument references for each declared parameter name in order. A bare
			/// inherited call uses them to pass the method's own parameters on.
			/// </summary>
			protected void ExpressionsFromParameters(CodeExpressionCollection list, FormalParameters formalParams)
			{
				if(formalParams != null)
					foreach(FormalParamNode fp in formalParams)
						AddExprFromParameter(list, fp.name);
			}

			private void AddExprFromParameter(CodeExpressionCollection list, Node name)
			{
				if(name.kind == Node.Kind.Comma)
				{
					BinaryOp comma = (BinaryOp)name;
					AddExprFromParameter(list, comma.left);
					AddExprFromParameter(list, comma.right);
				}
				else
					list.Add(new CodeArgumentReferenceExpression(Node.NameOf(name)));
			}

			/// <summary>
			/// Counts comma-separated dimensions; no specifier means rank 1. Example: [a, b, c]
			/// parses as ((a, b), c), giving (1 + 1) + 1 = 3.
			/// </summary>
			private static int RankOf(Node rankSpecifier)
			{
				if(rankSpecifier == null)
					return 1;

				if(rankSpecifier.kind == Node.Kind.Comma)
				{
					BinaryOp comma = (BinaryOp)rankSpecifier;
					return RankOf(comma.left) + RankOf(comma.right);
				}
				return 1;
			}

			/// <summary>
			/// Maps fully qualified built-in type names to the CLR type names used in the output,
			/// and several names share a target (Longint and Integer both give System.Int32). The
			/// table is built on first access, and its keys compare case-sensitively as in a plain
			/// Hashtable.
			/// </summary>
			private static Hashtable DelphiToClrTypeHash
			{
				get
				{
					if(delphiToClrTypeHash == null)
					{
						delphiToClrTypeHash = new Hashtable();
						delphiToClrTypeHash["Elrevia.Delphi.System.Boolean"] = "System.Boolean";
						delphiToClrTypeHash["Elrevia.Delphi.System.AnsiChar"] = "System.Char";
						delphiToClrTypeHash["Elrevia.Delphi.System.Char"] = "System.Char";
						delphiToClrTypeHash["Elrevia.Delphi.System.WideChar"] = "System.Char";
						delphiToClrTypeHash["Elrevia.Delphi.System.Shortint"] = "System.SByte";
						delphiToClrTypeHash["Elrevia.Delphi.System.Smallint"] = "System.Int16";
						delphiToClrTypeHash["Elrevia.Delphi.System.Integer"] = "System.Int32";
						delphiToClrTypeHash["Elrevia.Delphi.System.Byte"] = "System.Byte";
						delphiToClrTypeHash["Elrevia.Delphi.System.Word"] = "System.UInt16";
						delphiToClrTypeHash["Elrevia.Delphi.System.Longint"] = "System.Int32";
						delphiToClrTypeHash["Elrevia.Delphi.System.Cardinal"] = "System.UInt32";
						delphiToClrTypeHash["Elrevia.Delphi.System.LongWord"] = "System.UInt32";
						delphiToClrTypeHash["Elrevia.Delphi.System.Int64"] = "System.Int64";
						delphiToClrTypeHash["Elrevia.Delphi.System.UInt64"] = "System.UInt64";
						delphiToClrTypeHash["Elrevia.Delphi.System.NativeInt"] = "System.Int32";
						delphiToClrTypeHash["Elrevia.Delphi.System.NativeUInt"] = "System.UInt32";
						delphiToClrTypeHash["Elrevia.Delphi.System.Single"] = "System.Single";
						delphiToClrTypeHash["Elrevia.Delphi.System.Double"] = "System.Double";
						delphiToClrTypeHash["Elrevia.Delphi.System.Real"] = "System.Double";
						delphiToClrTypeHash["Elrevia.Delphi.System.Extended"] = "System.Double";
						delphiToClrTypeHash["Elrevia.Delphi.System.Comp"] = "System.Int64";
						delphiToClrTypeHash["Elrevia.Delphi.System.array"] = "System.Array";
						delphiToClrTypeHash["Elrevia.Delphi.System.ShortString"] = "System.String";
						delphiToClrTypeHash["Elrevia.Delphi.System.OpenString"] = "System.String";
						delphiToClrTypeHash["Elrevia.Delphi.System.WideString"] = "System.String";
						delphiToClrTypeHash["Elrevia.Delphi.System.string"] = "System.String";
						delphiToClrTypeHash["Elrevia.Delphi.System.AnsiString"] = "System.String";
						delphiToClrTypeHash["Elrevia.Delphi.System.ByteBool"] = "System.Boolean";
						delphiToClrTypeHash["Elrevia.Delphi.System.WordBool"] = "System.Boolean";
						delphiToClrTypeHash["Elrevia.Delphi.System.LongBool"] = "System.Boolean";
					}
					return delphiToClrTypeHash;
				}
			}

			/// <summary>
			/// Makes a reference from a type name and copies the node's generic arguments, if it
			/// has any.
			/// </summary>
			private static CodeTypeReference TypeReferenceFromString(string name, Node node)
			{
				CodeTypeReference typeParam = new CodeTypeReference(name);
				if(node != null && node.GenericParms != null)
					PopulateTypeArguments(typeParam, node);
				
				return typeParam;
			}

			/// <summary>
			/// Counts how deeply arrays of arrays nest and uses that count as the rank of a
			/// reference to the innermost non-array element type. Example: array of array of
			/// Integer gives Int32 with rank 2. A named array type keeps its name under EmitType,
			/// and null input gives null.
			/// </summary>
			private static CodeTypeReference TypeReferenceFromArrayType(ArrayType at)
			{
				if(at != null)
				{
					int rank = 1;
					SymType elementType =at.ElementType;
					while(elementType is ArrayType)
					{
						rank++;
						elementType = ((ArrayType)elementType).ElementType;
					}

					CodeTypeReference codyArray = new CodeTypeReference(TypeReferenceFromType(elementType), rank);
					if(at.Name != null && at.Name != "")
						codyArray.UserData["EmitType"] = at.Name;

					return codyArray;
				}
				return null;
			}

			/// <summary>
			/// A node without a usable semantic type (none, error or void) is referenced by its
			/// written name, with System.Object for an empty name. Otherwise the semantic type
			/// decides.
			/// </summary>
			private static CodeTypeReference TypeReferenceFromType(Node node)
			{
				SymType symType = node.type;
				if(symType == null || symType == SymType.ErrorType || symType == SymType.VoidType)
				{
					string name = Node.NameOf(node);
					if(name == "")
						name = "System.Object";
					CodeTypeReference codyRef = new CodeTypeReference(name);
					
					// Add generic parameters.
					PopulateTypeArguments(codyRef, node);
					return codyRef;
				}
				return TypeReferenceFromType(symType, node);
			}

			private static CodeTypeReference TypeReferenceFromType(SymType type)
			{
				return TypeReferenceFromType(type, null);
			}

			/// <summary>
			/// Resolution order: arrays first, then the built-in mapping table, then an unresolved
			/// node whose written name matches the type's simple name case-insensitively, which
			/// keeps the short name. Last comes the full name after unit-name shortening. When
			/// shortening changes the name, the original full name is kept under EmitType.
			/// </summary>
			private static CodeTypeReference TypeReferenceFromType(SymType type, Node typeNode)
			{
				if(type.Form == TypeForm.TF_ARRAY)
					return TypeReferenceFromArrayType((ArrayType)type);

				string fullTypeName = type.FullName;
				if(DelphiToClrTypeHash.Contains(fullTypeName))
					return TypeReferenceFromString((string)DelphiToClrTypeHash[fullTypeName],
						typeNode);

				if(typeNode is Unresolved)
				{
					if(String.Compare(((Unresolved)typeNode).name, type.Name, true, CultureInfo.InvariantCulture) == 0 
						||(typeNode.GenericParms != null && String.Compare(typeNode.type.Name, type.Name, true, CultureInfo.InvariantCulture) == 0))
						return TypeReferenceFromString(type.Name, typeNode);
				}

				string typeName = FixupDelphiUnitNames(fullTypeName);
				CodeTypeReference typeParam = TypeReferenceFromString(typeName, typeNode);

				if(fullTypeName != typeName)
					typeParam.UserData["EmitType"] = fullTypeName;
				return typeParam;
			}

			/// <summary>
			/// Drops the last namespace segment, taken as the unit name, when the shortened name
			/// loads as a CLR type that carries an attribute whose type is named
			/// TUnitNameAttribute. Example: A.B.Unit1.TFoo is tried as A.B.TFoo. Names with fewer
			/// than two dots, failed loads and types without that attribute come back unchanged.
			/// Type.GetType is called so that it ignores case and returns null instead of throwing.
			/// </summary>
			private static string FixupDelphiUnitNames(string typeName)
			{
				string scopedName = typeName;
				
				// Find the dot separating the namespace and the type.
				int temp = scopedName.LastIndexOf('.');
				if(temp < 0) // Just return the namespace-less type.
					return typeName;
				scopedName = scopedName.Remove(temp, scopedName.Length - temp);

				// Extract the type name without its namespace.
				string shortName = typeName.Substring(temp + 1, typeName.Length - (temp + 1));
				
				// Find the last segment of the namespace, it should contain the unit name.
				temp = scopedName.LastIndexOf('.');
				if(temp < 0)
					return typeName;
					
				scopedName = scopedName.Remove(temp, scopedName.Length - temp);
				
				// Create the check string.
				string tryScopedName = scopedName + "." +  shortName;

				// Try to load a type with the resulting namespace and type name.
				Type typeTest = Type.GetType(tryScopedName, false, true);
				
				// See if the type was loaded and check for the TUnitName attribute.
				object[] attrs;
				Type unitNameAttribType;
				if(typeTest != null && ((attrs = typeTest.GetCustomAttributes(false)) != null))
					// Look for the unit name attribute.
					foreach(object attr in attrs)
						if((unitNameAttribType = attr.GetType()).Name == "TUnitNameAttribute")
						{
							//Found it! Return the new type name.
							return tryScopedName;
						}
				
				// The new attribute was not found, so return the original type name.
				return typeName;
			}

			/// <summary>
			/// Maps a type syntax node to a CodeTypeReference. Indexed types become arrays with
			/// RankOf dimensions, a dereference uses the name of its left side, and a type without
			/// a symbol becomes System.Object. Anything unrecognized, including a TypeType without
			/// a declaration, falls back to TypeReferenceFromType. Null input yields null.
			/// </summary>
			private static CodeTypeReference TypeReferenceFromNodes(Node node)
			{
				if(node == null)
					return null;
                
				switch(node.kind){
					case Node.Kind.TypeType:
						TypeTypeNode tt = (TypeTypeNode)node;
						if(tt.typeDecl != null)
							return TypeReferenceFromNodes(tt.typeDecl);
						break;
                    
					case Node.Kind.Index:
						BinaryOp indexOp = (BinaryOp)node;
						return new CodeTypeReference(TypeReferenceFromNodes(indexOp.left), RankOf(indexOp.right));
                    
					case Node.Kind.Deref:
						BinaryOp derefOp = (BinaryOp)node;
						return TypeReferenceFromString(Node.NameOf(derefOp.left), derefOp.left);
                    
					case Node.Kind.Type:
						TypeRef tp = (TypeRef)node;
						if(tp.type != null)
							return TypeReferenceFromType(tp.type);
						return TypeReferenceFromString("System.Object", null);
                    
					case Node.Kind.TypeParam:
						if(node is TypeParameterItemNode)
							return TypeReferenceFromType((node as TypeParameterItemNode).name);
						break;
                    
					case Node.Kind.Array:
						return TypeReferenceFromArrayType(node.type as ArrayType);
				}

				// Unrecognized; just try to process as a name.
				return TypeReferenceFromType(node);
			}

			/// <summary>
			/// Converts each formal parameter group. Names grouped by commas share one type
			/// reference object and one modifier.
			/// </summary>
			internal static void PopulateParameters(CodeParameterDeclarationExpressionCollection codeParameters, FormalParameters formalParams)
			{
				if(formalParams != null){
					foreach(FormalParamNode p in formalParams){
						CodeTypeReference typeRef = TypeReferenceFromNodes(p.typeName);
						AddParameter(codeParameters, p.name, p.modifier, typeRef);
					}
				}
			}

			/// <summary>
			/// Plain and const parameters become In, var becomes Ref and out becomes Out; any other
			/// modifier leaves the default direction.
			/// </summary>
			private static void AddParameter(CodeParameterDeclarationExpressionCollection codeParameters, Node name, ParamModifier modifier, CodeTypeReference typeRef)
			{
				if(name.kind == Node.Kind.Comma)
				{
					BinaryOp commaOp = (BinaryOp)name;
					AddParameter(codeParameters, commaOp.left, modifier, typeRef);
					AddParameter(codeParameters, commaOp.right, modifier, typeRef);
				}
				else
				{
					CodeParameterDeclarationExpression codeParam = new CodeParameterDeclarationExpression(typeRef, Node.NameOf(name));
					switch(modifier)
					{
						case ParamModifier.None:
						case ParamModifier.Const:
							codeParam.Direction = FieldDirection.In;
							break;
						case ParamModifier.Var:
							codeParam.Direction = FieldDirection.Ref;
							break;
						case ParamModifier.Out:
							codeParam.Direction = FieldDirection.Out;
							break;
					}
					codeParameters.Add(codeParam);
				}
			}

			/// <summary>
			/// Removes the first method member whose name equals the accessor name exactly, with
			/// case-sensitive comparison, so an accessor whose body was copied into a property does
			/// not also appear as a separate method. It acts only while a type's members are being
			/// populated.
			/// </summary>
			private void TagPropertyAccessor(string methodName, string propertyName)
			{
				if(currentTypeDeclaration != null)
				{
					foreach(CodeTypeMember typeMember in currentTypeDeclaration.Members)
						if(typeMember.Name.Equals(methodName) && typeMember is CodeMemberMethod)
						{
							currentTypeDeclaration.Members.Remove(typeMember);
							break;
						}
				}
			}

			/// <summary>
			/// If the accessor resolves to a method, that method's body is converted into the
			/// property's statements and its name is recorded under GetMethodName or SetMethodName.
			/// Otherwise the accessor is a field: a getter returns it, a setter assigns value to
			/// it, and its name goes under GetFieldName or SetFieldName.
			/// </summary>
			private void AddPropertyAccessor(CodeMemberProperty memberProperty, CodeStatementCollection statements, Node ident, UnitPopulator.AccessorType type, ScopedNode accessNode, string userDataTagPrefix)
			{
				string fieldName = Node.NameOf(ident);

				if(accessNode != null && accessNode.kind == Node.Kind.Method)
				{
					MethodNode methodNode = (MethodNode)accessNode;
					// Set so that inherited calls and Self references inside the copied body
					// resolve against the accessor method.
					currentMethodNode = methodNode;
					PopulateStatements(statements, methodNode);
					string methodName = Node.NameOf(methodNode);
					TagPropertyAccessor(methodName, memberProperty.Name);
					memberProperty.UserData[userDataTagPrefix + "MethodName"] = methodName;
				}
				else
				{
					CodeStatement statement;
					if(type == UnitPopulator.AccessorType.Set)
					{
						statement = new CodeAssignStatement(
							new CodeFieldReferenceExpression(null, fieldName),
							new CodeVariableReferenceExpression("value"));
					}
					else
					{
						statement = new CodeMethodReturnStatement(new CodeVariableReferenceExpression(fieldName));
					}
					memberProperty.UserData[userDataTagPrefix + "FieldName"] = fieldName;
					statements.Add(statement);
				}
			}

			/// <summary>
			/// HasGet and HasSet follow the read and write specifiers. The accessor symbols are
			/// looked up among the owning type's nodes, and each accessor's statements are snapshot
			/// into UserData right after conversion. Array-property index parameters become the
			/// property's parameters.
			/// </summary>
			protected CodeMemberProperty DomFromPropertyNode(AggregateNode typeDecl, PropertyNode node, ClassSectionNode sectionNode)
			{
				// Create the code member method node.
				CodeMemberProperty memberProperty = new CodeMemberProperty();

				AddLinePragma(memberProperty, node);

				memberProperty.Name = Node.NameOf(node.name);

				memberProperty.HasGet = node.specifiers.readIdent != null;
				memberProperty.HasSet = node.specifiers.writeIdent != null;

				if(memberProperty.HasGet)
				{
					AddPropertyAccessor(memberProperty, memberProperty.GetStatements, node.specifiers.readIdent, 
						UnitPopulator.AccessorType.Get, ASTUpdater.FindNodeFromSymbol(typeDecl, node.readSymbol), "Get");
					memberProperty.UserData["GetStatements"] = GetChildren(memberProperty.GetStatements);
				}
				if(memberProperty.HasSet){
					AddPropertyAccessor(memberProperty, memberProperty.SetStatements, node.specifiers.writeIdent,
						UnitPopulator.AccessorType.Set, ASTUpdater.FindNodeFromSymbol(typeDecl, node.writeSymbol), "Set");
					memberProperty.UserData["SetStatements"] = GetChildren(memberProperty.SetStatements);
				}

				PopulateParameters(memberProperty.Parameters, node.arrayParameters);				
				memberProperty.Type = TypeReferenceFromNodes(node.typeName);

				PopulateCustomAttributes(memberProperty, node.attributes);
				PopulateMemberAttributes(memberProperty, node.directives, sectionNode);

				memberProperty.UserData["Node"] = node;
				return memberProperty;
			}

			/// <summary>
			/// Local declarations come first, then the statements of the begin-end block. A method
			/// without a body adds nothing.
			/// </summary>
			private void PopulateStatements(CodeStatementCollection statements, MethodNode methNode)
			{
				Block block = methNode.body;
				if(block != null)
				{
					PopulateDeclarations(statements, block.declSections);
					if(block.statements != null)
						PopulateNestedStatements(statements, block.statements.statementList);
				}
			}

			/// <summary>
			/// Only var sections become statements; other declaration sections are skipped.
			/// </summary>
			private void PopulateDeclarations(CodeStatementCollection statements, NodeList declSections)
			{
				if(declSections != null)
				{
					foreach(Node section in declSections)
					{
						if(section.kind == Node.Kind.VarSection)
						{
							foreach(VarNode vn in ((SectionNode)section).nodes)
							{
								AddLocalDeclarations(statements, TypeReferenceFromNodes(vn.varType), vn.name, vn.initializer);
							}
						}
					}
				}
			}

			/// <summary>
			/// Splits a comma list of names into one declaration each. The shared initializer goes
			/// only to the right-most name, so for names a, b with an initializer only b gets it. A
			/// name written as name = value uses its own value instead.
			/// </summary>
			private void AddLocalDeclarations(CodeStatementCollection statements, CodeTypeReference type, Node locals, Node initializer)
			{
				if(locals.kind == Node.Kind.Comma)
				{
					BinaryOp comma = (BinaryOp)locals;
					AddLocalDeclarations(statements, type, comma.left, null);
					AddLocalDeclarations(statements, type, comma.right, initializer);
				}
				else
				{

					Node name = locals;
					Node initExpr = null;

					if(locals.kind == Node.Kind.EQ)
					{
						BinaryOp assign = (BinaryOp)locals;
						name = assign.left;
						initExpr = assign.right;
					}
					else
						initExpr = initializer;
            
					string declName = Node.NameOf(name);
            
					CodeVariableDeclarationStatement varDeclStmt = new CodeVariableDeclarationStatement(type, declName);            
					AddLinePragma(varDeclStmt, name);
					if(initExpr != null)
						varDeclStmt.InitExpression = DomFromExprNode(initExpr);
					varDeclStmt.UserData["Name"] = name;
					varDeclStmt.UserData["Node"] = locals;
					statements.Add(varDeclStmt);
				}
			}

			/// <summary>
			/// Converts a linked statement list. In the leading run of the block, an assignment of
			/// a new object to a local that has a declaration is folded into that declaration's
			/// initializer and the separate assignment is removed; for example, a local L plus L :=
			/// TList.Create becomes one declaration with an initializer. The run continues through
			/// declarations and field assignments of new objects and ends at the first other
			/// statement.
			/// </summary>
			private void PopulateNestedStatements(CodeStatementCollection statements, Statement nodes)
			{
				bool isInitial = true;
				for(Statement n = nodes; n != null; n = n.next)
				{
					CodeStatement codeStatement = AddStatement(statements, n);
					if(isInitial)
					{
						CodeAssignStatement assignment = codeStatement as CodeAssignStatement;
						if(assignment != null){
							if(assignment.Left is CodeVariableReferenceExpression && assignment.Right is CodeObjectCreateExpression)
							{
								CodeVariableReferenceExpression left = 
									(CodeVariableReferenceExpression)assignment.Left;
								// Scans the collection from the start. Reaching a statement that
								// is not a declaration ends the leading run, and this includes the
								// assignment just added when no declaration matched.
								for(int i = 0; i < statements.Count; i++)
								{
									CodeVariableDeclarationStatement variableDeclaration = statements[i] as CodeVariableDeclarationStatement;
									if(variableDeclaration != null)
									{
										if(variableDeclaration.Name == left.VariableName)
										{
											statements.Remove(codeStatement);
											variableDeclaration.InitExpression = assignment.Right;
										}
									}
									else
									{
										isInitial = false;
										break;
									}
								}
							}
							else if(!(assignment.Left is CodeFieldReferenceExpression && 
								assignment.Right is CodeObjectCreateExpression))
								isInitial = false;
						}
						else if(!(codeStatement is CodeVariableDeclarationStatement))
							isInitial = false;
					}
				}
			}

			/// <summary>
			/// The NodeList form converts each node in order without the folding step.
			/// </summary>
			private void PopulateNestedStatements(CodeStatementCollection statements, NodeList nodes)
			{
				for(int i = 0; i < nodes.Count; i++)
				{
					AddStatement(statements, nodes[i]);
				}
			}

			/// <summary>
			/// Converts a call. For obj.Method(args) the left side becomes the target, and a call
			/// through a constructor name becomes an object or array creation with the arguments. A
			/// call flagged as TypeOf with a single type argument becomes typeof. Everything else
			/// becomes a method invoke with flattened arguments and is then checked for TypeOf by
			/// name.
			/// </summary>
			private CodeExpression MethodFromNode(BinaryOp op)
			{
				Node methodNode = op.left;
				CodeExpression targetObj = null;
				if(methodNode.kind == Node.Kind.Dot)
				{
					BinaryOp callerOp = (BinaryOp)methodNode;
					targetObj = DomFromExprNode(callerOp.left);
					methodNode = callerOp.right;
					if(methodNode.kind == Node.Kind.Unresolved && methodNode.symbol != null && methodNode.symbol.Kind == SymKind.SY_CONSTRUCTOR)
						return CreateExpressionFromNode(callerOp.left, op.right);
				}

				if(op.type is ProcedureType && ((ProcedureType)op.type).ContainsFlag(ProcFlags.PF_TYPEOF))
				{
					CodeExpressionCollection list = new CodeExpressionCollection();
					PopulateExpressions(list, op.right);
					if(list.Count == 1 && (list[0] is CodeTypeReferenceExpression))
						return new CodeTypeOfExpression(((CodeTypeReferenceExpression)list[0]).Type);
				}

				CodeMethodReferenceExpression methodReference = new CodeMethodReferenceExpression();
				methodReference.MethodName = Node.NameOf(methodNode);
				methodReference.TargetObject = targetObj;
                
				CodeMethodInvokeExpression codeCallExp = new CodeMethodInvokeExpression();
				codeCallExp.Method = methodReference;
				PopulateExpressions(codeCallExp.Parameters, op.right);

				return CheckForTypeOf(codeCallExp);
			}

			/// <summary>
			/// An array-typed target creates an array whose initializers are the arguments.
			/// Anything else creates an object with them as constructor arguments.
			/// </summary>
			private CodeExpression CreateExpressionFromNode(Node typeNode, Node paramNode)
			{
				if(typeNode != null && typeNode.symbol != null && typeNode.symbol.SymType is ArrayType)
				{
					ArrayType arrayType = (ArrayType)typeNode.symbol.SymType;
					CodeArrayCreateExpression codeCTor = new CodeArrayCreateExpression();
					codeCTor.CreateType = TypeReferenceFromType(arrayType.ElementType);
					if(paramNode != null)
						PopulateExpressions(codeCTor.Initializers, paramNode);

					return codeCTor;
				}

				CodeObjectCreateExpression ctor = new CodeObjectCreateExpression();
				ctor.CreateType = TypeReferenceFromNodes(typeNode);
				if(paramNode != null)
					PopulateExpressions(ctor.Parameters, paramNode);

				return ctor;
			}

			/// <summary>
			/// The Result variable reference is tagged with IsResultReference in UserData.
			/// </summary>
			private CodeVariableReferenceExpression GenResultReference()
			{
				CodeVariableReferenceExpression e = new CodeVariableReferenceExpression("Result");
				e.UserData["IsResultReference"] = true;
				return e;
			}

			/// <summary>
			/// A call named TypeOf, in any case, with no target and exactly one type argument
			/// becomes a typeof expression. Otherwise the invoke is returned unchanged.
			/// </summary>
			private CodeExpression CheckForTypeOf(CodeMethodInvokeExpression invoke)
			{
				if(invoke.Method.TargetObject == null
					&& String.Compare(invoke.Method.MethodName, "TypeOf", true) == 0 
					&& invoke.Parameters.Count == 1)
				{
					CodeTypeReferenceExpression typeExpr = invoke.Parameters[0] as CodeTypeReferenceExpression;
					if(typeExpr != null)
						return new CodeTypeOfExpression(typeExpr.Type);
				}
				return invoke;
			}
			
			private void AddCodeSnippetStatement(CodeStatementCollection statements, Node node)
			{
			}

			private CodeStatement AddStatement(CodeStatementCollection statements, Node node)
			{
				CodeStatement result = null;

				switch (node.kind)
				{
					case Node.Kind.Labeled:
					{
						Labeled labeled = (Labeled)node;
						CodeLabeledStatement codeLabeled = new CodeLabeledStatement();

						AddLinePragma(codeLabeled, node);
						codeLabeled.Label = Node.NameOf(labeled.label);
						// A label with no statement produces nothing.
						if(labeled.statement != null)
						{
							codeLabeled.Statement = DomStatementFromNode(labeled.statement);
							result = codeLabeled;
						}
						break;
					}

					// An expression used as a statement; any enclosing parentheses are peeled off
					// first.
					case Node.Kind.Drop:
					{
						Node cur = ((Drop)node).expression;
						while (cur.kind == Node.Kind.Paren)
						{
							cur = ((BinaryOp)cur).left;
							if (cur == null)
								break;
						}
						switch (cur.kind)
						{
						case Node.Kind.Deref:
							break;
							
						// A parenthesized assignment is handled as an assignment statement.
						case Node.Kind.Assign:
							return AddStatement(statements, cur);
						case Node.Kind.Inherited:
						{
							// inherited becomes base.<current method>(...). Explicit call
							// arguments are used when given, and a bare inherited passes the
							// current method's own parameters. Outside a method nothing is
							// produced.
							if(currentMethodNode != null)
							{
								BinaryOp inherited = (BinaryOp)cur;
							
								CodeMethodReferenceExpression methodReference = new CodeMethodReferenceExpression();
								methodReference.MethodName = Node.NameOf(currentMethodNode.name);
								methodReference.TargetObject = new CodeBaseReferenceExpression();
							
								CodeMethodInvokeExpression codyCall = new CodeMethodInvokeExpression();
								codyCall.Method = methodReference;

								if(inherited.right != null)
				                {
									if(inherited.right.kind == Node.Kind.Call)
										PopulateExpressions(codyCall.Parameters, ((BinaryOp)inherited.right).right);
								}
								else
									ExpressionsFromParameters(codyCall.Parameters, currentMethodNode.parms);

								result = new CodeExpressionStatement(codyCall);
							}
							break;
						}
						
						case Node.Kind.Unresolved:
						case Node.Kind.Dot:
						{
							CodeExpression expr = DomFromExprNode(cur);
							if(expr != null)
								result = new CodeExpressionStatement(expr);
							break;
						}
							
						case Node.Kind.Call:
						{
							BinaryOp callNode = (BinaryOp)cur;
							// Include and Exclude calls on an event become attach and remove
							// statements. Example: Include(Button.OnClick, Handler) attaches a
							// delegate for Handler to the OnClick event of Button. The delegate
							// type is the event node's semantic type, or System.EventHandler when
							// that is unknown. If the event name or handler cannot be found, the
							// call falls through to ordinary conversion below.
							if(callNode.type != null && callNode.type.Symbol != null && callNode.type.Symbol.Kind == SymKind.SY_STANDARDPROC)
							{
								ProcedureType type = (ProcedureType)callNode.type;
								if(type.ContainsFlag(ProcFlags.PF_INCLUDE) || type.ContainsFlag(ProcFlags.PF_EXCLUDE))
								{
									if(callNode.right != null && callNode.right.kind == Node.Kind.Comma)
									{
										BinaryOp children = (BinaryOp)callNode.right;
										
										CodeExpression targetObject = DomFromExprNode(children.left);
										string eventName = null;
										// The event expression's source node supplies the delegate
										// type used below.
										Node namedNode = (Node)targetObject.UserData["Node"];
										
										SymType expectedType;
										if(namedNode != null){
											expectedType = namedNode.type;
										}
										else{
											expectedType = null;
										}

										if(targetObject is CodePropertyReferenceExpression)
										{
											CodePropertyReferenceExpression e = (CodePropertyReferenceExpression)targetObject;
											eventName = e.PropertyName;
											targetObject = e.TargetObject;
										}
										else if(targetObject is CodeMethodReferenceExpression)
										{
											CodeMethodReferenceExpression r = (CodeMethodReferenceExpression)targetObject;
											eventName = r.MethodName;
											targetObject = r.TargetObject;
										}

										CodeMethodReferenceExpression handlerRef = DomFromExprNode(children.right) as CodeMethodReferenceExpression;

										if(eventName != null && handlerRef != null)
										{
											string typeName;
											if(expectedType == null)
												typeName = "System.EventHandler";
											else
												typeName = expectedType.FullName;

											CodeDelegateCreateExpression delegateExpr = new CodeDelegateCreateExpression(
												TypeReferenceFromString(typeName, null),
												handlerRef.TargetObject, handlerRef.MethodName);
											
											if(type.ContainsFlag(ProcFlags.PF_INCLUDE))
												result = new CodeAttachEventStatement(targetObject, eventName, delegateExpr);
											else // PF_EXCLUDE
												result = new CodeRemoveEventStatement(targetObject, eventName, delegateExpr);
											break;
										}
									}
								}
								// Exit becomes a return, and inside a function it returns Result.
								if(type.ContainsFlag(ProcFlags.PF_EXIT))
								{
									CodeMethodReturnStatement retStmt = new CodeMethodReturnStatement();
									if(methodIsFunction)
										retStmt.Expression = GenResultReference();
									result = retStmt;
									break;
								}
							}

						CodeExpression expr = DomFromExprNode(cur);
							if(expr != null)
							{
								// An expression statement parsed as a cast, such as TFoo(x), is
								// converted again as a call from its original node.
								if(expr is CodeCastExpression)
								{
									BinaryOp castNode = (BinaryOp)expr.UserData["Node"];
									expr = MethodFromNode(castNode);
								}

								// A bare method reference in statement position is a parameterless
								// call, so it is wrapped in an invoke.
								if(expr is CodeMethodReferenceExpression)
								{
									CodeMethodReferenceExpression methodReference =
										(CodeMethodReferenceExpression)expr;

									CodeMethodInvokeExpression codeCallExp = new CodeMethodInvokeExpression();
									codeCallExp.Method = methodReference;
									expr = CheckForTypeOf(codeCallExp);
								}
								else if(expr is CodeMethodInvokeExpression)
								{
									CodeMethodInvokeExpression invokeExpr = (CodeMethodInvokeExpression)expr;
									CodeMethodReferenceExpression methodReference = invokeExpr.Method;

									expr = CheckForTypeOf(invokeExpr);
								}
							
								if(expr != null)
									result = new CodeExpressionStatement(expr);
							}
							break;
						}
					}
					break;
				}
					
	
				// An assignment is dropped if either side fails to convert.
				case Node.Kind.Assign:
				{
					BinaryOp binaryOp = (BinaryOp)node;
					CodeAssignStatement assignExpr = new CodeAssignStatement(DomFromExprNode(binaryOp.left), 
						DomFromExprNode(binaryOp.right));
					if(assignExpr.Left != null && assignExpr.Right != null)
						result = assignExpr;
					break;
				}
				
				case Node.Kind.Goto:
				{
					Goto gotoNode = (Goto)node;
					result = new CodeGotoStatement(Node.NameOf(gotoNode.label));
					break;
				}
				
				case Node.Kind.Raise:
				{
					// A bare raise yields a throw without an expression.
					Raise raiseNode = (Raise)node;
					CodeThrowExceptionStatement throwExpr = new CodeThrowExceptionStatement();
					if(raiseNode.expression != null)
						throwExpr.ToThrow = DomFromExprNode(raiseNode.expression);
					result = throwExpr;
					break;
				}
				case Node.Kind.Compound:
				{
					CompoundStatement c = (CompoundStatement)node;
					PopulateNestedStatements(statements, c.statementList);
					break;
				}
				
				// If the condition cannot be converted, the whole if statement is dropped.
				// Otherwise the branches go into the true and false collections.
				case Node.Kind.If:
				{
					If sifNode = (If)node;
					CodeConditionStatement codeIf = new CodeConditionStatement();
					CodeStatement tempStatement;
					codeIf.Condition = DomFromExprNode(sifNode.expression);
					if(codeIf.Condition != null)
					{
						if(sifNode.thenPart != null)
						{
							tempStatement = AddStatement(codeIf.TrueStatements, sifNode.thenPart);
						}
						if(sifNode.elsePart != null)
						{
							tempStatement = AddStatement(codeIf.FalseStatements, sifNode.elsePart);
						}
						result = codeIf;
					}
					break;
				}
				
				case Node.Kind.Case:
				{
					AddCodeSnippetStatement(statements, node);
					break;
				}
				case Node.Kind.Repeat:
				{
					AddCodeSnippetStatement(statements, node);
					break;
				}

				// A while loop becomes an iteration statement with empty snippet init and
				// increment statements. It is dropped if the condition does not convert.
				case Node.Kind.While:
				{
					While whileNode =(While)node;
					CodeIterationStatement codeWhile = new CodeIterationStatement();
					codeWhile.TestExpression = DomFromExprNode(whileNode.expression);
					if(codeWhile.TestExpression != null)
					{
						codeWhile.InitStatement = new CodeSnippetStatement();
						codeWhile.IncrementStatement = new CodeSnippetStatement();
						if(whileNode.statement != null)
							AddStatement(codeWhile.Statements, whileNode.statement);
						result = codeWhile;
					}
					break;
				}
				// Counting loops: to tests <= and steps by +1, downto tests >= and steps by -1.
				// Example: for I := 1 to 10 gives init I = 1, test I <= 10 and step I = I + 1.
				// for-in loops and loops missing the variable, start or end produce nothing.
				case Node.Kind.For:
				{
					For forNode = (For)node;
					if(forNode.forKind != For.ForKind.In)
					{
						CodeIterationStatement codeFor = new CodeIterationStatement();
						if(forNode.forSymbol != null && forNode.initializer != null && forNode.terminator != null)
						{
							codeFor.InitStatement = new CodeAssignStatement(DomFromExprNode(forNode.forSymbol)
								,DomFromExprNode(forNode.initializer));
							CodeExpression iterator = DomFromExprNode(forNode.forSymbol);
							CodeExpression termInitializer = DomFromExprNode(forNode.terminator);
							if(iterator != null && termInitializer != null)
							{
								CodeBinaryOperatorType testOp;
								CodeBinaryOperatorType incOp;
								if( forNode.forKind == For.ForKind.To)
								{
									testOp = CodeBinaryOperatorType.LessThanOrEqual;
									incOp = CodeBinaryOperatorType.Add;
								}
								else
								{
									testOp = CodeBinaryOperatorType.GreaterThanOrEqual;
									incOp = CodeBinaryOperatorType.Subtract;
								}
								codeFor.TestExpression = new CodeBinaryOperatorExpression(iterator, testOp, termInitializer);
								CodeBinaryOperatorExpression iterInc = new CodeBinaryOperatorExpression(iterator, incOp, new CodePrimitiveExpression(1));
								codeFor.IncrementStatement = new CodeAssignStatement(iterator, iterInc);
								if(forNode.statement != null)
									AddStatement(codeFor.Statements, forNode.statement);
								result = codeFor;
							}
						}
					}
					break;
				}
				// On clauses become typed catch clauses with optional local names, and a plain
				// except block becomes one catch-all clause. Only the first except entry is
				// checked to choose between the two. Finally statements are converted into
				// FinallyStatements.
				case Node.Kind.Try:
				{
					Try tryNode = (Try)node;
					CodeTryCatchFinallyStatement codeTry = new CodeTryCatchFinallyStatement();
					if(tryNode.statements != null)
						PopulateNestedStatements(codeTry.TryStatements, tryNode.statements);
					if(tryNode.exceptClause != null && tryNode.exceptClause.Count > 0)
					{
						Node n = tryNode.exceptClause[0];
						if(n.kind == Node.Kind.On)
						{
							for(int i = 0; i < tryNode.exceptClause.Count; i++)
							{
								OnStatement e = (OnStatement)tryNode.exceptClause[i];
								CodeCatchClause clause = new CodeCatchClause();
								Node typeNode = e.declaration.typeName;
								Node nameNode = e.declaration.name;
								clause.CatchExceptionType = TypeReferenceFromNodes(typeNode);
								if(nameNode != null)
									clause.LocalName = Node.NameOf(nameNode);
								PopulateNestedStatements(clause.Statements, e.statement);
								codeTry.CatchClauses.Add(clause);
							}
						}
						else
						{
							CodeCatchClause clause = new CodeCatchClause();
							PopulateNestedStatements(clause.Statements, tryNode.exceptClause);
							codeTry.CatchClauses.Add(clause);
						}
					}
							
					PopulateNestedStatements(codeTry.FinallyStatements, tryNode.finallyStatements);
					result = codeTry;
					break;
				}
				case Node.Kind.AsmCompound:
				{
					// Leave asm bodies out of the conversion.
					break;
				}
				case Node.Kind.EmptyStatement:
					break;

				case Node.Kind.CaseSelector:
					break;
				case Node.Kind.Do:
					break;
				case Node.Kind.Exit:
					break;
				case Node.Kind.On:
					break;
				case Node.Kind.With:
					break;
			}

			// Only statements actually produced are tagged and appended.
			if(result != null)
			{
				AddLinePragma(result, node);
				result.UserData["Node"] = node;
				statements.Add(result);
			}

			return result;
		}

		/// <summary>
		/// Returns the single statement a node produces, or null when it produces none or several,
		/// as a compound statement with more than one entry does.
		/// </summary>
		private CodeStatement DomStatementFromNode(Node node)
		{
			CodeStatementCollection list = new CodeStatementCollection();
			AddStatement(list, node);
			if(list.Count != 1)
				return null;
			return list[0];
		}

		/// <summary>
		/// Yields this inside an instance method. Inside a static method or outside any method it
		/// yields null, which leaves member references unqualified.
		/// </summary>
		private CodeExpression ThisReference()
		{
			// Helper method to determine whether 'this' should be added to any methods being added to a class.
			if(currentMethodNode != null)
			{
				if (!(currentMethodNode.directives != null && currentMethodNode.directives.Contains(Modifiers.Static)))
					return new CodeThisReferenceExpression();
			}
			return null;
		}
		
		/// <summary>
		/// Div and / both map to Divide, = and &lt;&gt; map to identity comparison, and and/or map
		/// to bitwise operators. Unlisted kinds return Add; the only caller passes listed kinds.
		/// </summary>
		private CodeBinaryOperatorType GetOperatorKind(Node node)
		{
			switch(node.kind){
				case Node.Kind.Add:
					return CodeBinaryOperatorType.Add;
				case Node.Kind.Subtract:
					return CodeBinaryOperatorType.Subtract;
				case Node.Kind.Multiply:
					return CodeBinaryOperatorType.Multiply;
				case Node.Kind.Divide:
					return CodeBinaryOperatorType.Divide;
				case Node.Kind.Div:
					return CodeBinaryOperatorType.Divide;
				case Node.Kind.Mod:
					return CodeBinaryOperatorType.Modulus;
				case Node.Kind.GT:
					return CodeBinaryOperatorType.GreaterThan;
				case Node.Kind.LT:
					return CodeBinaryOperatorType.LessThan;
				case Node.Kind.LE:
					return CodeBinaryOperatorType.LessThanOrEqual;
				case Node.Kind.GE:
					return CodeBinaryOperatorType.GreaterThanOrEqual;
				case Node.Kind.EQ:
					return CodeBinaryOperatorType.IdentityEquality;
				case Node.Kind.NE:
					return CodeBinaryOperatorType.IdentityInequality;
				case Node.Kind.And:
					return CodeBinaryOperatorType.BitwiseAnd;
				case Node.Kind.Or:
					return CodeBinaryOperatorType.BitwiseOr;
			}
			return CodeBinaryOperatorType.Add;
		}

			/// <summary>
			/// Converts an expression node and returns null for constructs it does not handle;
			/// callers then drop the enclosing statement or argument. Every non-null result keeps
			/// its source node under UserData["Node"], which the cast and event handling in
			/// AddStatement read back.
			/// </summary>
			private CodeExpression DomFromExprNode(Node node)
			{
				if(node == null)
					return null;
				
				CodeExpression result = null;
				
				switch (node.kind)
				{
					case Node.Kind.Paren:
						{
							BinaryOp paren = (BinaryOp)node;
							return DomFromExprNode(paren.left);
						}

					case Node.Kind.Unresolved:
						{
							Unresolved unresolved = (Unresolved)node;
							string name = unresolved.name;
							Symbol symbol = unresolved.symbol;
							
							// Unresolved names are classified by their resolved symbol, and a name
							// without a symbol or with an unlisted kind gives null. The System
							// True and False constants become boolean literals, and a variable
							// named exactly Result is tagged as the function result.
							if(symbol != null)
							{
								switch (symbol.Kind)
								{
									case SymKind.SY_TYPE:
										result = new CodeTypeReferenceExpression(TypeReferenceFromNodes(unresolved));
										break;
                                        
									case SymKind.SY_CONST:
										if(symbol.FullName == "Elrevia.Delphi.System.False")
											result = new CodePrimitiveExpression(false);
                                        else if(symbol.FullName == "Elrevia.Delphi.System.True")
											result = new CodePrimitiveExpression(true);
										else 
											result = new CodeVariableReferenceExpression(name);
										break;
                                        
									case SymKind.SY_VAR:
									case SymKind.SY_RESPTR:
									case SymKind.SY_ONVAR:
									case SymKind.SY_THREADVAR:
										result = new CodeVariableReferenceExpression(name);
										if(name=="Result")
										{
											result.UserData["IsResultReference"]=true;
										}
										break;
										
									case SymKind.SY_FIELD:
										result = new CodeFieldReferenceExpression(ThisReference(), name);
										break;
                                        
									case SymKind.SY_PAR:
									case SymKind.SY_VARPAR:
									case SymKind.SY_CONSTPAR:
									case SymKind.SY_OUTPAR:
										result = new CodeArgumentReferenceExpression(name);
										break;
                                        
									case SymKind.SY_PROPERTY:
										{
											result = new CodePropertyReferenceExpression(ThisReference(), name);
											break;
										}
									case SymKind.SY_CONSTRUCTOR:
									case SymKind.SY_DESTRUCTOR:
										{
											result = new CodeMethodReferenceExpression(ThisReference(), name);
											break;
										}
									case SymKind.SY_SELF:
										result = new CodeThisReferenceExpression();
										break;
                                        
									case SymKind.SY_PROC:
									case SymKind.SY_FORWPROC:
									case SymKind.SY_EXTERNALPROC:
									case SymKind.SY_STANDARDPROC:
									case SymKind.SY_METHOD:
									{
										ProcedureType procType = symbol.SymType as ProcedureType;
										if(procType != null && procType.ContainsFlag(ProcFlags.PF_TYPEOF))
											result = new CodeTypeOfExpression();
										else
											result = new CodeMethodReferenceExpression(null, name);
										break;
									}
								}
							}
							break;
						}
					case Node.Kind.Literal:
						{
							Literal literal = (Literal)node;
							object val = literal.value;
							// Integer literals held as ulong are narrowed to int, and 0 is used if
							// that conversion throws.
							if(val is ulong)
							{
								try{
									val = (int)(ulong)val;
								}
								catch{
									val = 0;
								}
							}
							result = new CodePrimitiveExpression(val);
							break;
						}
					
					case Node.Kind.Self:
						result = new CodeThisReferenceExpression();
						break;

					case Node.Kind.Inherited:
						result = new CodeBaseReferenceExpression();
						break;

					// A type node without a symbol becomes a reference to Object.
					case Node.Kind.Type:
						TypeRef tr = (TypeRef)node;

						if(tr.type != null)
							result = new CodeTypeReferenceExpression(TypeReferenceFromType(tr.type));
						else
							result = new CodeTypeReferenceExpression("Object");
						break;

					case Node.Kind.TypeType:
						TypeTypeNode typeType = (TypeTypeNode)node;
						result = new CodeTypeReferenceExpression(TypeReferenceFromNodes(typeType.typeDecl));
						break;

					case Node.Kind.BasicType:
						BasicTypeNode basicType = (BasicTypeNode)node;
						result = new CodeTypeReferenceExpression(TypeReferenceFromNodes(basicType.typeDecl));
						break;

					case Node.Kind.ClassOf:
						return null;
					case Node.Kind.AddressOf:
						return null;
					case Node.Kind.PositiveOf:
						BinaryOp positiveOp = (BinaryOp)node;
						result = DomFromExprNode(positiveOp.right);
						break;
					// Negation folds only a literal operand, negating it in its own numeric type.
					// A non-literal or non-numeric operand yields null.
					case Node.Kind.NegativeOf:
						BinaryOp negativeOp = (BinaryOp)node;
						if(negativeOp.left != null && negativeOp.left.kind == Node.Kind.Literal)
						{
							Literal neg = (Literal)negativeOp.left;
							object obj = neg.value;
							if(obj is int)
								obj = -(int)obj;
							else if(obj is ulong)
							{
								try{
									obj = -(int)(ulong)obj;
								}
								catch{
									obj = 0;
								}
							}
							else if(obj is double)
								obj = -(double)obj;
							else if(obj is float)
								obj = -(float)obj;
							else if(obj is decimal)
								obj = -(decimal)obj;
							else return null;
							result = new CodePrimitiveExpression(obj);
						}
						else return null;
						break;
					case Node.Kind.Deref:
						return null;
					case Node.Kind.Not:
						return null;
					// A cast T(x) and x as T both become CodeCastExpression; the type is on the
					// left for a cast and on the right for as.
					case Node.Kind.Cast:
						BinaryOp castOp = (BinaryOp)node;
						CodeCastExpression codeCast = new CodeCastExpression();
						codeCast.TargetType = TypeReferenceFromNodes(castOp.left);
						codeCast.Expression = DomFromExprNode(castOp.right);
						if(codeCast.Expression != null)
							result = codeCast;
						break;

					case Node.Kind.As:
						BinaryOp asOp = (BinaryOp)node;
						CodeCastExpression codeAs = new CodeCastExpression();
						codeAs.TargetType = TypeReferenceFromNodes(asOp.right);
						codeAs.Expression = DomFromExprNode(asOp.left);
						if(codeAs.Expression != null)
							result = codeAs;
						break;
				
					case Node.Kind.Call:
						result = MethodFromNode((BinaryOp)node);
						break;
				
					case Node.Kind.Add:
					case Node.Kind.Subtract:
					case Node.Kind.Multiply:
					case Node.Kind.Divide:
					case Node.Kind.Div:
					case Node.Kind.Mod:
					case Node.Kind.GT:
					case Node.Kind.LT:
					case Node.Kind.LE:
					case Node.Kind.GE:
					case Node.Kind.EQ:
					case Node.Kind.NE:
					case Node.Kind.And:
					case Node.Kind.Or:
						// Both operands must convert, otherwise the binary expression is null.
						BinaryOp binaryOp = (BinaryOp)node;
						CodeBinaryOperatorExpression codeBinaryOp = new CodeBinaryOperatorExpression();
						codeBinaryOp.Left = DomFromExprNode(binaryOp.left);
						codeBinaryOp.Operator = GetOperatorKind(node);
						codeBinaryOp.Right = DomFromExprNode(binaryOp.right);
						if(codeBinaryOp.Left != null && codeBinaryOp.Right != null)
							result = codeBinaryOp;
						break;

					case Node.Kind.Shl:
					case Node.Kind.Shr:
					case Node.Kind.Is:
					case Node.Kind.In:
						return null;
					case Node.Kind.Assign:
						return null;
					case Node.Kind.Dot:
						// A dotted member reference: the symbol kind of the right side decides
						// between a field, property or method reference on the converted left
						// side. A constructor creates the left-side type with no arguments. A type
						// name is emitted as written when IsTypeRef holds for the chain, otherwise
						// by the symbol's full type name.
						BinaryOp dotOp = (BinaryOp)node;
						CodeExpression targetObj = DomFromExprNode(dotOp.left);
						// The member side of a dot must be an unresolved name node. Without a
						// symbol it gives no expression.
						Unresolved memberName = (Unresolved)dotOp.right;
						if(memberName.symbol == null)
							break;
						switch (memberName.symbol.Kind)
						{
							case SymKind.SY_VAR:
							case SymKind.SY_CONST:
							case SymKind.SY_FIELD:
								result = new CodeFieldReferenceExpression(targetObj, memberName.name);
								break;
                            
							case SymKind.SY_PROPERTY:
								result = new CodePropertyReferenceExpression(targetObj, memberName.name);
								break;
                            
							case SymKind.SY_METHOD:
							case SymKind.SY_DESTRUCTOR:
								result = new CodeMethodReferenceExpression(targetObj, memberName.name);
								break;
                            
							case SymKind.SY_CONSTRUCTOR:
								result = CreateExpressionFromNode(dotOp.left, null);
								break;
                            
							case SymKind.SY_PROC:
							case SymKind.SY_FORWPROC:
							case SymKind.SY_EXTERNALPROC:
							case SymKind.SY_STANDARDPROC:
								result = new CodeMethodReferenceExpression(targetObj, memberName.name);
								break;
                            
							case SymKind.SY_TYPE:
								if(IsTypeRef(dotOp))
									result = new CodeTypeReferenceExpression(Node.NameOf(dotOp));
								else
									result = new CodeTypeReferenceExpression(memberName.symbol.SymType.FullName);
								break;
						}
						break;
					// The indexer needs a target; indices that fail to convert are skipped.
					case Node.Kind.Index:
						BinaryOp indexOp = (BinaryOp)node;
						CodeIndexerExpression codeIdx = new CodeIndexerExpression();
						codeIdx.TargetObject = DomFromExprNode(indexOp.left);
						PopulateExpressions(codeIdx.Indices, indexOp.right);
						if(codeIdx.TargetObject != null)
							result = codeIdx;
						break;
					// A set or array literal becomes an array creation. The element type comes
					// from the semantic type of the right operand of the top-level comma, or is
					// System.Object when that operand has no type or the literal is empty.
					case Node.Kind.SetOrArray:
						SetOrArrayNode setOrArray = (SetOrArrayNode)node;
						CodeArrayCreateExpression codeArray = new CodeArrayCreateExpression();
						if(setOrArray.elements != null)
						{
							Node enumType = setOrArray.elements;
							if(enumType.kind == Node.Kind.Comma)
								enumType = ((BinaryOp)enumType).right;
							
							string typeName = null;
							CodeExpression enumTest = DomFromExprNode(enumType);
							if(enumType.type != null)
							{
								typeName = enumType.type.FullName;
								codeArray.CreateType = TypeReferenceFromString(typeName, enumType);
							}
							else
								codeArray.CreateType = TypeReferenceFromString("System.Object", null);

							PopulateExpressions(codeArray.Initializers, setOrArray.elements);
						}	
						else
							codeArray.CreateType = TypeReferenceFromString("System.Object", null);
						result = codeArray;
						break;
				}

				if(result != null)
					result.UserData["Node"] = node;

				return result;
			}

			/// <summary>
			/// Each namespace handler unsubscribes itself, so it runs at most once, then sets its
			/// marker key and rebuilds the children snapshot. For comments only the marker is set;
			/// nothing is read from the unit.
			/// </summary>
			private void PopulateComments(object obj, EventArgs args)
			{
				CodeNamespace space = (CodeNamespace)obj;
				space.PopulateComments -= new EventHandler(PopulateComments);

				space.UserData["Comments"] = "Comments";
				NodeConverter.UpdateChildren(space);
			}

			/// <summary>
			/// Each unit name in the uses clause becomes an import that keeps its node.
			/// </summary>
			private void AddUses(CodeNamespaceImportCollection collection, UsesNode usesNode)
			{
				if(usesNode == null)
					return;
				foreach(Node uses in usesNode)
				{
					string name = Node.NameOf(uses);
					CodeNamespaceImport import = new CodeNamespaceImport(name);
					import.UserData["Node"] = uses;
					collection.Add(import);
				}
			} 

			/// <summary>
			/// Imports come only from the interface section's uses clause.
			/// </summary>
			private void PopulateImports(object obj, EventArgs args)
			{
				CodeNamespace space = (CodeNamespace)obj;
				space.PopulateImports -= new EventHandler(PopulateImports);
				
				AddUses(space.Imports, unitNode.interfaceSection.usesClause);

				space.UserData["Imports"] = "Imports";
				NodeConverter.UpdateChildren(space);
			}

			private void PopulateTypes(object obj, EventArgs args)
			{
				CodeNamespace space = (CodeNamespace)obj;
				space.PopulateTypes -= new EventHandler(PopulateTypes);

				PopuplateTypesFromUnit(space);

				space.UserData["Types"] = "Types";
				NodeConverter.UpdateChildren(space);
			}

			/// <summary>
			/// Only the type sections of the interface section become namespace types, converted
			/// with no enclosing class section.
			/// </summary>
			private void PopuplateTypesFromUnit(CodeNamespace codeNamespace)
			{
				foreach(Node node in unitNode.interfaceSection.section)
						if(node.kind == Node.Kind.TypeSection)
							PopulateTypesFromNodes(((SectionNode)node).nodes, codeNamespace.Types, null);
			}

			/// <summary>
			/// Members are filled lazily on first access. Base types for classes and interfaces are
			/// filled at once by calling the handler directly, and records and enums get no base
			/// types.
			/// </summary>
			private void SetupTypePopulator(CodeTypeDeclaration typeDeclaration)
			{
				typeDeclaration.PopulateMembers += new EventHandler(TypePopulateMembers);
				if(typeDeclaration.IsClass || typeDeclaration.IsInterface)
					TypePopulateBaseTypes(typeDeclaration, EventArgs.Empty);
			}

			/// <summary>
			/// Flattens commas and parentheses in the ancestor list, so each listed class or
			/// interface becomes one base type.
			/// </summary>
			private void AddBaseTypes(CodeTypeDeclaration typeDeclaration, Node node)
			{
				if(node != null)
				{
					if(node.kind == Node.Kind.Comma || node.kind == Node.Kind.Paren)
					{
						BinaryOp comma = (BinaryOp)node;
						AddBaseTypes(typeDeclaration, comma.left);
						AddBaseTypes(typeDeclaration, comma.right);
					}
					else
						typeDeclaration.BaseTypes.Add(TypeReferenceFromNodes(node));
				}
			}

			/// <summary>
			/// The BaseTypes marker is set only when at least one base type was found, so otherwise
			/// GetChildLists leaves the list out.
			/// </summary>
			private void TypePopulateBaseTypes(object obj, EventArgs args)
			{
				CodeTypeDeclaration typeDeclaration = (CodeTypeDeclaration)obj;

				Node node = typeDeclaration.UserData["Node"] as Node;

				typeDeclaration.PopulateBaseTypes -= new EventHandler(TypePopulateBaseTypes);

				switch(node.kind)
				{
					case Node.Kind.Class:
					case Node.Kind.Interface:
						AddBaseTypes(typeDeclaration, ((AggregateNode)node).typeList);
						break;
				}

				if(typeDeclaration.BaseTypes.Count > 0)
				{
					typeDeclaration.UserData["BaseTypes"] = "BaseTypes";
					NodeConverter.UpdateChildren(typeDeclaration);
				}
			}

			/// <summary>
			/// Runs when the Members collection is first read. It sets currentTypeDeclaration so
			/// accessor methods can be removed while members are built, then clears it to null
			/// rather than restoring a previous value.
			/// </summary>
			private void TypePopulateMembers(object obj, EventArgs args)
			{
				currentTypeDeclaration = (CodeTypeDeclaration)obj;
				currentTypeDeclaration.PopulateMembers -= new EventHandler(TypePopulateMembers);
				Node node = currentTypeDeclaration.UserData["Node"] as Node;

				if(node.kind == Node.Kind.Enum)
					PopulateEnumMembers(currentTypeDeclaration, node as EnumNode);
				else
					PopulateMembers(currentTypeDeclaration.Members, node as AggregateNode);

				currentTypeDeclaration.UserData["Members"] = "Members";
				NodeConverter.UpdateChildren(currentTypeDeclaration);

				currentTypeDeclaration = null;
			}

			/// <summary>
			/// Converts a method declaration. Return type, attributes, modifiers and generic
			/// parameters are filled now; parameters and statements come later through the handlers
			/// that SetMethodPopulator attaches.
			/// </summary>
			private CodeMemberMethod DomFromMethodNode(MethodNode node, ClassSectionNode sectionNode)
			{
				// Create the code member method node.
				CodeMemberMethod codeMemberMethod = new CodeMemberMethod();
				codeMemberMethod.Name = Node.NameOf(node.name);

				if(node.returnType != null)
				{
					codeMemberMethod.ReturnType = TypeReferenceFromNodes(node.returnType.returnType);
				}
				
				AddLinePragma(codeMemberMethod, node);
				PopulateCustomAttributes(codeMemberMethod, node.attributes);
				PopulateMemberAttributes(codeMemberMethod, node.directives, sectionNode);
				PopulateTypeParameters(codeMemberMethod.TypeParameters, node);

				codeMemberMethod.UserData["Node"] = node;
                
				SetMethodPopulator(codeMemberMethod);
                
				return codeMemberMethod;
			}

			/// <summary>
			/// Static or class constructors become CodeTypeConstructor, which
			/// PopulateMemberAttributes forces to Static|Private. All others become instance
			/// constructors.
			/// </summary>
			private CodeTypeMember DomFromCtorNode(CtorNode node, ClassSectionNode sectionNode)
			{
				CodeMemberMethod ctor;
				if(NodeConverter.ModifiersContain(node.directives, Modifiers.Static) 
					|| NodeConverter.ModifiersContain(node.directives, Modifiers.Class))
				{
					ctor = new CodeTypeConstructor();
				}
				else
				{
					ctor = new CodeConstructor();
				}

				if(ctor != null)
				{
					PopulateCustomAttributes(ctor, node.attributes);
					PopulateMemberAttributes(ctor, node.directives, sectionNode);
					PopulateTypeParameters(ctor.TypeParameters, node);
					ctor.UserData["Node"] = node;
					SetMethodPopulator(ctor);
				}
					
				return ctor;
			}

			/// <summary>
			/// Class and record members come grouped in visibility sections, and each section is
			/// passed along so its members take that visibility. Interface members have no sections
			/// and keep the Public default. Other kinds add nothing.
			/// </summary>
			private void PopulateMembers(CodeTypeMemberCollection collection, AggregateNode typeDecl)
			{
				NodeList nodeMembers = typeDecl.members;
				if(nodeMembers == null)
					return;
				switch (typeDecl.kind)
				{
					case Node.Kind.Class:
					case Node.Kind.Record:
						foreach(ClassSectionNode section in nodeMembers)
							PopulateMembers(collection, typeDecl, section, (NodeList)section);
						break;
					case Node.Kind.Interface:
						PopulateMembers(collection, typeDecl, null, nodeMembers);
						break;
				}
			}

			/// <summary>
			/// Converts one section's members in order. Nested type sections, consts and fields add
			/// to the collection directly, while properties, methods and constructors return a
			/// member that is added at the end of the loop body. Methods marked as property
			/// accessors are skipped. A method carrying a mapped name is not converted itself: it
			/// is recorded under that mapped name, and after the loop
			/// InitializePrivateImplementationTypes attaches it to the matching method.
			/// </summary>
			private void PopulateMembers(CodeTypeMemberCollection collection, AggregateNode typeDecl, ClassSectionNode sectionNode, NodeList children)
			{
				Hashtable methodMappingNodes = null;
				
				foreach (Node node in children)
				{
					CodeTypeMember member = null;
					switch (node.kind)
					{
						case Node.Kind.TypeSection:
							SectionNode typeSection = (SectionNode)node;
							PopulateTypesFromNodes(typeSection.nodes, collection, sectionNode);
							break;
						case Node.Kind.Const:
							ConstNode constNode = (ConstNode)node;
							PopulateFields(collection, constNode, MemberAttributes.Const, TypeReferenceFromNodes(constNode.typeName), constNode.name, sectionNode, constNode.value);
							break;
						case Node.Kind.Field:
							FieldNode fieldNode = (FieldNode)node;
							PopulateFields(collection, fieldNode, 0, TypeReferenceFromNodes(fieldNode.typeName), fieldNode.name, sectionNode, fieldNode.initializer);
							break;

						case Node.Kind.Property:
							member = DomFromPropertyNode(typeDecl, (PropertyNode)node, sectionNode);
							break;
						case Node.Kind.Method:
							MethodNode methodNode = (MethodNode)node;
							if(!methodNode.propertyAccessor)
								if(methodNode.mappedMethodName != null)
								{
									string mappedMethodName = Node.NameOf(methodNode.mappedMethodName);
							
										if(methodMappingNodes == null)
											methodMappingNodes = NewHashTable();
									
										methodMappingNodes[mappedMethodName] = methodNode;
								}
								else
									member = DomFromMethodNode(methodNode, sectionNode);
							break;
						case Node.Kind.Ctor:
							MethodNode ctorNode = (MethodNode)node;
							member = DomFromCtorNode((CtorNode)node, sectionNode);
							break;
					}
					if(member != null)
						collection.Add(member);
				}
				if(methodMappingNodes != null)
					InitializePrivateImplementationTypes(collection, methodMappingNodes);
			}
			
			/// <summary>
			/// Only plain identifiers become enum fields, typed int and without explicit values;
			/// other child nodes are skipped.
			/// </summary>
			private void PopulateEnumMembers(CodeTypeDeclaration enumTypeDecl, EnumNode enumNode)
			{
				foreach(Node child in enumNode.enums)
				{
					if(child.kind == Node.Kind.Unresolved)
					{
						string name = Node.NameOf(child);
						CodeMemberField memberField = new CodeMemberField(typeof(int), name);
						enumTypeDecl.Members.Add(memberField);
					}
				}
			}

			/// <summary>
			/// For every method whose name is a key in the mapping table (compared
			/// case-insensitively), the left part of the mapping node's dotted name becomes the
			/// private implementation type, and the mapping node is kept under MethodMappingNode.
			/// If the method name starts with that type name, the prefix and the character after it
			/// are cut. Example: implementation type IFoo and method IFoo.Bar give the name Bar.
			/// Each key is used once, and the scan stops when the table is empty.
			/// </summary>
			private void InitializePrivateImplementationTypes(CodeTypeMemberCollection members, Hashtable methodMappingNodes)
			{
				foreach(CodeTypeMember typeMember in members)
				{
					if(typeMember is CodeMemberMethod && methodMappingNodes[typeMember.Name] != null)
					{
						CodeMemberMethod codeMethod = (CodeMemberMethod)typeMember;
						string methodName = codeMethod.Name;
						MethodNode mapMethodNode = (MethodNode)methodMappingNodes[methodName];
						string implementationTypeName = Node.NameOf(((BinaryOp)mapMethodNode.name).left);
                        
						methodMappingNodes.Remove(codeMethod.Name);
                        
						codeMethod.PrivateImplementationType = TypeReferenceFromString(implementationTypeName, null);
						if(methodName.StartsWith(implementationTypeName))
							codeMethod.Name = methodName.Remove(0, implementationTypeName.Length + 1);
                        
						codeMethod.UserData["MethodMappingNode"] = mapMethodNode;
					}
		
					if(methodMappingNodes.Count < 1)
						break;
				}
			}
			
			/// <summary>
			/// Parameters, statements and implementation types are filled only when those
			/// collections are first read.
			/// </summary>
			private void SetMethodPopulator(CodeMemberMethod method)
			{
				method.PopulateImplementationTypes += new EventHandler(MethodPopulateImplementationTypes);
				method.PopulateParameters += new EventHandler(MethodPopulateParameters);
				method.PopulateStatements += new EventHandler(MethodPopulateStatements);
			}

			private void MethodPopulateImplementationTypes(object obj, EventArgs args)
			{
				CodeMemberMethod method = (CodeMemberMethod)obj;
				method.PopulateImplementationTypes -= new EventHandler(MethodPopulateImplementationTypes);
				method.UserData["ImplemenatationTypes"] = "ImplemenatationTypes";
			}

			/// <summary>
			/// Parameters are converted from the method node saved in UserData["Node"], and the
			/// marker key records that this happened.
			/// </summary>
			private void MethodPopulateParameters(object obj, EventArgs args)
			{
				CodeMemberMethod member = (CodeMemberMethod)obj;
				member.PopulateParameters -= new EventHandler(MethodPopulateParameters);

				MethodNode node = (MethodNode)member.UserData["Node"];
				AggregateNode aggregate = (AggregateNode)member.UserData["TypeNode"];

				PopulateParameters(member.Parameters, node.parms);

				member.UserData["Parameters"] = "Parameters";
			}

			/// <summary>
			/// In a function, the body is framed by a Result declaration tagged IsResultDecl and a
			/// final return of Result, so Delphi's implicit result variable becomes a local.
			/// currentMethodNode and methodIsFunction stay set during the body so that inherited,
			/// Exit and this references resolve. Afterwards the statement snapshot is stored.
			/// </summary>
			private void MethodPopulateStatements(object obj, EventArgs args)
			{
				CodeMemberMethod member = (CodeMemberMethod)obj;
				member.PopulateStatements -= new EventHandler(MethodPopulateStatements);

				currentMethodNode = (MethodNode)member.UserData["Node"];
				methodIsFunction = (currentMethodNode.returnType != null && currentMethodNode.returnType.type != null);
				
				if(methodIsFunction)
				{
					CodeStatement resultDecl = new CodeVariableDeclarationStatement(TypeReferenceFromNodes(currentMethodNode.returnType), "Result");
					resultDecl.UserData["IsResultDecl"] = true;
					member.Statements.Add(resultDecl);
				}

				PopulateStatements(member.Statements, currentMethodNode);
				
				if(methodIsFunction)
				{
					CodeStatement returnStatement = 
						new CodeMethodReturnStatement(GenResultReference());
					member.Statements.Add(returnStatement);
				}

				member.UserData["Statements"] = GetChildren(member.Statements);
				currentMethodNode = null;
			}
		}
		#endregion
	}
}
