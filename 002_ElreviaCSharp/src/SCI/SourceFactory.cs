/*
 * Builds new C# source elements from fixed text templates. Each builder creates a Text* object
 * tagged "csharp" with an element kind, and most also get the text before the name, a default name
 * and the text after it. NewMember and NewCompoundMember choose a builder by SciElementKind, and
 * NewClass hands delegates to NewDelegate. Kinds that no switch handles yield null.
 */
namespace Elrevia.CSharp.SCI
{
	using System;
	using Elrevia.SCI;

	public partial class SourceFactory : SciFactory
	{
		/// <summary>
		/// Every new element of a kind gets the same fixed name, so two new methods are both called
		/// Method1.
		/// </summary>
		const string DEFAULT_CLASS     = "Class1";
		const string DEFAULT_INTERFACE = "Interface1";
		const string DEFAULT_STRUCT    = "Struct1";
		const string DEFAULT_ENUM      = "Enum1";
		const string DEFAULT_DELEGATE  = "Delegate1";
		const string DEFAULT_EVENT     = "Event1";
		const string DEFAULT_FIELD     = "Field1";
		const string DEFAULT_METHOD    = "Method1";
		const string DEFAULT_PROPERTY  = "Property1";
		const string DEFAULT_NAMESPACE = "Namespace1";

		public SourceFactory()
		{
		}

		public SciCodeBlock NewCodeBlock()
		{
			return null;
		}


		/// <summary>
		/// isProcedure picks the return type: true gives "delegate void Delegate1();" and false
		/// gives "delegate int Delegate1();".
		/// </summary>
		public SciDelegate NewDelegate(bool isProcedure)    {
			if (isProcedure) 
				return new TextDelegate("csharp", SciElementKind.Delegate, 
					"delegate void ", DEFAULT_DELEGATE, "();");
			else
				return new TextDelegate("csharp", SciElementKind.Delegate, 
					"delegate int ", DEFAULT_DELEGATE, "();");
		}

		public SciMemberDefinition NewMemberDefinition(SciMember SciMember)
		{
			return null;
		}

		/// <summary>
		/// The int form's body returns 0 so the template is valid C#, since a non-void method must
		/// return a value; the void form can stay empty.
		/// </summary>
		public SciMethod NewMethod(bool isProcedure) {
			if (isProcedure)
				return new TextMethod("csharp", SciElementKind.Method, 
					"void ", DEFAULT_METHOD, "() {\n}");
			else
				return new TextMethod("csharp", SciElementKind.Method, 
					"int ", DEFAULT_METHOD, "() {\n\treturn 0;\n}");
		}

		/// <summary>
		/// With no argument, the void (procedure) form is used.
		/// </summary>
		public SciMethod NewMethod()
		{
			return NewMethod(true);
		}

		public SciTag NewTag()
		{
			return new SourceTagStub();
		}

		public SciFile NewFile()
		{
			return null;
		}

		/// <summary>
		/// Only the language and kind are given; no template text is passed.
		/// </summary>
		public SciInheritance NewInheritance()
		{
			return new TextInheritance("csharp", SciElementKind.Inheritance);
		}


		/// <summary>
		/// Constructor and destructor templates pass null as the name. Any other kind goes to
		/// NewCompoundMember, which returns null for kinds it lacks, for example Class.
		/// </summary>
		public SciMember NewMember(SciElementKind kind)
		{
			switch(kind) {
				case SciElementKind.Field:	
					return NewField();				
				case SciElementKind.Method:		
					return NewMethod();				
				case SciElementKind.Constructor:	
					return new TextMethod("csharp", kind, 				
						"public ", null, "() {\n}");
				case SciElementKind.Destructor:	
					return new TextMethod("csharp", kind, 				
						"~", null, "() {\n}");
				default:		
					return NewCompoundMember(kind);
			}
			
		}
		
		/// <summary>
		/// The namespace template takes only the language and the default name, with no kind or
		/// surrounding text.
		/// </summary>
		public SciNamespace NewNamesapce()
		{
			return new TextNamespace(
				"csharp", 
				DEFAULT_NAMESPACE);
		}

		public SciCompoundMember NewCompoundMember(SciElementKind kind)
		{

			switch(kind) {
				case SciElementKind.Property:	
					return new TextCompoundMember("csharp", kind, 				
						"int ", 
						DEFAULT_PROPERTY, 
						" {\n\tget{\n\t\treturn 0;\n\t}\n\tset{\n\t}\n}"
													);
				// An indexer is always named "this", so its whole text goes in the first string
				// and the name and suffix are null.
				case SciElementKind.Indexer:	
					return new TextCompoundMember("csharp", kind, 				
						"int this[int index] {\n\tget {\n" +
						"\treturn 0;\n\t}\n\tset {\n\t}\n}", 
						null, 
						null);
				case SciElementKind.Event:		
					return new TextCompoundMember("csharp", kind, 				
						"event System.EventHandler ", 
						DEFAULT_EVENT, 
						" {\n\tadd {\n\t}\n\tremove {\n\t}\n}"							);
				default:
					return null;				
			}
			
		}

		public SciParameter NewParameter()
		{
			return null;
		}

		public SciField NewField()
		{
			return new TextField(
				"csharp", 
				SciElementKind.Field,
				"int ", 
				DEFAULT_FIELD, 
				";");
		}

		public SciClass NewClass(SciElementKind kind)
		{
			switch (kind) {
				case SciElementKind.Class:
					return new TextClass(
						"csharp", 
						kind,
						"public class ", 
						DEFAULT_CLASS, 
						" {\n}");
				case SciElementKind.Struct:		
					return new TextClass("csharp", kind,				
						"public struct ", DEFAULT_STRUCT, " {\n}");
				case SciElementKind.Interface:		
					return new TextClass("csharp", kind,				
						"public interface ", DEFAULT_INTERFACE, " {\n}");
				case SciElementKind.Enum:	
					return new TextClass("csharp", kind,				
						"public enum ", DEFAULT_ENUM, " {\n}");
				// A delegate asked for through NewClass always gets the void form.
				case SciElementKind.Delegate:	
					return NewDelegate(true);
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
}
