/*
 * Supplies Java-specific answers for the refactoring plugins: whether classes can be subclassed,
 * which methods can be overridden or implemented, Java's set of visibilities, doc comment and
 * default value text, and fixed strings such as the file extension and super keyword. The
 * inheritance checks chain together: canBeOverriden calls canBeHiddenOrOverriden, which calls
 * canBeInherited on the containing class.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using java.io;
using java.text;
using java.util;


namespace com.elrevia.refactoring.plugins.util.sci
{

	public class JavaLanguageHelper:BaseLanguageHelper 
	{	
		/// <summary>
		/// Kind codes compared with the getKind() results of members and classes.
		/// </summary>
		private const int MethodKind = 20;
		private const int ClassKind = 2;

		public override System.Boolean canBeInherited(SciClass cls)
		{
		    if (cls == null) return false;
		    if (cls.hasProperty(8)) return false;
            
			// A top-level class whose constructors are all private and that has no inner classes
			// cannot be extended, because in Java only code nested in that class could reach a
			// private constructor; a nested class therefore stays inheritable.
			if (hasOnlyPrivateConstructors(cls) && cls.getContainingClass() == null && !cls.innerClasses().hasMoreElements())
				return false;
				
		    return true;
		}

		public override System.Boolean canBeHiddenOrOverriden(SciMember member)
		{
		    // Only methods qualify; any other kind returns false before the property and
		    // containing-class checks run.
		    if (member.getKind() != MethodKind) return false;
		    if (member.hasProperty(8)) return false;
		    if (!canBeInherited(member.getContainingClass())) return false;
		    return true;
		}

        public override System.Boolean canBeOverriden(SciMember member)
        {
            return this.canBeHiddenOrOverriden(member);
        }

		public override System.Boolean canImplement(SciMember member)
		{
			if (!base.canImplement(member)) return false;
		    // Beyond the base checks, only a method that carries property 0 can implement.
		    return member.getKind() == MethodKind && member.hasProperty(0) ? true : false;
		}

        public override System.Boolean canOverride(SciMember member)
        {
            return member.getKind() == MethodKind && !member.hasProperty(1) ? true : false;
        }

        public override System.Boolean isOverride(SciMember member)
        {
            return this.doesOverride(member);
        }

        public override void fillPrimitiveTypes()
        {
        }
    
		/// <summary>
		/// Passing false leaves the member unchanged; true sets property 2 only when property 1 is
		/// already set.
		/// </summary>
		public override void makeOverride(SciMember member, System.Boolean @override) {
			if (@override && (member.hasProperty(1))) member.setProperty(2, true);
		}
		
		/// <summary>
		/// Java grants private access across the whole top-level class, so the owning scope is the
		/// outermost class enclosing the member or class; any other kind of element throws.
		/// </summary>
		public override SciClass getPrivateVisibilityClass(SciElement element)
		{
			if (element is SciMember) {
				return SciTools.getUppermostContainingClass((SciMember)(Object)element);
			} else if (element is SciClass) {
				return SciTools.getUppermostContainingClass((SciClass)(Object)element);
			} else {
				throw new java.lang.IllegalArgumentException("The argument of getPrivateVisibilityClass() should be either private member or private inner class");
			}
		}
		
		public override System.Boolean canBeInterfaceMember(SciAttribute attr)
		{
			return (attr.hasProperty(7) && attr.hasProperty(8))?true:false;
		}
    
		public override Visibility[] getVisibililties()
		{
            Visibility[] visibilities = new Visibility[]{Visibility.PUBLIC, Visibility.PROTECTED, Visibility.PRIVATE, 
                Visibility.PACKAGE};
            return visibilities;
		}
    
		public override System.String getFileExtension()
		{
			return "java";
		}
    
		public override System.Boolean accessParentNamespace() { return false; }

		public override System.String makeDocComment(System.String text, System.String indent) 
		{
		    System.String comment = base.makeDocComment(text, indent);
		    if (comment.Length == 0) return comment;
			java.lang.StringBuffer sb = new java.lang.StringBuffer(TextUtils.NL);
			sb.append(indent).append("/**").append(comment);
			sb.append(indent).append(" */").append(TextUtils.NL);
			return sb.ToString();
		}
		
		/// <summary>
		/// Arrays default to null, and primitives use their table entry or an empty string when it
		/// is missing. Unknown types give an empty string. A class of ClassKind gives a constructor
		/// call, such as new a.B() when referenceText is null and the qualified name is a.B. Any
		/// other kind gives null.
		/// </summary>
		public override System.String getDefaultConstantOfType(System.String typeQualifiedName, SciProject project, System.String referenceText, System.Boolean isArray) 
		{
			if (isArray) return "null"; // every array is a Reference type in java
			
			if (isPrimitiveType(typeQualifiedName)) 
			{
			    PrimitiveTypeInfo info = getPrimitiveTypeInfo(typeQualifiedName);
			    return info != null ? info.defaultConstantOfType : "";
			} else 
			{
			    SciClass cls = project.findKnownClass(typeQualifiedName);
			    if (cls == null) { // second phase: type is not in the project scope
			        return "";
			    }
			    if (cls.getKind() == ClassKind) 
			    {
			        if (referenceText == null) referenceText = cls.getQualifiedName();
			        return String.Concat("new ", referenceText, "()");
			    }
			    return "null";
			}
		}

		/// <summary>
		/// Always returns null, whatever the arguments.
		/// </summary>
		public override SciElement resolveReference(System.String name, SciScope scope, SciObject owner) {
			return null;
		}
		
		public override System.String getCommentSymbol() { return " * "; }
		
		public override System.String getLanguage() { return "java"; }

		public override System.String getSuperKeyword() { return "super"; }


	}
}
