/*
 * Supplies the C#-specific answers for a language-neutral refactoring layer. Override and abstract
 * decisions test and set numbered member properties. Explicit interface implementations are
 * recognised by a dot in the member name. Primitive types are registered with their framework
 * names and default literals, which later feed default-constant generation. Names are resolved
 * through a namespace-or-type resolver against a symbol table that the constructor creates and
 * that resolveReference reads.
 */
using System;
using com.elrevia.sci.csharp;
using com.elrevia.sci.csharp.resolution;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.name;

namespace com.elrevia.refactoring.plugins.util.sci
{
    public class CSLanguageHelper : com.elrevia.refactoring.plugins.util.sci.NetLanguageHelper
    {
        /// <summary>
        /// Created once in the constructor and passed to the resolver on every resolveReference
        /// call.
        /// </summary>
        private com.elrevia.sci.csharp.SciSymTable symTable;

        /// <summary>
        /// True on either path: the member's kind is overridable and property 12 is set, or
        /// canOverrideAsImplementation accepts it.
        /// </summary>
        public override bool canOverride(com.elrevia.tg.sci.SciMember member)
        {
            return
                (isKindOverridable(member) && member.hasProperty(12))
                ||
                this.canOverrideAsImplementation(member);
        }

        /// <summary>
        /// Tests only property 12, the same test as doesOverride, so the two methods agree for
        /// every member.
        /// </summary>
        public override bool isOverride(com.elrevia.tg.sci.SciMember member)
        {
            return member.hasProperty(12);
        }

        /// <summary>
        /// Members rejected by canBeHiddenOrOverriden return false at once. Otherwise any one of
        /// properties 10, 9 or 12, or a containing class of kind 3, is enough.
        /// </summary>
        public override bool canBeOverriden(com.elrevia.tg.sci.SciMember member)
        {
            if (this.canBeHiddenOrOverriden(member))
            {
                return
                    member.hasProperty(10)
                    ||
                    member.hasProperty(9)
                    ||
                    member.hasProperty(12)
                    ||
                    member.getContainingClass().getKind() == 3;
            }
            return false;
        }

        /// <summary>
        /// Any dot counts: "IDisposable.Dispose" gives true, "Dispose" gives false, and a null name
        /// gives false.
        /// </summary>
        public override bool isExplicitImplementation(com.elrevia.tg.sci.SciMember member)
        {
            string mname = member.getName();
            return mname != null && mname.IndexOf('.') >= 0;
        }

        /// <summary>
        /// Looks up the text before the last dot as a class in the member's project, so
        /// "System.IDisposable.Dispose" looks up "System.IDisposable". Returns null for names that
        /// are not explicit implementations.
        /// </summary>
        public override com.elrevia.tg.sci.SciClass getInterfaceFromExplicitImplementation(com.elrevia.tg.sci.SciMember member)
        {
            if (!this.isExplicitImplementation(member))
            {
                return null;
            }
            string mname = member.getName();
            if (mname == null)
            {
                return null;
            }
            int i1 = mname.LastIndexOf('.');
            if ((-1) == i1)
            {
                return null;
            }
            return com.elrevia.refactoring.plugins.util.sci.SciHelper.findClassForProject(member.getProject(), mname.Substring(0, i1));
        }

        /// <summary>
        /// Turning override on sets property 2 when property 1 is present, then clears properties
        /// 13, 7 and 10. Property 12 is changed in either direction only when canSetProperty allows
        /// it.
        /// </summary>
        public override void makeOverride(com.elrevia.tg.sci.SciMember member, bool @override)
        {
            if (@override && member.hasProperty(1))
            {
                member.setProperty(2, true);
            }
            if (@override)
            {
                com.elrevia.refactoring.plugins.util.sci.SciTools.resetProperties(member, new int[] { 13, 7, 10 });
            }
            if (member.canSetProperty(12, @override))
            {
                member.setProperty(12, @override);
            }
        }

        /// <summary>
        /// Properties 12, 10, 7, 8 and 22 are cleared even when abstr is false, and this runs
        /// before the base class applies its own handling.
        /// </summary>
        public override void makeAbstract(com.elrevia.tg.sci.SciElement element, bool abstr)
        {
            if (abstr && element.hasProperty(1))
            {
                element.setProperty(0, true);
            }
            com.elrevia.refactoring.plugins.util.sci.SciTools.resetProperties(element, new int[] { 12, 10, 7, 8, 22 });
            base.makeAbstract(element, abstr);
        }

        public override string getFileExtension()
        {
            return "cs";
        }

        /// <summary>
        /// C# gets no implicit imports, so the result is always an empty array.
        /// </summary>
        public override string[] getPredefinedImports(com.elrevia.tg.sci.SciObject obj)
        {
            return new string[0];
        }

        /// <summary>
        /// Explicit implementations pass at once. Any other member needs property 0 and none of
        /// properties 13, 22 or 7, and after that doesImplement gives the result.
        /// </summary>
        private bool canOverrideAsImplementation(com.elrevia.tg.sci.SciMember member)
        {
            if (this.isExplicitImplementation(member))
            {
                return true;
            }
            if (!(
                member.hasProperty(0)
                &&
                !member.hasProperty(13)
                &&
                !member.hasProperty(22)
                &&
                !member.hasProperty(7)))
            {
                return false;
            }
            if (this.doesImplement(member))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each entry pairs the C# keyword with its framework type name and a default literal.
        /// getDefaultConstantOfType reads that literal back through getPrimitiveTypeInfo.
        /// </summary>
        public override void fillPrimitiveTypes()
        {
            this.addPrimitiveType("object", "Object", "null");
            this.addPrimitiveType("int", "Int32", "0");
            this.addPrimitiveType("uint", "UInt32", "0U");
            this.addPrimitiveType("short", "Int16", "0");
            this.addPrimitiveType("ushort", "UInt16", "0");
            this.addPrimitiveType("long", "Int64", "0L");
            this.addPrimitiveType("ulong", "UInt64", "0UL");
            this.addPrimitiveType("sbyte", "SByte", "0");
            this.addPrimitiveType("byte", "Byte", "0");
            this.addPrimitiveType("float", "Single", "0F");
            this.addPrimitiveType("double", "Double", "0D");
            this.addPrimitiveType("decimal", "Decimal", "0M");
            this.addPrimitiveType("char", "Char", "' '");
            this.addPrimitiveType("string", "String", "\"\"");
            this.addPrimitiveType("bool", "Boolean", "false");
        }

        /// <summary>
        /// Checks run in order: arrays give "null", and primitives give their table literal (""
        /// when the table has no entry). An unknown class gives "". A class of kind 2 gives a
        /// constructor call, and any other known class gives "null". For example, "long" gives
        /// "0L".
        /// </summary>
        public override string getDefaultConstantOfType(string typeQualifiedName, com.elrevia.tg.sci.SciProject project, string referenceText, bool isArray)
        {
            if (isArray)
            {
                return "null";
            }
            com.elrevia.refactoring.plugins.util.sci.BaseLanguageHelper.PrimitiveTypeInfo pti;
            if (this.isPrimitiveType(typeQualifiedName))
            {
                pti = this.getPrimitiveTypeInfo(typeQualifiedName);
                return pti == null ? "" : pti.defaultConstantOfType;
            }
            com.elrevia.tg.sci.SciClass clazz = project.findKnownClass(typeQualifiedName);
            if (clazz == null)
            {
                return "";
            }
            if (clazz.getKind() == 2)
            {
                // When no reference text is supplied, the qualified name is used, so a kind-2
                // class named N.S gives "new N.S()".
                if (referenceText == null)
                {
                    referenceText = clazz.getQualifiedName();
                }
                return "new " + referenceText + "()";
            }
            return "null";
        }

        public override bool doesOverride(com.elrevia.tg.sci.SciMember member)
        {
            return member.hasProperty(12);
        }

        /// <summary>
        /// Classification 3 yields a FakeNamespace built from the name as passed in. Classification
        /// 4 yields the element referenced by the resolved type. Every other classification leaves
        /// the result null.
        /// </summary>
        public override com.elrevia.tg.sci.SciElement resolveReference(string name, com.elrevia.tg.sci.SciScope scope, com.elrevia.tg.sci.SciObject owner)
        {
            com.elrevia.tg.sci.SciElement sx = null;
            com.elrevia.sci.csharp.resolution.Resolution resolution = NamespaceOrTypeNameResolver.resolve(new StringWraper(name), scope, this.symTable);
            switch (resolution.getClassification())
            {
            case 3:
                string ns = ((ResolutionNamespace) resolution).getNamespace();
                sx = new com.elrevia.refactoring.plugins.util.sci.FakeNamespace(name, false);
                break;

            case 4:
                com.elrevia.sci.csharp.resolution.IResolvedType type = com.elrevia.sci.csharp.resolution.Resolution.getTypeOf(resolution);
                sx = type.getReferencedElement();
                break;
            }
            return sx;
        }

        /// <summary>
        /// Lists the five C# access levels, with protected internal counted as a level of its own.
        /// </summary>
        public override Visibility[] getVisibililties()
        {
            return new Visibility[]{ Visibility.PUBLIC, Visibility.PROTECTED, Visibility.PRIVATE, Visibility.INTERNAL, Visibility.PROTECTED_INTERNAL };
        }

        public override string getLanguage()
        {
            return "csharp";
        }

        public override string getSuperKeyword()
        {
            return "base";
        }

        /// <summary>
        /// Only an exact single keyword or the empty string passes. "ref out" or " ref" with a
        /// space is rejected.
        /// </summary>
        public override bool areValidModifiers(string modifiers)
        {
            return "" == modifiers || "ref" == modifiers || "out" == modifiers || "params" == modifiers;
        }

        /// <summary>
        /// The trailing space is part of the returned symbol, so text built from it starts one
        /// space after the slashes.
        /// </summary>
        public override string getCommentSymbol()
        {
            return "/// ";
        }

        public CSLanguageHelper()
        {
            this.symTable = new com.elrevia.refactoring.plugins.util.sci.CSLanguageHelper.SciSymTableImpl();
        }

        /// <summary>
        /// The only lookup that answers is classGetInnerClasses, which passes the call to the class
        /// itself. Objects, constructors and template or nullable instantiations come back null, so
        /// the resolver sees none of them through this table.
        /// </summary>
        private class SciSymTableImpl : com.elrevia.sci.csharp.SciSymTable
        {
            public virtual com.elrevia.tg.sci.enums.SciObjectEnumeration classGetObjects(com.elrevia.tg.sci.SciClass clazz)
            {
                return null;
            }

            public virtual com.elrevia.tg.sci.enums.SciObjectEnumeration classGetConstructors(com.elrevia.tg.sci.SciClass clazz)
            {
                return null;
            }

            public virtual com.elrevia.tg.sci.enums.SciClassEnumeration classGetInnerClasses(com.elrevia.tg.sci.SciClass clazz)
            {
                return clazz.innerClasses();
            }

            public virtual com.elrevia.tg.sci.SciTemplateInstantiation getInstantiation(com.elrevia.tg.sci.SciTemplate t, com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] param)
            {
                return null;
            }

            public virtual com.elrevia.tg.sci.SciTemplateInstantiation getNullableInstantiation(com.elrevia.tg.sci.SciObject owner, com.elrevia.tg.sci.SciElement element)
            {
                return null;
            }
        }
    }
}
