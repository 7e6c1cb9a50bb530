/*
 * Shared base for .NET language helpers that decides overriding, implementing, inheritance and
 * hiding from member kind codes and properties. It also splits type strings into their modifiers
 * and the bare type name. isKindOverridable holds the list of kinds that take part in overriding;
 * canMakeOverride and canImplement call it, and hidesMember repeats the same codes.
 */
using System;
using com.elrevia.tg.sci;
using java.util;

namespace com.elrevia.refactoring.plugins.util.sci
{
    public abstract class NetLanguageHelper : BaseLanguageHelper
	{
		public override System.Boolean canMakeOverride(SciMember member) 
		{
		    return this.isKindOverridable(member);
		}
		
		public virtual System.Boolean isKindOverridable(SciMember member) 
		{
			return this.isKindOverridable(member.getKind());
		}
		
		private System.Boolean isKindOverridable(System.Int32 kind) 
		{
			switch (kind) {
				case 14 :
				case 20 :
				case 15 :
				case 6 :
				case 16 :
                    return true;
                default:
                    return false;
			}
		}
		
		
		public override System.Boolean canBeInherited(SciClass cls)
		{
		    if (cls == null) return false;
		    if (cls.hasProperty(8)) return false;
			// Unlike the Java helper, private-only constructors block inheritance whether the
			// class is nested or not.
			if (hasOnlyPrivateConstructors(cls))
				return false;
		    return true;
		}
		
		public override System.Boolean canImplement(SciMember member)
		{
		    if (this.isKindOverridable(member) == false) return false;
            // A member of an overridable kind qualifies when it has property 0 or is an explicit
            // interface implementation.
            return member.hasProperty(0) || this.isExplicitImplementation(member) ? true : false;
		}

		public override System.Boolean canBeHiddenOrOverriden(SciMember member)
		{
			// Kinds 25 and 26 can never be hidden or overridden, whatever their properties.
			switch (member.getKind()) 
			{
				case 25 :
				case 26 :
				    return false;
			}
			if (member.hasProperty(8)) return false;
            if (!canBeInherited(member.getContainingClass())) return false;
		    return true;
		}
		
		/// <summary>
		/// Splits on whitespace and keeps every token except the last, joined by single spaces:
		/// "ref readonly int" gives "ref readonly", and a one-token type gives an empty string.
		/// </summary>
		public override System.String getTypeModifiers(System.String type)
		{
			StringTokenizer stok = new StringTokenizer(type);
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			while (stok.hasMoreTokens()) {
				System.String token = stok.nextToken();
				if (stok.hasMoreTokens()) {
					if (buffer.length() > 0) buffer.append(' ');
					buffer.append(token);
				}
			}
			return buffer.ToString();
		}
		
		/// <summary>
		/// Returns the last whitespace-separated token, so "ref int" gives "int"; an empty or blank
		/// string gives an empty string.
		/// </summary>
		public override System.String stripTypeModifiers(System.String type)
		{
			StringTokenizer stok = new StringTokenizer(type);
			System.String typeWithoutModifiers = "";
			while (stok.hasMoreTokens()) {
				typeWithoutModifiers = stok.nextToken();
			}
			return typeWithoutModifiers;
		}

		public override System.Boolean canBeInterfaceMember(SciAttribute attr) { return false; }
		
        /// <summary>
        /// A member found by signature hides, unless it is of an overridable kind and has property
        /// 1; when no member matches, nothing is hidden.
        /// </summary>
        public override System.Boolean hidesMember(SciClass cls, System.String signature) 
        {
            SciMember member = SciUtil.findMemberBySignature(cls, signature);
            if (member != null) {
                switch (member.getKind()) {
                    case 14 :
                    case 20 :
                    case 15 :
                    case 6 :
                    case 16 :
                        if (member.hasProperty(1)) return false;
                        break;
                }
                return true;
            }
            return false;
        }
	}
}
