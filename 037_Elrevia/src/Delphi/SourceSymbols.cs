using System;
using System.Collections;

namespace Elrevia.Delphi
{
	/// <summary>
	/// The parser's symbols of a source unit: what the refactorings, the symbol managers and the
	/// code insight read from a parsed tree (Node.symbol, Node.type, Symbol.Data). Declare gives
	/// each declaration its symbol in the scope it stands in (the unit's SourceUnitType, a class's
	/// ObjectType, a routine's ProcedureType with its parameters and locals), the declaration's
	/// name node as its Data, and the names of its type and ancestor their symbols; the units named
	/// in uses clauses are used by the unit (SourceUnitType.UseUnit), so their interfaces are
	/// searched after its own declarations. Resolve then gives every other name of the unit the
	/// symbol it names in its scope, and a member after '.' the symbol of the left side's type.
	/// A name the project's units don't declare (the compiled units', System's) stays unresolved:
	/// those are the native compiler's; a type written with such a name stands for itself.
	/// </summary>
	internal static class SourceSymbols
	{
		/// <summary>Declarations only: after a unit's interface is read.</summary>
		internal static void Declare(CompiledNode unit)
		{
			if (unit == null || unit.Unit == null)
				return;
			UnitNode u = unit as UnitNode;
			if (u != null)
			{
				if (u.interfaceSection != null)
				{
					UseUnits(unit, u.interfaceSection.usesClause, true);
					DeclareList(u.interfaceSection.section, unit.Unit, true);
				}
				if (u.implementationSection != null)
				{
					UseUnits(unit, u.implementationSection.usesClause, false);
					DeclareList(u.implementationSection.section, unit.Unit, false);
				}
			}
			ProgramBlock block = unit is ProgramNode ? ((ProgramNode)unit).block : unit is LibraryNode ? ((LibraryNode)unit).block : null;
			if (block != null)
			{
				UseUnits(unit, block.uses, true);
				if (block.block != null)
					DeclareList(block.block.declSections, unit.Unit, false);
			}
		}

		/// <summary>Declarations, then every name of the unit: after the whole unit is read.</summary>
		internal static void Resolve(CompiledNode unit)
		{
			Declare(unit);
			if (unit != null && unit.Unit != null)
				Refer(unit, unit.Unit);
		}

		static void UseUnits(CompiledNode unit, UsesNode uses, bool inInterface)
		{
			if (uses == null)
				return;
			foreach (Node name in uses)
			{
				Unit used = name.type as Unit;
				if (used != null && name.symbol == null)
					name.symbol = unit.Unit.UseUnit(used, Node.NameOf(name), inInterface);
			}
		}

		static void DeclareList(NodeList list, AggregateType scope, bool interfaced)
		{
			if (list == null)
				return;
			foreach (Node node in list)
			{
				SectionNode section = node as SectionNode;
				if (section != null)
				{
					foreach (Node decl in section.nodes)
						DeclareItem(decl, section.kind, scope, interfaced, SymbolVisibility.SV_PUBLIC);
				}
				else if (node is MethodNode)
					DeclareRoutine((MethodNode)node, scope, interfaced, SymbolVisibility.SV_PUBLIC);
			}
		}

		static void DeclareItem(Node decl, Node.Kind section, AggregateType scope, bool interfaced, SymbolVisibility visibility)
		{
			if (decl is MethodNode)
			{
				DeclareRoutine((MethodNode)decl, scope, interfaced, visibility);
				return;
			}
			NamedNode named = decl as NamedNode;
			if (named == null)
			{
				// a label section's names
				if (section == Node.Kind.LabelSection)
					foreach (Node name in Names(decl))
						New(name, SymKind.SY_LABEL, scope, interfaced, visibility);
				return;
			}
			if (section == Node.Kind.TypeSection || named is AggregateNode || named is EnumNode || named is BasicTypeNode || named is TypeTypeNode)
			{
				DeclareType((ScopedNode)named, scope, interfaced, visibility);
				return;
			}
			SymKind kind;
			Node typeName = null;
			if (named is FieldNode)
			{
				kind = SymKind.SY_FIELD;
				typeName = ((FieldNode)named).typeName;
			}
			else if (named is PropertyNode)
			{
				kind = SymKind.SY_PROPERTY;
				typeName = ((PropertyNode)named).typeName;
			}
			else if (named is ConstNode)
			{
				kind = SymKind.SY_CONST;
				typeName = ((ConstNode)named).typeName;
			}
			else if (named is ResourceStringNode)
				kind = SymKind.SY_RESSTRING;
			else if (named is VariableNode)
			{
				kind = named is ThreadVarNode ? SymKind.SY_THREADVAR : SymKind.SY_VAR;
				typeName = ((VariableNode)named).varType;
			}
			else
				return;
			SymType type = typeName != null ? TypeOf(typeName, scope) : null;
			foreach (Node name in Names(named.name))
			{
				Symbol symbol = New(name, kind, scope, interfaced, visibility);
				if (symbol != null && type != null)
					symbol.SymType = type;
				if (named.symbol == null)
					named.symbol = symbol;
			}
		}

		/// <summary>A type declaration: a class, record or interface with its members, or another type.</summary>
		static void DeclareType(ScopedNode decl, AggregateType scope, bool interfaced, SymbolVisibility visibility)
		{
			Unresolved name = decl.name as Unresolved;
			if (name == null || name.symbol != null)
				return;
			Symbol symbol = New(name, SymKind.SY_TYPE, scope, interfaced, visibility);
			if (symbol == null)
				return;
			Node typeDecl = decl is BasicTypeNode ? ((BasicTypeNode)decl).typeDecl : decl is TypeTypeNode ? ((TypeTypeNode)decl).typeDecl : decl;
			AggregateNode aggregate = typeDecl as AggregateNode;
			if (aggregate != null)
			{
				ObjectType type = new ObjectType(symbol, scope, FormOf(aggregate));
				symbol.SymType = type;
				aggregate.symbol = symbol;
				aggregate.type = type;
				// the ancestor is the heritage's first name, when it is a class's or interface's
				foreach (Node heritage in Names(aggregate.typeList))
				{
					ObjectType ancestor = TypeOf(heritage, scope) as ObjectType;
					if (ancestor != null && ancestor != type)
					{
						if (type.Ancestor == null && (ancestor.Form == type.Form || ancestor.Form != TypeForm.TF_INTERFACE))
							type.Ancestor = ancestor;
						else if (ancestor.Form == TypeForm.TF_INTERFACE)
							type.ImplementsInterface(ancestor);
					}
				}
				if (aggregate.members != null)
				{
					SymbolVisibility memberVisibility = aggregate.kind == Node.Kind.Class ? SymbolVisibility.SV_PUBLISHED : SymbolVisibility.SV_PUBLIC;
					foreach (Node member in aggregate.members)
					{
						ClassSectionNode section = member as ClassSectionNode;
						NodeList items = member as NodeList;
						if (section != null)
							memberVisibility = VisibilityOf(section.visibility, memberVisibility);
						if (items == null)
						{
							DeclareItem(member, Node.Kind.Unknown, type, interfaced, memberVisibility);
							continue;
						}
						foreach (Node item in items)
						{
							if (item is SectionNode)
								foreach (Node decl2 in ((SectionNode)item).nodes)
									DeclareItem(decl2, item.kind, type, interfaced, memberVisibility);
							else
								DeclareItem(item, Node.Kind.Unknown, type, interfaced, memberVisibility);
						}
					}
				}
				return;
			}
			EnumNode enumeration = typeDecl as EnumNode;
			if (enumeration != null)
			{
				EnumerationType type = new EnumerationType(symbol, scope, false);
				symbol.SymType = type;
				foreach (Node value in Names(enumeration.enums))
				{
					Node valueName = value is EnumValueNode ? ((EnumValueNode)value).child : value;
					if (valueName is BinaryOp)
						valueName = ((BinaryOp)valueName).left;
					Symbol constant = New(valueName, SymKind.SY_CONST, scope, interfaced, visibility);
					if (constant != null)
						constant.SymType = type;
				}
				return;
			}
			// an alias stands for the type it names; another type for itself
			SymType named = typeDecl is Unresolved || typeDecl.kind == Node.Kind.Dot ? TypeOf(typeDecl, scope) : null;
			symbol.SymType = named ?? new SymType(symbol, scope, typeDecl is MethodNode ? TypeForm.TF_PROCEDURE : TypeForm.TF_RECORD);
			if (named == null)
				ReferList(typeDecl, scope);
		}

		static TypeForm FormOf(AggregateNode aggregate)
		{
			if (aggregate is InterfaceNode)
				return TypeForm.TF_INTERFACE;
			if (aggregate is RecordNode)
				return TypeForm.TF_RECORD;
			if (aggregate.kind == Node.Kind.ClassHelper)
				return TypeForm.TF_HELPER;
			return TypeForm.TF_INSTANCE;
		}

		static SymbolVisibility VisibilityOf(Visibility visibility, SymbolVisibility current)
		{
			switch (visibility)
			{
				case Visibility.Private: return SymbolVisibility.SV_PRIVATE;
				case Visibility.StrictPrivate:
				case Visibility.StrictProtected: return SymbolVisibility.SV_STRICT;
				case Visibility.Protected: return SymbolVisibility.SV_PROTECTED;
				case Visibility.Public: return SymbolVisibility.SV_PUBLIC;
				case Visibility.Published: return SymbolVisibility.SV_PUBLISHED;
				case Visibility.Automated: return SymbolVisibility.SV_AUTOMATED;
			}
			return current;
		}

		/// <summary>
		/// A routine's heading: a new method symbol with its procedure type and parameters, or,
		/// for a body whose heading was declared before (TShape.Area, or a routine of the
		/// interface), that heading's symbol; its locals and nested routines go into its type.
		/// </summary>
		static void DeclareRoutine(MethodNode method, AggregateType scope, bool interfaced, SymbolVisibility visibility)
		{
			if (method.symbol != null)
				return;
			Symbol symbol = null;
			Node last = method.name;
			if (method.name is BinaryOp && method.name.kind == Node.Kind.Dot)
			{
				// TOuter.TInner.Run: the heading declared in TInner
				BinaryOp dot = (BinaryOp)method.name;
				SymType owner = TypeOf(dot.left, scope);
				last = dot.right;
				AggregateType ownerType = owner as AggregateType;
				if (ownerType != null && last is Unresolved)
					symbol = ownerType.FindSymbolIgnoreAccess(((Unresolved)last).name);
			}
			else if (method.body != null && last is Unresolved)
			{
				Symbol declared = scope.FindSymbol(((Unresolved)last).name);
				if (declared != null && declared.IsMethodSymbol() && declared.Container == scope.Symbol && declared.Data != last)
					symbol = declared;
			}
			symbol = Overload(symbol, method);
			ProcedureType type = symbol != null ? symbol.SymType as ProcedureType : null;
			if (type == null)
			{
				SymKind kind = method.kind == Node.Kind.Ctor ? SymKind.SY_CONSTRUCTOR : method.kind == Node.Kind.Dtor ? SymKind.SY_DESTRUCTOR
					: scope is ObjectType ? SymKind.SY_METHOD : method.ContainsDirective(Modifiers.Forward) ? SymKind.SY_FORWPROC : SymKind.SY_PROC;
				symbol = new MethodSymbol(Node.NameOf(last), kind, scope.Symbol);
				symbol.Visibility = visibility;
				if (interfaced)
					symbol.SetFlag(SymFlags.SF_INTERFACED);
				type = new ProcedureType(symbol, scope);
				symbol.SymType = type;
				symbol.Data = last;
				// an overload keeps its own symbol, chained to the first, which the scope's table names
				Symbol first = method.name is Unresolved ? scope.AddSymbol(symbol) : symbol;
				for (ProcedureType overloads = first.SymType as ProcedureType; first != symbol && overloads != null; overloads = overloads.NextOverload.SymType as ProcedureType)
					if (overloads.NextOverload == null)
					{
						overloads.NextOverload = symbol;
						break;
					}
				type.ResultType = method.returnType != null ? TypeOf(method.returnType.returnType, scope) ?? SymType.VoidType : SymType.VoidType;
			}
			method.symbol = symbol;
			method.type = type;
			if (last != null && last.symbol == null)
				last.symbol = symbol;
			if (method.parms != null)
			{
				foreach (FormalParamNode parm in method.parms)
				{
					SymType parmType = parm.typeName != null ? TypeOf(parm.typeName, scope) : null;
					foreach (Node name in Names(parm.name))
					{
						Unresolved parmName = name as Unresolved;
						if (parmName == null)
							continue;
						Symbol parmSymbol = type.FindSymbol(parmName.name);
						if (parmSymbol == null || parmSymbol.Container != symbol || !type.Parameters.Contains(parmSymbol))
						{
							parmSymbol = new Symbol(parmName.name, parm.modifier == ParamModifier.Var || parm.modifier == ParamModifier.Out ? SymKind.SY_VARPAR
								: parm.modifier == ParamModifier.Const ? SymKind.SY_CONSTPAR : SymKind.SY_PAR, symbol);
							if (parm.modifier == ParamModifier.Out)
								parmSymbol.SetFlag(SymFlags.SF_OUTPAR);
							if (parm.initializer != null)
								parmSymbol.SetFlag(SymFlags.SF_INITIALIZED);
							parmSymbol.SymType = parmType ?? SymType.VoidType;
							parmSymbol.Data = parmName;
							type.AddParam(parmSymbol);
						}
						parmName.symbol = parmSymbol;
						parm.AddParamSymbol(parmSymbol);
					}
				}
			}
			if (method.body != null && method.implNode == null)
				DeclareList(method.body.declSections, type, false);
		}

		/// <summary>
		/// Among a heading's overloads, the one a body implements: as the parser links them, the
		/// one with as many parameters.
		/// </summary>
		static Symbol Overload(Symbol declared, MethodNode body)
		{
			int count = 0;
			if (body.parms != null)
				foreach (FormalParamNode parm in body.parms)
					foreach (Node name in Names(parm.name))
						count++;
			for (Symbol candidate = declared; candidate != null && candidate.SymType is ProcedureType; candidate = ((ProcedureType)candidate.SymType).NextOverload)
				if (((ProcedureType)candidate.SymType).ParamCount == count)
					return candidate;
			return declared;
		}

		/// <summary>A declared name's symbol in its scope; null for a name that stands there already.</summary>
		static Symbol New(Node name, SymKind kind, AggregateType scope, bool interfaced, SymbolVisibility visibility)
		{
			Unresolved id = name as Unresolved;
			if (id == null || id.symbol != null || string.IsNullOrEmpty(id.name))
				return null;
			Symbol symbol = new Symbol(id.name, kind, scope.Symbol);
			symbol.Visibility = visibility;
			if (interfaced)
				symbol.SetFlag(SymFlags.SF_INTERFACED);
			symbol.SymType = SymType.VoidType;
			symbol.Data = id;
			id.symbol = scope.AddSymbol(symbol);
			return id.symbol == symbol ? symbol : null;
		}

		/// <summary>The names of a Comma chain or list, or the one name.</summary>
		static IEnumerable Names(Node node)
		{
			ArrayList names = new ArrayList();
			if (node == null)
				return names;
			if (node.kind == Node.Kind.Comma || node is NodeList)
			{
				foreach (Node child in node)
					if (child != null)
						foreach (Node name in Names(child))
							names.Add(name);
			}
			else
				names.Add(node);
			return names;
		}

		/// <summary>
		/// The type a type's name stands for in the scope (its names resolved on the way); a name
		/// that no unit of the project declares stands for itself.
		/// </summary>
		static SymType TypeOf(Node typeName, AggregateType scope)
		{
			if (typeName == null)
				return null;
			Symbol symbol = Name(typeName, scope, true);
			if (symbol != null && symbol.SymType != null && symbol.SymType != SymType.VoidType)
				return symbol.SymType;
			if (typeName is Unresolved || typeName.kind == Node.Kind.Dot)
			{
				Symbol written = new Symbol(Node.NameOf(typeName), SymKind.SY_TYPE, (Symbol)null);
				written.SetFlag(SymFlags.SF_ERROR);
				written.SymType = new SymType(written, TypeForm.TF_VOID);
				return written.SymType;
			}
			ReferList(typeName, scope);
			return null;
		}

		/// <summary>
		/// A name or A.B.C: each part's symbol, the first looked up in the scope and its
		/// enclosing ones, each next one among the members of the type of the part before it.
		/// </summary>
		static Symbol Name(Node name, AggregateType scope, bool setType)
		{
			Unresolved id = name as Unresolved;
			if (id != null)
			{
				if (id.symbol == null && !string.IsNullOrEmpty(id.name))
				{
					id.symbol = scope.SymbolLookup(id.name, false);
					if (id.symbol != null && setType)
						id.type = id.symbol.SymType;
				}
				if (id.GenericParms != null)
					ReferList(id.GenericParms, scope);
				return id.symbol;
			}
			BinaryOp dot = name as BinaryOp;
			if (dot != null && dot.kind == Node.Kind.Dot)
			{
				Symbol left = Name(dot.left, scope, setType);
				Unresolved member = dot.right as Unresolved;
				AggregateType leftType = left != null ? (left.SymType is ProcedureType && !(left.Kind == SymKind.SY_TYPE) ? ((ProcedureType)left.SymType).ResultType : left.SymType) as AggregateType : null;
				if (member != null && member.symbol == null && leftType != null && !(leftType is ProcedureType))
				{
					member.symbol = leftType.FindSymbolIgnoreAccess(member.name);
					if (member.symbol != null && setType)
						member.type = member.symbol.SymType;
				}
				if (member == null && dot.right != null)
					Refer(dot.right, scope);
				return member != null ? member.symbol : null;
			}
			if (name != null)
				Refer(name, scope);
			return null;
		}

		static void ReferList(Node node, AggregateType scope)
		{
			foreach (Node child in node)
				if (child != null)
					Refer(child, scope);
		}

		/// <summary>Every name of the node and its children, in the scope each stands in.</summary>
		static void Refer(Node node, AggregateType scope)
		{
			if (node == null || node is UsesNode)
				return;
			if (node is Unresolved || node.kind == Node.Kind.Dot)
			{
				Name(node, scope, true);
				return;
			}
			MethodNode method = node as MethodNode;
			if (method != null)
			{
				AggregateType inner = method.type as AggregateType ?? scope;
				if (method.name is BinaryOp)
					Name(method.name, scope, false);
				if (method.returnType != null)
					Refer(method.returnType, scope);
				if (method.parms != null)
					Refer(method.parms, scope);
				if (method.body != null && method.implNode == null)
					Refer(method.body, inner);
				if (method.attributes != null)
					Refer(method.attributes, scope);
				return;
			}
			if (node is AggregateNode && node.type is AggregateType)
				scope = (AggregateType)node.type;
			ReferList(node, scope);
		}
	}
}
