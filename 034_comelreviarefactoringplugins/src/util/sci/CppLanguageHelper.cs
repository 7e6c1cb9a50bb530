using System;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci
{
	public class CppLanguageHelper : BaseLanguageHelper
	{
		/// <summary>
		/// A class counts as inheritable unless hasOnlyPrivateConstructors reports that all its
		/// constructors are private. canBeHiddenOrOverriden and canBeOverriden both rely on this
		/// answer.
		/// </summary>
		public override bool canBeInherited(SciClass cls)
		{
			bool ret = true;
			return !hasOnlyPrivateConstructors(cls) && ret;
		}
		
		/// <summary>
		/// Only functions qualify, and only when their containing class is inheritable; any other
		/// element kind gives false.
		/// </summary>
		public override bool canBeHiddenOrOverriden(SciMember member)
		{
			return (((SciElement) member).getKind() == com.elrevia.tg.sci.SciElementKind.FUNCTION && canBeInherited(member.getContainingClass()));
		}
		
		/// <summary>
		/// Same test as canBeHiddenOrOverriden.
		/// </summary>
		public override bool canBeOverriden(SciMember member)
		{
			return (((SciElement) member).getKind() == com.elrevia.tg.sci.SciElementKind.FUNCTION && canBeInherited(member.getContainingClass()));
		}
		
		/// <summary>
		/// Unlike canBeOverriden, the containing class is not checked, so any function may
		/// override.
		/// </summary>
		public override bool canOverride(SciMember member)
		{
			return (((SciElement) member).getKind() == com.elrevia.tg.sci.SciElementKind.FUNCTION?true:false);
		}
		
		public override bool canImplement(SciMember member)
		{
			// The base rule is checked first, so this override can only narrow it by adding the
			// function-only condition of canOverride.
			if (!(base.canImplement(member)))
				return false;
			return canOverride(member);
		}
		
		public override void  makeOverride(SciMember member, bool @override)
		{
		}
		
		public override void  fillPrimitiveTypes()
		{
		}
		
		public override System.String getFqnSeparator()
		{
			return "::";
		}
		
		/// <summary>
		/// An attribute fits an interface only if it is both public and const.
		/// </summary>
		public override bool canBeInterfaceMember(SciAttribute attr)
		{
			return attr.hasProperty(com.elrevia.tg.sci.SciProperty.PUBLIC) && attr.hasProperty(com.elrevia.tg.sci.SciProperty.CONST);
		}
		
		/// <summary>
		/// A new three-element array on each call, ordered public, protected, private.
		/// </summary>
		public override Visibility[] getVisibililties()
		{
			Visibility[] ret = new Visibility[3];
			ret[0] = Visibility.PUBLIC;
			ret[1] = Visibility.PROTECTED;
			ret[2] = Visibility.PRIVATE;
			return ret;
		}
		
		public override System.String getFileExtension()
		{
			return null;
		}
		public override System.String makeDocComment(System.String text, System.String indent)
		{
			System.String comments = base.makeDocComment(text, indent);
			if (comments.Length == 0)
				return comments;
			System.Text.StringBuilder ret = new System.Text.StringBuilder(TextUtils.NL);
			ret.Append(indent).Append("/**").Append(comments);
			ret.Append(indent).Append(" */").Append(TextUtils.NL);
			return ret.ToString();
		}
		
		public override SciElement resolveReference(System.String name, SciScope scope, SciObject owner)
		{
			return null;
		}
		
		/// <summary>
		/// Every type gets the literal "0", whatever its name, project or array flag.
		/// </summary>
		public override System.String getDefaultConstantOfType(System.String typeQualifiedName, SciProject project, System.String referenceText, bool isArray)
		{
			return "0";
		}
		
		public override System.String getCommentSymbol()
		{
			return " * ";
		}
		
		public override System.String getSuperKeyword()
		{
			// no such keyword in c++
			return "";
		}
		
		public override System.String getLanguage()
		{
			return "cpp";
		}
	}
}
