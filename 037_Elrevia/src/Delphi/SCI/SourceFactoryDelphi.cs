/*
 * Builds the Delphi elements that the SCI factory interface asks for. Most are text-backed
 * templates with default names such as Method1, Field1 or TClass1, and many kinds are answered
 * with null. Some entries cast this to SciFactory and call each other, so NewMember leans on
 * NewField, NewMethod and NewCompoundMember. FactoryUnit is a SciNamespace that carries only a
 * name, a parent prefix and type-section text. Its GetText emits a minimal unit, and nearly every
 * other member returns null or false or does nothing.
 */
using System;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// This is a factory class for SCI
	/// </summary>
	internal class SourceFactoryDelphi : SciFactory
	{
		public SciCodeBlock NewCodeBlock()
		{
			return null;
		}

		public SciDelegate NewDelegate(bool isProcedure)
		{
			return null;
		}

		public SciMemberDefinition NewMemberDefinition(SciMember SciMember)
		{
			return null;
		}
	
		/// <summary>
		/// Procedures get no body and take the parameter list in parentheses only when paramList is
		/// non-null. The function branch builds its tail from returnType alone and adds a body that
		/// assigns 0 to Result.
		/// </summary>
		internal SciMethod newMethodFull(string name, bool isProc, Visibility visibility, string paramList, string returnType)
		{
			if (isProc)
			{
				// With paramList "A: Integer" the tail is "(A: Integer);". With null it is just
				// ";".
				return new TextMethod("delphi", SciElementKind.sciKindMethod, visibility, "procedure ", name, (paramList != null ? "(" + paramList + ")" : "") + ";", null);
			}
			else
			{
				return new TextMethod("delphi", SciElementKind.sciKindMethod, visibility, "function ", name, ":" + returnType + ";", "Result := 0;");
			}
		}

		public SciMethod NewMethod(bool isProcedure)
		{
			// The interface entry always uses the name Method1, public visibility and no
			// parameters, with Integer as the function result type.
			return newMethodFull("Method1", isProcedure, Visibility.Public, null, "Integer");
		}

		public SciMethod NewMethod()
		{
			// The cast resolves to the interface's NewMethod(bool), so the parameterless form
			// yields a procedure.
			return ((SciFactory) this).NewMethod(true);
		}

		public SciField NewField()
		{
			// The field text is split into an empty prefix, the name Field1 and the declaration
			// tail ": Integer;".
			return new TextField("delphi", SciElementKind.sciKindField, "", "Field1", ": Integer;" );
		}

		public SciMember NewMember(SciElementKind kind)
		{
			// Constructors and destructors are built here with fixed names. A constructor body
			// calls inherited, while a destructor gets no body.
			switch (kind)
			{
				case SciElementKind.sciKindField:
					return ((SciFactory) this).NewField();
				case SciElementKind.sciKindMethod:
					return ((SciFactory) this).NewMethod();
				case SciElementKind.sciKindMethodCtor:
					return new TextMethod("delphi", kind, "constructor ", "Create", ";", "inherited;");
				case SciElementKind.sciKindMethodDtor:
					return new TextMethod("delphi", kind, "destructor ", "Destroy", ";", null);
				default:
					// Every other kind goes to NewCompoundMember, which yields null except for
					// properties.
					return ((SciFactory) this).NewCompoundMember(kind);
			}

		}

		public SciTag NewTag()
		{
			return new SourceTagStub();
		}

		public SciFile NewFile()
		{
			return null;
		}

		public SciInheritance NewInheritance()
		{
			return new GenericInheritance();
		}

		public SciNamespace NewNamesapce()
		{
			return new TextNamespace("delphi", SciElementKind.sciKindNamespace, "Namespace1");
		}

		public SciCompoundMember NewCompoundMember(SciElementKind kind)
		{
			// Only properties get a template. Any other compound kind, events included, gets null.
			if (kind != SciElementKind.sciKindProperty)
				// Events are not represented in the file like this
				return null;
			return new TextCompoundMember("delphi", kind, "property ", "Property1", "Integer");
		}

		public SciParameter NewParameter()
		{
			return null;
		}

		public SciClass NewClass(SciElementKind kind)
		{
			// Each type kind appends a Delphi declaration tail to its default name: TClass1
			// followed by " = class", a line break and "end;".
			switch (kind)
			{
				case SciElementKind.sciKindClass:
					return new TextClass("delphi", kind, "", "TClass1", " = class\r\nend;");
				case SciElementKind.sciKindStruct:
					return new TextClass("delphi", kind, "", "Record1", " = record\r\nend;");
				case SciElementKind.sciKindInterface:
					return new TextClass("delphi", kind, "", "Interface1", " = interface\r\nend;");
				case SciElementKind.sciKindEnum:
					return new TextClass("delphi", kind, "", "Enum1", " = (one, two);");
				case SciElementKind.sciKindDelegate:
					// Delegates go through NewDelegate, which returns null, just as the unlisted
					// kinds below do.
					return ((SciFactory) this).NewDelegate(true);
				default:
					return null;
			}
		}

		public SciAccessor NewAccessor(SciElementKind kind)
		{
			return null;
		}

		public SciDirective NewDirective(SciDirectiveKind kind)
		{
			return null;
		}

		public SciTransferable NewTransferable()
		{
			return null;
		}

		public SciType NewType(SciElement referencedElement)
		{
			return null;
		}

		public SciInterfaceMemberSpecifier NewInterfaceMemberSpecifier(SciMember member)
		{
			return null;
		}

	}

	/**
	 * Used when creating a unit in the target namespace
	 */
	class FactoryUnit : SciNamespace
	{
		/// <summary>
		/// The prefix is the parent namespace's qualified name plus a dot, or empty at the root.
		/// QualifiedName joins it with name.
		/// </summary>
		private string prefix = "";
		private string name = "Unit1";
		private string sectionContents = "";

		public FactoryUnit()
		{
		}

		/// <summary>
		/// For a target C whose parent is A.B, name becomes "C", prefix "A.B." and QualifiedName
		/// "A.B.C". With no parent, or a parent whose qualified name is empty, the prefix is "". ns
		/// must not be null.
		/// </summary>
		internal void setTargetNamespace(SciNamespace ns)
		{
			this.name = ns.Name;
			string sprefix = ns.ParentNamespace() == null ? "" : ns.ParentNamespace().QualifiedName;
			this.prefix = "".Equals(sprefix) ? "" : sprefix + ".";
		}

		/// <summary>
		/// GetText places this text between the interface and implementation keywords.
		/// </summary>
		public string TypeSectionContent
		{
			get
			{
				return this.sectionContents;
			}
			set
			{
				this.sectionContents = value;
			}
		}

		#region SciNamespace Members

		public System.Collections.IEnumerable Namespaces
		{
			get
			{
				return null;
			}
		}

		public System.Collections.IEnumerable Classes
		{
			get
			{
				return null;
			}
		}

		public Elrevia.SCI.SciNamespace ParentNamespace()
		{
			return null;
		}

		#endregion

		#region SciElement Members

		public Elrevia.SCI.SciElementKind Kind
		{
			get
			{
				return SciElementKind.sciKindNamespace;
			}
		}

		public Elrevia.SCI.SciElement MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			return null;
		}

		public Elrevia.SCI.SciTagList TagList
		{
			get
			{
				return null;
			}
		}

		public Elrevia.SCI.SciProperties SciProperties
		{
			get
			{
				return null;
			}
		}

		// the unit to be, not yet in a file
		public bool IsPersistent
		{
			get { return false; }
		}

		public long TimeStamp
		{
			get
			{
				return 0;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			// CanSetName always answers true, so the setter always assigns, null included.
			set
			{
				if (!CanSetName(value))
					return;
				this.name = value;
			}
		}

		public bool Deleted
		{
			get
			{
				return false;
			}
		}

		public string DeclarationText
		{
			get
			{
				return null;
			}
		}

		public bool CanMoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
		{
			return false;
		}

		public string QualifiedName
		{
			get
			{
				return prefix + name;
			}
		}

		public bool CanSetName(string name)
		{
			return true;
		}

		public void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
		}

		#endregion

		#region SciElement Members


		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
		{
		}

		void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
		{
		}

		/// <summary>
		/// This reports read-only even though Name and TypeSectionContent can still be changed
		/// directly.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return true;
			}
		}

		public Elrevia.SCI.SciTextPositions Positions
		{
			get
			{
				// A fresh positions object is made on each read, since the unit has no place in a
				// file yet.
				return new SciTextPositions();
			}
		}

		#endregion

		#region SciObject Members

		public Elrevia.SCI.SciObject Copy()
		{
			return null;
		}

		public Elrevia.SCI.SciScope ContainingScope
		{
			get
			{
				return null;
			}
		}

		public Elrevia.SCI.SciFile ContainingFile
		{
			get
			{
				return null;
			}
		}

		public bool CanReplace(Elrevia.SCI.SciObject newObj)
		{
			return false;
		}

		public bool CanDelete()
		{
			return false;
		}

		public Elrevia.SCI.SciProject SciProject
		{
			get
			{
				return null;
			}
		}

		public Elrevia.SCI.SciObject Replace(Elrevia.SCI.SciObject newObj)
		{
			return null;
		}

		public Elrevia.SCI.SciObject Cut()
		{
			return null;
		}

		public void Delete()
		{
		}

		public bool CanCut()
		{
			return false;
		}

		public Elrevia.SCI.SciUserData UserData
		{
			get
			{
				return null;
			}
		}

		public Elrevia.SCI.SciProject Project
		{
			get
			{
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Writes the unit header with the qualified name, then the interface section holding the
		/// type-section text followed by a line break, then implementation and "end.". With prefix
		/// "A.", name "U" and an empty section, the text begins "unit A.U;".
		/// </summary>
		public string GetText()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			text.Append("unit ");
			text.Append(QualifiedName);
			text.Append(";").Append("\r\n");
			text.Append("interface").Append ("\r\n");
			text.Append(this.sectionContents);
			text.Append ("\r\n");
			text.Append("implementation").Append ("\r\n");
			text.Append("end.").Append ("\r\n");
			return text.ToString();
		}

		public string Text
		{
			get
			{
				// Text stays null. The unit's source comes only from GetText.
				return null;
			}
		}

		public string Language
		{
			get
			{
				return "delphi";
			}
		}

		public bool CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			return false;
		}

		public Elrevia.SCI.SciObject Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			return null;
		}

		public System.Collections.IEnumerable Objects
		{
			get
			{
				return null;
			}
		}
	}
}
