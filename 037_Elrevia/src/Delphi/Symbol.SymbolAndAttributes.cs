/*
 * Holds a named symbol with its kind, type, container, flags, value and data, plus a linked list
 * of optional attributes for generic constraints and the generic type symbol. Qualified names are
 * built by walking the container chain. Documentation IDs take a one-letter prefix chosen by kind.
 * GetDefaultXmlDoc writes a summary, param and returns XML fragment, linking types through see
 * cref elements. The symbol manager used for those links is stored only while
 * GetDefaultXmlDocForProject runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace Elrevia.Delphi
{
	public class Symbol : IDisposable, Elrevia.Studio.Delphi.STAPI.IDelphiSymbol
	{
		/// <summary>
		/// Head of a singly linked list of attributes. The Constraints and GenericTypeSymbol
		/// setters push a new node at the head the first time each kind is set, and reuse that node
		/// afterwards.
		/// </summary>
		protected Attribute attrs;
		public SymType SymType;
		SymKind kind;
		SymbolVisibility visibility;
		string name;
		/// <summary>
		/// Bit set that is read and changed only through SetFlag, UnSetFlag, ContainsFlag and
		/// ContainsFlagMask.
		/// </summary>
		private SymFlags flags = 0;
		Symbol container;
		object value;
		/// <summary>
		/// May hold the declaring Node. DisplayName reads generic parameters from it, and
		/// ContainsValidNodeData and GetSymbolsNode test or cast it.
		/// </summary>
		object data;
		/// <summary>
		/// Non-null only during GetDefaultXmlDocForProject, so that WriteXmlDocType can ask the
		/// project manager whether a type has documentation.
		/// </summary>
		private Elrevia.Studio.Delphi.DelphiFileSymbolManager currentSymManager;

		public class Attribute
		{
			internal Attribute next;

			internal enum Kind { Constraints, GenericTypeSymbol }

			internal readonly Kind kind;

			internal Attribute(Kind attrKind)
			{
				this.kind = attrKind;
			}
		}

		/// <summary>
		/// Linear search of the attribute list that returns the first node of the given kind, or
		/// null.
		/// </summary>
		internal Attribute GetSymbolAttribute(Attribute.Kind kind)
		{
			for (Attribute a = this.attrs; a != null; a = a.next)
				if (a.kind == kind)
					return a;
			return null;
		}

		internal class AttributeConstraints : Attribute
		{
			private ArrayList m_constraints;

			internal AttributeConstraints()
				: base(Attribute.Kind.Constraints)
			{
			}

			internal ArrayList constraints
			{
				get { return this.m_constraints; }
				set { this.m_constraints = value; }
			}

			/// <summary>
			/// Produces a backtick followed by the constraint count, so two constraints give "`2".
			/// An empty list gives an empty string.
			/// </summary>
			public override string ToString()
			{
				if (this.m_constraints.Count == 0)
					return "";

				StringBuilder s = new StringBuilder();
				s.Append('`');	// Note that the leading '`' must be stripped away before searching the symbol table.
				s.Append(this.m_constraints.Count);
				return s.ToString();
			}
		}

		/// <summary>
		/// The getter returns null until a value has been set. The setter creates and prepends the
		/// attribute on first use.
		/// </summary>
		public ArrayList Constraints
		{
			get
			{
				AttributeConstraints constraintsAttr
					 = (AttributeConstraints)GetSymbolAttribute(Attribute.Kind.Constraints);
				if (constraintsAttr == null)
					return null;

				return constraintsAttr.constraints;
			}
			set
			{
				AttributeConstraints constraintsAttr
					 = (AttributeConstraints)GetSymbolAttribute(Attribute.Kind.Constraints);
				if (constraintsAttr == null)
				{
					constraintsAttr = new AttributeConstraints();
					constraintsAttr.next = this.attrs;
					this.attrs = constraintsAttr;
				}
				constraintsAttr.constraints = value;
			}
		}

		internal class AttributeGenericTypeSymbol : Attribute
		{
			private Symbol m_genericTypeSym;

			internal AttributeGenericTypeSymbol()
				: base(Attribute.Kind.GenericTypeSymbol)
			{
			}
			internal Symbol genericTypeSym
			{
				get { return this.m_genericTypeSym; }
				set { this.m_genericTypeSym = value; }
			}
		}

		/// <summary>
		/// Works the same way as Constraints: the getter returns null until set, and the setter
		/// creates the attribute once and then overwrites its value.
		/// </summary>
		public Symbol GenericTypeSymbol
		{
			get
			{
				AttributeGenericTypeSymbol genericTypeAttr = (AttributeGenericTypeSymbol)GetSymbolAttribute(Attribute.Kind.GenericTypeSymbol);
				if (genericTypeAttr == null)
					return null;
				return genericTypeAttr.genericTypeSym;
			}
			set
			{
				AttributeGenericTypeSymbol genericTypeAttr = (AttributeGenericTypeSymbol)GetSymbolAttribute(Attribute.Kind.GenericTypeSymbol);
				if (genericTypeAttr == null)
				{
					genericTypeAttr = new AttributeGenericTypeSymbol();
					genericTypeAttr.next = this.attrs;
					this.attrs = genericTypeAttr;
				}
				genericTypeAttr.genericTypeSym = value;
			}
		}

		public Symbol(string name, SymKind kind, Symbol container)
		{
			this.name = name;
			this.kind = kind;
			this.container = container;
		}

		/// <summary>
		/// Creates a symbol with no container and the given type already assigned.
		/// </summary>
		public Symbol(string name, SymKind kind, SymType symType)
			: this(name, kind, (Symbol)null)
		{
			this.SymType = symType;
		}

		/// <summary>
		/// Only the name is set; the kind keeps its default value and the container is null.
		/// </summary>
		public Symbol(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// CopyFrom does not copy the attribute list, so a copy starts with no constraints and no
		/// generic type symbol.
		/// </summary>
		protected Symbol(Symbol original)
		{
			CopyFrom(original);
		}

		public Symbol(Symbol original, Symbol container)
		{
			CopyFrom(original);
			this.container = container;
		}

		/// <summary>
		/// Disposes the type only when that type points back to this symbol. Types that belong to
		/// other symbols are left untouched, and only the reference to them is cleared.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.SymType != null && ReferenceEquals(this.SymType.Symbol, this))
				this.SymType.Dispose();

			this.SymType = null;
			this.name = null;
			this.container = null;
			this.value = null;
			this.data = null;
		}

		/// <summary>
		/// Exactly seven kinds count as methods: procedures (plain, forward, external and
		/// standard), methods, constructors and destructors.
		/// </summary>
		public static bool IsMethodSymbol(SymKind kind)
		{
			switch (kind)
			{
				case SymKind.SY_PROC: 	
				case SymKind.SY_FORWPROC: 
				case SymKind.SY_EXTERNALPROC: 
				case SymKind.SY_STANDARDPROC: 
				case SymKind.SY_METHOD: 
				case SymKind.SY_CONSTRUCTOR:
				case SymKind.SY_DESTRUCTOR:
					return true;
				default:
					return false;
			}
		}

		public bool IsMethodSymbol()
		{
			return IsMethodSymbol(kind);
		}

		public void CopyFrom(Symbol original)
		{
			this.SymType = original.SymType;
			this.kind = original.kind;
			this.visibility = original.visibility;
			this.name = original.name;
			this.flags = original.flags;
			this.value = original.value;
			this.data = original.data;
			this.container = original.container;
		}

		public Symbol Container
		{
			get { return this.container; }
			set { this.container = value; }
		}

		/// <summary>
		/// True only for a non-error symbol that has a type and a Node in Data, and whose
		/// container's type lives in a source unit. XML writers use it to choose the "unit|full
		/// name" cref form over a documentation ID.
		/// </summary>
		public bool ContainsValidNodeData
		{
			get
			{
				return SymType != null && Data is Node &&
					Container != null && Container.SymType != null &&
					Container.SymType.Unit is SourceUnitType &&
					ContainsFlag(SymFlags.SF_ERROR) == false;
			}
		}

		/// <summary>
		/// The cast throws if Data holds something other than a Node, and returns null if Data is
		/// null.
		/// </summary>
		public Node GetSymbolsNode()
		{
			return (Node)this.Data;
		}

		/// <summary>
		/// Climbs to the outermost container and returns its type as a Unit only when that top
		/// symbol is a namespace. A symbol with no container returns null, because the symbol
		/// itself is never examined.
		/// </summary>
		public Unit ContainingUnit
		{
			get
			{
				Symbol container = Container;
				while (container != null && container.Container != null)
					container = container.Container;
				if (container != null && container.Kind == SymKind.SY_NAMESPACE)
					return container.SymType as Unit;
				return null;
			}
		}

		/// <summary>
		/// Joins the parameter types' documentation IDs and marks var and out parameters with "@".
		/// For example, an integer value parameter followed by a var parameter gives "(A,B@)",
		/// where A and B are those types' IDs. With no parameters it returns null, so appending it
		/// adds nothing.
		/// </summary>
		internal string GenerateDocumentationParams()
		{
			ProcedureType pt = (ProcedureType)this.SymType;
			if (pt != null && pt.ParamCount > 0)
			{
				System.Text.StringBuilder sb = new StringBuilder();
				sb.Append("(");
				for (int i = 0; i < pt.ParamCount; i++)
				{
					Symbol param = pt.GetParam(i);
					if (i > 0)
						sb.Append(",");
					sb.Append(param.SymType.DocumentationIDString);
					if (param.Kind == SymKind.SY_VARPAR || param.Kind == SymKind.SY_OUTPAR)
						sb.Append("@");
				}
				sb.Append(")");
				return sb.ToString();
			}
			return null;
		}

		/// <summary>
		/// Makes the manager visible to WriteXmlDocType only for the duration of this one call.
		/// </summary>
		internal string GetDefaultXmlDocForProject(Studio.Delphi.DelphiFileSymbolManager symManager)
		{
			this.currentSymManager = symManager;
			StringBuilder sb = new StringBuilder();
			GetDefaultXmlDoc(new StringWriter(sb));
			this.currentSymManager = null;
			return sb.ToString();
		}

		/// <summary>
		/// Emits a see cref link when the type's symbol has valid node data or the symbol manager
		/// knows its documentation ID, and plain display text otherwise. Types with no symbol are
		/// written as their raw declaration text.
		/// </summary>
		private void WriteXmlDocType(TextWriter writer, SymType type)
		{
			if (type != null && type.Symbol != null)
			{
				bool genseealso;
				if (type.Symbol.ContainsValidNodeData)
					genseealso = true;
				else if (this.currentSymManager != null && this.currentSymManager.GetDocInfoFromId(type.Symbol.DocumentationIDString) != null)
					genseealso = true;
				else
					genseealso = false;

				if (genseealso)
				{
					writer.Write("<see cref=\"");
					if (type.Symbol.ContainsValidNodeData)
					{
						// Prefers the type's own unit and falls back to the unit that contains its
						// symbol.
						if (type.Unit != null)
							writer.Write(type.Unit.FullName);
						else
							writer.Write(type.Symbol.ContainingUnit.FullName);
						writer.Write("|");
						writer.Write(DisplayNameToXmlString(type.Symbol.FullName));
					}
					else
					{
						writer.Write(type.Symbol.DocumentationIDString);
					}
					writer.Write("\" DisplayName=\"");
				}
				string lname = type.Symbol.DisplayFullName;
				// Names beginning with "$" are not meaningful to show, so the type's declaration
				// text is written instead.
				if (type.Symbol.Name.StartsWith("$"))
					lname = type.GetTypeDeclaration(null);

				writer.Write(DisplayNameToXmlString(lname));

				if (genseealso)
				{
					writer.WriteLine("\"/>");
				}
			}
			else 
			if (type != null)
				writer.Write(type.GetTypeDeclaration(null));
		}

		/// <summary>
		/// Writes up to three kinds of paragraph: an override note when a base method is known,
		/// "declared in" for procedure types, and otherwise either a name, value and type line or
		/// the declaring container. Unit types produce nothing.
		/// </summary>
		public void GetTypeInformation(TextWriter writer)
		{
			if (SymType != null)
			{
				Symbol baseMethodSym = null;
				// A MethodSymbol uses its stored link, while a CompilerSymbol searches its
				// ancestors each time.
				if (this is MethodSymbol)
					baseMethodSym = ((MethodSymbol)this).BaseMethodSymbol;
				else if (this is CompilerSymbol)
				{
					CompilerSymbol cs = (CompilerSymbol)this;
					baseMethodSym = cs.BaseMethodSymbol;
				}
				if (baseMethodSym != null)
				{
					writer.WriteLine("<para>");
					writer.Write(Studio.GlobalResources.GetString("strThisMemberOverrides"));
					writer.Write("<see cref=\"");
					if (baseMethodSym.ContainsValidNodeData)
					{
						writer.Write(baseMethodSym.Container.SymType.Unit.FullName);
						writer.Write("|");
						writer.Write(DisplayNameToXmlString(baseMethodSym.FullName));
					}
					else
					{
						writer.Write(baseMethodSym.DocumentationIDString);
					}
					writer.Write("\" DisplayName=\"");
					writer.Write(DisplayNameToXmlString(baseMethodSym.Container.DisplayFullName));
					writer.Write(".");
					writer.Write(DisplayNameToXmlString(baseMethodSym.DisplayName));
					writer.WriteLine("\"/>");

					writer.WriteLine("</para>");
				}

				if (SymType is ProcedureType)
				{
					if (Container != null)
					{
						writer.WriteLine("<para>");
						writer.Write(Studio.GlobalResources.GetString("strDeclaredIn"));

						writer.Write("<see cref=\"");
						if (Container.ContainsValidNodeData)
						{
							writer.Write(Container.SymType.Unit.FullName);
							writer.Write("|");
						}
						writer.Write(DisplayNameToXmlString(Container.FullName));
						writer.Write("\" DisplayName=\"");
						writer.Write(DisplayNameToXmlString(Container.DisplayFullName));
						writer.WriteLine("\"/>");

						writer.WriteLine("</para>");
					}
					else
						if (this is ImportedSymbol)
					{
						writer.WriteLine("<para>");
						writer.Write(Studio.GlobalResources.GetString("strDeclaredIn"));

						writer.Write("<see cref=\"");
						writer.Write((this as ImportedSymbol).FromUnit.FullName);
						writer.Write("|");
						writer.Write("\" DisplayName=\"");
						writer.Write((this as ImportedSymbol).FromUnit.FullName);
						writer.WriteLine("\"/>");

						writer.WriteLine("</para>");
					}
				}
				else
					if (SymType is Unit)
				{
				}
				else
				{
					writer.WriteLine("<para>");
					// When the type belongs to another symbol, as for variables or constants, this
					// writes "name [= value] - type". Otherwise the symbol declares the type
					// itself, and the type's container is written instead.
					if (SymType.Symbol != this)
					{
						writer.Write(DisplayNameToXmlString(Name));
						if (Kind == SymKind.SY_CONST)
						{
							writer.Write(" = ");
							// Null is written as "null", a Node is printed as a Delphi expression,
							// strings are formatted as Delphi literals, and anything else goes
							// through TextWriter.Write(object).
							if (Value == null)
								writer.Write("null");
							else
								if (Value is Node)
							{
								Studio.Delphi.ASTPrinter lodASTPrinter = new Studio.Delphi.ASTPrinter(new DelphiCodeGeneratorOptions(), null);
								lodASTPrinter.PrintNewLine = false;
								lodASTPrinter.SetWriter(writer, 0);
								lodASTPrinter.PrintExpression((Node)Value);
								// Detaches the printer from the caller's writer once the
								// expression has been printed.
								lodASTPrinter.SetWriter((IndentedTextWriter)null);
							}
							else
								if (Value is string)
								writer.Write(FormatDelphiString(Value.ToString()));
							else
								writer.Write(Value);
						}
						writer.Write(" - ");
						WriteXmlDocType(writer, SymType);
					}
					else
					{
						writer.Write(Studio.GlobalResources.GetString("strDeclaredIn"));
						WriteXmlDocType(writer, SymType.Container);
					}
					writer.WriteLine();

					writer.WriteLine("</para>");
				}
			}
		}

		private static string DisplayNameToXmlString(string displayName)
		{
			if (displayName == null)
				return displayName;
			// "&" is replaced first so that the entities added afterwards are not escaped a second
			// time. A null input passes through as null.
			return displayName.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary>
		/// Renders text as a Delphi literal: printable runs go inside single quotes and control
		/// characters become #codes. For example, "ab" followed by CR LF gives 'ab'#13#10. An empty
		/// input gives '' and a null input gives an empty string.
		/// </summary>
		private static string FormatDelphiString(string value)
		{
			StringBuilder sb = new StringBuilder();
			if (value != null)
			{
				bool inUnicodeString = false;
				for (int i = 0; i < value.Length; i++)
				{
					char ch = value[i];
					// A control character closes any open quoted run before its code is written.
					if (ch < ' ')
					{
						if (inUnicodeString)
						{
							sb.Append('\'');
							inUnicodeString = false;
						}
						sb.Append('#');
						sb.Append((byte)ch);
					}
					else if (ch == '<')
					{
						sb.Append("&lt;");
					}
					else if (ch == '>')
					{
						sb.Append("&gt;");
					}
					else if (ch == '"')
					{
						sb.Append("&quot;");
					}
					else if (ch == '&')
					{
						sb.Append("&amp;");
					}
					else
					{
						if (inUnicodeString == false)
						{
							inUnicodeString = true;
							sb.Append('\'');
						}
						sb.Append(ch);
					}
				}

				if (sb.Length == 0)
					sb.Append("''");
				else if (inUnicodeString == true)
					sb.Append('\'');
			}

			return sb.ToString();
		}

		/// <summary>
		/// Writes one param element per parameter, holding that parameter's type, and a returns
		/// element when the result type is present and not void.
		/// </summary>
		public void GetParamInformation(TextWriter writer)
		{
			ProcedureType lodProcedureType = this.SymType as ProcedureType;
			if (lodProcedureType != null)
			{
				for (int i = 0; i < lodProcedureType.ParamCount; i++)
				{
					Symbol lodParamSymbol = lodProcedureType.GetParam(i);
					writer.Write("<param name=\"");
					writer.Write(DisplayNameToXmlString(lodParamSymbol.DisplayName));
					writer.WriteLine("\">");

					SymType lodType = lodParamSymbol.SymType;
					if (lodType != null)
						WriteXmlDocType(writer, lodType);

					writer.WriteLine("</param>");
				}

				if (lodProcedureType.ResultType != null && lodProcedureType.ResultType != SymType.VoidType)
				{
					writer.WriteLine("<returns>");
					writer.WriteLine("<para>");
					WriteXmlDocType(writer, lodProcedureType.ResultType);
					writer.WriteLine("</para>");
					writer.WriteLine("</returns>");
				}
			}
		}

		/// <summary>
		/// The summary must be complete before the param elements, because the XML is written
		/// sequentially.
		/// </summary>
		public void GetDefaultXmlDoc(TextWriter writer)
		{
			writer.WriteLine("<summary>");
			GetTypeInformation(writer);
			writer.WriteLine("</summary>");
			GetParamInformation(writer);
		}

		/// <summary>
		/// Maps a kind to a readable label, returning null for resource pointers, type parameters,
		/// parametrized types, compiler symbols and any unlisted kind.
		/// </summary>
		private string GetTypeAsString()
		{
			switch (kind)
			{
				case SymKind.SY_CONST:
					return "const";
				case SymKind.SY_THREADVAR:
					return "threadvar";
				case SymKind.SY_VAR: // Pascal variable
					return "var";
				case SymKind.SY_ONVAR: // Variable from an 'on' construct
					return "on var";
				case SymKind.SY_RESPTR: // Handle to a Windows resource bitmap or icon
					return null;
				case SymKind.SY_RESSTRING: // Resource string
					return "resourcestring";
				case SymKind.SY_FIELD: // Record or object field
					return "field";
				case SymKind.SY_PAR: // Procedure parameter
					return "parameter";
				case SymKind.SY_TYPEPAR: // Type parameter
					return null;
				case SymKind.SY_CONSTPAR: // const parameter
					return "const parameter";
				case SymKind.SY_VARPAR: // var parameter
					return "var parameter";
				case SymKind.SY_OUTPAR: // out parameter
					return "out parameter";
				case SymKind.SY_SELF: // Self symbol in procedure or method
					return "self";
				case SymKind.SY_TYPE:
					return "type";
				case SymKind.SY_PARAMTYPE: // Parametrized type.
					return null;
				case SymKind.SY_PROC:
				case SymKind.SY_FORWPROC: // Forward procedure declaration
				case SymKind.SY_EXTERNALPROC:
				case SymKind.SY_STANDARDPROC:
				case SymKind.SY_METHOD:
					return "method";
				case SymKind.SY_CONSTRUCTOR:
					return "constructor";
				case SymKind.SY_DESTRUCTOR:
					return "destructor";
				case SymKind.SY_PROPERTY:
					return "property";
				case SymKind.SY_LABEL:
					return "label";
				case SymKind.SY_NAMESPACE:
					return "namespace";
				case SymKind.SY_COMPILER: // compiler created symbol
					return null;
			}
			return null;
		}

		/// <summary>
		/// Get the path to this symbol in the IDoc syntax.
		/// </summary>
		public string DocumentationIDString
		{
			// Each kind gets a prefix letter followed by a name passed through
			// XmlConvert.EncodeName, which escapes characters that are invalid in XML names, such
			// as the angle brackets of generic display names.
			get
			{
				switch (kind)
				{
					case SymKind.SY_CONST:
						return "C:" + XmlConvert.EncodeName(DisplayName);
					case SymKind.SY_RESSTRING: // Resource string
						return "R:" + XmlConvert.EncodeName(DisplayName);
					case SymKind.SY_VAR: // Pascal variable
					case SymKind.SY_RESPTR: // Handle to a Windows resource bitmap or icon
					case SymKind.SY_THREADVAR:
					case SymKind.SY_FIELD: // Record or object field
						// Variables and fields of procedure type are treated as events and get
						// "E:" instead of "F:".
						if (SymType is ProcedureType)
							return "E:" + XmlConvert.EncodeName(DisplayFullName);
						return "F:" + XmlConvert.EncodeName(DisplayFullName);
					case SymKind.SY_PAR: // Procedure parameter
					case SymKind.SY_TYPEPAR: // Type parameter
						return "Z:" + XmlConvert.EncodeName(DisplayName);
					case SymKind.SY_VARPAR: // var parameter
						return "Y:" + XmlConvert.EncodeName(DisplayName);
					case SymKind.SY_OUTPAR: // out parameter
						return "X:" + XmlConvert.EncodeName(DisplayName);
					case SymKind.SY_CONSTPAR: // const parameter
						return "W:" + XmlConvert.EncodeName(DisplayName);
					case SymKind.SY_ONVAR: // Variable from an 'on' construct
						return "V:" + XmlConvert.EncodeName(DisplayName);

					case SymKind.SY_SELF: // Self symbol in procedure or method
						if (SymType != null)
							return "T:" + SymType.DocumentationIDString;
						return null;

					case SymKind.SY_TYPE:
					case SymKind.SY_PARAMTYPE: // Parametrized type.
						if (SymType != null)
							return "T:" + SymType.DocumentationIDString;
						return null;

					case SymKind.SY_PROC:
					case SymKind.SY_FORWPROC: // Forward procedure declaration
					case SymKind.SY_EXTERNALPROC:
					case SymKind.SY_STANDARDPROC:
					case SymKind.SY_METHOD:
						string result = "M:" + XmlConvert.EncodeName(DisplayFullName) + GenerateDocumentationParams();

						#region Check if this is an operator method: if so look for the need to add the return type

						// Conversion operators can differ only in their result type, so
						// op_Implicit and op_Explicit, compared case-insensitively, get "~" plus
						// the result type's ID.
						ProcedureType procType = (ProcedureType)this.SymType;
						if (procType.ContainsFlag(ProcFlags.PF_OPERATOR))
						{
							if (string.Compare(Name, "op_Implicit", true) == 0 ||
								 string.Compare(Name, "op_Explicit", true) == 0)
							{
								result += "~" + procType.ResultType.DocumentationIDString;
							}
						}

						#endregion
						return result;
					case SymKind.SY_CONSTRUCTOR:
						ProcedureType procType2 = (ProcedureType)SymType;
						// Class constructors are named #cctor and instance constructors #ctor,
						// both under the container's display name rather than the symbol's own
						// name.
						if (procType2 != null && procType2.ContainsFlag(ProcFlags.PF_CLASSMETHOD))
						{
							return "M:" + XmlConvert.EncodeName(Container.DisplayFullName) + ".#cctor" + GenerateDocumentationParams();
						}
						else
							return "M:" + XmlConvert.EncodeName(Container.DisplayFullName) + ".#ctor" + GenerateDocumentationParams();
					case SymKind.SY_DESTRUCTOR:
						// Destructors are identified as the symbol type's ID followed by
						// ".Finalize".
						return "M:" + SymType.DocumentationIDString + ".Finalize";
					case SymKind.SY_PROPERTY:
						if (SymType is ProcedureType)
							return "E:" + XmlConvert.EncodeName(DisplayFullName);
						return "P:" + XmlConvert.EncodeName(DisplayFullName);
					case SymKind.SY_LABEL:
						return null;
					case SymKind.SY_NAMESPACE:
						return "N:" + XmlConvert.EncodeName(DisplayFullName);
					case SymKind.SY_COMPILER: // compiler created symbol
						return null;
				}
				return null;
			}
		}

		internal void SetContainer(Symbol newContainer)
		{
			this.container = newContainer;
		}

		public void SetFlag(SymFlags flag)
		{
			this.flags = this.flags | flag;
		}
		public void UnSetFlag(SymFlags flag)
		{
			this.flags = this.flags & ~flag;
		}

		public bool ContainsFlag(SymFlags flag)
		{
			// Requires every bit in the argument, whereas ContainsFlagMask needs any one bit. For
			// example, with only SF_REFERENCED set, ContainsFlag(SF_REFERENCED | SF_ASSIGNED) is
			// false but ContainsFlagMask of the same value is true.
			return (this.flags & flag) == flag;
		}

		public bool ContainsFlagMask(SymFlags mask)
		{
			return (this.flags & mask) != 0;
		}

		public String Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Cuts the name at its first backtick, then adds the type-parameter names from the
		/// declaring node, using ", " within a group and "; " between groups. For example,
		/// "TList`1" with parameter T gives "TList&lt;T&gt;", and gives "TList" when no node data
		/// is held.
		/// </summary>
		public String DisplayName
		{
			get
			{
				int quoteIndex = this.name.IndexOf('`');
				Node node = this.data as Node;
				if (quoteIndex > -1 || (node != null && node.GenericParms != null && node.GenericParms.ParamCount > 0))
				{
					StringBuilder genericName = new StringBuilder();
					if (quoteIndex != -1)
						genericName.Insert(0, this.name.Substring(0, quoteIndex));
					else
						genericName.Append(this.name);

					if (node != null && node.GenericParms != null && node.GenericParms.ParamCount > 0)
					{
						genericName.Append('<');
						for (int i = 0; i < node.GenericParms.Count; i++)
						{
							TypeParamNode paramList = node.GenericParms[i] as TypeParamNode;
							for (int j = 0; j < paramList.Count; j++)
							{
								TypeParameterItemNode item = paramList[j] as TypeParameterItemNode;

								// New compiler: all those Nodes have symbols, so always use symbol names
								if (item.symbol != null)
									genericName.Append(item.symbol.Name);
								else
								{
									if (item.name != null && item.name.symbol != null)
										genericName.Append(item.name.symbol.Name);
									else
										genericName.Append(Node.NameOf(item.name));
								}

								if (j < (paramList.Count - 1))
									genericName.Append(", ");
							}
							if (i < (node.GenericParms.Count - 1))
								genericName.Append("; ");
						}
						genericName.Append('>');
					}

					return genericName.ToString();
				}
				return this.name;
			}
		}

		/// <summary>
		/// Joins raw names through every container with dots. DisplayFullName below does the same
		/// with display names.
		/// </summary>
		public String FullName
		{
			get
			{
				if (Container != null)
					return Container.FullName + "." + Name;
				else
					return Name;
			}
		}

		public String DisplayFullName
		{
			get
			{
				if (Container != null)
					return Container.DisplayFullName + "." + DisplayName;
				else
					return DisplayName;
			}
		}

		/// <summary>
		/// Drops the last segment of the container's full name and appends this symbol's name. For
		/// example, a container "U.TBar" gives "U.Foo", while a container "U" with no dot gives
		/// "U.Foo" unchanged.
		/// </summary>
		public String FullNamespaceName
		{
			get
			{
				if (Container != null)
				{
					string containerFullName = Container.FullName;
					if (containerFullName.LastIndexOf('.') > 0)
						containerFullName = containerFullName.Substring(0, containerFullName.LastIndexOf('.'));
					return containerFullName + "." + Name;
				}
				else
					return Name;
			}
		}

		public SymKind Kind
		{
			get { return this.kind; }
			set { this.kind = value; }
		}

		public SymFlags Flags
		{
			get { return this.flags; }
		}

		public Object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		public Object Data
		{
			get { return this.data; }
			set { this.data = value; }
		}

		public SymbolVisibility Visibility
		{
			get { return this.visibility; }
			set { this.visibility = value; }
		}
	}
}
