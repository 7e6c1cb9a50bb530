/*
 * Defines string-backed constant classes for change kinds, delta element kinds and project types,
 * two exception types, a static holder for one shared SciModel, and a static utility class for
 * queries over the Sci model. The utility walks each class's extends and implements lists
 * recursively, keeping a set of visited classes so a class reached twice is not searched again, to
 * test inheritance, find members by signature and collect all members of a hierarchy. allMembers
 * fills one shared static container with pooled Key objects, sorts them by ordinal and empties the
 * container before handing back an enumeration, which returns each key to the pool as its member
 * is read. A visitor adapter records member definitions it has entered so each is entered once.
 */
namespace com.elrevia.tg.sci.delta
{
    using System;

    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using java.lang;
    using com.ms.vjsharp.lang;

    /// <summary>
    /// Each value is one of three static instances built from a name string; the constructor is
    /// private, so no other instances exist and reference equality is enough to compare values.
    /// </summary>
    public sealed class SciChangeKind
    {
        public static readonly SciChangeKind DELETED = new SciChangeKind("DELETED");
        public static readonly SciChangeKind CREATED = new SciChangeKind("CREATED");
        public static readonly SciChangeKind CHANGED = new SciChangeKind("CHANGED");
        /// <summary>
        /// The name handed to the constructor; ToString returns it and valueOf matches against it.
        /// </summary>
        private String kind;
        /// <summary>
        /// Hash of the name, computed once in the constructor and returned by GetHashCode.
        /// </summary>
        private int code;

        private SciChangeKind(String type)
        {
            this.kind = type;
            this.code = StringImpl.hashCode(type);
        }

        public override bool Equals(Object obj)
        {
            // Identity comparison works because the three static fields are the only instances, so
            // equal values are always the same object.
            return (this == obj) ? true : false;
        }

        public override int GetHashCode()
        {
            return this.code;
        }

        public override String ToString()
        {
            return this.kind;
        }

        public static SciChangeKind valueOf(String str)
        {
            // Compares str with each constant's name in declaration order and returns the first
            // match, so "CREATED" yields CREATED; any string that matches no name yields null
            // rather than throwing.
            if (StringImpl.equals(DELETED.ToString(), str))
                return DELETED;
            else if (StringImpl.equals(CREATED.ToString(), str))
                return CREATED;
            else if (StringImpl.equals(CHANGED.ToString(), str))
                return CHANGED;
            else
                return null;
        }
    }
} 

namespace com.elrevia.tg.sci.delta
{
    using System;

    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using java.lang;
    using com.ms.vjsharp.lang;

    /// <summary>
    /// Same pattern as SciChangeKind with five values; ANY is an ordinary member here, and nothing
    /// in this class gives it wildcard meaning.
    /// </summary>
    public sealed class SciDeltaElementKind
    {
        public static readonly SciDeltaElementKind ANY = new SciDeltaElementKind("ANY");
        public static readonly SciDeltaElementKind NAMESPACE = new SciDeltaElementKind("NAMESPACE");
        public static readonly SciDeltaElementKind CLASS = new SciDeltaElementKind("CLASS");
        public static readonly SciDeltaElementKind MEMBER = new SciDeltaElementKind("MEMBER");
        public static readonly SciDeltaElementKind INHERITANCE = new SciDeltaElementKind("INHERITANCE");
        private String kind;
        private int code;

        private SciDeltaElementKind(String type)
        {
            this.kind = type;
            this.code = StringImpl.hashCode(type);
        }

        public override bool Equals(Object obj)
        {
            // Reference equality is enough, since the five static fields are the only instances.
            return (this == obj) ? true : false;
        }

        public override int GetHashCode()
        {
            return this.code;
        }

        public override String ToString()
        {
            return this.kind;
        }

        public static SciDeltaElementKind valueOf(String str)
        {
            // Returns the constant whose name equals str, checked in declaration order, or null
            // when str names none of the five.
            if (StringImpl.equals(ANY.ToString(), str))
                return ANY;
            else if (StringImpl.equals(NAMESPACE.ToString(), str))
                return NAMESPACE;
            else if (StringImpl.equals(CLASS.ToString(), str))
                return CLASS;
            else if (StringImpl.equals(MEMBER.ToString(), str))
                return MEMBER;
            else if (StringImpl.equals(INHERITANCE.ToString(), str))
                return INHERITANCE;
            else
                return null;
        }
    }
} 

namespace com.elrevia.tg.sci
{
    using System;
    using System.Collections;
    using com.elrevia.tg.sci.enums;
    using com.elrevia.tg.sci.visitor;
    using java.lang;
    using com.ms.vjsharp.lang;

    /// <summary>
    /// Carries no message or data; callers tell the failure apart only by catching this type.
    /// </summary>
    public class SciActionFailedException : java.lang.Exception
    {
        public SciActionFailedException()
        {
        }
    }
}

namespace com.elrevia.tg.sci
{
    using System;

    using com.elrevia.tg.sci.enums;
    using com.elrevia.tg.sci.visitor;
    using java.lang; 

    /// <summary>
    /// Records the source text being processed, the offset inside it where the problem was found,
    /// and a message.
    /// </summary>
    public class SciGenericFactoryException : java.lang.Exception
    {
        private int myOffset;
        private String mySourceText;
        private String myMessage;

        public SciGenericFactoryException(String sourceText, int offset, String message)
        {
            this.mySourceText = sourceText;
            this.myOffset = offset;
            this.myMessage = message;
        }

        public virtual String getSourceText()
        {
            return mySourceText;
        }

        public virtual int getOffset()
        {
            return myOffset;
        }

        /// <summary>
        /// Returns the message stored by the constructor; nothing is passed to the base exception,
        /// so this override is where the text comes from.
        /// </summary>
        public override String getMessage()
        {
            return myMessage;
        }

        public override String ToString()
        {
            // Joins message, source text and offset on separate lines; message "bad token", text
            // "a+b" and offset 2 give "SciGenericFactoryException: bad token", "a+b", " at offset
            // 2" as three lines.
            return new StringBuffer().append("SciGenericFactoryException: ").append(this.myMessage).append("\n").append(this.mySourceText).append("\n at offset ").append(this.myOffset).ToString();
        }
    }
}

namespace com.elrevia.tg.sci
{
    using System;

    using com.elrevia.tg.sci.enums;

    /// <summary>
    /// Holds one SciModel in a static field, so every caller in the process sees the same model.
    /// </summary>
    public class SciModelAccess
    {
        private static SciModel myModel;

        public static SciModel getModel() 
        {
            if (myModel == null)
            {
            }

            // Returns null until setModel has been called.
            return myModel;
        }

        public static void setModel(SciModel model)
        {
            if (myModel != null)
            {
            }

            // Replaces any model stored earlier; the new value is seen by every later getModel
            // call.
            myModel = model;
        }
    }
}

namespace com.elrevia.tg.sci
{
    using System;
    using com.ms.vjsharp.lang;

    /// <summary>
    /// Two constants, PROJECT and LIBRARY; the private constructor means these are the only
    /// instances, so identity comparison decides equality.
    /// </summary>
    public sealed class SciProjectType
    {
        public static readonly SciProjectType PROJECT = new SciProjectType("PROJECT");
        public static readonly SciProjectType LIBRARY = new SciProjectType("LIBRARY");
        private String type;
        private int code;

        private SciProjectType(String type)
        {
            this.type = type;
            this.code = StringImpl.hashCode(type);
        }

        public override bool Equals(Object obj)
        {
            return (this == obj) ? true : false;
        }

        public override int GetHashCode()
        {
            return this.code;
        }

        public override String ToString()
        {
            return this.type;
        }

        public static SciProjectType valueOf(String str)
        {
            // Returns PROJECT or LIBRARY for an exact name match, otherwise null.
            if (StringImpl.equals(PROJECT.ToString(), str))
                return PROJECT;
            else if (StringImpl.equals(LIBRARY.ToString(), str))
                return LIBRARY;
            else
                return null;
        }
    }
}

namespace com.elrevia.tg.sci
{
    using System;
    using System.Collections;

    using com.elrevia.tg.sci.enums;
    using com.elrevia.tg.sci.visitor;
    using java.lang;
    using com.ms.vjsharp.lang;

    /// <summary>
    /// Static helpers over the Sci model: attribute collection, inheritance tests, lookups by name
    /// or signature, member collection across a hierarchy, and building name strings for elements.
    /// </summary>
    public class SciUtil
    {
        /// <summary>
        /// Shared by every allMembers call; addAllMembers fills it and createEnumeration empties it
        /// before returning, so it holds nothing once a call has finished.
        /// </summary>
        private static readonly MembersContainer ourMembersContainer = new MembersContainer();

        /// <summary>
        /// Compared with getKind() results of classes and members; 264 is the property id passed to
        /// hasProperty in Key.isAbstract.
        /// </summary>
        private const int KIND_INTERFACE = 3;
        private const int KIND_CONSTRUCTOR = 25;
        private const int KIND_DESTRUCTOR = 26;
        private const int PROPERTY_ABSTRACT = 9;

        /// <summary>
        /// With a SciNetHelper, collects every attribute from the chain of attribute sections that
        /// starts at elt; with any other language helper, returns an empty enumeration.
        /// </summary>
        public static SciNetAttributeEnumeration getAttributes(SciObject elt)
        {
            java.util.ArrayList attributes = new java.util.ArrayList();

            SciLanguageHelper helper = elt.getProject().getLanguageHelper();
            
            if (helper is SciNetHelper)
            {
                SciNetHelper nHelper = (SciNetHelper)helper;
                // The first section is looked up from the element and each later one from the
                // section before it, so the loop ends when a lookup returns null.
                SciNetAttributeSection section = nHelper.getAttributeSection(elt, true);
                while (section != null)
                {
                    SciNetAttributeEnumeration enumeration = section.attributes();
                    while (enumeration.hasMoreElements())
                    {
                        attributes.add(enumeration.nextSciNetAttribute());
                    }

                    section = nHelper.getAttributeSection(section, true);
                }
            }

            // Wraps an iterator over the collected list; the result is empty when the helper is
            // not a SciNetHelper or no section was found.
            return new NetAttributesImpl(attributes.iterator());
        }

        /// <summary>
        /// Adapts a java.util.Iterator to SciNetAttributeEnumeration; all three next methods read
        /// from the same iterator, so mixing them still steps through one sequence.
        /// </summary>
        private class NetAttributesImpl : SciNetAttributeEnumeration
        {	
            public java.util.Iterator iterator;
            public NetAttributesImpl(java.util.Iterator iterator)
            {
                this.iterator = null;

                this.iterator = iterator;
            }
            public SciNetAttribute nextSciNetAttribute()
            {
                // The cast holds for lists built by getAttributes, which adds only SciNetAttribute
                // values.
                return (SciNetAttribute)nextElement();
            }

            public SciObject nextSciObject()
            {
                return (SciObject)nextElement();
            }

            public bool hasMoreElements()
            {
                return iterator.hasNext();
            }

            public Object nextElement()
            {
                return iterator.next();
            }
        }

        /// <summary>
        /// Type tags placed in the strings built by getElementUniqueName, one tag for each element
        /// kind it handles.
        /// </summary>
        public const String CLASS = "Class";
        public const String MEMBER = "Member";
        public const String EXTENDS = "Extends";
        public const String IMPLEMENTS = "Implements";
        public const String THROW_SPECIFIER = "ThrowSpecifier";
        public const String VARIABLE = "Variable";
        public const String FUNCTION = "Function";
        public const String FUNCTION_PARAM = "FunctionParam";
        public const String CATCH_PARAM = "CatchParam";
        public const String INITIALIZER = "Initializer";
        /// <summary>
        /// REFERENCE_START and REFERENCE_END wrap a unique name, and UN_SEPARATOR joins its parts,
        /// e.g. "&lt;oiref:" + language + "#Member#" + name + ":oiref&gt;".
        /// </summary>
        public const String REFERENCE_START = "<oiref:";
        public const String REFERENCE_END = ":oiref>";
        private const String UN_SEPARATOR = "#";

        /// <summary>
        /// Checks direct parents first and, if checkDeepInheritance is set, searches the whole
        /// ancestry. With C extends B and B extends A, isInheritor(C, A, false) is false and
        /// isInheritor(C, A, true) is true.
        /// </summary>
        public static bool isInheritor(SciClass aClass, SciClass @base, bool checkDeepInheritance)
        {
            if (aClass == null || @base == null)
                return false;

            // An interface cannot inherit from a non-interface, so this case is false at once,
            // even when a deep search is requested.
            if ((aClass.getKind() == KIND_INTERFACE && @base.getKind() != KIND_INTERFACE))
                return false;

            SciInheritanceEnumeration enumeration = null;
            // A non-interface reaches an interface base through its implements list; every other
            // pairing of kinds is checked against the extends list.
            if (aClass.getKind() != KIND_INTERFACE && @base.getKind() == KIND_INTERFACE)
            {
                SciInheritanceList inheritanceList = aClass.getImplementsList();
                if (inheritanceList != null)
                {
                    enumeration = inheritanceList.inheritances();
                }
            }
            else if (aClass.getExtendsList() != null)
            {
                // A delegate has no inheritance lists.
                enumeration = aClass.getExtendsList().inheritances();
            }

            while (enumeration != null && enumeration.hasMoreElements())
            {
                // Compares each resolved parent with base using Equals; the first match ends the
                // search.
                if (@base.Equals(enumeration.nextSciInheritance().getReferencedElement()))
                    return true;
            }

            // The deep search starts with an empty visited list.
            return checkDeepInheritance? isInheritor(aClass, @base, new java.util.Vector()): false;
        }

        /// <summary>
        /// Depth-first over extends, then implements. Each parent first gets a direct check, then
        /// is recorded in baseClasses and searched in turn. The visited list stops a class reached
        /// by two paths, or by a cycle, from being searched twice.
        /// </summary>
        private static bool isInheritor(SciClass aClass, SciClass @base, java.util.Vector baseClasses)
        {
            // Either list may be null (a delegate has none).
            SciInheritanceEnumeration enumeration = aClass.getExtendsList() != null ? aClass.getExtendsList().inheritances() : null;
            while (enumeration != null && enumeration.hasMoreElements())
            {
                SciClass extendedClass = (SciClass)enumeration.nextSciInheritance().getReferencedElement();
                // Skips unresolved parents (null) and parents already searched along another path.
                if (extendedClass == null || baseClasses.contains(extendedClass))
                    continue;

                // The non-deep public overload picks the extends or implements list according to
                // the kinds of extendedClass and base.
                if (isInheritor(extendedClass, @base, false))
                    return true;
                
                // Recorded before recursing, so a path that loops back to this class skips it
                // instead of recursing again.
                baseClasses.addElement(extendedClass);
                
                if (isInheritor(extendedClass, @base, baseClasses))
                    return true;
            }

            // Implements lists are walked only when a non-interface is tested against an
            // interface; interface-to-interface links are followed through the extends lists
            // above.
            if (aClass.getKind() != KIND_INTERFACE && @base.getKind() == KIND_INTERFACE)
            {
                SciInheritanceList inheritanceList = aClass.getImplementsList();
                if (inheritanceList != null)
                {
                    enumeration = inheritanceList.inheritances();
                    while (enumeration.hasMoreElements())
                    {
                        SciClass implementedClass = (SciClass)enumeration.nextSciInheritance().getReferencedElement();
                        if (implementedClass == null || baseClasses.contains(implementedClass))
                            continue;

                        if (isInheritor(implementedClass, @base, false))
                            return true;
                        
                        baseClasses.addElement(implementedClass);

                        if (isInheritor(implementedClass, @base, baseClasses))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Linear scan of the container's objects; returns the first SciClass whose name equals
        /// name, ignores other objects, and returns null when none matches.
        /// </summary>
        public static SciClass findClassByName(SciContainer container, String name)
        {
            java.util.Enumeration enumerator = container.objects();
            while (enumerator.hasMoreElements())
            {
                Object o = enumerator.nextElement();
                if (o is SciClass && StringImpl.equals(((SciClass)o).getName(), name))
                    return (SciClass)o;
            }

            return null;
        }

        /// <summary>
        /// Compares by simple name only, so a class from another container with the same name
        /// matches.
        /// </summary>
        public static SciClass findClassByName(SciContainer container, SciClass aClass)
        {
            return findClassByName(container, aClass.getName());
        }

        /// <summary>
        /// Returns the first member of this class alone whose signature equals the given one; names
        /// are not compared.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, String signature)
        {
            SciMemberEnumeration enumerator = sciClass.members();
            while (enumerator.hasMoreElements())
            {
                SciMember member = enumerator.nextSciMember();
                if (StringImpl.equals(member.getSignature(), signature))
                {
                    return member;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on both name and signature. Constructors and destructors are matched by
        /// signature over all members, attribute patterns search only attributes, and other
        /// patterns search all members.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, SciMember patternMember)
        {
            if (KIND_CONSTRUCTOR == patternMember.getKind() || KIND_DESTRUCTOR == patternMember.getKind())
            {
                // in java, constructors are not overridden along the inheritance chain
                return findMemberBySignature(sciClass, patternMember.getSignature());
            }

            SciMemberEnumeration enumerator;
            if (patternMember is SciAttribute)
            {
                enumerator = sciClass.attributes();
            }
            else
            {
                enumerator = sciClass.members();
            }

            while (enumerator.hasMoreElements())
            {
                SciMember member = enumerator.nextSciMember();
                // Skips members with a different name before comparing signatures, so a match
                // needs both to be equal.
                if (!(StringImpl.equals(member.getName(), patternMember.getName())))
                    continue;

                if(StringImpl.equals(member.getSignature(), patternMember.getSignature()))
                    return member;
            }

            return null;
        }

        /// <summary>
        /// With searchInBaseClasses false, only the class itself is searched.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, String signature, bool searchInBaseClasses)
        {
            if(!searchInBaseClasses)
                return findMemberBySignature(sciClass, signature);

            return findMemberBySignature(sciClass, signature, new java.util.Vector());
        }

        /// <summary>
        /// Searches the class, then each extended class, then each implemented class, depth-first;
        /// the first hit wins. A class is marked scanned only after its own search fails, and a
        /// class already marked returns null so shared ancestors are searched once.
        /// </summary>
        private static SciMember findMemberBySignature(SciClass sciClass, String signature, java.util.Vector scannedClasses)
        {
            if(scannedClasses.contains(sciClass))
                return null;

            SciMember result = findMemberBySignature(sciClass, signature);
            if(result != null)
                return result;

            scannedClasses.addElement(sciClass);
            
            SciInheritanceEnumeration inheritanceEnumeration = sciClass.getExtendsList().inheritances();
            while(inheritanceEnumeration.hasMoreElements())
            {
                SciClass extendedClass = (SciClass)inheritanceEnumeration.nextSciInheritance().getReferencedElement();
                if(extendedClass == null)
                    continue;

                // Recursion goes depth-first, so a hit anywhere in the first parent's ancestry
                // wins over the later parents.
                result = findMemberBySignature(extendedClass, signature, scannedClasses);
                if(result != null)
                    return result;
            }

            if(sciClass.getImplementsList() != null)
            {
                inheritanceEnumeration = sciClass.getImplementsList().inheritances();
                while(inheritanceEnumeration.hasMoreElements())
                {
                    SciClass implementedClass = (SciClass)inheritanceEnumeration.nextSciInheritance().getReferencedElement();
                    if(implementedClass == null)
                        continue;

                    result = findMemberBySignature(implementedClass, signature, scannedClasses);
                    if(result != null)
                        return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Same as the string overload, but matches by name and signature through the
        /// pattern-member rules, including constructor and attribute handling.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, SciMember patternMember, bool searchInBaseClasses)
        {
            if (!searchInBaseClasses)
            {
                return findMemberBySignature(sciClass, patternMember);
            }

            return findMemberBySignature(sciClass, patternMember, new java.util.Vector());
        }

        /// <summary>
        /// Same walk order as the signature-string version: own class, extended classes,
        /// implemented classes, each class visited once.
        /// </summary>
        private static SciMember findMemberBySignature(SciClass sciClass, SciMember patternMember, java.util.Vector scannedClasses)
        {
            if (scannedClasses.contains(sciClass))
                return null;

            SciMember result = findMemberBySignature(sciClass, patternMember);
            if (result != null)
                return result;

            scannedClasses.addElement(sciClass);

            SciInheritanceEnumeration inheritanceEnumeration = sciClass.getExtendsList().inheritances();
            while (inheritanceEnumeration.hasMoreElements())
            {
                SciClass extendedClass = (SciClass)inheritanceEnumeration.nextSciInheritance().getReferencedElement();
                if (extendedClass == null)
                    continue;

                result = findMemberBySignature(extendedClass, patternMember, scannedClasses);
                if (result != null)
                    return result;
            }

            if (sciClass.getImplementsList() != null)
            {
                inheritanceEnumeration = sciClass.getImplementsList().inheritances();
                while (inheritanceEnumeration.hasMoreElements())
                {
                    SciClass implementedClass = (SciClass)inheritanceEnumeration.nextSciInheritance().getReferencedElement();
                    if (implementedClass == null)
                        continue;

                    result = findMemberBySignature(implementedClass, patternMember, scannedClasses);
                    if (result != null)
                        return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first attribute of this class with the given name, or null; base classes are
        /// not searched.
        /// </summary>
        public static SciAttribute findAttributeByName(SciClass sciClass, String name)
        {
            SciAttributeEnumeration enumerator = sciClass.attributes();
            while (enumerator.hasMoreElements())
            {
                SciAttribute attribute = enumerator.nextSciAttribute();
                if (StringImpl.equals(attribute.getName(), name))
                {
                    return attribute;
                }
            }

            return null;
        }

        /// <summary>
        /// Collects members of sciClass and all its ancestors in the shared container and returns
        /// them sorted by the order they were added. If filterOverriden is set, operations pass
        /// through addReplacingOverriden. For example, if C extends B, C declares abstract foo()
        /// and B a concrete foo(), B's foo takes the place and position of C's.
        /// </summary>
        public static java.util.Enumeration allMembers(SciClass sciClass, bool filterOverriden)
        {
            addAllMembers(ourMembersContainer, sciClass, filterOverriden, null);
            return ourMembersContainer.createEnumeration();
        }

        private static void addAllMembers(MembersContainer membersVector, SciClass sciClass, bool filterOverriden, java.util.Collection scannedClasses)
        {
            // A null class or one already scanned ends this branch, so cycles and shared ancestors
            // are walked once.
            if (sciClass == null || membersVector.isScanned(sciClass))
                return;

            // Marked before its parents are walked, so a parent list that leads back here stops at
            // the check above.
            membersVector.addScanned(sciClass);

            SciMemberEnumeration enumerator = sciClass.members();
            while (enumerator.hasMoreElements())
            {
                SciMember member = enumerator.nextSciMember();
                // Members already present among the stored keys are skipped.
                if (membersVector.contains(member))
                    continue;

                if (filterOverriden && (member is SciOperation))
                {
                    // Only operations get override handling; attributes and other members are
                    // always added.
                    membersVector.addReplacingOverriden(member);
                }
                else
                {
                    membersVector.add(member);
                }
            }

            // Own members come first, then extended ancestors, then implemented ones; key ordinals
            // record this order, and createEnumeration sorts by them.
            SciInheritanceEnumeration inheritanceEnumeration = sciClass.getExtendsList().inheritances();
            while (inheritanceEnumeration.hasMoreElements())
            {
                SciClass extendedClass = (SciClass)inheritanceEnumeration.nextSciInheritance().getReferencedElement();
                if (extendedClass == null)
                    continue;

                addAllMembers(membersVector, extendedClass, filterOverriden, scannedClasses);
            }

            if (sciClass.getImplementsList() != null)
            {
                inheritanceEnumeration = sciClass.getImplementsList().inheritances();
                while (inheritanceEnumeration.hasMoreElements())
                {
                    SciClass implementedClass = (SciClass)inheritanceEnumeration.nextSciInheritance().getReferencedElement();
                    if (implementedClass == null)
                        continue;

                    addAllMembers(membersVector, implementedClass, filterOverriden, scannedClasses);
                }
            }
        }

        /// <summary>
        /// Finds the call whose called function is this reference, for both a bare call like foo()
        /// and a member-access call like a.foo(); returns null otherwise, e.g. when the reference
        /// is only an argument.
        /// </summary>
        public static SciFunctionCallExpression getFunctionCallFromReference(SciReferenceExpression referenceExpression)
        {
            if (referenceExpression == null)
                return null;

            SciExpression possibleCall = referenceExpression.getParent();
            // Checking getFunction stops a reference used as an argument, whose parent is also the
            // call, from being taken for the called function.
            if (possibleCall is SciFunctionCallExpression && ((SciFunctionCallExpression)possibleCall).getFunction().Equals(referenceExpression))
            {
                return (SciFunctionCallExpression)possibleCall;
            }
            else if (possibleCall is SciMemberAccessExpression)
            {
                // For a.foo(), the reference's parent is the member access and the call is one
                // level above it.
                SciExpression possibleLongCall = possibleCall.getParent();
                if (possibleLongCall is SciFunctionCallExpression && ((SciFunctionCallExpression)possibleLongCall).getFunction().Equals(possibleCall))
                {
                    return (SciFunctionCallExpression)possibleLongCall;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds "&lt;oiref:" + language + "#" + tag + "#" + qualified name + ":oiref&gt;"; a
        /// member with language L and qualified name p.A.foo gives
        /// "&lt;oiref:L#Member#p.A.foo:oiref&gt;". Returns null for kinds it does not handle.
        /// </summary>
        public static String getElementUniqueName(SciElement element)
        {
            String type;
            // Checks run in this order, so an element matching several types gets the first
            // matching tag; parameters are told apart by whether their owner is a catch block.
            if (element is SciMember)
            {
                type = MEMBER;
            }
            else if (element is SciClass)
            {
                type = CLASS;
            }
            else if (element is SciFunction)
            {
                type = FUNCTION;
            }
            else if (element is SciVariable)
            {
                if (element is SciParameter)
                {
                    SciObject owner = ((SciParameter)element).getOwner();
                    if (owner is SciCatchBlockStatement)
                    {
                        type = CATCH_PARAM;
                    }
                    else
                    {
                        type = FUNCTION_PARAM;
                    }
                }
                else
                {
                    type = VARIABLE;
                }
            }
            else if ((element is SciInheritance))
            {
                type = ((SciInheritance)element).isImplementation() ? IMPLEMENTS : EXTENDS;
            }
            else if ((element is SciInitializer))
            {
                type = INITIALIZER;
            }
            else if ((element is SciThrowSpecifier))
            {
                type = THROW_SPECIFIER;
            }
            else
            {
                // Any unhandled kind returns null and no name is built.
                return null;
            }

            String elementForDebug = element.getQualifiedName();

            // Capacity is the name length plus room for the wrapper, language and tag; it is only
            // an initial size, and the buffer grows if more is appended.
            StringBuffer sb = new StringBuffer(StringImpl.length(elementForDebug) + 30);
            sb.append(REFERENCE_START);
            sb.append(element.getLanguage());
            sb.append(UN_SEPARATOR);
            sb.append(type);
            sb.append(UN_SEPARATOR);
            sb.append(elementForDebug);
            sb.append(REFERENCE_END);

            return sb.ToString();
        }

        /// <summary>
        /// Builds a name by kind: class gives its qualified name; inheritance gives
        /// inheritor#target; initializer gives class#; parameter gives its bare name; throw
        /// specifier gives owner#name; member gives class#signature. Other kinds give null. For
        /// example, member foo(int) in class p.A gives "p.A#foo(int)".
        /// </summary>
        public static String getElementQualifiedName(SciElement element)
        {
            String result = null;
            if (element is SciClass)
            {
                return element.getQualifiedName();
            }
            else if (element is SciInheritance)
            {
                result = ((SciInheritance)element).getInheritor().getQualifiedName() + UN_SEPARATOR;
                SciElement referencedElement = ((SciInheritance)element).getReferencedElement();
                // An unresolved inheritance falls back to its reference text, so "p.B" extending
                // an unresolved "A" gives "p.B#A".
                result += referencedElement != null ?
                    referencedElement.getQualifiedName() : ((SciInheritance)element).getReferenceText();
            }
            else if (element is SciInitializer)
            {
                result = ((SciInitializer)element).getContainingClass().getQualifiedName() + UN_SEPARATOR;
            }
            else if (element is SciParameter)
            {
                result = element.getName();
            }
            else if (element is SciThrowSpecifier)
            {
                // Throw specifiers are tested before SciMember; the owner is cast to SciMember, so
                // an owner of another type raises a cast exception.
                result = ((SciMember)((SciThrowSpecifier)element).getOwner()).getQualifiedName() + UN_SEPARATOR + element.getName();
            }
            else if (element is SciMember)
            {
                result = ((SciMember)element).getContainingClass().getQualifiedName() + UN_SEPARATOR + ((SciMember)element).getSignature();
            }

            return result;
        }

        /// <summary>
        /// Holds the set of classes already scanned and the set of member keys gathered so far;
        /// createEnumeration empties both.
        /// </summary>
        private class MembersContainer
        {
            private readonly java.util.Set myClasses = new java.util.HashSet();
            private readonly java.util.Set myKeys = new java.util.HashSet();

            public bool contains(SciMember member)
            {
                return myKeys.contains(member);
            }

            public void add(SciMember member)
            {
                Key key = Key.newInstance(member);
                myKeys.add(key);
            }

            /// <summary>
            /// Looks at stored keys with the same name and signature; the first one decides. A
            /// concrete member replaces an abstract one that is neither constructor nor destructor
            /// and takes over its ordinal. In every other same-name-and-signature case the new
            /// member is dropped. With no match, the member is added with its own ordinal.
            /// </summary>
            public void addReplacingOverriden(SciMember member)
            {
                int ordinal = -1;
                Key key = Key.newInstance(member);

                java.util.Iterator iterator = myKeys.iterator();
                while (iterator.hasNext())
                {
                    Key existing = (Key)iterator.next();
                    if (!StringImpl.equals(existing.getName(), key.getName()) || !StringImpl.equals(existing.getSignature(), key.getSignature()))
                       continue;

                    if (!key.isAbstract() && !existing.isConstructor() && !existing.isDestructor() && existing.isAbstract())
                    {
                        iterator.remove();
                        // Reusing the old ordinal puts the concrete member at the position where
                        // the abstract one was first seen.
                        ordinal = existing.getOrdinal();
                        break;
                    }
                    else
                    {
                        return;
                    }
                }

                if (ordinal >= 0)
                {
                    key.setOrdinal(ordinal);
                }

                myKeys.add(key);
            }

            /// <summary>
            /// Sorts keys by ordinal through Key.compareTo, then clears both sets so the shared
            /// container is empty for the next allMembers call; the sorted list keeps the keys
            /// until they are enumerated.
            /// </summary>
            public java.util.Enumeration createEnumeration()
            {
                java.util.List list = new java.util.ArrayList(myKeys);
                java.util.Collections.sort(list);
                myKeys.clear();
                myClasses.clear();

                return new MethodEnumerator(this, list);
            }

            public class MethodEnumerator : java.util.Enumeration
            {
                private java.util.Iterator myIterator;
                private MembersContainer myContainer;
                public readonly java.util.List list;

                public MethodEnumerator(MembersContainer m, java.util.List list)
                {
                    this.myContainer = m;
                    this.list = list;
                    this.myIterator = this.list.iterator();
                }

                public bool hasMoreElements()
                {
                    return myIterator.hasNext();
                }

                /// <summary>
                /// Returns the wrapped member and hands the key back to the pool, which clears it;
                /// a key must not be read again after its element is returned.
                /// </summary>
                public Object nextElement()
                {
                    Key key = (Key)myIterator.next();
                    Object result = key.mySciMember;
                    Key.release(key);

                    return result;
                }
            }

            public bool isScanned(SciClass sciClass)
            {
                return myClasses.contains(sciClass);
            }

            public void addScanned(SciClass sciClass)
            {
                myClasses.add(sciClass);
            }
        }

        /// <summary>
        /// Wraps a member for the container, caching its name, signature and flags on first use,
        /// and holds an ordinal from a static counter that records insertion order. Keys are
        /// recycled through a static pool.
        /// </summary>
        private class Key : Comparable
        {
            /// <summary>
            /// Only incremented, so ordinals keep growing across allMembers calls; sorting uses
            /// only their relative order.
            /// </summary>
            private static int ourCounter;

            public SciMember mySciMember;
            private String myName;
            private String mySignature;
            /// <summary>
            /// Boolean objects where null means not yet computed; clear() resets them so a recycled
            /// key recomputes them for its new member.
            /// </summary>
            private java.lang.Boolean myIsConstructor;
            private java.lang.Boolean myIsDestructor;
            private java.lang.Boolean myIsAbstract;
            private int myOrdinal;

            /// <summary>
            /// Pool of released keys; newInstance takes from the front and release adds to the end.
            /// </summary>
            static readonly java.util.LinkedList ourInstances = new java.util.LinkedList();

            public Key(SciMember member)
            {
                mySciMember = member;
                myOrdinal = ourCounter++;
            }

            public bool isConstructor()
            {
                if (myIsConstructor == null)
                {
                    myIsConstructor = mySciMember.getKind() == KIND_CONSTRUCTOR ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
                }

                return myIsConstructor.booleanValue();
            }

            public bool isDestructor()
            {
                if (myIsDestructor == null)
                {
                    myIsDestructor = mySciMember.getKind() == KIND_DESTRUCTOR ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
                }

                return myIsDestructor.booleanValue();
            }

            public bool isAbstract()
            {
                if (myIsAbstract == null)
                {
                    myIsAbstract = mySciMember.hasProperty(PROPERTY_ABSTRACT) ? java.lang.Boolean.TRUE : java.lang.Boolean.FALSE;
                }

                return myIsAbstract.booleanValue();
            }

            public String getName()
            {
                if (myName == null)
                {
                    myName = mySciMember.getName();
                }

                return myName;
            }

            public String getSignature()
            {
                if (mySignature == null)
                {
                    mySignature = mySciMember.getSignature();
                }

                return mySignature;
            }

            public int getOrdinal()
            {
                return myOrdinal;
            }

            public void setOrdinal(int ordinal)
            {
                myOrdinal = ordinal;
            }

            /// <summary>
            /// Two keys are equal when they wrap equal members, and a key equals the member it
            /// wraps; any other type throws.
            /// </summary>
            public override bool Equals(Object o)
            {
                if (o is SciMember)
                {
                    return o.Equals(mySciMember);
                }
                else if (o is Key)
                {
                    return ((Key)o).mySciMember.Equals(mySciMember);
                }
                else
                {
                    throw new java.lang.RuntimeException("What's this? o=" + o);
                }
            }

            public override int GetHashCode()
            {
                Object member = mySciMember;
                // The hash comes from the wrapped member, matching Equals, which compares members.
                return member is String ? StringImpl.hashCode((String)member) : ObjectImpl.hashCode(member);
            }

            public int compareTo(Object o)
            {
                if (o is Key)
                {
                    Key key = (Key)o;
                    int otherOrdinal = key.myOrdinal;
                    // Ascending by ordinal: ordinals 7 and 4 give 3, so the first key sorts after
                    // the second.
                    return myOrdinal - otherOrdinal;
                }
                else
                {
                    throw new java.lang.RuntimeException("What's this? o=" + o);
                }
            }

            private void clear()
            {
                myIsConstructor = null;
                myIsDestructor = null;
                myName = null;
                mySignature = null;
                mySciMember = null;
                myIsAbstract = null;
                // Ordinal -1 marks a released key; newInstance assigns a fresh one when the key is
                // reused.
                myOrdinal = -1;
            }

            /// <summary>
            /// Reuses a pooled key when one is available, setting its member and a new ordinal; its
            /// cached fields were cleared on release and are recomputed lazily.
            /// </summary>
            public static Key newInstance(SciMember member)
            {
                Key key = null;
                if (!ourInstances.isEmpty())
                {
                    key = (Key)ourInstances.remove(0);
                    key.mySciMember = member;
                    key.myOrdinal = ourCounter++;
                }
                else
                {
                    key = new Key(member);
                }

                return key;
            }

            public static void release(Key key)
            {
                ourInstances.add(key);
                // Clearing drops the member reference, so a pooled key keeps no model object
                // alive.
                key.clear();
            }

            public override String ToString()
            {
                return "member=" + StringImpl.valueOf(mySciMember);
            }
        }//Key

        static long initialTs = 0;

        /// <summary>
        /// Returns the current value, then increments it: successive calls give 0, 1, 2 and so on;
        /// the counter is static and shared by every caller.
        /// </summary>
        public static long getNextTimeStamp()
        {
            return initialTs++;
        }
    }
}
namespace com.elrevia.tg.sci.visitor
{
    using System;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using com.elrevia.tg.sci.visitor;
    using java.lang;
    using com.ms.vjsharp.lang;

    /// <summary>
    /// Subclasses supply visitReference. Every object is entered, but each member definition is
    /// entered only on its first encounter, tracked in visitedDefinitions.
    /// </summary>
    public abstract class SciControlledReferenceVisitorAdapter : SciControlledReferenceVisitor
    {
        public java.util.HashMap visitedDefinitions;
        
        public abstract Object visitReference(SciReference sciReference);

        public virtual bool shouldEnter(SciObject @object)
        {
            return true;
        }

        public virtual bool shouldEnterMemberDefinition(SciMemberDefinition definition)
        {
            // A definition is stored with itself as the value, so a non-null lookup means it was
            // entered before and is skipped.
            if (this.visitedDefinitions.get(definition) != null)
            {
                return false;
            }
            else
            {
                this.visitedDefinitions.put(definition, definition);
                return true;
            }
        }

        public SciControlledReferenceVisitorAdapter()
        {
            // The map lives as long as the adapter and is not cleared here, so each definition is
            // entered at most once per adapter unless visitedDefinitions is replaced or cleared
            // from outside.
            visitedDefinitions = new java.util.HashMap();
        }
    }
}
