/*
 * Creates language-specific editor objects from a language id string. Each factory method compares
 * the id against "csharp" and "vbnet" and returns a new instance of the matching class, so callers
 * never share one instance. Any other id, including null, throws ArgumentException. The interface
 * each method returns is the contract callers rely on.
 */
using Elrevia.SCI.Impl;
using System;


internal class LanguageFactory
{
	internal static IMethodEditor CreateScanner(string lang){
		// The comparison is ordinal and case-sensitive, and it is made on the literal rather than
		// on lang. So "CSharp" is rejected, and a null lang returns false instead of throwing
		// NullReferenceException.
		if("csharp".Equals(lang))
			return new CSharpScanner();
		if("vbnet".Equals(lang))
			return new VbMethodEditor();
		// A null lang reaches this line and produces the message "language  not supported", with
		// two spaces where the id would be.
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static IFieldEditor CreateNameFormatter(string lang){
		if("csharp".Equals(lang))
			return new CSharpNameFormatter();
		if("vbnet".Equals(lang))
			return new VbFieldEditor();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static IParameterEditor CreateTextEditor(string lang){
		if("csharp".Equals(lang))
			return new CSharpTextEditor();
		if("vbnet".Equals(lang))
			return new ParameterPropertyHandler();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static IPropertyEditor CreateMemberBuilder(string lang){
		if("csharp".Equals(lang))
			return new PropertyModifierEditor();
		if("vbnet".Equals(lang))
			return new PropertyModifierEditor2();
		throw new ArgumentException("language " + lang + " not supported");
	}
	/// <summary>
	/// Both language variants here are nested ParameterListEditor classes, one inside each property
	/// editor type.
	/// </summary>
	internal static IPropertyParameterEditor CreateMemberCopier(string lang){
		if("csharp".Equals(lang))
			return new PropertyModifierEditor.ParameterListEditor();
		if("vbnet".Equals(lang))
			return new PropertyModifierEditor2.ParameterListEditor();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static IDelegateEditor CreateSignatureWriter(string lang){
		if("csharp".Equals(lang))
			return new DelegateEditor();
		if("vbnet".Equals(lang))
			return new DelegateEditor2();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static ICodeModelEditor CreateTypeResolver(string lang){
		if("csharp".Equals(lang))
			return new ClassCodeEditor();
		if("vbnet".Equals(lang))
			return new VbCodeEditor();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static ICodeNamespaceEditor CreateClassWriter(string lang){
		if("csharp".Equals(lang))
			return new NamespaceCodeEditor();
		if("vbnet".Equals(lang))
			return new CodeNamespaceEditor();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static IFileCodeModelEditor CreateEventWriter(string lang){
		if("csharp".Equals(lang))
			return new CodeModelAdapter();
		if("vbnet".Equals(lang))
			return new VbElementAdder();
		throw new ArgumentException("language " + lang + " not supported");
	}
	internal static IDocCommentAccessor CreateFieldWriter(string lang){
		if("csharp".Equals(lang))
			return new DocCommentEditor();
		if("vbnet".Equals(lang))
			return new DocCommentEditor2();
		throw new ArgumentException("language " + lang + " not supported");
	}
}
