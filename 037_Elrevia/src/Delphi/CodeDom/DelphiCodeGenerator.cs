/*
 * Turns a CodeDom graph into Pascal source text, through a CodeDom provider that hands out the
 * generator and refuses to compile. Every entry point goes through Run, which points output at a
 * fresh IndentedTextWriter over the caller's writer, runs one Generate method, flushes, and puts
 * the previous writer back. Because of this, nested calls such as IndexParameters can write to
 * their own target without disturbing the outer one. Unit, type, member, statement and expression
 * writers call one another recursively, saving and restoring currentType around each type. The
 * internal subclass writes single pieces for an updater and trims them to fit the place they
 * replace. The import and forward-declaration helpers walk the same type references that a
 * member's declaration names.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Reflection;
using Elrevia.Delphi.CodeDom;

namespace Elrevia.Delphi
{
	/// <summary>
	/// The Pascal language's CodeDom provider, which the file symbol manager and the designer's
	/// module hand to the designer: its generator writes Pascal. Compiling goes through the IDE's
	/// own compiler, not through CodeDom, so it has no compiler.
	/// </summary>
	public class DelphiCodeProvider : CodeDomProvider
	{
		/// <summary>
		/// Returned without a leading dot.
		/// </summary>
		public override string FileExtension
		{
			get { return "pas"; }
		}

		/// <summary>
		/// Pascal identifiers are case-insensitive, which fits the OrdinalIgnoreCase comparisons
		/// used when forward declarations are taken out of typesLeft.
		/// </summary>
		public override LanguageOptions LanguageOptions
		{
			get { return LanguageOptions.CaseInsensitive; }
		}

		[Obsolete]
		public override ICodeGenerator CreateGenerator()
		{
			return new DelphiCodeGenerator(new DelphiCodeGeneratorOptions());
		}

		[Obsolete]
		public override ICodeCompiler CreateCompiler()
		{
			// Always throws, so callers that ask for a compiler must be ready for
			// NotSupportedException.
			throw new NotSupportedException("Pascal units are compiled by the IDE's compiler");
		}
	}

	/// <summary>
	/// Writes a CodeDom graph as Pascal: a namespace is a unit, its imports the uses clause, a
	/// type its declaration in the interface section and its methods' bodies in the
	/// implementation section. Names are escaped with '&amp;' where they are reserved words.
	/// </summary>
	public class DelphiCodeGenerator : ICodeGenerator
	{
		/// <summary>
		/// Never null after construction, because the constructor substitutes defaults. It supplies
		/// IndentString for every writer Run creates and WrapLocation for string literals.
		/// </summary>
		protected DelphiCodeGeneratorOptions options;
		/// <summary>
		/// The writer every Generate method writes to. It is set only inside Run, and once Run
		/// returns it holds the earlier writer again (null at the top level), so Generate methods
		/// are only meant to run inside Run.
		/// </summary>
		protected IndentedTextWriter output;
		/// <summary>
		/// The type whose declaration or implementation is being written. Both type writers save
		/// and restore it, so a nested type leaves the outer one in place when it finishes.
		/// </summary>
		private CodeTypeDeclaration currentType;

		public DelphiCodeGenerator(DelphiCodeGeneratorOptions options)
		{
			// A null options argument falls back to a default DelphiCodeGeneratorOptions.
			this.options = options != null ? options : new DelphiCodeGeneratorOptions();
		}

		#region ICodeGenerator
		public bool IsValidIdentifier(string value)
		{
			// Dotted names are rejected on top of the CodeGenUtils check, so a qualified name such
			// as 'Unit1.TFoo' is not a valid single identifier here.
			return CodeGenUtils.IsValidIdentifier(value) && value.IndexOf('.') < 0;
		}

		public void ValidateIdentifier(string value)
		{
			// Throws ArgumentException for any name IsValidIdentifier refuses, dotted ones
			// included.
			if (!IsValidIdentifier(value))
				throw new ArgumentException("Identifier '" + value + "' is not valid");
		}

		public string CreateEscapedIdentifier(string value)
		{
			// The '&' prefix lets a reserved word serve as a name, so 'begin' becomes '&begin'
			// while 'Width' stays as it is. Unit names, imports, labels, attribute argument names
			// and accessor names are written without passing through this.
			return Scanner.IsKeyword(value) ? "&" + value : value;
		}

		public string CreateValidIdentifier(string value)
		{
			// Unlike escaping, this renames: a reserved word gets a leading underscore, so 'type'
			// becomes '_type'.
			return Scanner.IsKeyword(value) ? "_" + value : value;
		}

		public string GetTypeOutput(CodeTypeReference type)
		{
			return CodeGenUtils.GetTypeOutput(type);
		}

		public bool Supports(GeneratorSupport supports)
		{
			// Return and parameter attributes, chained constructor arguments and multidimensional
			// arrays are not written; every other flag counts as supported.
			GeneratorSupport unsupported = GeneratorSupport.ReturnTypeAttributes | GeneratorSupport.ParameterAttributes
				| GeneratorSupport.ChainedConstructorArguments | GeneratorSupport.MultidimensionalArrays;
			// A request is supported only when none of its flags are in the unsupported set. For
			// example, ArraysOfArrays | MultidimensionalArrays returns false because of the second
			// flag.
			return (supports & unsupported) == 0;
		}

		public void GenerateCodeFromCompileUnit(CodeCompileUnit e, TextWriter w, CodeGeneratorOptions o)
		{
			// The CodeGeneratorOptions argument is ignored by all five entry points; formatting
			// comes only from the options given to the constructor.
			Run(w, delegate { GenerateCompileUnit(e); });
		}

		public void GenerateCodeFromNamespace(CodeNamespace e, TextWriter w, CodeGeneratorOptions o)
		{
			// A bare namespace has no compile unit and so no assembly attributes, hence null.
			Run(w, delegate { GenerateUnit(e, null); });
		}

		public void GenerateCodeFromType(CodeTypeDeclaration e, TextWriter w, CodeGeneratorOptions o)
		{
			// A lone type is written as its declaration followed by its method bodies, with no
			// unit, interface or implementation keywords around them.
			Run(w, delegate {
				GenerateTypeDeclaration(e, null);
				GenerateTypeImplementation(e, null, true);
			});
		}

		public void GenerateCodeFromStatement(CodeStatement e, TextWriter w, CodeGeneratorOptions o)
		{
			Run(w, delegate { GenerateStatement(e); });
		}

		public void GenerateCodeFromExpression(CodeExpression e, TextWriter w, CodeGeneratorOptions o)
		{
			Run(w, delegate { GenerateExpression(e); });
		}
		#endregion

		/// <summary>
		/// A parameterless piece of writing that Run executes while output points at its target.
		/// </summary>
		protected delegate void Writing();

		protected void Run(TextWriter w, Writing writing)
		{
			Run(w, 0, writing);
		}

		/// <summary>
		/// The writer is swapped, not stacked: the saved writer is restored in the finally block
		/// even when writing throws, but the new writer is flushed only on success. The indent
		/// argument is the starting level of the fresh writer.
		/// </summary>
		protected void Run(TextWriter w, int indent, Writing writing)
		{
			IndentedTextWriter saved = output;
			output = new IndentedTextWriter(w, options.IndentString);
			output.Indent = indent;
			try
			{
				writing();
				output.Flush();
			}
			finally
			{
				output = saved;
			}
		}

		#region Units and types
		protected void GenerateCompileUnit(CodeCompileUnit unit)
		{
			// A compile unit with no namespaces produces no text at all.
			foreach (CodeNamespace ns in unit.Namespaces)
			{
				GenerateUnit(ns, unit.AssemblyCustomAttributes);
				// one namespace is one unit
				break;
			}
		}

		/// <summary>
		/// Pascal needs declarations before bodies, so the order is fixed: unit heading, interface
		/// part with the uses list and type declarations, implementation part with assembly
		/// attributes and method bodies, then 'end.'.
		/// </summary>
		protected void GenerateUnit(CodeNamespace ns, CodeAttributeDeclarationCollection assemblyAttributes)
		{
			output.WriteLine("unit " + ns.Name + ";");
			output.WriteLine();
			output.WriteLine("interface");
			output.WriteLine();
			if (ns.Imports.Count > 0)
			{
				output.WriteLine("uses");
				output.Indent++;
				for (int i = 0; i < ns.Imports.Count; i++)
					output.WriteLine(ns.Imports[i].Namespace + (i == ns.Imports.Count - 1 ? ";" : ","));
				output.Indent--;
				output.WriteLine();
			}
			if (ns.Types.Count > 0)
			{
				output.WriteLine("type");
				output.Indent++;
				foreach (CodeTypeDeclaration type in ns.Types)
				{
					GenerateTypeDeclaration(type, null);
					// WriteLineNoTabs leaves a blank line between declarations without putting
					// indentation on it.
					output.WriteLineNoTabs(string.Empty);
				}
				output.Indent--;
			}
			// The implementation keyword and 'end.' are written even when there are no types, so
			// the unit stays complete.
			output.WriteLine("implementation");
			if (assemblyAttributes != null && assemblyAttributes.Count > 0)
			{
				output.WriteLine();
				GenerateAttributes(assemblyAttributes, "assembly: ");
			}
			// Every type is passed with emitBody true; GenerateTypeImplementation itself returns
			// at once for anything that is not a class.
			foreach (CodeTypeDeclaration type in ns.Types)
				GenerateTypeImplementation(type, null, true);
			output.WriteLine();
			output.WriteLine("end.");
		}

		/// <summary>
		/// Interfaces are tested first, and anything that is neither an interface nor a class, such
		/// as a struct, becomes a record. Enums and delegates never reach here, because
		/// GenerateTypeDeclaration returns before calling it.
		/// </summary>
		protected static string TypeKeyword(CodeTypeDeclaration type)
		{
			if (type.IsInterface)
				return "interface";
			if (type.IsClass)
				return "class";
			return "record";
		}

		/// <summary>"TName = class(TBase, IFoo)", its members by visibility, "end;".</summary>
		protected void GenerateTypeDeclaration(CodeTypeDeclaration type, string containerTypeName)
		{
			// currentType is restored on each of the three return paths below.
			CodeTypeDeclaration savedType = currentType;
			currentType = type;
			GenerateAttributes(type.CustomAttributes, null);
			string name = CreateEscapedIdentifier(type.Name);
			// A delegate becomes a method-pointer type ending in 'of object'. If CodeGenUtils
			// gives no output for its return type it is a procedure, otherwise a function with
			// that result type.
			if (type is CodeTypeDelegate)
			{
				CodeTypeDelegate d = (CodeTypeDelegate)type;
				bool isFunction = d.ReturnType != null && CodeGenUtils.GetTypeOutput(d.ReturnType) != null;
				output.Write(name + " = " + (isFunction ? "function" : "procedure"));
				GenerateParameters(d.Parameters);
				if (isFunction)
					output.Write(": " + CodeGenUtils.GetTypeOutput(d.ReturnType));
				output.WriteLine(" of object;");
				currentType = savedType;
				return;
			}
			// Only fields become enum values, comma-separated, each followed by '= value' when it
			// has an init expression. For example, fields A and B = 5 give 'TName = (A, B = 5);'.
			if (type.IsEnum)
			{
				output.Write(name + " = (");
				bool first = true;
				foreach (CodeTypeMember m in type.Members)
				{
					CodeMemberField f = m as CodeMemberField;
					if (f == null)
						continue;
					if (!first)
						output.Write(", ");
					first = false;
					output.Write(CreateEscapedIdentifier(f.Name));
					if (f.InitExpression != null)
					{
						output.Write(" = ");
						GenerateExpression(f.InitExpression);
					}
				}
				output.WriteLine(");");
				currentType = savedType;
				return;
			}
			output.Write(name + " = " + TypeKeyword(type));
			// Base types are listed in the given order; with none, no parentheses are written.
			if (type.BaseTypes.Count > 0)
			{
				output.Write("(");
				for (int i = 0; i < type.BaseTypes.Count; i++)
				{
					if (i > 0)
						output.Write(", ");
					output.Write(CodeGenUtils.GetTypeOutput(type.BaseTypes[i]));
				}
				output.Write(")");
			}
			output.WriteLine();
			// Members are grouped in the fixed order of this array. There is one pass over all
			// members per visibility, so each member lands under exactly one header and each
			// header is written at most once. Interfaces have no sections: their first pass writes
			// every member and then the loop stops.
			Visibility current = Visibility.None;
			foreach (Visibility vis in new Visibility[] { Visibility.StrictPrivate, Visibility.Private, Visibility.StrictProtected, Visibility.Protected, Visibility.Public, Visibility.Published })
			{
				foreach (CodeTypeMember member in type.Members)
				{
					// Type constructors and snippet members are not declared in the type.
					if (member is CodeTypeConstructor || member is CodeSnippetTypeMember)
						continue;
					if (!type.IsInterface && DomUpdater.GetMemberVisibility(member) != vis)
						continue;
					// current starts at None, so the first member that matches writes its header.
					// For example, a class with one private and one published field writes
					// 'private', its field, 'published', its field.
					if (!type.IsInterface && current != vis)
					{
						output.WriteLine(VisibilityText(vis));
						current = vis;
					}
					// Members sit one level deeper than their section header.
					output.Indent++;
					GenerateMemberDeclaration(type, member, containerTypeName);
					output.Indent--;
				}
				if (type.IsInterface)
					break;
			}
			output.WriteLine("end;");
			currentType = savedType;
		}

		/// <summary>
		/// Visibility.None and any unlisted value fall through to 'public'.
		/// </summary>
		protected static string VisibilityText(Visibility vis)
		{
			switch (vis)
			{
				case Visibility.StrictPrivate: return "strict private";
				case Visibility.Private: return "private";
				case Visibility.StrictProtected: return "strict protected";
				case Visibility.Protected: return "protected";
				case Visibility.Published: return "published";
				default: return "public";
			}
		}

		/// <summary>The bodies of a class's methods, constructors and property accessors, and of its nested classes.</summary>
		protected void GenerateTypeImplementation(CodeTypeDeclaration type, string containerTypeName, bool emitBody)
		{
			// Only classes have bodies to write, so records, interfaces, enums and delegates
			// return at once and their nested types are never visited.
			if (!type.IsClass || type is CodeTypeDelegate)
				return;
			CodeTypeDeclaration savedType = currentType;
			currentType = type;
			// Nested classes get a dotted name built from the container's, so methods of TInner
			// inside TOuter are headed 'TOuter.TInner.Method'.
			string qualified = QualifiedName(type, containerTypeName);
			foreach (CodeTypeMember member in type.Members)
			{
				// Abstract methods have no body and are skipped. The ScopeMask comparison looks
				// only at the scope value, not at access.
				if (member is CodeMemberMethod && (member.Attributes & MemberAttributes.ScopeMask) != MemberAttributes.Abstract)
				{
					output.WriteLine();
					GenerateMethodImplementation((CodeMemberMethod)member, qualified, emitBody);
				}
				else if (member is CodeMemberProperty && (member.Attributes & MemberAttributes.ScopeMask) != MemberAttributes.Abstract)
				{
					CodeMemberProperty p = (CodeMemberProperty)member;
					// Each accessor is its own routine, getter before setter, named through
					// AccessorName so it matches the property's read and write clauses.
					if (p.HasGet)
					{
						output.WriteLine();
						GenerateAccessorImplementation(p, PropertyGenKind.Get, qualified, emitBody);
					}
					if (p.HasSet)
					{
						output.WriteLine();
						GenerateAccessorImplementation(p, PropertyGenKind.Set, qualified, emitBody);
					}
				}
				else if (member is CodeTypeDeclaration)
					GenerateTypeImplementation((CodeTypeDeclaration)member, qualified, emitBody);
			}
			currentType = savedType;
		}

		protected string QualifiedName(CodeTypeDeclaration type, string containerTypeName)
		{
			// Only the type's own name is escaped here; containerTypeName is used as given,
			// already qualified by an earlier call.
			string name = CreateEscapedIdentifier(type.Name);
			return containerTypeName != null ? containerTypeName + "." + name : name;
		}
		#endregion

		#region Members
		protected void GenerateMemberDeclaration(CodeTypeDeclaration type, CodeTypeMember member, string containerTypeName)
		{
			// A nested type opens its own 'type' block inside the section and is declared with the
			// outer type's qualified name as its container.
			if (member is CodeTypeDeclaration)
			{
				output.WriteLine("type");
				output.Indent++;
				GenerateTypeDeclaration((CodeTypeDeclaration)member, QualifiedName(type, containerTypeName));
				output.Indent--;
			}
			else if (member is CodeMemberField)
			{
				CodeMemberField f = (CodeMemberField)member;
				GenerateAttributes(f.CustomAttributes, null);
				// Const is tested before static. A const field writes 'const Name = value;'
				// without its type, a static one 'class var Name: Type;', any other 'Name: Type;'.
				// A non-const field's init expression is not part of its declaration.
				bool isConst = (f.Attributes & MemberAttributes.Const) == MemberAttributes.Const;
				if (isConst)
					output.Write("const ");
				else if ((f.Attributes & MemberAttributes.ScopeMask) == MemberAttributes.Static)
					output.Write("class var ");
				output.Write(CreateEscapedIdentifier(f.Name));
				if (!isConst)
					output.Write(": " + CodeGenUtils.GetTypeOutput(f.Type));
				if (isConst && f.InitExpression != null)
				{
					output.Write(" = ");
					GenerateExpression(f.InitExpression);
				}
				output.WriteLine(";");
			}
			else if (member is CodeMemberProperty)
			{
				GeneratePropertyDeclaration((CodeMemberProperty)member, PropertyGenKind.Null);
			}
			else if (member is CodeMemberMethod)
			{
				CodeMemberMethod m = (CodeMemberMethod)member;
				GenerateAttributes(m.CustomAttributes, null);
				// Interface methods are passed as in an interface, so their headers carry no
				// directives.
				GenerateMethodHeader(m, CreateEscapedIdentifier(m.Name), type.IsInterface);
				output.WriteLine();
			}
			else if (member is CodeMemberEvent)
			{
				CodeMemberEvent e = (CodeMemberEvent)member;
				GenerateAttributes(e.CustomAttributes, null);
				// An event is declared as a field of its event type.
				output.WriteLine(CreateEscapedIdentifier(e.Name) + ": " + CodeGenUtils.GetTypeOutput(e.Type) + ";");
			}
		}

		private static bool IsFunction(CodeMemberMethod m)
		{
			// A constructor is never a function. Any other method is a function exactly when
			// CodeGenUtils gives output for its return type, and a procedure when it gives null.
			return !(m is CodeConstructor) && m.ReturnType != null && CodeGenUtils.GetTypeOutput(m.ReturnType) != null;
		}

		/// <summary>"procedure Name(params);" with its directives in a declaration, without them as an implementation's heading.</summary>
		protected void GenerateMethodHeader(CodeMemberMethod m, string name, bool inInterface)
		{
			// The scope is one value within ScopeMask, so a static method cannot also be override,
			// abstract or final.
			bool isStatic = (m.Attributes & MemberAttributes.ScopeMask) == MemberAttributes.Static;
			if (isStatic && !(m is CodeTypeConstructor))
				output.Write("class ");
			// For a CodeConstructor the name is cut before its member name and 'Create' is
			// appended. So '.ctor' gives 'Create' in a declaration, and 'TFoo..ctor' gives
			// 'TFoo.Create' in an implementation.
			if (m is CodeConstructor || m is CodeTypeConstructor)
				output.Write("constructor ");
			else
				output.Write(IsFunction(m) ? "function " : "procedure ");
			// A constructor's member name is ".ctor"; in Pascal it is Create, qualified or not.
			output.Write(m is CodeConstructor ? name.Substring(0, name.Length - m.Name.Length) + "Create" : name);
			GenerateParameters(m.Parameters);
			if (IsFunction(m))
				output.Write(": " + CodeGenUtils.GetTypeOutput(m.ReturnType));
			output.Write(";");
			// Only declarations carry directives. An interface member, or any dotted name (an
			// implementation heading), stops after the semicolon.
			if (inInterface || name.IndexOf('.') >= 0)
				return;
			// Directives are chosen in this order: static, override, abstract, then virtual for
			// the rest unless the method is final, a constructor or private. For example, a public
			// method with scope bits zero gets ' virtual;', while a private one gets nothing.
			MemberAttributes scope = m.Attributes & MemberAttributes.ScopeMask;
			if (isStatic)
				output.Write(" static;");
			else if (scope == MemberAttributes.Override)
				output.Write(" override;");
			else if (scope == MemberAttributes.Abstract)
				output.Write(" virtual; abstract;");
			else if (scope != MemberAttributes.Final && !(m is CodeConstructor) && (m.Attributes & MemberAttributes.AccessMask) != MemberAttributes.Private)
				output.Write(" virtual;");
		}

		protected void GenerateParameters(CodeParameterDeclarationExpressionCollection parameters)
		{
			// With no parameters no parentheses are written. Otherwise parameters are separated by
			// semicolons, as in '(A: Integer; var B: string)'.
			if (parameters.Count == 0)
				return;
			output.Write("(");
			for (int i = 0; i < parameters.Count; i++)
			{
				if (i > 0)
					output.Write("; ");
				GenerateParameter(parameters[i]);
			}
			output.Write(")");
		}

		private void GenerateParameter(CodeParameterDeclarationExpression p)
		{
			// Out becomes 'out', Ref becomes 'var', and In writes no modifier.
			switch (p.Direction)
			{
				case FieldDirection.Out: output.Write("out "); break;
				case FieldDirection.Ref: output.Write("var "); break;
			}
			output.Write(CreateEscapedIdentifier(p.Name) + ": " + CodeGenUtils.GetTypeOutput(p.Type));
		}

		protected void GenerateMethodImplementation(CodeMemberMethod m, string qualifiedType, bool emitBody)
		{
			// The heading uses the dotted name, so GenerateMethodHeader leaves out directives.
			// With emitBody false, only this heading line is written.
			GenerateMethodHeader(m, qualifiedType + "." + CreateEscapedIdentifier(m.Name), false);
			output.WriteLine();
			if (!emitBody)
				return;
			// Only a constructor is passed on, so that only constructor bodies begin with an
			// inherited call.
			GenerateBody(m.Statements, m is CodeConstructor ? (CodeConstructor)m : null, IsFunction(m));
		}

		/// <summary>The local variables the statements declare, then "begin", the statements, "end;".</summary>
		protected void GenerateBody(CodeStatementCollection statements, CodeConstructor ctor, bool isFunction)
		{
			// Pascal declares locals before 'begin', so variable declarations are gathered from
			// the whole statement tree first and written as a var section. Each declaration
			// statement later writes only its initial assignment.
			ArrayList locals = new ArrayList();
			CollectLocals(statements, locals);
			if (locals.Count > 0)
			{
				output.WriteLine("var");
				output.Indent++;
				foreach (CodeVariableDeclarationStatement v in locals)
					output.WriteLine(CreateEscapedIdentifier(v.Name) + ": " + CodeGenUtils.GetTypeOutput(v.Type) + ";");
				output.Indent--;
			}
			output.WriteLine("begin");
			output.Indent++;
			// Every constructor body starts with 'inherited Create', with base arguments in
			// parentheses when there are any; one argument 42 gives 'inherited Create(42);'.
			if (ctor != null)
			{
				output.Write("inherited Create");
				GenerateArguments(ctor.BaseConstructorArgs, true);
				output.WriteLine(";");
			}
			foreach (CodeStatement s in statements)
				GenerateStatement(s);
			output.Indent--;
			output.WriteLine("end;");
		}

		private static void CollectLocals(CodeStatementCollection statements, ArrayList locals)
		{
			// Descends into both if branches, loop bodies, and try and finally blocks, collecting
			// in source order. A name declared twice is collected twice.
			foreach (CodeStatement s in statements)
			{
				if (s is CodeVariableDeclarationStatement)
					locals.Add(s);
				else if (s is CodeConditionStatement)
				{
					CollectLocals(((CodeConditionStatement)s).TrueStatements, locals);
					CollectLocals(((CodeConditionStatement)s).FalseStatements, locals);
				}
				else if (s is CodeIterationStatement)
					CollectLocals(((CodeIterationStatement)s).Statements, locals);
				else if (s is CodeTryCatchFinallyStatement)
				{
					CollectLocals(((CodeTryCatchFinallyStatement)s).TryStatements, locals);
					CollectLocals(((CodeTryCatchFinallyStatement)s).FinallyStatements, locals);
				}
			}
		}

		protected static string AccessorName(CodeMemberProperty p, PropertyGenKind kind)
		{
			// The property name is used unescaped, so Width gives 'get_Width' and 'set_Width'. The
			// same names appear in read and write clauses, accessor declarations and accessor
			// headings.
			return (kind == PropertyGenKind.Get ? "get_" : "set_") + p.Name;
		}

		/// <summary>
		/// The property "property Name: Type read get_Name write set_Name;" (genKind Null), or the
		/// declaration of its getter or setter.
		/// </summary>
		protected void GeneratePropertyDeclaration(CodeMemberProperty p, PropertyGenKind genKind)
		{
			string type = CodeGenUtils.GetTypeOutput(p.Type);
			// For Get or Set, only that accessor's declaration line is written and the method
			// returns; Null writes the property itself.
			if (genKind == PropertyGenKind.Get)
			{
				output.WriteLine("function " + AccessorName(p, genKind) + IndexParameters(p) + ": " + type + ";");
				return;
			}
			if (genKind == PropertyGenKind.Set)
			{
				output.WriteLine("procedure " + AccessorName(p, genKind) + SetterParameters(p, type) + ";");
				return;
			}
			GenerateAttributes(p.CustomAttributes, null);
			if ((p.Attributes & MemberAttributes.ScopeMask) == MemberAttributes.Static)
				output.Write("class ");
			output.Write("property " + CreateEscapedIdentifier(p.Name));
			// An indexed property lists its index parameters in brackets, semicolon-separated, as
			// in 'property Items[Index: Integer]: TItem'.
			if (p.Parameters.Count > 0)
			{
				output.Write("[");
				for (int i = 0; i < p.Parameters.Count; i++)
				{
					if (i > 0)
						output.Write("; ");
					GenerateParameter(p.Parameters[i]);
				}
				output.Write("]");
			}
			output.Write(": " + type);
			// read and write clauses follow HasGet and HasSet, naming the accessors that the Get
			// and Set paths write.
			if (p.HasGet)
				output.Write(" read " + AccessorName(p, PropertyGenKind.Get));
			if (p.HasSet)
				output.Write(" write " + AccessorName(p, PropertyGenKind.Set));
			output.WriteLine(";");
		}

		private string IndexParameters(CodeMemberProperty p)
		{
			// The parameters are written into a separate StringWriter, and Run restores output
			// afterwards, so an outer Run still in progress keeps its writer. A property without
			// index parameters yields an empty string.
			StringWriter sw = new StringWriter();
			if (p.Parameters.Count > 0)
			{
				Run(sw, delegate { GenerateParameters(p.Parameters); });
			}
			return sw.ToString();
		}

		private string SetterParameters(CodeMemberProperty p, string type)
		{
			string index = IndexParameters(p);
			// The index list's closing parenthesis is dropped so that Value joins the same list.
			// For example, '(Index: Integer)' becomes '(Index: Integer; const Value: TItem)'.
			if (index.Length > 0)
				return index.Substring(0, index.Length - 1) + "; const Value: " + type + ")";
			return "(const Value: " + type + ")";
		}

		protected void GenerateAccessorImplementation(CodeMemberProperty p, PropertyGenKind kind, string qualifiedType, bool emitBody)
		{
			string type = CodeGenUtils.GetTypeOutput(p.Type);
			// The heading carries the class-qualified accessor name, and the body comes from
			// GetStatements or SetStatements to match.
			if (kind == PropertyGenKind.Get)
				output.WriteLine("function " + qualifiedType + "." + AccessorName(p, kind) + IndexParameters(p) + ": " + type + ";");
			else
				output.WriteLine("procedure " + qualifiedType + "." + AccessorName(p, kind) + SetterParameters(p, type) + ";");
			if (emitBody)
				GenerateBody(kind == PropertyGenKind.Get ? p.GetStatements : p.SetStatements, null, kind == PropertyGenKind.Get);
		}

		protected void GenerateAttributes(CodeAttributeDeclarationCollection attributes, string prefix)
		{
			foreach (CodeAttributeDeclaration a in attributes)
			{
				// The attribute name goes through a CodeTypeReference so that it is written the
				// way a type is. The prefix is 'assembly: ' for assembly attributes; a null prefix
				// adds nothing to the concatenation.
				output.Write("[" + prefix + CodeGenUtils.GetTypeOutput(new CodeTypeReference(a.Name)));
				if (a.Arguments.Count > 0)
				{
					output.Write("(");
					for (int i = 0; i < a.Arguments.Count; i++)
					{
						if (i > 0)
							output.Write(", ");
						// Named arguments are written as 'Name = value' and positional ones as the
						// bare value, giving for example '[Foo(1, Bar = True)]'.
						if (!string.IsNullOrEmpty(a.Arguments[i].Name))
							output.Write(a.Arguments[i].Name + " = ");
						GenerateExpression(a.Arguments[i].Value);
					}
					output.Write(")");
				}
				output.WriteLine("]");
			}
		}
		#endregion

		#region Statements
		/// <summary>
		/// Writes a begin/end block with no trailing semicolon or line break, so the caller can
		/// follow it with 'else' or ';'.
		/// </summary>
		protected void GenerateStatements(CodeStatementCollection statements)
		{
			output.WriteLine("begin");
			output.Indent++;
			foreach (CodeStatement s in statements)
				GenerateStatement(s);
			output.Indent--;
			output.Write("end");
		}

		protected void GenerateStatement(CodeStatement s)
		{
			if (s is CodeCommentStatement)
			{
				output.WriteLine("// " + ((CodeCommentStatement)s).Comment.Text);
			}
			else if (s is CodeAssignStatement)
			{
				GenerateExpression(((CodeAssignStatement)s).Left);
				output.Write(" := ");
				GenerateExpression(((CodeAssignStatement)s).Right);
				output.WriteLine(";");
			}
			else if (s is CodeExpressionStatement)
			{
				GenerateExpression(((CodeExpressionStatement)s).Expression);
				output.WriteLine(";");
			}
			else if (s is CodeVariableDeclarationStatement)
			{
				// declared in the routine's var section
				CodeVariableDeclarationStatement v = (CodeVariableDeclarationStatement)s;
				// The variable itself is declared in the var section GenerateBody writes, so only
				// an initial value produces code here; without one nothing is written.
				if (v.InitExpression != null)
				{
					output.Write(CreateEscapedIdentifier(v.Name) + " := ");
					GenerateExpression(v.InitExpression);
					output.WriteLine(";");
				}
			}
			else if (s is CodeMethodReturnStatement)
			{
				// A return sets Result when it has a value and then always exits, so 'return x'
				// gives 'Result := x;' followed by 'Exit;'.
				CodeExpression e = ((CodeMethodReturnStatement)s).Expression;
				if (e != null)
				{
					output.Write("Result := ");
					GenerateExpression(e);
					output.WriteLine(";");
				}
				output.WriteLine("Exit;");
			}
			else if (s is CodeAttachEventStatement || s is CodeRemoveEventStatement)
			{
				bool attach = s is CodeAttachEventStatement;
				CodeEventReferenceExpression ev = attach ? ((CodeAttachEventStatement)s).Event : ((CodeRemoveEventStatement)s).Event;
				CodeExpression listener = attach ? ((CodeAttachEventStatement)s).Listener : ((CodeRemoveEventStatement)s).Listener;
				// Attaching and removing a handler become Include and Exclude calls on the event
				// reference and the listener.
				output.Write(attach ? "Include(" : "Exclude(");
				GenerateExpression(ev);
				output.Write(", ");
				GenerateExpression(listener);
				output.WriteLine(");");
			}
			else if (s is CodeConditionStatement)
			{
				CodeConditionStatement c = (CodeConditionStatement)s;
				output.Write("if ");
				GenerateExpression(c.Condition);
				output.WriteLine(" then");
				// The true block is closed without a semicolon so that an else branch can follow;
				// the single ';' after the last block ends the whole if.
				GenerateStatements(c.TrueStatements);
				if (c.FalseStatements.Count > 0)
				{
					output.WriteLine();
					output.WriteLine("else");
					GenerateStatements(c.FalseStatements);
				}
				output.WriteLine(";");
			}
			else if (s is CodeIterationStatement)
			{
				CodeIterationStatement it = (CodeIterationStatement)s;
				// A for loop becomes its init statement followed by a while loop whose body ends
				// with the increment. For example, 'for (i = 0; i < n; i = i + 1)' is written as
				// 'i := 0;' and then 'while (i < n) do begin ... i := (i + 1); end;'.
				if (it.InitStatement != null)
					GenerateStatement(it.InitStatement);
				output.Write("while ");
				GenerateExpression(it.TestExpression);
				output.WriteLine(" do");
				output.WriteLine("begin");
				output.Indent++;
				foreach (CodeStatement body in it.Statements)
					GenerateStatement(body);
				if (it.IncrementStatement != null)
					GenerateStatement(it.IncrementStatement);
				output.Indent--;
				output.WriteLine("end;");
			}
			else if (s is CodeTryCatchFinallyStatement)
			{
				CodeTryCatchFinallyStatement t = (CodeTryCatchFinallyStatement)s;
				// A Pascal try takes either except or finally, so with both catch clauses and a
				// finally block two try statements nest: an outer try...finally wraps an inner
				// try...except. The extra indent level opened for the outer try is closed after
				// the inner 'end;'.
				bool hasFinally = t.FinallyStatements.Count > 0;
				if (hasFinally && t.CatchClauses.Count > 0)
				{
					output.WriteLine("try");
					output.Indent++;
				}
				output.WriteLine("try");
				output.Indent++;
				foreach (CodeStatement body in t.TryStatements)
					GenerateStatement(body);
				output.Indent--;
				if (t.CatchClauses.Count > 0)
				{
					output.WriteLine("except");
					output.Indent++;
					foreach (CodeCatchClause cc in t.CatchClauses)
					{
						// Each catch clause becomes an 'on Name: Type do' handler with its own
						// begin/end block, ended by ';'.
						output.WriteLine("on " + CreateEscapedIdentifier(cc.LocalName) + ": " + CodeGenUtils.GetTypeOutput(cc.CatchExceptionType) + " do");
						GenerateStatements(cc.Statements);
						output.WriteLine(";");
					}
					output.Indent--;
					output.WriteLine("end;");
					if (hasFinally)
						output.Indent--;
				}
				// The finally part closes the outermost try with its own 'end;'.
				if (hasFinally)
				{
					output.WriteLine("finally");
					output.Indent++;
					foreach (CodeStatement body in t.FinallyStatements)
						GenerateStatement(body);
					output.Indent--;
					output.WriteLine("end;");
				}
			}
			else if (s is CodeThrowExceptionStatement)
			{
				// A throw with no exception object writes a bare 'raise;'.
				output.Write("raise");
				if (((CodeThrowExceptionStatement)s).ToThrow != null)
				{
					output.Write(" ");
					GenerateExpression(((CodeThrowExceptionStatement)s).ToThrow);
				}
				output.WriteLine(";");
			}
			else if (s is CodeSnippetStatement)
			{
				// Snippets are written verbatim on their own line, with no semicolon added.
				output.WriteLine(((CodeSnippetStatement)s).Value);
			}
			else if (s is CodeLabeledStatement)
			{
				// The label name is written unescaped, followed by the labeled statement when
				// there is one.
				output.WriteLine(((CodeLabeledStatement)s).Label + ":");
				if (((CodeLabeledStatement)s).Statement != null)
					GenerateStatement(((CodeLabeledStatement)s).Statement);
			}
			else if (s is CodeGotoStatement)
			{
				output.WriteLine("goto " + ((CodeGotoStatement)s).Label + ";");
			}
			else
				throw new ArgumentException("Statement " + s.GetType().Name + " is not written as Pascal");
		}
		#endregion

		#region Expressions
		protected void GenerateArguments(CodeExpressionCollection args, bool parentheses)
		{
			// An empty list writes nothing, not even brackets. Parentheses serve calls and square
			// brackets serve indexers, as in 'Items[0, 1]'.
			if (args.Count == 0)
				return;
			output.Write(parentheses ? "(" : "[");
			for (int i = 0; i < args.Count; i++)
			{
				if (i > 0)
					output.Write(", ");
				GenerateExpression(args[i]);
			}
			output.Write(parentheses ? ")" : "]");
		}

		private void GenerateTarget(CodeExpression target, string name)
		{
			// Without a target object only the escaped name is written; with one, the target comes
			// first and a dot joins them, as in 'Self.Width'.
			if (target != null)
			{
				GenerateExpression(target);
				output.Write(".");
			}
			output.Write(CreateEscapedIdentifier(name));
		}

		protected void GenerateExpression(CodeExpression e)
		{
			// Dispatches on the expression's runtime type; any kind not listed below throws
			// ArgumentException, just as unlisted statements do.
			if (e is CodePrimitiveExpression)
				GeneratePrimitive(((CodePrimitiveExpression)e).Value);
			else if (e is CodeThisReferenceExpression)
				output.Write("Self");
			else if (e is CodeBaseReferenceExpression)
				output.Write("inherited");
			else if (e is CodeFieldReferenceExpression)
				GenerateTarget(((CodeFieldReferenceExpression)e).TargetObject, ((CodeFieldReferenceExpression)e).FieldName);
			else if (e is CodePropertyReferenceExpression)
				GenerateTarget(((CodePropertyReferenceExpression)e).TargetObject, ((CodePropertyReferenceExpression)e).PropertyName);
			else if (e is CodeEventReferenceExpression)
				GenerateTarget(((CodeEventReferenceExpression)e).TargetObject, ((CodeEventReferenceExpression)e).EventName);
			else if (e is CodeMethodReferenceExpression)
				GenerateTarget(((CodeMethodReferenceExpression)e).TargetObject, ((CodeMethodReferenceExpression)e).MethodName);
			else if (e is CodeMethodInvokeExpression)
			{
				// A call writes its method reference and then its arguments, so a call with no
				// arguments has no parentheses, as in 'Self.Refresh'.
				CodeMethodInvokeExpression mi = (CodeMethodInvokeExpression)e;
				GenerateExpression(mi.Method);
				GenerateArguments(mi.Parameters, true);
			}
			else if (e is CodeDelegateInvokeExpression)
			{
				GenerateExpression(((CodeDelegateInvokeExpression)e).TargetObject);
				GenerateArguments(((CodeDelegateInvokeExpression)e).Parameters, true);
			}
			else if (e is CodeDelegateCreateExpression)
			{
				// A delegate creation is written as the bare method reference; the delegate type
				// does not appear.
				CodeDelegateCreateExpression dc = (CodeDelegateCreateExpression)e;
				GenerateTarget(dc.TargetObject, dc.MethodName);
			}
			else if (e is CodeArgumentReferenceExpression)
				output.Write(CreateEscapedIdentifier(((CodeArgumentReferenceExpression)e).ParameterName));
			else if (e is CodeVariableReferenceExpression)
				output.Write(CreateEscapedIdentifier(((CodeVariableReferenceExpression)e).VariableName));
			else if (e is CodePropertySetValueReferenceExpression)
				output.Write("Value");
			else if (e is CodeTypeReferenceExpression)
				output.Write(CodeGenUtils.GetTypeOutput(((CodeTypeReferenceExpression)e).Type));
			else if (e is CodeTypeOfExpression)
				output.Write("TypeOf(" + CodeGenUtils.GetTypeOutput(((CodeTypeOfExpression)e).Type) + ")");
			else if (e is CodeObjectCreateExpression)
			{
				CodeObjectCreateExpression oc = (CodeObjectCreateExpression)e;
				// Object creation calls the type's Create constructor, as in
				// 'TButton.Create(Self)'.
				output.Write(CodeGenUtils.GetTypeOutput(oc.CreateType) + ".Create");
				GenerateArguments(oc.Parameters, true);
			}
			else if (e is CodeArrayCreateExpression)
			{
				CodeArrayCreateExpression ac = (CodeArrayCreateExpression)e;
				// The element type is ArrayElementType when set, otherwise the reference itself.
				// Without initializers the size comes from SizeExpression if present, else from
				// Size, so ten Integers give 'New(array[10] of Integer)'. With initializers the
				// brackets stay empty and the values follow, as in 'New(array[] of Integer, (1,
				// 2))'.
				string element = CodeGenUtils.GetTypeOutput(ac.CreateType.ArrayElementType != null ? ac.CreateType.ArrayElementType : ac.CreateType);
				output.Write("New(array[");
				if (ac.Initializers.Count == 0)
				{
					if (ac.SizeExpression != null)
						GenerateExpression(ac.SizeExpression);
					else
						output.Write(ac.Size.ToString());
					output.Write("] of " + element + ")");
				}
				else
				{
					output.Write("] of " + element + ", (");
					for (int i = 0; i < ac.Initializers.Count; i++)
					{
						if (i > 0)
							output.Write(", ");
						GenerateExpression(ac.Initializers[i]);
					}
					output.Write("))");
				}
			}
			else if (e is CodeArrayIndexerExpression)
			{
				GenerateExpression(((CodeArrayIndexerExpression)e).TargetObject);
				GenerateArguments(((CodeArrayIndexerExpression)e).Indices, false);
			}
			else if (e is CodeIndexerExpression)
			{
				GenerateExpression(((CodeIndexerExpression)e).TargetObject);
				GenerateArguments(((CodeIndexerExpression)e).Indices, false);
			}
			else if (e is CodeCastExpression)
			{
				CodeCastExpression c = (CodeCastExpression)e;
				// A cast is written as a typecast call, as in 'TButton(Sender)'.
				output.Write(CodeGenUtils.GetTypeOutput(c.TargetType) + "(");
				GenerateExpression(c.Expression);
				output.Write(")");
			}
			else if (e is CodeBinaryOperatorExpression)
			{
				CodeBinaryOperatorExpression b = (CodeBinaryOperatorExpression)e;
				// Every binary expression is parenthesized, so Pascal precedence cannot regroup
				// it. For example, Add(a, Multiply(b, c)) gives '(a + (b * c))'.
				output.Write("(");
				GenerateExpression(b.Left);
				output.Write(" " + OperatorText(b.Operator) + " ");
				GenerateExpression(b.Right);
				output.Write(")");
			}
			else if (e is CodeDirectionExpression)
				GenerateExpression(((CodeDirectionExpression)e).Expression);
			else if (e is CodeSnippetExpression)
				output.Write(((CodeSnippetExpression)e).Value);
			else if (e is CodeParameterDeclarationExpression)
				GenerateParameter((CodeParameterDeclarationExpression)e);
			else
				throw new ArgumentException("Expression " + e.GetType().Name + " is not written as Pascal");
		}

		private static string OperatorText(CodeBinaryOperatorType op)
		{
			// Bitwise and boolean forms share 'or' and 'and', and identity and value equality
			// share '='. GreaterThanOrEqual is the only value left for the default.
			switch (op)
			{
				case CodeBinaryOperatorType.Add: return "+";
				case CodeBinaryOperatorType.Subtract: return "-";
				case CodeBinaryOperatorType.Multiply: return "*";
				case CodeBinaryOperatorType.Divide: return "/";
				case CodeBinaryOperatorType.Modulus: return "mod";
				case CodeBinaryOperatorType.Assign: return ":=";
				case CodeBinaryOperatorType.IdentityInequality: return "<>";
				case CodeBinaryOperatorType.IdentityEquality:
				case CodeBinaryOperatorType.ValueEquality: return "=";
				case CodeBinaryOperatorType.BitwiseOr:
				case CodeBinaryOperatorType.BooleanOr: return "or";
				case CodeBinaryOperatorType.BitwiseAnd:
				case CodeBinaryOperatorType.BooleanAnd: return "and";
				case CodeBinaryOperatorType.LessThan: return "<";
				case CodeBinaryOperatorType.LessThanOrEqual: return "<=";
				case CodeBinaryOperatorType.GreaterThan: return ">";
				default: return ">=";
			}
		}

		private void GeneratePrimitive(object value)
		{
			// null becomes nil, and a char becomes '#' plus its code, so 'A' gives '#65'. Booleans
			// become True or False, and numbers go through IFormattable with the invariant
			// culture, so 1.5 is never written as '1,5'.
			if (value == null)
				output.Write("nil");
			else if (value is string)
				CodeGenUtils.QuoteSnippetString(output, (string)value, options.WrapLocation);
			else if (value is char)
				output.Write("#" + ((int)(char)value).ToString());
			else if (value is bool)
				output.Write((bool)value ? "True" : "False");
			else if (value is IFormattable)
				output.Write(((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture));
			else
				output.Write(value.ToString());
		}
		#endregion

		#region Imports and forward declarations
		/// <summary>Every type reference of the attributes, by the unit (namespace) that holds it.</summary>
		internal void FindImplicitImportsIn(CodeAttributeDeclarationCollection attributes, Hashtable newTypes)
		{
			// newTypes serves as a set keyed by unit name, whose values are always true.
			foreach (CodeAttributeDeclaration a in attributes)
				AddImport(new CodeTypeReference(a.Name), newTypes, null);
		}

		/// <summary>
		/// Adds to newTypes the unit of each type that the member (or the type and its members)
		/// names, unless it names a type declared here.
		/// </summary>
		internal void FindImplicitImportsIn(CodeTypeMember member, Hashtable newTypes, ArrayList typeDeclarations)
		{
			// Every type reference the member names, its attributes' included, is checked by
			// AddImport against the type names in typeDeclarations.
			foreach (CodeTypeReference type in TypeReferences(member))
				AddImport(type, newTypes, typeDeclarations);
		}

		private static void AddImport(CodeTypeReference type, Hashtable newTypes, ArrayList typeDeclarations)
		{
			if (type == null)
				return;
			// An array reference stands for its element type only, and a generic one adds its type
			// arguments before the type itself.
			if (type.ArrayElementType != null)
			{
				AddImport(type.ArrayElementType, newTypes, typeDeclarations);
				return;
			}
			foreach (CodeTypeReference arg in type.TypeArguments)
				AddImport(arg, newTypes, typeDeclarations);
			// A nested type's '+' separator is read as '.', so 'A.B+C' is checked as 'A.B.C'.
			string name = type.BaseType.Replace('+', '.');
			if (typeDeclarations != null && typeDeclarations.Contains(name))
				return;
			int dot = name.LastIndexOf('.');
			// The part before the last dot becomes an import only when the name has a dot and
			// CodeGenUtils writes the type under exactly that full name. For example,
			// 'Classes.TList' adds 'Classes', while a bare 'Integer' adds nothing.
			if (dot > 0 && CodeGenUtils.GetTypeOutput(type) == name)
				newTypes[name.Substring(0, dot)] = true;
		}

		/// <summary>The type references a member's declaration names, its attributes' included.</summary>
		private static ArrayList TypeReferences(CodeTypeMember member)
		{
			// Constructors contribute only parameter types, with no return type. A nested type
			// contributes its base types, a delegate's signature and, recursively, the references
			// of all its members.
			ArrayList list = new ArrayList();
			foreach (CodeAttributeDeclaration a in member.CustomAttributes)
				list.Add(new CodeTypeReference(a.Name));
			if (member is CodeMemberField)
				list.Add(((CodeMemberField)member).Type);
			else if (member is CodeMemberEvent)
				list.Add(((CodeMemberEvent)member).Type);
			else if (member is CodeMemberProperty)
			{
				list.Add(((CodeMemberProperty)member).Type);
				foreach (CodeParameterDeclarationExpression p in ((CodeMemberProperty)member).Parameters)
					list.Add(p.Type);
			}
			else if (member is CodeMemberMethod)
			{
				CodeMemberMethod m = (CodeMemberMethod)member;
				if (!(m is CodeConstructor))
					list.Add(m.ReturnType);
				foreach (CodeParameterDeclarationExpression p in m.Parameters)
					list.Add(p.Type);
			}
			else if (member is CodeTypeDeclaration)
			{
				CodeTypeDeclaration t = (CodeTypeDeclaration)member;
				list.AddRange(t.BaseTypes);
				if (t is CodeTypeDelegate)
				{
					list.Add(((CodeTypeDelegate)t).ReturnType);
					foreach (CodeParameterDeclarationExpression p in ((CodeTypeDelegate)t).Parameters)
						list.Add(p.Type);
				}
				foreach (CodeTypeMember m in t.Members)
					list.AddRange(TypeReferences(m));
			}
			return list;
		}

		/// <summary>
		/// Writes "TName = class;" (or "interface;") for each type of typesLeft, a type declared
		/// after the one being written, that the attributes name, and takes it out of typesLeft.
		/// </summary>
		internal void FindForwardDeclarations(CodeAttributeDeclarationCollection attributes, Hashtable typesLeft, TextWriter w)
		{
			// Attribute names are turned into type references so they go through the same check as
			// member types.
			ArrayList types = new ArrayList();
			foreach (CodeAttributeDeclaration a in attributes)
				types.Add(new CodeTypeReference(a.Name));
			WriteForwards(types, typesLeft, w);
		}

		/// <summary>As for attributes, for the types a member names.</summary>
		internal void FindForwardDeclarations(CodeTypeMember member, Hashtable typesLeft, TextWriter w)
		{
			WriteForwards(TypeReferences(member), typesLeft, w);
		}

		private void WriteForwards(ArrayList types, Hashtable typesLeft, TextWriter w)
		{
			// Each reference is reduced to its innermost element type and looked up by its full
			// name in typesLeft; only names still present there are written.
			foreach (CodeTypeReference type in types)
			{
				if (type == null)
					continue;
				CodeTypeReference t = type;
				while (t.ArrayElementType != null)
					t = t.ArrayElementType;
				string name = t.BaseType;
				if (!typesLeft.Contains(name))
					continue;
				CodeTypeDeclaration decl = typesLeft[name] as CodeTypeDeclaration;
				// A type that is neither a class nor an interface gets no forward declaration. A
				// key whose value is not a declaration is written as a class.
				if (decl != null && !decl.IsClass && !decl.IsInterface)
					continue;
				string keyword = decl != null && decl.IsInterface ? "interface" : "class";
				// The forward declaration uses the escaped name after the last dot, at one indent
				// level on a new line. With IndentString of two spaces, 'Unit1.TForm1' writes '
				// TForm1 = class;'.
				string shortName = name.Substring(name.LastIndexOf('.') + 1);
				w.WriteLine();
				w.Write(options.IndentString + CreateEscapedIdentifier(shortName) + " = " + keyword + ";");
				// The keys are copied first because the table is changed while iterating. Removing
				// the matching keys lets each type get its forward declaration only once, whatever
				// names later references use.
				foreach (object key in new ArrayList(typesLeft.Keys))
				{
					string k = (string)key;
					if (string.Equals(k, shortName, StringComparison.OrdinalIgnoreCase) || k.EndsWith("." + shortName, StringComparison.OrdinalIgnoreCase) || k.EndsWith(shortName, StringComparison.OrdinalIgnoreCase) && typesLeft[k] == typesLeft[name])
						typesLeft.Remove(k);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// The generator that the CodeDom updater writes pieces of a unit with: a whole unit, a type's
	/// declaration or its implementation, one member's declaration or implementation, a
	/// property's accessor, attributes. A piece that replaces an existing node starts where that
	/// node started; a new one starts on a new line at its indent.
	/// </summary>
	internal class InternalDelphiCodeGenerator : DelphiCodeGenerator
	{
		public InternalDelphiCodeGenerator(DelphiCodeGeneratorOptions options) : base(options)
		{
		}

		public void WriteCodeCompileUnitTo(CodeCompileUnit unit, TextWriter w)
		{
			// Writes a whole unit from indent zero, as GenerateCodeFromCompileUnit does.
			Run(w, delegate { GenerateCompileUnit(unit); });
		}

		public void WriteTypeDeclarationTo(CodeNamespace ns, CodeTypeDeclaration type, TextWriter w, bool declaration, string parentTypeName)
		{
			// A declaration starts on a new line at indent one inside the unit's type section, or
			// two when nested in another type. An implementation starts at indent zero and writes
			// every method body.
			if (declaration)
			{
				w.WriteLine();
				Run(w, parentTypeName == null ? 1 : 2, delegate { GenerateTypeDeclaration(type, parentTypeName); });
			}
			else
				Run(w, delegate { GenerateTypeImplementation(type, parentTypeName, true); });
		}

		private static void StartPiece(TextWriter w, bool replacement, bool declaration)
		{
			// A replacement writes nothing before itself. A new declaration gets one line break
			// and a new implementation two, which leaves a blank line between routines.
			if (!replacement)
			{
				w.WriteLine();
				if (!declaration)
					w.WriteLine();
			}
		}

		public void WriteTypeMemberTo(CodeTypeDeclaration type, CodeTypeMember member, TextWriter w, int indent, bool replacement, bool declaration, string containerTypeName, bool emitBody)
		{
			StartPiece(w, replacement, declaration);
			// The piece is first written into a StringWriter so that WritePiece can trim it before
			// it reaches w.
			StringWriter sw = new StringWriter();
			Run(sw, indent, delegate {
				// A declaration may be any member, but an implementation is written only for
				// methods and nested types; other members write nothing.
				if (declaration)
					GenerateMemberDeclaration(type, member, containerTypeName);
				else if (member is CodeMemberMethod)
					GenerateMethodImplementation((CodeMemberMethod)member, QualifiedName(type, containerTypeName), emitBody);
				else if (member is CodeTypeDeclaration)
					GenerateTypeImplementation((CodeTypeDeclaration)member, QualifiedName(type, containerTypeName), emitBody);
			});
			WritePiece(w, sw.ToString(), replacement, indent);
		}

		public void WritePropertyTo(CodeTypeDeclaration type, CodeMemberProperty member, TextWriter w, int indent, bool replacement, bool declaration, PropertyGenKind genKind, string containerTypeName, bool emitBody)
		{
			StartPiece(w, replacement, declaration);
			StringWriter sw = new StringWriter();
			// genKind chooses between the property itself (Null) and one accessor's declaration,
			// and for an implementation it chooses which accessor is written.
			Run(sw, indent, delegate {
				if (declaration)
					GeneratePropertyDeclaration(member, genKind);
				else
					GenerateAccessorImplementation(member, genKind, QualifiedName(type, containerTypeName), emitBody);
			});
			WritePiece(w, sw.ToString(), replacement, indent);
		}

		/// <summary>The piece without its last line break; a replacement without its first indent, as it starts where the old node did.</summary>
		private void WritePiece(TextWriter w, string text, bool replacement, int indent)
		{
			// One trailing line break is removed so the text ends where the replaced node ended;
			// 'X: Integer;' plus a newline becomes 'X: Integer;'.
			if (text.EndsWith(Environment.NewLine))
				text = text.Substring(0, text.Length - Environment.NewLine.Length);
			// Leading spaces and tabs are removed because a replacement starts where the old
			// node's first character was.
			if (replacement)
				text = text.TrimStart(' ', '\t');
			w.Write(text);
		}

		public void WriteAssemblyAttributesTo(CodeAttributeDeclarationCollection attributes, TextWriter w, bool includeNewLine)
		{
			// The optional leading line break separates these attributes from the text before
			// them; they are written with the 'assembly: ' prefix at indent zero.
			if (includeNewLine)
				w.WriteLine();
			Run(w, delegate { GenerateAttributes(attributes, "assembly: "); });
		}

		public void WriteAttributesTo(CodeAttributeDeclarationCollection attributes, TextWriter w, int indent, bool includeNewLine)
		{
			// Works like the assembly form, but with no prefix and at the given indent, for
			// attributes on a type or member.
			if (includeNewLine)
				w.WriteLine();
			Run(w, indent, delegate { GenerateAttributes(attributes, null); });
		}
	}
}
