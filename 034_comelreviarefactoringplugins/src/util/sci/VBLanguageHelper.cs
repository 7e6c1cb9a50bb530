/*
 * Supplies the Visual Basic .NET rules and code text that refactorings use. It reports
 * case-insensitive names and answers override and implement questions from numbered element
 * properties and a member's interface member list. It also builds declaration text in Dim, ByVal,
 * Sub New and End Sub form. Interface list queries go through getNetHelper, which returns null
 * unless the project's language helper is a SciVBNetHelper. fillPrimitiveTypes registers the
 * primitive types that isPrimitiveType and getDefaultConstantOfType later look up through
 * getPrimitiveTypeInfo.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.sci
{
	public class VBLanguageHelper : NetLanguageHelper
	{
		public VBLanguageHelper() : base()
		{
		} //ctor

		public override System.Boolean isCaseSensitive()
		{
			// Returning false tells callers that branch on case sensitivity to ignore case when
			// comparing names in this language.
			return false;
		} //isCaseSensitive

		public override System.Boolean canOverride(SciMember member)
		{
			VBLanguageHelper that = this;
			// && binds tighter than ||, so this reads as (overridable kind and property 12) or
			// isOverrideOrImplement. Property 12 is the one isOverride and doesOverride test.
			return that.isKindOverridable(member) && member.hasProperty(12) || that.isOverrideOrImplement(member);
		} //canOverride

		public override System.Boolean canImplement(SciMember member)
		{
			// Only a member with at least one interface member specifier counts; doesImplement
			// gives the same answer.
			return this.isExplicitImplementation(member);
		} //canImplement

		public override System.Boolean canBeOverriden(SciMember member)
		{
			if (!this.canBeHiddenOrOverriden(member))
			{
				return false;
			}
			// After the base check, any one of properties 10, 12 or 9 is enough. A containing
			// class of kind 3 is also enough; that is the kind isAbstract always reports as
			// abstract.
			return member.hasProperty(10) || member.hasProperty(12) || member.hasProperty(9) || member.getContainingClass().getKind() == 3;
		} //canBeOverriden

		public override System.Boolean isExplicitImplementation(SciMember member)
		{
			VBLanguageHelper that = this;
			// netHelper is null when the project's helper is not the VB.NET one, and the member
			// then counts as not explicitly implementing anything.
			SciVBNetHelper netHelper = that.getNetHelper(member);
			if (netHelper != null)
			{
				SciInterfaceMemberList specifierList = netHelper.getInterfaceMemberList(member);
				return specifierList != null && specifierList.specifiers().hasMoreElements();
			}
			return false;
		} //isExplicitImplementation

		public override SciClass getInterfaceFromExplicitImplementation(SciMember member)
		{
			VBLanguageHelper that = this;
			SciVBNetHelper netHelper = that.getNetHelper(member);
			if (netHelper != null)
			{
				SciInterfaceMemberList specifierList = netHelper.getInterfaceMemberList(member);
				SciInterfaceMemberEnumeration en = specifierList != null ? specifierList.specifiers() : null;
				if (en != null && en.hasMoreElements())
				{
					// Only the first specifier is used, so when several interfaces are listed, the
					// rest do not affect the result.
					return (SciClass)en.nextSciInterfaceMemeberSpecifier().getInterface().getReferencedElement();
				}
			}
			return null;
		} //getInterfaceFromExplicitImplementation

		public override void makeOverride(SciMember member, System.Boolean @override)
		{
			// Turning override on first sets property 2 when property 1 is present, then passes
			// properties 10, 9, 13 and 7 to SciTools.resetProperties. Turning it off skips both
			// steps and touches only property 12.
			if (@override)
			{
				if (member.hasProperty(1))
				{
					member.setProperty(2, true);
				}
				SciTools.resetProperties(member, new System.Int32[] { 10, 9, 13, 7 });
			}
			// Property 12 changes only if the member allows it; a refused change leaves the member
			// as it was and raises no error.
			if (member.canSetProperty(12, @override))
			{
				member.setProperty(12, @override);
			}
		} //makeOverride

		public override void makeAbstract(SciElement element, System.Boolean abstr)
		{
			// Making an element abstract sets property 0 when property 1 is present, then resets
			// 12, 10, 7, 8 and 22. That set includes the properties isOverride and isStatic test.
			// The base makeAbstract runs afterwards for both true and false.
			if (abstr)
			{
				if (element.hasProperty(1))
				{
					element.setProperty(0, true);
				}
				SciTools.resetProperties(element, new System.Int32[] { 12, 10, 7, 8, 22 });
			}
			base.makeAbstract(element, abstr);
		} //makeAbstract

		public override void makeImplement(SciMember member, SciMember memberInAncestor)
		{
			VBLanguageHelper that = this;
			SciInterfaceMemberList specifierList = that.getNetHelper(member).getInterfaceMemberList(member);
			if (specifierList != null)
			{
				// Adds one entry to the member's interface member list text: the trimmed existing
				// text, ", " if that text is non-empty, then the ancestor's class qualified name,
				// a dot and the ancestor member's name. For example, existing "IA.M" plus member
				// Run of class NS.IB gives "IA.M, NS.IB.Run". With no list, nothing is written.
				System.String text = StringImpl.trim(specifierList.getText());
				TextUtils.stripComments(text, true, member.getLanguage());
				java.lang.StringBuffer sb = new java.lang.StringBuffer(text);
				if (sb.length() != 0)
				{
					sb.append(", ");
				}
				sb.append(memberInAncestor.getContainingClass().getQualifiedName());
				sb.append('.');
				sb.append(memberInAncestor.getName());
				specifierList.setText(sb.ToString());
			}
		} //makeImplement

		public override System.String getFileExtension()
		{
			return "vb";
		} //getFileExtension

		public override System.String[] getPredefinedImports(SciObject obj)
		{
			SciProject project = obj.getProject();
			System.String[] strs = ((SciVBNetHelper)(project.getLanguageHelper())).getPredefinedImports(project);
			// A null from the VB.NET helper becomes an empty array, so callers can always iterate
			// over the result.
			return strs != null ? strs : new System.String[0];
		} //getPredefinedImports

		public override System.Int32 getSafeEnd(SciObject obj)
		{
			System.String text = obj.getText();
			System.Int32 spaceN = 0;
			// Counts trailing characters that Character.isSpaceChar accepts; in
			// java.lang.Character that excludes tabs and line breaks. The loop stops above index
			// 0, so the first character is never counted. For example, text ending in two spaces
			// with end offset 40 gives 38.
			for (System.Int32 i = StringImpl.length(text) - 1; i > 0 && java.lang.Character.isSpaceChar(StringImpl.charAt(text, i)); i--)
			{
				spaceN++;
			}
			SciTextPositions pos = obj.getPositions();
			// -1 marks an object that has no text positions.
			return pos != null ? pos.getEndOffset() - spaceN : -1;
		} //getSafeEnd

		public override System.Boolean doesOverride(SciMember member)
		{
			if (member.hasProperty(12))
			{
				return true;
			}
			return false;
		} //doesOverride

		public override System.Boolean doesImplement(SciMember member)
		{
			return this.canImplement(member);
		} //doesImplement

		public override System.Boolean isOverrideWithDifferentName(SciMember member, java.util.Collection members)
		{
			VBLanguageHelper that = this;
			SciVBNetHelper netHelper = that.getNetHelper(member);
			// Returns true as soon as one listed interface member is found in members. A missing
			// list or no specifiers gives false.
			SciInterfaceMemberList specList = netHelper.getInterfaceMemberList(member);
			if (specList == null)
			{
				return false;
			}
			SciInterfaceMemberEnumeration members1 = specList.specifiers();
			if (members1 == null)
			{
				return false;
			}
			while (members1.hasMoreElements())
			{
				SciInterfaceMemberSpecifier iface = members1.nextSciInterfaceMemeberSpecifier();
				if (members.contains(iface.getMember()))
				{
					return true;
				}
			}
			return false;
		} //isOverrideWithDifferentName

		[JavaFlags(4)]
		public override System.String getLanguage()
		{
			return "vbnet";
		} //getLanguage

		public override System.String getThisKeyword()
		{
			return "Me";
		} //getThisKeyword

		public override System.String getSuperKeyword()
		{
			return "MyBase";
		} //getSuperKeyword

		public override System.Char getArrayLeftBracket()
		{
			return '(';
		} //getArrayLeftBracket

		public override System.Char getArrayRightBracket()
		{
			return ')';
		} //getArrayRightBracket

		public override System.String getMethodLeftBracket()
		{
			// The method body has no opening bracket, so this is only a line break; the right
			// bracket ends the body with End Sub.
			return TextUtils.NL;
		} //getMethodLeftBracket

		public override System.String getMethodRightBracket()
		{
			return new java.lang.StringBuffer().append("End Sub").append(TextUtils.NL).ToString();
		} //getMethodRightBracket

		public override System.String createVariableDeclaration(System.String type, System.String name, System.String expr)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			// The type is passed through getPrimitiveType first, so the written type can differ
			// from the one given. A null expression leaves out the " = " initializer.
			type = this.getPrimitiveType(type);
			sb.append("Dim").append(' ').append(name).append(' ').append("As").append(' ').append(type);
			if (expr != null)
			{
				sb.append(" = ").append(expr);
			}
			return sb.ToString();
		} //createVariableDeclaration

		public override System.String createMethodParameter(System.String type, System.String name)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			// Unlike createVariableDeclaration, this writes the type exactly as given.
			sb.append("ByVal").append(' ').append(name).append(' ').append("As").append(' ').append(type);
			return sb.ToString();
		} //createMethodParameter

		public override System.String createVariableInitialization(System.String name, System.String value)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(name).append(" = ").append(value);
			return sb.ToString();
		} //createVariableInitialization

		public override System.String createConstructorText(System.String name, System.String bodyText, System.String indent)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			// name is not used. The constructor is always written as Sub New with no parameters,
			// and its body is indented one tab past indent.
			sb.append(indent).append("Sub New ()").append(TextUtils.NL);
			sb.append(indent).append('\t').append(bodyText).append(TextUtils.NL);
			sb.append(indent).append("End Sub").append(TextUtils.NL);
			return sb.ToString();
		} //createConstructorText

		[JavaFlags(4)]
		public override System.String getCommentSymbol()
		{
			return "' ";
		} //getCommentSymbol

		[JavaFlags(4)]
		public override void fillPrimitiveTypes()
		{
			// Registers eleven entries through addPrimitiveType.
			this.addPrimitiveType("object", "Object", "null");
			this.addPrimitiveType("integer", "Int32", "0");
			this.addPrimitiveType("short", "Int16", "0");
			this.addPrimitiveType("long", "Int64", "0L");
			this.addPrimitiveType("byte", "Byte", "0");
			this.addPrimitiveType("single", "Single", "0F");
			this.addPrimitiveType("double", "Double", "0D");
			this.addPrimitiveType("decimal", "Decimal", "0M");
			this.addPrimitiveType("char", "Char", "' '");
			this.addPrimitiveType("string", "String", "\"\"");
			this.addPrimitiveType("boolean", "Boolean", "false");
		} //fillPrimitiveTypes

		public override System.String getIntegerType()
		{
			return "Integer";
		} //getIntegerType

		public override System.String getDefaultConstantOfType(System.String typeQualifiedName, SciProject project, System.String referenceText, System.Boolean isArray)
		{
			// The checks run in order. Arrays give Nothing before any type lookup. Primitives take
			// their registered default, or Nothing if no entry is found. An unknown class gives an
			// empty string, a class of kind 2 gets a constructor call, and every other class gets
			// Nothing. For example, a kind-2 class NS.Point with no reference text yields "New
			// NS.Point()".
			if (isArray)
			{
				return "Nothing";
			}
			if (this.isPrimitiveType(typeQualifiedName))
			{
				BaseLanguageHelper.PrimitiveTypeInfo info = this.getPrimitiveTypeInfo(typeQualifiedName);
				return info != null ? info.defaultConstantOfType : "Nothing";
			}
			SciClass cls = project.findKnownClass(typeQualifiedName);
			if (cls == null)
			{
				return "";
			}
			if (cls.getKind() == 2)
			{
				if (referenceText == null)
				{
					referenceText = cls.getQualifiedName();
				}
				return new java.lang.StringBuffer().append("New ").append(referenceText).append("()").ToString();
			}
			return "Nothing";
		} //getDefaultConstantOfType

		public override System.Boolean isPrimitiveType(System.String type)
		{
			// An empty type name counts as primitive before any table lookup.
			if (StringImpl.equals(type, ""))
			{
				return true;
			}
			return this.getPrimitiveTypeInfo(type) != null;
		} //isPrimitiveType

		public override System.Boolean isStatic(SciElement element)
		{
			return element.hasProperty(7);
		} //isStatic

		public override System.Boolean isAbstract(SciElement element)
		{
			System.Int32 elementKind = element.getKind();
			// Elements of kind 3 are always abstract; for every other kind, the answer depends on
			// property 9.
			switch (elementKind)
			{
				case 3:
				{
					return true;
				}
				default:
				{
					return element.hasProperty(9);
				}
			} //switch
		} //isAbstract

		public override System.Boolean isOverride(SciMember member)
		{
			return member.hasProperty(12);
		} //isOverride

		public override Visibility[] getVisibililties()
		{
			// Lists five levels in this order. INTERNAL, PROTECTED_INTERNAL, PACKAGE and the
			// strict and Delphi levels from Visibility are not included.
			Visibility[] result = new Visibility[5];
			result[0] = Visibility.PUBLIC;
			result[1] = Visibility.PROTECTED;
			result[2] = Visibility.PRIVATE;
			result[3] = Visibility.FRIEND;
			result[4] = Visibility.PROTECTED_FRIEND;
			return result;
		} //getVisibililties

		public override SciElement resolveReference(System.String name, SciScope scope, SciObject owner)
		{
			// Always returns null, whatever the arguments.
			SciElement res = null;
			return res;
		} //resolveReference

		private SciVBNetHelper getNetHelper(SciObject obj)
		{
			SciLanguageHelper lh = obj.getProject().getLanguageHelper();
			// Callers get null instead of a cast failure when the project uses another helper.
			return !(lh is SciVBNetHelper) ? null : (SciVBNetHelper)lh;
		} //getNetHelper

		private System.Boolean isOverrideOrImplement(SciMember member)
		{
			VBLanguageHelper that = this;
			SciInterfaceMemberList specifierList = that.getNetHelper(member).getInterfaceMemberList(member);
			// Any listed interface specifier makes the answer true at once. Otherwise property 0
			// must be set and none of 13, 22 or 7; property 7 is the one isStatic tests.
			if (specifierList != null && specifierList.specifiers().hasMoreElements())
			{
				return true;
			}
			if (!member.hasProperty(0) || member.hasProperty(13) || member.hasProperty(22) || member.hasProperty(7))
			{
				return false;
			}
			return true;
		} //isOverrideOrImplement
	}
}
