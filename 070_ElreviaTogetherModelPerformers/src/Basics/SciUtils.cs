/*
 * Static helpers that connect model entities with the code model. They create code elements such
 * as types, fields, methods, operators, constructors, properties and namespaces, reading values
 * from template entities through getElementProperty. They read and write doc-comment tags, compare
 * and rewrite generalization and implementation links, and bind code elements to model IDs. They
 * also manage using, imports and uses directives and attribute sections. Tag keys pass through
 * ReplaceNonXmlChars, values go through EscapeString on write and UnescapeString on read, and
 * lookup tables map current tag keys to other tag names that are renamed, removed or read as a
 * fallback. Many methods log exceptions through GlobalLog and return null or false instead of
 * rethrowing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.ModelPerformers.Properties.Adapters;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using static Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess;

namespace Elrevia.Together.ModelPerformers.Basics
{
    // the model's Link, not the namespace Elrevia.Together.ModelPerformers.Link (070's link performers)
    using Link = Elrevia.Together.OpenAPI3.Model.Elements.Link;
    /// <summary>
    /// Contains utilities that are needed for performing
    /// model operations
    /// </summary>
    public class SciUtils
    {
        public const string DEPENDENCYLINK_TAGNAME = "link";
        public const string DEPENDENCYLINK_TAGVALUE = "dependency";
        public const string HYPERLINK_TAGVALUE = "Hyperlink";
        public const string HYPERLINK_TAGNAME = "shapeType";
        public const string SHAPETYPE_TAGNAME = "ShapeType";
        /// <summary>
        /// The 'link_' prefix is used to build the tag names held in _linkProperties, which
        /// SetLinkDocCommentProperty and AddLinkDocCommentProperty rename to the unprefixed key,
        /// and also as the fallback prefix in getLinkDocCommentProperty.
        /// </summary>
        public const string ASSOCIATIONLINK_PROPPREFIX = "link_";

        private struct LanguageHelperConstants
        {
            public const string ADD_FIELD = "addfield";
        }

        /// <summary>
        /// Cache from a raw key to its form with '@' and '$' removed, filled lazily by
        /// ReplaceNonXmlChars; entries are only ever added, so it grows with each distinct key
        /// passed in.
        /// </summary>
        private static Hashtable _SciNameToModelName = new Hashtable();
        /// <summary>
        /// Filled in the static constructor; EscapeString and UnescapeString run their entries one
        /// after another, each over the whole string.
        /// </summary>
        private static Hashtable _escapeTable = new LinkedHashtable();
        private static Hashtable _unescapeTable = new LinkedHashtable();

        /// <summary>
        /// Format strings from the core resources, each given the expected opening or closing
        /// attribute symbol as {0}; InternalValidateAttributeText uses them for its VetoException
        /// messages.
        /// </summary>
        private static readonly string _BASIC_START_ATTRIBUTES_SYMBOL = ResManager.CoreResourceProvider().GetString("invalid_start_attributes_symbol_format");
        private static readonly string _BASIC_END_ATTRIBUTES_SYMBOL = ResManager.CoreResourceProvider().GetString("invalid_end_attributes_symbol_format");

        /// <summary>
        /// Maps a type spelling to a full CLR type name, used by GetClsType and
        /// IsPrimitiveLikeType; lookups are exact and case-sensitive.
        /// </summary>
        private static Hashtable _CLSTypesMap = new Hashtable();
        /// <summary>
        /// Maps a stripped current tag key to another tag name that is removed or read as a
        /// fallback; getLinkDocCommentProperty also adds entries to it at run time.
        /// </summary>
        private static Hashtable _nameNodificationProperties = new Hashtable();
        /// <summary>
        /// Maps a stripped association-link key to the same key with the 'link_' prefix.
        /// </summary>
        private static Hashtable _linkProperties = new Hashtable();

        /// <summary>
        /// Fills the lookup tables once, before any member of the class is used; the escape and
        /// unescape tables rely on the insertion order used here.
        /// </summary>
        static SciUtils()
        {
            // C# keywords, their CLR short names and their full names all map to one full name, so
            // 'int', 'Int32' and 'System.Int32' each give 'System.Int32'; the entries after the
            // string group add Date and Pascal-style names such as Integer, Cardinal and Longword.
            _CLSTypesMap.Add("bool", "System.Boolean");
            _CLSTypesMap.Add("Boolean", "System.Boolean");
            _CLSTypesMap.Add("System.Boolean", "System.Boolean");
            _CLSTypesMap.Add("byte", "System.Byte");
            _CLSTypesMap.Add("Byte", "System.Byte");
            _CLSTypesMap.Add("System.Byte", "System.Byte");
            _CLSTypesMap.Add("sbyte", "System.SByte");
            _CLSTypesMap.Add("SByte", "System.SByte");
            _CLSTypesMap.Add("System.SByte", "System.SByte");
            _CLSTypesMap.Add("char", "System.Char");
            _CLSTypesMap.Add("Char", "System.Char");
            _CLSTypesMap.Add("System.Char", "System.Char");
            _CLSTypesMap.Add("decimal", "System.Decimal");
            _CLSTypesMap.Add("Decimal", "System.Decimal");
            _CLSTypesMap.Add("System.Decimal", "System.Decimal");
            _CLSTypesMap.Add("double", "System.Double");
            _CLSTypesMap.Add("Double", "System.Double");
            _CLSTypesMap.Add("System.Double", "System.Double");
            _CLSTypesMap.Add("float", "System.Single");
            _CLSTypesMap.Add("Single", "System.Single");
            _CLSTypesMap.Add("System.Single", "System.Single");
            _CLSTypesMap.Add("int", "System.Int32");
            _CLSTypesMap.Add("Int32", "System.Int32");
            _CLSTypesMap.Add("System.Int32", "System.Int32");
            _CLSTypesMap.Add("uint", "System.UInt32");
            _CLSTypesMap.Add("UInt32", "System.UInt32");
            _CLSTypesMap.Add("System.UInt32", "System.UInt32");
            _CLSTypesMap.Add("long", "System.Int64");
            _CLSTypesMap.Add("Int64", "System.Int64");
            _CLSTypesMap.Add("System.Int64", "System.Int64");
            _CLSTypesMap.Add("ulong", "System.UInt64");
            _CLSTypesMap.Add("UInt64", "System.UInt64");
            _CLSTypesMap.Add("System.UInt64", "System.UInt64");
            _CLSTypesMap.Add("object", "System.Object");
            _CLSTypesMap.Add("Object", "System.Object");
            _CLSTypesMap.Add("System.Object", "System.Object");
            _CLSTypesMap.Add("short", "System.Int16");
            _CLSTypesMap.Add("Int16", "System.Int16");
            _CLSTypesMap.Add("System.Int16", "System.Int16");
            _CLSTypesMap.Add("ushort", "System.UInt16");
            _CLSTypesMap.Add("UInt16", "System.UInt16");
            _CLSTypesMap.Add("System.UInt16", "System.UInt16");
            _CLSTypesMap.Add("string", "System.String");
            _CLSTypesMap.Add("String", "System.String");
            _CLSTypesMap.Add("System.String", "System.String");
            _CLSTypesMap.Add("Date", "System.DateTime");
            _CLSTypesMap.Add("System.DateTime", "System.DateTime");
            _CLSTypesMap.Add("Integer", "System.Int32");
            _CLSTypesMap.Add("Long", "System.Int64");
            _CLSTypesMap.Add("Short", "System.Int16");
            _CLSTypesMap.Add("Cardinal", "System.UInt32");
            _CLSTypesMap.Add("Shortint", "System.SByte");
            _CLSTypesMap.Add("Smallint", "System.Int16");
            _CLSTypesMap.Add("Longint", "System.Int32");
            _CLSTypesMap.Add("Word", "System.UInt16");
            _CLSTypesMap.Add("Longword", "System.UInt32");
            _CLSTypesMap.Add("Real", "System.Double");
            _CLSTypesMap.Add("Comp", "System.Int64");
            _CLSTypesMap.Add("Currency", "System.Double");
            // Extended maps to itself, so GetClsType returns it unchanged.
            _CLSTypesMap.Add("Extended", "Extended");

            string presentation;

            // Each link key is stored without '@' and '$' and mapped to the same text with the
            // 'link_' prefix: '@clientRole' gives the key 'clientRole' and the value
            // 'link_clientRole', and '@$clientQualifier' gives 'clientQualifier' and
            // 'link_clientQualifier'.
            foreach (string id in new string[] { "@directed", "@label", "@associationAsClass", "@clientRole", "@$clientQualifier", "@supplierRole", "@$supplierQualifier", "@clientCardinality", "@supplierCardinality", "@link", "@stereotype" })
            {
                presentation = ReplaceNonXmlChars(id);
                _linkProperties[ReplaceNonXmlChars(id)] = ASSOCIATIONLINK_PROPPREFIX + presentation;
            }

            // Maps stripped keys to other tag names, such as 'preconditions' to 'PreCondition'.
            // SetChangedDocCommentProperty deletes the tag with that other name, and
            // GetChangedDocCommentProperty reads it when the current key has no value.
            _nameNodificationProperties[ReplaceNonXmlChars("@preconditions")] = "PreCondition";
            _nameNodificationProperties[ReplaceNonXmlChars("@postconditions")] = "PostCondition";
            _nameNodificationProperties[ReplaceNonXmlChars("Alias")] = "Alias";

            // Both tables keep insertion order, and that order matters. Escaping replaces "&"
            // first, so the "&" inside "&gt;" and "&lt;" is not escaped a second time. Unescaping
            // handles "&amp;" last, so stored text "&amp;lt;" comes back as "&lt;" rather than
            // "<". Round trip: "a<b" is stored as "a&lt;b" and read back as "a<b".
            _escapeTable["&"] = "&amp;";
            _escapeTable[">"] = "&gt;";
            _escapeTable["<"] = "&lt;";
            _unescapeTable["&lt;"] = "<";
            _unescapeTable["&gt;"] = ">";
            _unescapeTable["&amp;"] = "&";
        }

        /// <summary>
        /// Only a class-kind element can qualify. It qualifies when its 'metaclass' tag holds
        /// exactly 'AssociationClass'; the key '$metaclass' loses its '$' on lookup. Other kinds
        /// return false without any tag being read.
        /// </summary>
        public static bool IsAssociationClass(SciElement sciClass)
        {
            bool isAssociationClass = false;
            if (sciClass.Kind == SciElementKind.Class)
            {
                isAssociationClass = "AssociationClass" == GetDocCommentProperty(sciClass, "$metaclass");
            }
            return isAssociationClass;
        }

        /// <summary>
        /// Determines whether an Entity is AssociationClassLinkAspect or not.
        /// </summary>
        /// <param name="element">the element</param>
        /// <returns>whether an Entity is AssociationClassLinkAspect or not.</returns>
        public static bool IsAssociationClassLinkAspect(Entity element)
        {
            // Decided only by the end of the element's UIN, without looking at its metaclass or
            // properties.
            return element.getUniqueName().getUin().EndsWith(UniqueNameUtil.ASSOCIATION_CLASS_LINK_APECT_UIN_SUFFIX);
        }

        /// <summary>
        /// Same test as IsAssociationClass, applied to fields: true only for a field whose
        /// 'metaclass' tag is exactly 'AssociationEnd'.
        /// </summary>
        public static bool IsAssociationEnd(SciElement sciClass)
        {
            bool isAssociationEnd = false;
            if (sciClass.Kind == SciElementKind.Field)
            {
                isAssociationEnd = "AssociationEnd" == GetDocCommentProperty(sciClass, "$metaclass");
            }
            return isAssociationEnd;
        }


        /// <summary>
        /// Return corresponding SCI type for primitive type.
        /// </summary>
        /// <param name="type">primitive type</param>
        /// <returns>corresponding SCI type name</returns>
        public static string GetClsType(string type)
        {
            // The lookup uses the trimmed text and is case-sensitive. ' int ' gives 'System.Int32'
            // and 'Integer' gives 'System.Int32'. 'INT' or an unknown name such as 'Foo' comes
            // back trimmed but otherwise unchanged. A null type throws on Trim.
            type = type.Trim();
            if (_CLSTypesMap.ContainsKey(type))
            {
                return _CLSTypesMap[type] as string;
            }
            return type;
        }

        /// <summary>
        /// Return corresponding SCI type for primitive type or short name.
        /// </summary>
        /// <param name="type">type name</param>
        /// <returns>corresponding SCI type name</returns>
        public static string GetClsType(string type, Element anchor)
        {
            // Primitive spellings are checked first. Otherwise the name is resolved as a class
            // relative to the anchor and replaced by the code class's qualified name, so a short
            // 'Foo' found as N.Foo becomes 'N.Foo'. When neither the model class nor its code
            // class is found, the trimmed input is returned.
            type = type.Trim();
            if (_CLSTypesMap.ContainsKey(type))
            {
                return _CLSTypesMap[type] as string;
            }

            Entity element = SciHelper.FindClassByFQName(type, anchor);
            if (element != null)
            {
                SciClass sciClass = SciHelper.FindSciElement(element) as SciClass;
                if (sciClass != null)
                {
                    return sciClass.QualifiedName;
                }
            }
            return type;
        }

        /// <summary>
        /// Determine if the type is primitive or short name.
        /// </summary>
        /// <param name="type">type name</param>
        public static bool IsPrimitiveLikeType(string type)
        {
            // Unlike GetClsType, the text is not trimmed, so ' int' with a leading space is not
            // recognised; the match is also case-sensitive.
            return _CLSTypesMap.ContainsKey(type);
        }


        /// <summary>
        /// Return access of a sci element according to its properties. 
        /// Not the method's property, but its access!
        /// </summary>
        /// <param name="sciElement"></param>
        /// <param name="sciParent"></param>
        /// <returns></returns>
        public static string GetSciElementAccess(SciElement sciElement, SciElement sciParent)
        {
            // access stays null until a flag matches. The flags are tested in a fixed order, so
            // when more than one is set the first in the chain decides.
            string access = null;
            try
            {
                if (sciElement.SciProperties[SciProperty.Public])
                {
                    access = "public";
                }
                else if (sciElement.SciProperties[SciProperty.Internal])
                {
                    access = "internal";
                }
                else if (sciElement.SciProperties[SciProperty.Protected])
                {
                    access = "protected";
                }
                else if (sciElement.SciProperties[SciProperty.Private])
                {
                    access = "private";
                }
                else if (sciElement.SciProperties[SciProperty.Protected_Internal])
                {
                    access = "protected internal";
                }
                else if (sciElement.SciProperties[SciProperty.Published])
                {
                    access = "published";
                }
                else if (sciElement.SciProperties[SciProperty.ImplisitVisibility])
                {
                    // Implicit visibility yields an empty string rather than null, so it does not
                    // fall through to the parent-based default below.
                    access = string.Empty;
                }

                // With no access flag set, members of a struct or interface default to 'public'
                // and everything else to 'private', so a flagless member of a class reports
                // 'private'. A null parent throws here, and the method logs it and returns null.
                if (access == null)
                {
                    switch (sciParent.Kind)
                    {
                        case SciElementKind.Struct:
                        case SciElementKind.Interface:
                            access = "public";
                            break;
                        default:
                            access = "private";
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.GetSciElementAccess()", e);
            }
            return access;
        }


        /// <summary>
        /// set the sci element's access according to sAccess
        /// </summary>
        /// <param name="sciElement">sci element</param>
        /// <param name="parent">parent of the sci element</param>
        /// <param name="sAccess">access,must be one of "public"/"published"/
        /// "protected"/"private"/"internal"/"protected internal"</param>
        /// <returns>success or fail</returns>
        public static bool SetSciElementAccess(SciElement sciElement, SciElement parent, string sAccess)
        {
            bool result = false;
            switch (sAccess)
            {
                // For 'public', the Public flag is set only when a parent exists and either is not
                // an interface or the element is itself an interface. An ordinary interface
                // member, or an element without a parent, gets no flag and still reports success.
                // Any text outside these cases, such as 'Public' with a capital letter, leaves
                // result false.
                case "public":
                    if (parent != null && (parent.Kind != SciElementKind.Interface || sciElement.Kind == SciElementKind.Interface))
                    {
                        result = SetSciProperty(sciElement, SciProperty.Public, true);
                        break;
                    }
                    result = true; break;
                case "protected internal":
                    result = SetSciProperty(sciElement, SciProperty.Protected_Internal, true);
                    break;
                case "published":
                    result = SetSciProperty(sciElement, SciProperty.Published, true);
                    break;
                case "protected":
                    result = SetSciProperty(sciElement, SciProperty.Protected, true);
                    break;
                case "private":
                    result = SetSciProperty(sciElement, SciProperty.Private, true);
                    break;
                case "internal":
                    result = SetSciProperty(sciElement, SciProperty.Internal, true);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Determines if sci element's access can be set with sAccess.
        /// </summary>
        /// <param name="sciElement">sci element</param>
        /// <param name="parent">parent of the sci element</param>
        /// <param name="sAccess">access,must be one of "public"/"published"/
        /// "protected"/"private"/"internal"/"protected internal"</param>
        /// <returns>whether sci element's access can be set with sAccess</returns>
        public static bool CanSetSciElementAccess(SciElement sciElement, SciElement parent, string sAccess)
        {
            bool result = false;
            switch (sAccess)
            {
                // Mirrors SetSciElementAccess case for case, so a caller can test with this method
                // and then apply with that one, as SetVisibility does. The implicit-public
                // interface case again answers true without asking the element.
                case "public":
                    if (parent != null && (parent.Kind != SciElementKind.Interface || sciElement.Kind == SciElementKind.Interface))
                    {
                        result = CanSetSciProperty(sciElement, parent, SciProperty.Public, true);
                        break;
                    }
                    result = true; break;

                case "protected internal":
                    result = CanSetSciProperty(sciElement, parent, SciProperty.Protected_Internal, true);                    
                    break;
                case "published":
                    result = CanSetSciProperty(sciElement, parent, SciProperty.Published, true);                    
                    break;
                case "protected":
                    result = CanSetSciProperty(sciElement, parent, SciProperty.Protected, true);                    
                    break;
                case "private":
                    result = CanSetSciProperty(sciElement, parent, SciProperty.Private, true);                    
                    break;
                case "internal":
                    result = CanSetSciProperty(sciElement, parent, SciProperty.Internal, true);                    
                    break;
            }
            return result;
        }


        /// <summary>
        /// Determines if the sci property can be set for a sci element
        /// </summary>
        /// <param name="sciElement">sci element</param>
        /// <param name="parent">parent of the sci element</param>
        /// <param name="sciProperty">sci property</param>
        /// <param name="bValue">value of the sci property</param>
        public static bool CanSetSciProperty(SciElement sciElement, SciElement parent, SciProperty sciProperty, bool bValue)
        {
            // Starts from true, so properties without a case here are limited only by the
            // element's own CanSet check at the end. The cases below read parent.Kind, except for
            // a class asking about Abstract, Sealed or Virtual, so a null parent throws for them.
            bool result = true;
            switch (sciProperty)
            {
                case SciProperty.Abstract:
                case SciProperty.Sealed:
                case SciProperty.Virtual:
                    // A class passes for abstract, sealed and virtual whatever its parent. A
                    // member fails when its parent is an interface, struct, namespace or module;
                    // for example, a method in a struct asking for Virtual gets false.
                    result = (sciElement.Kind == SciElementKind.Class
                              || (parent.Kind != SciElementKind.Interface
                                  && parent.Kind != SciElementKind.Struct
                                  && parent.Kind != SciElementKind.Namespace
                                  && parent.Kind != SciElementKind.Module));
                    break;
                case SciProperty.Static:
                    // Static is refused directly under a namespace, module or interface. Extern is
                    // refused only under a namespace or module. New is allowed only inside a
                    // class, interface or struct.
                    result = (parent.Kind != SciElementKind.Namespace && parent.Kind != SciElementKind.Module
                              && parent.Kind != SciElementKind.Interface);
                    break;
                case SciProperty.Extern:
                    result = (parent.Kind != SciElementKind.Namespace && parent.Kind != SciElementKind.Module);
                    break;
                case SciProperty.New:
                    result = (parent.Kind == SciElementKind.Class || parent.Kind == SciElementKind.Interface
                              || parent.Kind == SciElementKind.Struct);
                    break;
                case SciProperty.Published:
                case SciProperty.Public:
                    // Public and Published are refused for a constructor placed directly in a
                    // namespace and for anything whose parent is a module.
                    result = (sciElement.Kind != SciElementKind.Constructor || parent.Kind != SciElementKind.Namespace) && parent.Kind != SciElementKind.Module;
                    break;
                case SciProperty.Internal:
                    // Internal adds one rule to the public rule: members of an interface may not
                    // be internal unless they are themselves interfaces.
                    result = ((parent.Kind != SciElementKind.Interface) || (sciElement.Kind == SciElementKind.Interface))
                             && (sciElement.Kind != SciElementKind.Constructor || parent.Kind != SciElementKind.Namespace) && parent.Kind != SciElementKind.Module;
                    break;
                case SciProperty.Private:
                    // Private is refused inside an interface or delegate, in addition to the
                    // constructor-in-namespace and module cases.
                    result = (parent.Kind != SciElementKind.Interface && parent.Kind != SciElementKind.Delegate) 
                        && (sciElement.Kind != SciElementKind.Constructor || parent.Kind != SciElementKind.Namespace) && parent.Kind != SciElementKind.Module;
                    break;
                case SciProperty.Protected:
                case SciProperty.Protected_Internal:
                    // Protected and protected internal are refused when the parent is a delegate,
                    // interface, struct, namespace or module; for example, a protected field in a
                    // struct gives false.
                    result = (parent.Kind != SciElementKind.Delegate && parent.Kind != SciElementKind.Interface
                              && parent.Kind != SciElementKind.Struct
                              && parent.Kind != SciElementKind.Namespace
                              && parent.Kind != SciElementKind.Module);
                    break;
            }
            // Even when the kind rules pass, the element's own property set decides last for this
            // particular value.
            return result && sciElement.SciProperties.CanSet(sciProperty, bValue);
        }


        /// <summary>
        /// Set the sci property for a sci element
        /// </summary>
        /// <param name="sciElement">sci element</param>
        /// <param name="sciProperty">sci property</param>
        /// <param name="bValue">value of the sci property</param>
        public static bool SetSciProperty(SciElement sciElement, SciProperty sciProperty, bool bValue)
        {
            // Writes the flag through the element's property indexer. Any exception from the
            // indexer is logged and turned into false instead of being rethrown.
            bool result = false;
            try
            {
                sciElement.SciProperties[sciProperty] = bValue;
                result = true;
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.SetSciProperty()", e);
            }
            return result;
        }


        /// <summary>
        /// Create a new SciClass under a parent , according to template and typeKind
        /// </summary>
        /// <param name="parent">the new sci class will be under this parent</param>
        /// <param name="typeKind">type kind of the new class</param>
        /// <param name="template">template of the new class</param>
        /// <returns>the new sci class</returns>
        public static SciClass AddNewType(SciElement parent, SciElementKind typeKind, Entity template)
        {
            // Creation has two steps: the factory makes a detached class of the requested kind,
            // then the parent container pastes it, and the pasted object is what gets returned. A
            // parent that is not a container, or one that refuses the paste, gives null.
            SciClass type = null;
            try
            {
                try
                {
                    if (template != null)
                    {
                        // The template's name is published through NameCash only while the class
                        // is made and pasted. The outer finally clears it even when creation
                        // throws, so a later creation does not pick up this name.
                        NameCash.ExpectedClassName = getElementProperty(template, "$name");
                    }
                    SciClass newType = MakeNewType(parent, typeKind, template);
                    SciContainer container = parent as SciContainer;
                    if (newType != null && container != null && container.CanPaste(newType, null, false))
                    {
                        type = container.Paste(newType, null, false) as SciClass;
                    }
                }
                catch (Exception e)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewType()", e);
                }
            }
            finally
            {
                NameCash.ExpectedClassName = null;
            }
            return type;
        }

        public static SciClass MakeNewType(SciElement parent, SciElementKind typeKind, Entity template)
        {
            SciClass type = null;
            try
            {
                // The new class comes from the parent project's factory and is not yet attached to
                // any parent; a factory exception is logged and gives null.
                type = GetSciFactory(parent).NewClass(typeKind);
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.MakeNewType()", e);
            }
            return type;
        }

        /// <summary>
        /// add a new sci field to a sci class
        /// </summary>
        /// <param name="parent">the new field will be added</param>
        /// <param name="template">template of the new field</param>
        /// <returns>the new sci field</returns>
        public static SciField AddNewField(SciClass parent, Entity template)
        {
            // Follows the same pattern as AddNewType: publish the name through NameCash, get a
            // Field member from the factory, paste it into the class, and return the pasted field
            // or null.
            SciField field = null;
            try
            {
                try
                {
                    if (template != null)
                    {
                        NameCash.ExpectedFieldName = getElementProperty(template, "$name");
                    }
                    SciField newField = GetSciFactory(parent).NewMember(SciElementKind.Field) as SciField;
                    if (newField != null && parent.CanPaste(newField, null, false))
                    {
                        field = parent.Paste(newField, null, false) as SciField;
                    }
                }
                catch (Exception e)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewField()", e);
                }
            }
            finally
            {
                NameCash.ExpectedFieldName = null;
            }
            return field;
        }

        /// <summary>
        /// add a new sci event to a sci class, with a or without a body
        /// according to template
        /// </summary>
        /// <param name="parent">the new event will be added</param>
        /// <param name="template">template of the new event</param>
        /// <returns>the new sci method</returns>
        public static SciElement AddNewEvent(SciClass parent, Entity template)
        {
            SciElement removeMe = null;
            try
            {
                // A template with a '$Body' value gets a compound event from NewCompoundMember. A
                // null template, or one without '$Body', gets a plain event from NewMember. No
                // name is published through NameCash here.
                SciElement newEvent = null;
                if (getElementProperty(template, "$Body") == null)
                {
                    newEvent = GetSciFactory(parent).NewMember(SciElementKind.Event);
                }
                else
                {
                    newEvent = GetSciFactory(parent).NewCompoundMember(SciElementKind.Event);
                }
                if (newEvent != null && parent.CanPaste(newEvent, null, false))
                {
                    removeMe = parent.Paste(newEvent, null, false) as SciElement;
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewEvent()", e);

            }
            return removeMe;
        }

        /// <summary>
        /// add a new sci method to a sci class
        /// </summary>
        /// <param name="parent">the new method will be added</param>
        /// <param name="template">template of the new method</param>
        /// <returns>the new sci method</returns>
        public static SciMethod AddNewMethod(SciClass parent, Entity template)
        {
            SciMethod method = null;
            try
            {
                try
                {

                    // isSubroutine is true only when '$issubroutine' is exactly 'True'
                    // (bool.TrueString). 'true' or any other text gives the non-subroutine form
                    // from NewMethod.
                    bool isSubroutine = false;
                    if (template != null)
                    {
                        isSubroutine = bool.TrueString.Equals(getElementProperty(template, "$issubroutine"));
                        NameCash.ExpectedMethodName = getElementProperty(template, "$name");
                    }

                    SciObject newMethod = GetSciFactory(parent).NewMethod(isSubroutine);
                   

                    if (newMethod != null && parent.CanPaste(newMethod, null, false))
                    {
                        method = parent.Paste(newMethod, null, false) as SciMethod;
                    }
                }
                catch (Exception e)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewMethod()", e);
                }
            }
            finally
            {
                NameCash.ExpectedMethodName = null;
            }
            return method;
        }

        /// <summary>
        /// add a new sci delegate to a sci scope
        /// </summary>
        /// <param name="parent">the new delegate will be added</param>
        /// <param name="template">template of the new delegate</param>
        /// <returns>the new sci delegate</returns>
        public static SciDelegate AddNewDelegate(SciElement parent, Entity template)
        {
            // Delegates can go into any container, not only classes, and no name is published
            // through NameCash. A parent that is not a container makes the cast null; the
            // resulting exception is logged and null is returned.
            SciDelegate method = null;

            try
            {
                bool isSubroutine = false;
                if (template != null)
                {
                    isSubroutine = bool.TrueString.Equals(getElementProperty(template, "$issubroutine"));
                }
                SciObject newMethod = GetSciFactory(parent).NewDelegate(isSubroutine);
                var container = (parent as SciContainer);
                if (newMethod != null && container.CanPaste(newMethod, null, false))
                {
                    method = container.Paste(newMethod, null, false) as SciDelegate;
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewDelegate()", e);
            }

            return method;
        }        

        /// <summary>
        /// add a new sci operator to a sci class
        /// </summary>
        /// <param name="parent">the new operator will be added</param>
        /// <param name="template">template of the new operator</param>
        /// <returns>the new sci method</returns>
        public static SciMethod AddNewOperator(SciClass parent, Entity template)
        {
            // Without a template name, the operator is made as an ordinary method. With a name,
            // the declaration text is built here and handed to the generic factory to parse. A
            // missing return type defaults to 'System.Object' and missing parameters to an empty
            // list.
            string expectedName = null;
            if (template != null)
            {
                expectedName = getElementProperty(template, "$name");
            }

            SciMethod method = null;
            if(expectedName == null)
                method = AddNewMethod(parent, template);
            else
            {
                try
                {

                    NameCash.ExpectedMethodName = expectedName;

                    string returnType = getElementProperty(template, "$typeName");
                    if (returnType == null)
                    {
                        returnType = "System.Object";
                    }
                    string parameters = getElementProperty(template, "$Params");
                    if (parameters == null)
                    {
                        parameters = "";
                    }

                    string operatorString = null;

                    // Delphi operators are class operators. The name 'Add' with parameters 'a, b:
                    // T' and type 'T' gives 'public class operator Add(a, b: T): T;'. A name that
                    // already starts with 'operator ' is used as written.
                    if ("delphi".Equals(parent.Language))
                    {
                        if (expectedName.StartsWith("operator "))
                        {
                            operatorString = "public class " + expectedName + "(" + parameters + "): " + returnType + ";";
                        }
                        else
                        {
                            operatorString = "public class operator " + expectedName + "(" + parameters + "): " + returnType + ";";
                        }
                    }
                    else
                    {
                        // For other languages, the last character decides the form. 'operator +'
                        // ends in a symbol, so with return type 'T' and parameters 'T a, T b' the
                        // text is 'public static T operator + (T a, T b){}'; names ending in '
                        // true' or ' false' take the same form. Any other name becomes a
                        // conversion, so 'operator int' gives 'public static implicit operator int
                        // (...){}'. A blank name makes the index negative; the exception is logged
                        // and no operator is made.
                        string trimmedName = expectedName.Trim();
                        char lastChar = trimmedName[trimmedName.Length - 1];
                        if ("+-*/%<=>!|&^".IndexOf(lastChar) >= 0 || expectedName.EndsWith(" true") || expectedName.EndsWith(" false"))
                        {
                            operatorString = "public static " + returnType + " " + expectedName + " (" + parameters + "){}";
                        }
                        else
                        {
                            operatorString = "public static implicit " + expectedName + " (" + parameters + "){}";
                        }
                    }

                    // The generic factory parses the text in the context of the parent class. A
                    // null result or a refused paste leaves method null.
                    SciGenericFactory operatorFactory = parent.Project.GetGenericFactory();
                    SciObject newOperator = operatorFactory.NewMember(operatorString, parent);

                    if (newOperator != null && parent.CanPaste(newOperator, null, false))
                    {
                        method = parent.Paste(newOperator, null, false) as SciMethod;
                    }
                }
                catch (Exception e)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewOperator()", e);
                }
                finally
                {
                    NameCash.ExpectedMethodName = null;
                }

            }
            //adjust the access since operator can only be public
            if (method != null)
            {
                SciUtils.SetSciElementAccess(method, parent, "public");
                // Static is forced as well, including for operators that came from the
                // AddNewMethod fallback.
                SciUtils.SetSciProperty(method, SciProperty.Static, true);
            }
            return method;
        }


        /// <summary>
        /// Shared by the constructor and destructor helpers: a factory member of the given kind is
        /// pasted into the class. Its log entries are tagged AddNewMember.
        /// </summary>
        private static SciObject InternalAddNewMember(SciClass parent, SciElementKind kind)
        {
            SciObject member = null;
            try
            {
                SciObject newMember = GetSciFactory(parent).NewMember(kind);
                if (newMember != null && parent.CanPaste(newMember, null, false))
                {
                    member = parent.Paste(newMember, null, false);
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewMember()", e);
            }
            return member;
        }

        /// <summary>
        /// add a new sci method to a sci class as a constructor Method
        /// </summary>
        /// <param name="parent">the new constructor will be added</param>
        /// <param name="template">template of the new constructor</param>
        /// <returns>the new sci constructor method</returns>
        public static SciMethod AddNewConstructor(SciClass parent, Entity template)
        {
            SciMethod constrMethod = null;
            // A struct constructor gets a parameter list one longer than the longest existing
            // constructor, so its parameter count differs from every existing one. For example,
            // constructors with 0 and 2 parameters give 3, written for C# as 'int param0,int
            // param1,int param2'; a struct with no constructors gets one parameter.
            if (parent.Kind == SciElementKind.Struct)
            {
                string language = parent.Project.Language;

                int maxParamsCount = 0;
                // Only constructor-kind methods are counted, and each parameter list is walked
                // item by item to find its length.
                foreach (SciMethod method in parent.Methods)
                {
                    if (method.Kind == SciElementKind.Constructor)
                    {
                        int paramsCount = 0;
                        foreach (object sciParam in ((SciFunction)method).ParameterList.Parameters)
                        {
                            paramsCount++;
                        }

                        if (maxParamsCount < paramsCount)
                        {
                            maxParamsCount = paramsCount;
                        }
                    }
                }

                maxParamsCount = maxParamsCount + 1;

                StringBuilder parameters = new StringBuilder();
                for (int i = 0; i < maxParamsCount; i++)
                {
                    // Parameter text is built only for C# and VB.NET. For any other project
                    // language the text stays empty and the constructor keeps its default list.
                    // The VB.NET form is 'param0 as Integer,param1 as Integer'.
                    if (language == "csharp")
                    {
                        parameters.Append("int ");
                        parameters.Append("param");
                        parameters.Append(i);
                        if (i < maxParamsCount - 1)
                        {
                            parameters.Append(",");
                        }
                    }
                    else if (language == "vbnet")
                    {
                        parameters.Append("param");
                        parameters.Append(i);
                        parameters.Append(" as Integer");
                        if (i < maxParamsCount - 1)
                        {
                            parameters.Append(",");
                        }
                    }
                }

                string newparams = parameters.ToString();

                constrMethod = InternalAddNewMember(parent, SciElementKind.Constructor) as SciMethod;
                if (constrMethod != null)
                {
                    // A template whose '@Static' is exactly 'True' keeps the default list. The
                    // generated list is also skipped when the parameter list rejects the text.
                    bool isStatic = getElementProperty(template, "@Static") == bool.TrueString;
                    if (!isStatic && newparams.Trim().Length > 0 && constrMethod.ParameterList.CanSetText(newparams))
                    {
                        constrMethod.ParameterList.Text = newparams;
                    }
                }
            }
            else
            {
                // Classes and other non-struct kinds get a plain constructor from
                // InternalAddNewMember, with no parameter text set here.
                try
                {
                    constrMethod = InternalAddNewMember(parent, SciElementKind.Constructor) as SciMethod;
                }
                catch (Exception e)
                {
                    GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewConstructor()", e);
                }
            }

            return constrMethod;
        }


        /// <summary>
        /// add a new sci method to a sci class as a destructor Method
        /// </summary>
        /// <param name="parent">the new destructor will be added</param>
        /// <param name="template">template of the new destructor</param>
        /// <returns>the new sci destructor method</returns>
        public static SciMethod AddNewDestructor(SciClass parent, Entity template)
        {
            SciMethod destrMethod = null;
            try
            {
                // InternalAddNewMember already logs its own failures; a refused paste returns null
                // here.
                destrMethod = InternalAddNewMember(parent, SciElementKind.Destructor) as SciMethod;
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewDestructor()", e);
            }
            return destrMethod;
        }

        /// <summary>
        /// add a new sci property to a sci class
        /// </summary>
        /// <param name="parent">the new sci property will be added</param>
        /// <param name="template">template of the new sci property</param>
        /// <returns>the new sci compound member</returns>
        public static SciCompoundMember AddNewProperty(SciClass parent, Entity template)
        {
            // Properties and indexers share AddNewCompoundMember and differ only by the kind
            // passed.
            return AddNewCompoundMember(parent, template, SciElementKind.Property);
        }

        /// <summary>
        /// add a new sci indexer to a sci class
        /// </summary>
        /// <param name="parent">the new sci indexer will be added</param>
        /// <param name="template">template of the new sci indexer</param>
        /// <returns>the new sci indexer</returns>
        public static SciCompoundMember AddNewIndexer(SciClass parent, Entity template)
        {
            return AddNewCompoundMember(parent, template, SciElementKind.Indexer);
        }

        /// <summary>
        /// add a new sci compound member to a sci class
        /// </summary>
        /// <param name="parent">the new sci compound member will be added</param>
        /// <param name="template">template of the new compound member</param>
        /// <returns>the new sci compound member</returns>
        private static SciCompoundMember AddNewCompoundMember(SciClass parent, Entity template, SciElementKind kind)
        {
            // The template decides the accessors. With neither '$Getter' nor '$Setter' present,
            // both accessors are kept. If either is present, each accessor is wanted only when its
            // value is exactly 'True'. Getter 'True' with Setter missing gives a read-only member;
            // Getter 'False' with Setter 'True' gives a write-only one. Both 'False' leaves both
            // accessors in place and sets neither flag.
            SciCompoundMember newMember = null;
            try
            {
                bool hasGetter = true;
                bool hasSetter = true;

                string getter, setter;
                if (template != null)
                {
                    NameCash.ExpectedPropertyName = getElementProperty(template, "$name");
                    getter = getElementProperty(template, "$Getter");
                    setter = getElementProperty(template, "$Setter");
                    if (getter != null || setter != null)
                    {
                        hasGetter = bool.TrueString.Equals(getter);
                        hasSetter = bool.TrueString.Equals(setter);
                    }
                }
                var realMember = GetSciFactory(parent).NewMember(kind) as SciCompoundMember;
                
                // The ReadOnly or WriteOnly flag is set on the detached member before pasting, and
                // set again on the pasted member further down.
                if (hasGetter && !hasSetter)
                {
                    realMember.SciProperties[SciProperty.ReadOnly] = true;
                }
                if (!hasGetter)
                {
                    if (hasSetter)
                    {
                        realMember.SciProperties[SciProperty.WriteOnly] = true;
                    }
                }

                if (realMember != null && parent.CanPaste(realMember, null, false))
                {
                    newMember = parent.Paste(realMember, null, false) as SciCompoundMember;
                }

                if (newMember != null)
                {
                    // The name from the template's '$name' is applied after pasting, and only if
                    // the member accepts it.
                    SetName(newMember, template);

                    if (hasGetter && !hasSetter)
                    {
                        // A read-only member has every live setter accessor deleted; accessors
                        // already marked deleted are skipped.
                        foreach (SciAccessor accessor in newMember.Accessors)
                        {
                            if (!accessor.Deleted)
                            {
                                if (SciElementKind.Property_Set.Equals(accessor.Kind)
                                    || SciElementKind.Property_Set.Equals(accessor.Kind))
                                {
                                    ((SciObject)accessor).Delete();
                                }
                            }
                        }
                    }
                    else if (!hasGetter)
                    {
                        if (hasSetter)
                        {
                            // A write-only member has every live getter accessor deleted.
                            foreach (SciAccessor accessor in newMember.Accessors)
                            {
                                if (!accessor.Deleted)
                                {
                                    if (SciElementKind.Property_Get.Equals(accessor.Kind)
                                        || SciElementKind.Property_Get.Equals(accessor.Kind))
                                    {
                                        ((SciObject)accessor).Delete();
                                    }
                                }
                            }
                        }
                    }

                    // The flag is written again on the pasted member through SetSciProperty, so a
                    // failure here is logged rather than thrown.
                    if (hasGetter && !hasSetter)
                    {
                        SetSciProperty(newMember, SciProperty.ReadOnly, true);
                    }
                    else if (!hasGetter)
                    {
                        if (hasSetter)
                        {
                            SetSciProperty(newMember, SciProperty.WriteOnly, true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddNewProperty()", e);
            }
            finally
            {
                // ExpectedPropertyName is cleared in every case, including when the member could
                // not be made.
                NameCash.ExpectedPropertyName = null;
            }
            return newMember;
        }

        /// <summary>
        /// Copies the template's '$Params' text into a function's parameter list when the text is
        /// non-empty and the list accepts it. Elements that are not functions, and a null template,
        /// are left alone.
        /// </summary>
        private static void SetDefaultBodies(SciElement member, Entity template)
        {
            SciFunction function = member as SciFunction;
            if (function != null)
            {
                string parameters = getElementProperty(template, "$Params");
                if (parameters != null && !string.Empty.Equals(parameters) && function.ParameterList.CanSetText(parameters))
                {
                    function.ParameterList.Text = parameters;
                }
            }
        }


        /// <summary>
        /// order sci effected properties in propNames
        /// </summary>
        /// <param name="propNames"></param>
        /// <param name="propValues"></param>
        /// <param name="propMap"></param>
        public static void SortProperties(ArrayList propNames, ArrayList propValues, Hashtable propMap)
        {
            // Appends to the given lists without clearing them, using a clone so the caller's map
            // is untouched. '$InitialValue', '@Static', '$Const' and '$ReadOnlyModifier' go first
            // in that order when present. All other properties follow in the Hashtable's
            // enumeration order, which is not sorted, and '$name' is always last. For example, a
            // map with '$name', '@Static' and '$typeName' gives '@Static', '$typeName', '$name'.
            string name = null;
            Hashtable clone = propMap.Clone() as Hashtable;

            TransferPropertyValue("$InitialValue", propNames, propValues, clone);
            TransferPropertyValue("@Static", propNames, propValues, clone);
            TransferPropertyValue("$Const", propNames, propValues, clone);
            TransferPropertyValue("$ReadOnlyModifier", propNames, propValues, clone);

            if (clone.ContainsKey("$name"))
            {
                name = clone["$name"] as string;
                clone.Remove("$name");
            }

            IDictionaryEnumerator cloneEnumerator = clone.GetEnumerator();
            while (cloneEnumerator.MoveNext())
            {
                propNames.Add(cloneEnumerator.Key);
                propValues.Add(cloneEnumerator.Value);
            }

            //special for the name
            if (name != null)
            {
                propNames.Add("$name");
                propValues.Add(name);
            }
        }

        /// <summary>
        /// Moves one entry from the map into the two lists, keeping names and values at matching
        /// indexes. Removing it stops the general loop in SortProperties from adding it a second
        /// time.
        /// </summary>
        private static void TransferPropertyValue(string propName, ArrayList names, ArrayList values, Hashtable propMap)
        {
            if (propMap.ContainsKey(propName))
            {
                names.Add(propName);
                values.Add(propMap[propName]);
                propMap.Remove(propName);
            }
        }


        /// <summary>
        /// add a new namespace as a child of an namespace
        /// </summary>
        /// <param name="parent">the new namespace will be added to this namespace</param>
        /// <param name="shortName">short name of the new namespace</param>
        /// <returns></returns>
        public static SciNamespace AddNewNamespace(SciNamespace parent, string shortName)
        {
            // The name is set on the detached namespace before pasting; a null, blank or refused
            // name leaves the factory's default name. This paste passes true as its last argument,
            // unlike the member helpers.
            SciNamespace newNamespace = null;
            SciNamespace handle = GetSciFactory(parent).NewNamesapce();

            if (shortName != null && shortName.Trim() != string.Empty && handle.CanSetName(shortName))
            {
                handle.Name = shortName;
            }

            if (handle != null && parent.CanPaste(handle, null, true))
            {
                newNamespace = parent.Paste(handle, null, true) as SciNamespace;
            }
            return newNamespace;
        }

        private static void SetName(SciElement conent, Entity template)
        {
            // Keeps the current name when the template has no '$name', the name is empty, or the
            // element refuses it.
            string name = getElementProperty(template, "$name");
            if (name != null && !string.Empty.Equals(name) && conent.CanSetName(name))
            {
                conent.Name = name;
            }
        }

        private static void SetVisibility(SciElement content, SciElement parent, Entity template)
        {
            // A blank or missing '@visibility' leaves access alone. Otherwise a value such as
            // 'protected' is checked with CanSetSciElementAccess before SetSciElementAccess
            // applies it, so a refused value is skipped silently.
            string visibility = getElementProperty(template, "@visibility");

            if (visibility == null || visibility.Trim().Length == 0)
            {
                return;
            }
            if (CanSetSciElementAccess(content, parent, visibility))
            {
                SetSciElementAccess(content, parent, visibility);
            }
        }

        private static void SetSciProperty(SciElement content, SciElement parent, Entity template, String propName, SciProperty sciProperty)
        {
            // Reads a boolean template property. 'True' sets the flag, and any other non-blank
            // text such as 'true' or 'False' clears it. A missing or blank value leaves the flag
            // unchanged. The kind rules of CanSetSciProperty are checked first.
            string value = getElementProperty(template, propName);
            if (value == null || value.Trim().Length == 0)
            {
                return;
            }
            bool boolValue = bool.TrueString.Equals(value);
            if (CanSetSciProperty(content, parent, sciProperty, boolValue))
            {
                SetSciProperty(content, sciProperty, boolValue);
            }
        }


        private static bool SetType(SciElement typedElement, Entity template, SciType sciType)
        {
            // The type text comes from the template's '$typeName'.
            string sTypeName = getElementProperty(template, "$typeName");
            return SetType(typedElement, sTypeName, sciType);
        }

        public static bool SetType(SciElement element, string sTypeName, SciType sciType)
        {
            // There are two routes. When the type accepts the text, it is written as text.
            // Otherwise the name must match a class that the project knows, and the type is
            // pointed at that class. The result is false when neither route applies.
            if (sciType.CanSetText(sTypeName))
            {
                // Only a Delphi language helper takes part. With it, the type name is first looked
                // up in the surrounding scopes so that EnsureForward or EnsureImport can be called
                // for the declaring element.
                SciDelphiHelper helper = element.Project.GetLanguageHelper() as SciDelphiHelper;

                if (helper != null)
                {
                    SciContainer con = element.ContainingScope;

                    // A class part is searched through its corresponding class.
                    if (con is SciClassPart)
                    {
                        con = ((SciClassPart)con).CorrespondingClass;
                    }

                    // The search runs outward from the element's scope: its class, each containing
                    // class, then the containing namespace, after which the walk ends. The first
                    // element whose name matches by the helper's NameEqual stops it. A match in
                    // the element's own scope gets EnsureForward and a match further out gets
                    // EnsureImport. For example, a field of class A typed 'B', with B declared
                    // beside A in one namespace, searches A, then the namespace, and calls
                    // EnsureImport.
                    while (con != null)
                    {
                        foreach (SciObject t in con.Objects)
                        {
                            SciElement ele = t as SciElement;

                            if (ele != null && helper.NameEqual(ele.Name, sTypeName))
                            {
                                if (element.ContainingScope == con)
                                {
                                    helper.EnsureForward(ele, element);
                                }
                                else
                                {
                                    helper.EnsureImport(ele, element);
                                }
                                con = null;
                                break;
                            }
                        }

                        if (con is SciClass)
                        {
                            if (((SciClass)con).ContainingClass != null)
                            {
                                con = ((SciClass)con).ContainingClass;
                            }
                            else
                            {
                                con = ((SciClass)con).ContainingNamespace;
                            }
                        }
                        else
                        {
                            con = null;
                        }

                    }
                }

                // The text is set whether or not a match was found in the scopes.
                sciType.SetText(sTypeName);
                return true;
            }
            else
            {
                SciElement handleForName = element.Project.FindKnownClass(sTypeName);
                if (handleForName != null && ((SciReference)sciType).CanSetReferencedElement(handleForName))
                {
                    ((SciReference)sciType).ReferencedElement = handleForName;
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// get sci project that binded with the root namespace of current open project
        /// which projectEntity belongs to
        /// </summary>
        /// <param name="projectEntity">one element of the project</param>
        public static SciNamespace GetProjectRootPackage(Entity projectEntity)
        {
            SciNamespace sciPackage = null;
            // Null when the entity belongs to no code project.
            SciProject sciProject = SciHelper.FindSciProject(projectEntity);
            if (sciProject != null)
            {
                sciPackage = sciProject.RootNamespace;
            }
            return sciPackage;
        }


        /// <summary>
        /// get sci class with fqn
        /// </summary>
        /// <param name="fqn">qualified name that consists of enclosing
        /// class names or Namespace names</param>
        public static SciClass FindSciClass(string fqn, Element anchror)
        {
            // Resolves the name to a model class relative to the anchor, then maps that model node
            // to its code class. The result is null if either step fails or the code element is
            // not a class.
            SciClass sciClass = null;

            Entity entity = SciHelper.FindClassByFQName(fqn, anchror);
            if (entity != null)
            {
                sciClass = SciHelper.FindSciElement(entity) as SciClass;
            }

            return sciClass;
        }


        /// <summary>
        /// get sci class with fqn
        /// </summary>
        /// <param name="fqn">qualified name that consists of enclosing
        /// class names or Namespace names</param>
        public static SciClass FindSciClass(string fqn, SciClass sciAnchror)
        {
            // Anchors the lookup at the model node bound to the given code class.
            return FindSciClass(fqn, SciHelper.FindModelNode(sciAnchror));
        }


        /// <summary>
        /// converts the property name to the doc comment format
        /// </summary>
        public static string ConvertPropertyNameToDocCommentFormat(string key)
        {
            // Strips '@' and '$' and lowercases, so '@Visibility' becomes 'visibility'.
            return ReplaceNonXmlChars(key).ToLower();
        }

        private static bool InternalSetDocCommentPropertyLowercase(SciElement element, string key, string value, bool isBoolean)
        {
            bool result = true;

            bool someTagHasBeenRemoved = false;

            key = ReplaceNonXmlChars(key);

            try
            {
                var lowerCaseKey = key.ToLower();
                SciTag tag = element.TagList.GetTag(key);
                if (tag != null && key != lowerCaseKey)
                {
                    someTagHasBeenRemoved = true;
                }

                result = SetDocCommentProperty(element, lowerCaseKey, value, isBoolean);
                if (someTagHasBeenRemoved)
                {
                    tag = element.TagList.GetTag(key);
                    RemoveSciTag(tag);
                }
            }
            catch (Exception e)
            {
                result = false;
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.SetDocCommentPropertyLowercase()", e);
            }

            return result;
        }

        /// <summary>
        /// Set doc comment properties of the element (lowercase the key first)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static bool SetDocCommentPropertyLowercase(SciElement element, string key, string value)
        {
            return InternalSetDocCommentPropertyLowercase(element, key, value, false);
        }

        /// <summary>
        /// Boolean form: a blank value is stored rather than removing the tag, as
        /// SetDocCommentProperty explains.
        /// </summary>
        public static bool SetBooleanDocCommentPropertyLowercase(SciElement element, string key, string value)
        {
            return InternalSetDocCommentPropertyLowercase(element, key, value, true);
        }

        /// <summary>
        /// Add doc comment properties to the element (lowercase the key first)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static bool AddDocCommentPropertyLowercase(SciElement element, string key, string value)
        {
            // Renames every existing tag under the given casing to the lowercase key, then adds
            // one more tag. Afterwards all values for the property sit under the lowercase name;
            // existing values are kept, not replaced.
            bool result = true;

            key = ReplaceNonXmlChars(key);

            string lowerCaseKey = key.ToLower();
            try
            {
                foreach (SciTag tag in element.TagList.Tags(key))
                {
                    tag.Name = lowerCaseKey;
                }
                result = AddDocCommentProperty(element, lowerCaseKey, value);
            }
            catch (Exception e)
            {
                result = false;
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddDocCommentPropertyLowercase()", e);
            }
            return result;
        }

        public static bool SetDocCommentProperty(SciElement element, string key, string value)
        {
            // Non-boolean form: a blank value for a model property removes the tag.
            return SetDocCommentProperty(element, key, value, false);
        }

        /// <summary>
        /// Set doc comment properties for the element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="isBoolean"></param>
        public static bool SetDocCommentProperty(SciElement element, string key, string value, bool isBoolean)
        {
            // Updates the tag that GetTag finds for the key, or creates one when there is none.
            // The value is escaped before any test, so '<' is stored as '&lt;'.
            bool result = true;

            value = EscapeString(value);

            key = ReplaceNonXmlChars(key);

            try
            {
                SciTag tag = element.TagList.GetTag(key);

                // A null value always removes the tag. A blank value removes it only when
                // isBoolean is false and PropertyUtils reports the key as a model property;
                // otherwise the blank value is stored. When no tag exists, RemoveSciTag receives
                // null and does nothing.
                if (value == null  || (!isBoolean && value.Trim().Equals(string.Empty) && PropertyUtils.IsModelProperty(key)))
                {
                    RemoveSciTag(tag);
                }
                else
                {
                    tag = tag ?? CreateSciTag(element, key);
                    if (tag != null)
                    {
                        tag.Value = value;
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.SetDocCommentProperty()", e);
            }

            return result;
        }

        /// <summary>
        /// removes the doc comment property with the old key and sets the same property with the new key.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="newKey"></param>
        /// <param name="value"></param>
        public static bool SetChangedDocCommentProperty(SciElement element, string newKey, string value)
        {

            // For example, the new key '@preconditions' strips to 'preconditions'; its mapped name
            // 'PreCondition' is looked up and that tag is deleted, and the value is then written
            // under 'preconditions'. Keys without a mapping skip the removal.
            string newPropString = ReplaceNonXmlChars(newKey);
            string oldPropString = ReplaceNonXmlChars(_nameNodificationProperties[newPropString] as string);

            if (oldPropString != null)
            {
                SciTag tag = element.TagList.GetTag(oldPropString);
                if (tag != null)
                {
                    RemoveSciTag(tag);
                }
            }

            return SetDocCommentPropertyLowercase(element, newKey, value);
        }


        public static bool SetLinkDocCommentProperty(SciElement element, string key, string value)
        {
            // Renames a 'link_' prefixed tag to the plain key before writing, so the value
            // replaces that tag's value instead of adding a second tag. For example, '@clientRole'
            // strips to 'clientRole', and a 'link_clientRole' tag becomes 'clientRole' and takes
            // the new value. Keys not found in _linkProperties are written directly.
            key = ReplaceNonXmlChars(key);

            SciTag tag = null;

            if (_linkProperties[key] is string oldPropString)
            {
                tag = element.TagList.GetTag(oldPropString);
                if (tag != null)
                {
                    tag.Name = key;
                }
            }
            return SetDocCommentProperty(element, key, value);
        }

        public static bool AddLinkDocCommentProperty(SciElement element, string key, string value)
        {
            // Renames every 'link_' prefixed tag for the key, then appends one more tag rather
            // than replacing a value.
            key = ReplaceNonXmlChars(key);

            if(_linkProperties[key] is string oldPropString)
            {
                foreach (SciTag tag in element.TagList.Tags(oldPropString))
                {
                    tag.Name = key;
                }
            }

            return AddDocCommentProperty(element, key, value);
        }

        /// <summary>
        /// Add doc comment properties to the element 
        /// </summary>
        public static bool AddDocCommentProperty(SciElement element, string key, string value)
        {
            // Appends a new tag even when tags with the key already exist. An element without a
            // tag list, or a list that refuses the paste, adds nothing and still returns true.
            bool result = true;

            key = ReplaceNonXmlChars(key);
            value = EscapeString(value);
            try
            {
                SciTagList tagList = element.TagList;
                if (tagList != null)
                {
                    SciTag newTag = GetSciFactory(element).NewTag();
                    if (tagList.CanPaste(newTag, null, false))
                    {
                        newTag = (SciTag)tagList.Paste(newTag, null, false);
                        newTag.Name = key;
                        newTag.Value = value;
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddDocCommentProperty()", e);
            }
            return result;
        }

        /// <summary>
        /// this sci tag has subvalue line x = xvalue
        /// </summary>
        public static bool SetDocCommentProperty(SciElement element, string key, string subKey, string value)
        {
            return false;
        }

        /// <summary>
        /// get DocComment properties of the element
        /// </summary>
        public static string GetDocCommentProperty(SciElement element, string key)
        {
            // Keys are stripped exactly as on write, so '$metaclass' reads the 'metaclass' tag,
            // and the value is unescaped on the way out.
            key = ReplaceNonXmlChars(key);
            // an element with no doc comment (a library's class) has no tag list, as GetDocCommentPropertyIgnoreCase reads it
            return element.TagList == null ? null : UnescapeString(element.TagList.GetTagValue(key));
        }

        public static string GetDocCommentPropertyIgnoreCase(SciElement element, string key)
        {
            // Only two spellings are tried: the lowercase key first, then the stripped key as
            // given. '@Associates' looks up 'associates' and then 'Associates', so a tag spelled
            // 'ASSOCIATES' is not found.
            key = ReplaceNonXmlChars(key);

            SciTagList tagList = element.TagList;
            string value = null;
            if (tagList != null)
            {
                value = UnescapeString(tagList.GetTagValue(key.ToLower()));
                if (value == null)
                {
                    value = UnescapeString(tagList.GetTagValue(key));
                }
            }

            return value;
        }

        /// <summary>
        /// returns the value of the documment comment property
        /// newKey does not contain @ in its key.
        /// </summary>
        public static string GetChangedDocCommentProperty(SciElement element, string newKey)
        {
            // Reads the current key through GetDocCommentPropertyIgnoreCase and falls back to the
            // mapped name. For 'preconditions', a missing value is read from a 'PreCondition' tag.
            string newKeyString = ReplaceNonXmlChars(newKey);
            SciTagList tagList = element.TagList;
            string value = UnescapeString(GetDocCommentPropertyIgnoreCase(element, newKeyString));

            if (value == null)
            {
                string oldKey = _nameNodificationProperties[newKeyString] as string;
                if (oldKey != null)
                {
                    value = UnescapeString(tagList.GetTagValue(oldKey));
                }
            }

            return value;
        }

        public static string getLinkDocCommentProperty(SciElement sciElement, string propertyName)
        {
            // When the key has no value, a second tag name is tried: the mapped name from
            // _nameNodificationProperties, or else 'link_' plus the key. That fallback is stored
            // in the shared table so later calls reuse it. For example, 'label' with no tag and no
            // mapping reads 'link_label'. The fallback name is built from the key as passed,
            // before stripping.
            string value = GetDocCommentProperty(sciElement, propertyName);
            if (value == null)
            {
                string oldKey = _nameNodificationProperties[propertyName] as string;
                if (oldKey == null)
                {
                    oldKey = ASSOCIATIONLINK_PROPPREFIX + propertyName;
                    _nameNodificationProperties[propertyName] = oldKey;
                }
                value = SciUtils.GetDocCommentProperty(sciElement, oldKey);
            }
            return value;
        }


        public static string GetBooleanDocCommentProperty(SciElement element, string key)
        {
            // Returns 'True' or 'False' as text. A missing tag gives 'False'. Any present value
            // other than exactly 'False' gives 'True', so an empty tag or a lowercase 'false' both
            // read as 'True'.
            bool value = false;
            try
            {
                var stringValue = GetDocCommentProperty(element, key);
                if (stringValue != null)
                {
                    value = !bool.FalseString.Equals(stringValue);
                }
                else
                {
                    value = false;
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.GetBooleanDocCommentProperty()", e);
            }
            return value.ToString();
        }

        public static string GetBooleanDocCommentPropertyIgnoreCase(SciElement element, string key)
        {
            // Same rules as GetBooleanDocCommentProperty, but the lookup tries the lowercase key
            // first.
            bool value = false;
            try
            {
                var stringValue = GetDocCommentPropertyIgnoreCase(element, key);
                if (stringValue != null)
                {
                    value = !bool.FalseString.Equals(stringValue);
                }
                else
                {
                    value = false;
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.GetBooleanDocCommentPropertyIgnoreCase()", e);
            }
            return value.ToString();
        }

        public static string GetDocCommentProperty(SciElement element, string key, string subKey)
        {
            return "";
        }


        /// <summary>
        /// returns string enumeration of entity UIN-s
        /// </summary>
        public static StringEnumerator GetDocCommentLinkedUIN()
        {
            StringCollection result = new StringCollection();
            return result.GetEnumerator();
        }

        /// <summary>
        /// create a new tag for a sci element
        /// </summary>
        /// <param name="sciElement"> sci element that the new tag will be added</param>
        /// <param name="sName"> name of the new tag </param>
        /// <returns> the newly created tag </returns>
        public static SciTag CreateSciTag(SciElement sciElement, string sName)
        {
            // Pastes a new tag into the element's tag list, then names it with the stripped name;
            // no value is set. A refused paste gives null, and an element without a tag list
            // throws, which is logged and also gives null.
            SciTag tag = null;

            string validSciName = ReplaceNonXmlChars(sName);
            try
            {
                SciTag newSciTag = GetSciFactory(sciElement).NewTag();
                if (sciElement.TagList.CanPaste(newSciTag, null, false))
                {
                    tag = sciElement.TagList.Paste(newSciTag, null, false) as SciTag;
                }
                if (tag != null)
                {
                    tag.Name = validSciName;
                }
            }
            catch (Exception e)
            {
                tag = null;
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.CreateSciTag()", e);
            }

            return tag;
        }

        /// <summary>
        /// remove the input sci tag from sci model
        /// </summary>
        /// <param name="tag"> the tags that will be removed</param>
        public static void RemoveSciTag(SciTag tag)
        {
            // Accepts null so callers can pass a lookup result straight in. A tag that cannot be
            // deleted is left in place without an error.
            if (tag == null)
            {
                return;
            }
            try
            {
                if (tag.CanDelete())
                {
                    tag.Delete();
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.RemoveSciTag()", e);
            }
        }

        /// <summary>
        /// Segregate the predefined properties from user-defined one's
        /// by modifyng user propertie's names :
        /// For example :
        /// @name becomes name
        /// @visibility becomes visibility
        /// </summary>
        public static string ReplaceNonXmlChars(string sSource)
        {
            // Removes every '@' and '$' anywhere in the text, not only a leading one, so
            // '@$clientQualifier' becomes 'clientQualifier' and 'a$b' becomes 'ab'. Results are
            // cached by input in _SciNameToModelName.
            if (sSource == null)
            {
                return null;
            }
            var valueToReturn = _SciNameToModelName[sSource] as string;
            if (valueToReturn == null)
            {
                valueToReturn = sSource.Replace("@", "");
                valueToReturn = valueToReturn.Replace("$", "");
                _SciNameToModelName[sSource] = valueToReturn;
            }
            return valueToReturn;
        }

        public static string EscapeString(string sSource)
        {
            if (sSource == null)
            {
                return null;
            }
            // Each pair in _escapeTable is applied in turn over the whole string, so 'x & y > z'
            // becomes 'x &amp; y &gt; z'. Null passes through unchanged.
            foreach (DictionaryEntry entry in _escapeTable)
            {
                sSource = sSource.Replace((String)entry.Key, (String)entry.Value);
            }
            return sSource;
        }

        public static string UnescapeString(string sSource)
        {
            if (sSource == null)
            {
                return null;
            }
            // Applies _unescapeTable in the same way, so 'a &lt; b' becomes 'a < b'. Null passes
            // through unchanged.
            foreach (DictionaryEntry entry in _unescapeTable)
            {
                sSource = sSource.Replace((String)entry.Key, (String)entry.Value);
            }
            return sSource;
        }


        /// <summary>
        /// get factory for generation of sci elements
        /// </summary>
        /// <param name="element">the parent element</param>
        /// <returns></returns>
        public static SciFactory GetSciFactory(SciElement element)
        {
            // Factories come from the element's project, so new elements are made by the project
            // that owns the parent.
            return element.Project.GetFactory();
        }

        public static SciGenericFactory GetSciGenericFactory(SciElement element)
        {
            return element.Project.GetGenericFactory();
        }

        /// <summary>
        /// finds a link's property storage
        /// </summary>
        /// <param name="link">link whose property
        /// storage sci element is intended</param>
        /// <returns>the corresponfing sci element</returns>
        public static SciElement FindDependencyLinkPropertyStorage(Element link)
        {
            // The link's properties are stored on the code element bound to the link itself; null
            // when none is bound.
            SciElement linkPropertyStorage = SciHelper.FindSciElement(link);
            return linkPropertyStorage;
        }

        public static bool IsAutoDependencyLink(Element link)
        {
            // Decided by the UIN of the link's entity, through UniqueNameUtil.
            Entity entity = ModelSearchHelper.GetEntity(link);
            return UniqueNameUtil.isAutodependencyRuntimeUin(entity.getUniqueName().getUin());
        }

        internal static bool IsGoodClassGeneralizee(SciClass source, SciClass target)
        {
            // A class may become source's base class only when all of these hold: the registration
            // class's meta type of the target is 'mt:Class', the new link would not close an
            // inheritance cycle, and IsVisibilityOk agrees. The null check comes first, so
            // metaInfo is never read for a missing destination.
            bool isLinkOk = true;
            Entity destinationEntity = SciHelper.FindModelNode(target) as Entity;
            Entity sourceEntity = SciHelper.FindModelNode(source) as Entity;
            MetaInfo metaInfo = destinationEntity != null ? ModelAccess.getInstance().getMetaInfo(destinationEntity.getPropertyValue("$registrationClass")) : null;
            if (destinationEntity == null || !"mt:Class".Equals(metaInfo.TheMetaType))
            {
                isLinkOk = false;
            }
            else
            {
                isLinkOk = IsGeneralizationLinkOk(sourceEntity, destinationEntity) && IsVisibilityOk(sourceEntity, destinationEntity);
            }

            return isLinkOk;
        }

        internal static bool IsInterfaceGeneralizee(SciClass source, SciClass target)
        {
            // For an interface extending an interface, the target's meta type must be
            // 'mt:Interface'; after that only the visibility rules are applied.
            bool isLinkOk = true;
            Entity destinationEntity = SciHelper.FindModelNode(target) as Entity;
            Entity sourceEntity = SciHelper.FindModelNode(source) as Entity;
            MetaInfo metaInfo = destinationEntity != null ? ModelAccess.getInstance().getMetaInfo(destinationEntity.getPropertyValue("$registrationClass")) : null;
            if (destinationEntity == null || !"mt:Interface".Equals(metaInfo.TheMetaType))
            {
                isLinkOk = false;
            }
            else
            {
                isLinkOk = IsVisibilityOk(sourceEntity, destinationEntity);
            }

            return isLinkOk;
        }

        internal static bool IsImplementationLinkOk(SciClass source, SciClass target)
        {
            // Uses the same meta type test as IsInterfaceGeneralizee, plus the cycle test from
            // IsGeneralizationLinkOk, which follows only 'Generalization Link' children.
            bool isLinkOk = true;
            Entity destinationEntity = SciHelper.FindModelNode(target) as Entity;
            Entity sourceEntity = SciHelper.FindModelNode(source) as Entity;
            MetaInfo metaInfo = destinationEntity != null ? ModelAccess.getInstance().getMetaInfo(destinationEntity.getPropertyValue("$registrationClass")) : null;
            if (destinationEntity == null || !"mt:Interface".Equals(metaInfo.TheMetaType))
            {
                isLinkOk = false;
            }
            else
            {
                isLinkOk = IsGeneralizationLinkOk(sourceEntity, destinationEntity) && IsVisibilityOk(sourceEntity, destinationEntity);
            }

            return isLinkOk;
        }

        internal static string BuildGeneralizeeSpcifyingGenericText(IEnumerable items)
        {
            // Joins the qualified names of the classes referenced by the inheritances in items,
            // separated by commas with no spaces, so inheritances of A.B and C.D give 'A.B,C.D'.
            // Items that are not inheritances, or do not reference a class, are skipped. The
            // trailing comma is removed, and with no names the result is an empty string.
            StringBuilder genericParameters = new StringBuilder();
            IEnumerator en = items.GetEnumerator();
            while (en.MoveNext())
            {
                SciInheritance inh = en.Current as SciInheritance;
                if (inh != null)
                {
                    SciClass c = ((SciReference)inh).ReferencedElement as SciClass;
                    if (c != null)
                    {
                        genericParameters.Append(c.QualifiedName + ",");
                    }
                }
            }
            if (genericParameters.Length > 0)
            {
                genericParameters.Remove(genericParameters.Length - 1, 1);
            }

            return genericParameters.ToString();
        }

        /// <summary>
        /// Builds the key used to compare links: destination name, then '#', then the generic text.
        /// 'N.List' with 'int' gives 'N.List#int', and without generic text it gives 'N.List#', so
        /// the name before '#' can be split off again.
        /// </summary>
        private static string MakeDestinationSpecifier(String classQName, string genericParameters)
        {
            return string.Format("{0}#{1}", classQName, genericParameters == null? string.Empty: genericParameters);
        }

        /// <summary>
        /// Builds the same key from an existing link entity's destination and its
        /// '$generic_parameters_text'.
        /// </summary>
        private static string MakeDestinationSpecifier(Entity linkEntity)
        {
            return MakeDestinationSpecifier(((Link)linkEntity).Destination.getPropertyValue("$qualified_name"), linkEntity.getPropertyValue("$generic_parameters_text"));
        }

        /// <summary>
        /// Makes the source's links of one metaclass match the given destination texts. Current and
        /// wanted links are both turned into destination keys. Keys found in both are left alone,
        /// current-only links are deleted, and wanted-only keys get new links. For example, current
        /// keys 'N.A#' and 'N.B#' with wanted keys 'N.A#' and 'N.C#' keep A, delete B and create C.
        /// The method always returns true.
        /// </summary>
        internal static bool OverrwiteLinksOfKind(Entity source, string[] newLinksQNames, String linkKindUIN)
        {
            bool result = true;
            Hashset currentLinks = new Hashset();
            Hashset newLinkSpecifiers = new Hashset();
            Hashtable linkToBinding = new Hashtable();

            EntityEnumeration en = source.childEntities();
            while (en.hasMoreElements())
            {
                Entity ent = en.next();
                if (linkKindUIN.Equals(ent.getUniqueName().getMetaclass()))
                {
                    string newLinkQName = ((Link)ent).Destination.getPropertyValue("$qualified_name");
                    string newLinkGenericParameters = ent.getPropertyValue("$generic_parameters_text");
                    currentLinks.Add(MakeDestinationSpecifier(newLinkQName, newLinkGenericParameters));
                }
            }

            // Each wanted text is split into a qualified name and generic text, and names that do
            // not resolve to a model class are dropped. When the template instantiation succeeds,
            // the key keeps the generic text, which is remembered per target entity for the new
            // link. Otherwise the key has empty generic text.
            if (newLinksQNames != null)
            {
                for (int i = 0; i < newLinksQNames.Length; i++)
                {
                    string newLinkText = newLinksQNames[i].Trim();
                    string newLinkQName, newLinkGenericParameters;
                    newLinkQName = UniqueNameUtil.getNonspecializedQualifiedName(newLinkText, out newLinkGenericParameters);
                    SciClass newLinkClass = SciUtils.FindSciClass(newLinkQName, source);
                    SciClass sciSource = SciHelper.FindSciElement(source) as SciClass;
                    Entity entity = SciHelper.FindModelNode(newLinkClass) as Entity;
                    if (entity != null)
                    {
                        SciTemplateInstantiation templInst = Generics.InstantiateTemplateClass((SciTemplate)newLinkClass, sciSource, newLinkGenericParameters.Split(','));
                        if (templInst != null)
                        {
                            linkToBinding[entity] = newLinkGenericParameters;
                            newLinkSpecifiers.Add(MakeDestinationSpecifier(((SciElement)newLinkClass).QualifiedName, newLinkGenericParameters));
                        }
                        else
                        {
                            newLinkSpecifiers.Add(MakeDestinationSpecifier(((SciElement)newLinkClass).QualifiedName, null));
                        }
                    }
                }
            }

            // Set arithmetic on the keys: unchanged is current intersected with wanted, delete is
            // current minus unchanged, and add is wanted minus unchanged.
            Hashset oldLinkNames = Hashset.Intersect(currentLinks, newLinkSpecifiers);
            Hashset linksToDelete = Hashset.Subtract(currentLinks, oldLinkNames);
            Hashset linksToAdd = Hashset.Subtract(newLinkSpecifiers, oldLinkNames);

            // Children are enumerated a second time for deletion, and each link of the kind is
            // matched by its rebuilt key.
            en = source.childEntities();
            while (en.hasMoreElements())
            {
                Entity ent = en.next();
                if (linkKindUIN.Equals(ent.getUniqueName().getMetaclass()))
                {
                    if (linksToDelete.Contains(MakeDestinationSpecifier(ent)))
                    {
                        ent.delete();
                    }
                }
            }
            IEnumerator enu = linksToAdd.GetEnumerator();
            while (enu.MoveNext())
            {
                // The destination name is the part before '#'. The generic text for the new link
                // comes from linkToBinding rather than from the key.
                String[] linkTarget = ((string)enu.Current).Split('#');
                Entity targetEntity = SciHelper.FindClassByFQName(linkTarget[0], source);
                Entity template = TemplateHelper.CreateTemplateForLink(source, targetEntity);

                // A VetoException refuses only this one link, and the loop continues with the
                // remaining keys.
                try
                {
                    Entity newLink = source.createChildEntity(linkKindUIN, template);
                    if (newLink != null)
                    {
                        string linkGenericBinding = (string)linkToBinding[targetEntity];
                        if (linkGenericBinding != null)
                        {
                            newLink.setPropertyValue("$generic_parameters_text", linkGenericBinding);

                        }
                    }
                }
                catch (VetoException)
                {
                    //never try to catch another exception
                }
            }
            return result;
        }

        public static SciElement FindCodeElement(Element element)
        {
            // A deleted code element is treated like a missing one, so this overload never returns
            // a deleted element.
            SciElement sciElement = SciHelper.FindSciElement(element);
            if (sciElement == null || sciElement.Deleted)
            {
                return null;
            }
            return sciElement;
        }

        public static SciElement FindCodeElement(Element element, Element template)
        {
            // An element stored on the template under 'SciElement' is preferred without a deleted
            // check. Only when there is none is the bound element looked up.
            SciElement sciElement = template != null ? template.getObjectPropertyValue("SciElement") as SciElement : null;
            if (sciElement == null)
            {
                sciElement = FindCodeElement(element);
            }

            return sciElement;
        }

        public static bool canBeReference(Element elem1, Element elem2)
        {

            // True when elem1's code may refer to elem2's. Both must have code elements, elem2's
            // must not be static, and both must have projects. elem2's project must be elem1's own
            // project or one of its dependencies. The direction matters: p1 depending on p2 does
            // not make the reverse true.
            SciObject obj1 = FindCodeElement(elem1);
            SciObject obj2 = FindCodeElement(elem2);

            if (obj1 != null && obj2 != null)
            {
                if (((SciElement)obj2).SciProperties[SciProperty.Static])
                {
                    return false;
                }
                SciProject p1 = obj1.Project;
                SciProject p2 = obj2.Project;

                if (p1 == null || p2 == null)
                {
                    return false;
                }
                if (p1 == p2)
                {
                    return true;//the same project
                }
                foreach (object dependency in SciModelAccess.Model.GetDependencies(p1))
                {
                    SciProject prj = dependency as SciProject;
                    if (p2 == prj)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the UML profile of the sciProject's metamodel.
        /// </summary>
        /// <param name="sciProject"></param>
        /// <returns></returns>
        public static string GetUmlProfile(SciProject sciProject)
        {
            return "uml15";
        }
        /// <summary>
        /// returns current UML profile entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static string GetUmlProfile(Entity entity)
        {

            // Reads '$profile' from the 'Project' element that FindParentByMetaclass returns for
            // the entity. Only 'uml15' and 'uml20' are kept; anything else, including a missing
            // value, gives 'uml15'.
            Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
            string profile = project.getPropertyValue("$profile");
            if (profile != "uml15" && profile != "uml20")
            {
                profile = "uml15";
            }

            return profile;
        }

        public static string GetUmlProfile(SciObject sciObject)
        {
            return GetUmlProfile(sciObject.Project);
        }

        /// <summary>
        /// Creates the UN descriptor.
        /// </summary>
        /// <param name="sciObject">Object representing UML element.</param>
        /// <returns></returns>
        public static UniqueNameDescriptor CreateUNDescriptor(SciObject sciObject)
        {
            // Maps a code object to a unique-name descriptor under a model metaclass name.
            // Namespaces use the namespace form. Classes give 'Class', 'AssociationClass' or
            // 'Interface', and struct, enum, typedef, namespace and module kinds also give
            // 'Class'. Fields, events, properties and indexers give 'Attribute'. Methods and
            // accessors give 'Operation', except an event-kind method, which gives 'Attribute'.
            // The type tests run in this order, so an object matching several takes the first
            // branch; anything unmatched gives null.
            UniqueNameDescriptor descr = null;
            if (sciObject is SciNamespace)
            {
                SciNamespace sciNamespace = sciObject as SciNamespace;
                descr = SciUinDescriptorAdapter.CreateNamespaceUNDescriptor(sciNamespace);
            }
            else if (sciObject is SciClass)
            {
                SciClass sciClass = sciObject as SciClass;
                switch (sciClass.Kind)
                {
                    case SciElementKind.Class:
                        descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor(
                        SciUtils.IsAssociationClass(sciClass) ? "AssociationClass" : "Class", sciClass.Name, sciClass);
                        break;
                    case SciElementKind.Interface:
                        descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Interface", sciClass.Name, sciClass);
                        break;
                    case SciElementKind.Struct:
                    case SciElementKind.Enum:
                    case SciElementKind.TypeDef:
                    case SciElementKind.Namespace:
                    case SciElementKind.Module:
                        descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Class", sciClass.Name, sciClass);
                        break;
                    default:
                        break;

                }
            }
            else if (sciObject is SciField)
            {
                SciField sciField = sciObject as SciField;
                if (sciField.Kind == SciElementKind.Field)
                {
                    SciClass containingClass = sciField.ContainingClass;
                    if (containingClass.Kind == SciElementKind.Enum)
                    {
                        descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciField.Name, sciField);
                    }
                    else
                    {
                        descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciField.Name, sciField);
                    }
                }
                else if (sciField.Kind == SciElementKind.Event)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciField.Name, sciField);
                }
            }
            else if (sciObject is SciMethod)
            {
                SciMethod sciMethod = sciObject as SciMethod;
                if (sciMethod.Kind == SciElementKind.Constructor)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Operation", sciMethod.Name, sciMethod);
                }
                else if (sciMethod.Kind == SciElementKind.Destructor)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Operation", sciMethod.Name, sciMethod);
                }
                else if (sciMethod.Kind == SciElementKind.Property_Get || sciMethod.Kind == SciElementKind.Property_Set)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Operation", sciMethod.Name, sciMethod);
                }
                else if (sciMethod.Kind == SciElementKind.Event)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciMethod.Name, sciMethod);
                }
                else
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Operation", sciMethod.Name, sciMethod);
                }
            }
            else if (sciObject is SciCompoundMember)
            {
                SciCompoundMember sciCompountMember = sciObject as SciCompoundMember;
                if (sciCompountMember.Kind == SciElementKind.Property)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciCompountMember.Name, sciCompountMember);
                }
                else if (sciCompountMember.Kind == SciElementKind.Indexer)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciCompountMember.Name, sciCompountMember);
                }
                else if (sciCompountMember.Kind == SciElementKind.Event)
                {
                    descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Attribute", sciCompountMember.Name, sciCompountMember);
                }
            }
            else if (sciObject is SciAccessor)
            {
                SciAccessor sciAccessor = sciObject as SciAccessor;
                descr = SciUinDescriptorAdapter.CreateNodeUNDescriptor("Operation", sciAccessor.Name, sciAccessor);
            }

            return descr;
        }

        internal static bool HasGeneralizationLink(Entity source, Element superType)
        {
            // Both generalization and implementation links count, deleted children are skipped,
            // and the destination is compared with superType by reference.
            bool result = false;
            EntityEnumeration en = source.childEntities();
            while (en.hasMoreElements())
            {
                Entity ent = en.next();
                if (!ent.isDeleted())
                {
                    string metaClass = ent.getUniqueName().getMetaclass();
                    if (("Generalization Link" == metaClass) || ("Implementation Link" == metaClass))
                    {
                        Element destinatoin = ((Link)ent).Destination;
                        if (destinatoin == superType)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        internal static bool HasSupertypes(Entity source)
        {
            // Only live 'Generalization Link' children count; implementation links do not.
            bool result = false;
            EntityEnumeration en = source.childEntities();
            while (en.hasMoreElements())
            {
                Entity ent = en.next();
                if (!ent.isDeleted())
                {
                    string metaClass = ent.getUniqueName().getMetaclass();
                    if ("Generalization Link" == metaClass)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        internal static bool IsGeneralizationLinkOk(Entity sourceClass, Entity destClass)
        {

            // Rejects a link from sourceClass to destClass when sourceClass is destClass or is
            // already among destClass's generalization ancestors, because the new link would close
            // a cycle. For example, with B extending A, asking for A to extend B walks from B to
            // A, finds A's ID and returns false.
            if (sourceClass == null || destClass == null)
            {
                return false;
            }
            bool result = true;

            Hashset visitedChildren = new Hashset();

            result = TestAllTypes(((Element)sourceClass).getUniqueName().getID(), destClass, visitedChildren, "Generalization Link");
            return result;
        }

        /// <summary>Whether one of the two elements holds the other (a link between them would
        /// join a part to its whole).</summary>
        internal static bool AreParts(Entity parent, Entity destination)
        {
            // Walks up from destination and then up from parent, so the argument order does not
            // matter, and an element counts as a part of itself.
            for (Element e = destination; e != null; e = e.getParent())
                if (e == parent) return true;
            for (Element e = parent; e != null; e = e.getParent())
                if (e == destination) return true;
            return false;
        }

        /// <summary>Whether the element is the link's container itself (a class named as its own base).</summary>
        internal static bool sameContainer(Element container, Element element)
        {
            return container == element;
        }

        /// <summary>Whether the destination's code stands in the source's project.</summary>
        internal static bool TargetResidesInProject(Entity source, Entity destination)
        {
            // Deleted or unbound code on either side gives false, because FindCodeElement returns
            // null for both.
            SciElement sourceCode = FindCodeElement(source);
            SciElement destinationCode = FindCodeElement(destination);
            return sourceCode != null && destinationCode != null && sourceCode.Project == destinationCode.Project;
        }

        internal static bool IsVisibilityOk(Entity source, Entity destination)
        {
            // Rules are checked in order. A public class may not derive from a non-public class,
            // and a public interface may not derive from a non-public interface; other metaclass
            // pairs skip this rule. When source and destination share a name, the destination must
            // have a namespace, and for VB.NET that namespace must differ from the project's name.
            // For C#, the destination may not be nested anywhere inside the source, so public
            // class A cannot take its nested class A.B as a base.
            if (source == null || destination == null)
            {
                return false;
            }

            string sourceVisibility = source.getPropertyValue("@visibility");
            string destinationVisibility = destination.getPropertyValue("@visibility");
            string sourceMC = source.getUniqueName().getMetaclass();
            string destinationMC = destination.getUniqueName().getMetaclass();
            if ((("Class" == sourceMC && "Class" == destinationMC)
                || ("Interface" == sourceMC && "Interface" == destinationMC))
                && ("public" == sourceVisibility)
                && ("public" != destinationVisibility)
                    )
            {
                return false;
            }

            string sourceName = source.getPropertyValue("$name");
            string destName = destination.getPropertyValue("$name");
            string sourceLanguage = source.getPropertyValue("$language");

            if (sourceName == destName)
            {
                string package = destination.getPropertyValue("$Namespace");
                if (package == null || package.Trim().Length == 0)
                {
                    return false;
                }

                if ("vbnet" == sourceLanguage)
                {
                    Entity projectParent = ModelSearchHelper.FindParentByMetaclass(destination, "Project", true);
                    string projectName = projectParent.getPropertyValue("$name");
                    return projectName != package;
                }
            }

            if ("csharp" == sourceLanguage)
            {
                for (Element cur = destination.getParent(); cur != null; cur = cur.getParent())
                {
                    if (source.Equals(cur))
                    {
                        return false;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Depth-first walk over live links of kind linkUIN, starting at stopAt and following each
        /// link's destination. Every type reached is added to visitedChildren. The walk returns
        /// false as soon as the source ID st is among them, and that false stops the remaining
        /// links at every level. It returns true when no path reaches the source.
        /// </summary>
        private static bool TestAllTypes(int st, Entity stopAt, Hashset visitedChildren, String linkUIN)
        {
            bool result = true;
            visitedChildren.Add(((Element)stopAt).getUniqueName().getID());

            if (visitedChildren.Contains(st))
            {
                result = false;
            }
            else
            {
                EntityEnumeration en = stopAt.childEntities();
                while (en.hasMoreElements())
                {
                    Entity ent = en.next();
                    if (!ent.isDeleted() && ent.getUniqueName().getMetaclass() == linkUIN)
                    {
                        Entity parentType = ((Link)ent).Destination as Entity;
                        if (parentType != null)
                        {
                            result = TestAllTypes(st, parentType, visitedChildren, linkUIN);
                            if (result == false)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Binds the sci element matching the model element to that element.
        /// </summary>
        /// <param name="element">the model element</param>
        public static SciElement BindNodeWithModel(Element element)
        {
            // Binds the code element found for the model element to the element's ID. An
            // association-class link aspect instead gets the element's unique name set as its
            // linked descriptor through SciHelperEx. A 'Project' element with no direct match
            // binds and returns its project's root namespace. Null when nothing could be bound.
            if (element == null)
            {
                return null;
            }
            SciElement sciElement = SciHelper.FindSciElement(element);
            if (sciElement != null)
            {
                if (element.getMetaInfo().TheRegistrationClass == "rc:AssociationClassLinkAspect")
                {
                    ((Elrevia.Together.OpenAPI3.SCI.SciHelperEx)SciHelper).setLinkedDescriptor(sciElement, element.getUniqueName());
                }
                else
                {
                    SciHelper.BindSciObject(sciElement, element.getUniqueName().getID());
                }
                return sciElement;
            }

            if ("Project".Equals(element.getUniqueName().getMetaclass()))
            {
                SciProject sciProject = SciHelper.FindSciProject(element);
                if (sciProject != null)
                {
                    SciNamespace namespace_ = sciProject.RootNamespace;
                    if (namespace_ != null)
                    {
                        SciHelper.BindSciObject(namespace_, element.getUniqueName().getID());
                    }
                    return namespace_;
                }
            }

            return null;
        }

        public static void BindLinkWithModel(Element element)
        {
            // Binds by ID only, with no association-class special case and no project fallback.
            if (element == null)
            {
                return;
            }
            SciElement sciElement = SciHelper.FindSciElement(element);
            if (sciElement != null)
            {
                SciHelper.BindSciObject(sciElement, element.getUniqueName().getID());
            }
        }

        public static void BindNodeWithModel(UniqueName un, int nId)
        {
            // Looks the element up by nId and binds by that ID, with the same project root
            // fallback as the Element overload but without the association-class case.
            Element element = ModelAccess.getInstance().findElement(nId);
            if (element == null)
                return;

            SciElement sciElement = SciHelper.FindSciElement(element);
            if (sciElement != null)
            {
                SciHelper.BindSciObject(sciElement, nId);
                return;
            }

            if ("Project".Equals(element.getUniqueName().getMetaclass()))
            {
                SciProject sciProject = SciHelper.FindSciProject(element);
                var namespace_ = sciProject.RootNamespace as SciNamespace;
                if (namespace_ != null)
                {
                    SciHelper.BindSciObject(namespace_, nId);
                }
            }
        }

        public static string GetProjectModelFolder(SciNamespace ns)
        {
            // The support folder of the namespace's project, as ProjectManager reports it for the
            // project's name; null for a null namespace.
            if (ns == null)
            {
                return null;
            }
            string projectName = ns.Project.Name;

            return ProjectManager.GetSupportFolderPath(projectName);
        }

        public static string GetNamespaceModelFolder(SciNamespace ns)
        {
            var projectFolder = GetProjectModelFolder(ns);
            return GetNamespaceModelFolder(ns, projectFolder);
        }

        public static string GetNamespaceModelFolder(SciNamespace ns, string projectFolder)
        {
            // Turns the dotted qualified name into nested folders under projectFolder, so 'A.B.C'
            // gives projectFolder joined with A, B and C using the platform's separator. A null
            // projectFolder gives null.
            if (projectFolder == null)
            {
                return null;
            }

            string nsQName = ns.QualifiedName;

            string tgwFolderName = nsQName.Replace(".", Path.DirectorySeparatorChar.ToString());

            var projectRelativePath = Path.Combine(projectFolder, tgwFolderName);

            return projectRelativePath;
        }

        public static void X__CreateNamespaceModelFolder(SciNamespace ns)
        {
        }

        public static void X__DeleteNamespaceModelFolder(SciNamespace ns)
        {
        }

        public static bool X__MoveNamespaceModelFolder(string newValue, string oldValue, SciNamespace ns)
        {
            return false;
        }

        /// <summary>
        /// get the Element property that represent an sci element template
        /// </summary>
        public static string getElementProperty(Entity template, string propName)
        {
            // Template values such as '$name' or '@visibility' are read here from a Hashtable
            // stored on the template as the object property 'ElementProperties'. A null template,
            // a missing table, a missing key or a non-string value all give null. Keys are used as
            // given, with '@' and '$' kept.
            string returnValue = null;

            if (template != null)
            {
                Hashtable properties = template.getObjectPropertyValue("ElementProperties") as Hashtable;
                if (properties != null)
                {
                    returnValue = properties[propName] as string;
                }
            }

            return returnValue;
        }

        public static string GetUsingText(SciScope myScope)
        {
            // Walks from myScope outward through its containing scopes and collects the directives
            // of every namespace declaration and file it meets, inner scopes first. The text lists
            // all using directives, then all aliases, then all uses directives, each followed by
            // '\n'. The result is null when none were found.
            ArrayList usingDirectives = new ArrayList();
            ArrayList aliasDirectives = new ArrayList();
            ArrayList usesDirectives = new ArrayList();
            SciScope currentScope = myScope;

            while (currentScope != null)
            {
                if (currentScope is SciNamespaceDeclaration)
                {
                    IEnumerable dirs = ((SciContainer)currentScope).Objects;
                    AddIfDirect(dirs, usingDirectives, aliasDirectives, usesDirectives);
                }

                if (currentScope is SciFile)
                {
                    IEnumerable dirs = ((SciContainer)currentScope).Objects;
                    AddIfDirect(dirs, usingDirectives, aliasDirectives, usesDirectives);
                }

                currentScope = ((SciObject)currentScope).ContainingScope;


            }
            StringBuilder result = new StringBuilder();
            foreach (SciUsingDirective directive in usingDirectives)
            {
                result.Append(directive.GetText());
                result.Append('\n');
            }
            foreach (SciAliasDirective directive in aliasDirectives)
            {
                result.Append(directive.GetText());
                result.Append('\n');
            }
            foreach (SciUsesDirective directive in usesDirectives)
            {
                result.Append(directive.GetText());
                result.Append('\n');
            }
            if (result.Length > 0)
            {
                return result.ToString();
            }
            return null;
        }

        private static void AddIfDirect(IEnumerable dirs, ArrayList usingDirectives, ArrayList aliasDirectives, ArrayList usesDirectives)
        {
            // Stops at the first object that is not a directive, so only the directives at the
            // start of the container are collected. Directives of other kinds are skipped.
            foreach (object item in dirs)
            {
                SciDirective dir = item as SciDirective;
                if (dir == null)
                {
                    break;
                }
                else
                {
                    if (dir.Kind == SciDirectiveKind.Alias)
                    {
                        SciAliasDirective sciDir = dir as SciAliasDirective;
                        if (sciDir != null)
                        {
                            aliasDirectives.Add(sciDir);
                        }
                    }
                    else if (dir.Kind == SciDirectiveKind.Using)
                    {
                        SciUsingDirective sciDir = dir as SciUsingDirective;
                        if (sciDir != null)
                        {
                            usingDirectives.Add(sciDir);
                        }
                    }
                    else if (dir.Kind == SciDirectiveKind.Uses)
                    {
                        SciUsesDirective sciDir = dir as SciUsesDirective;
                        if (sciDir != null)
                        {
                            usesDirectives.Add(sciDir);
                        }
                    }
                }
            }
        }

        public static bool AddUsing(SciScope myScope, string text)
        {
            // Adds one directive per line of text to the file that contains myScope, handling
            // lines from last to first and skipping blank ones. A missing file or project gives
            // false with nothing added. Otherwise false means at least one paste returned null,
            // and the remaining lines are still handled.
            SciFile file = ((SciObject)myScope).ContainingFile;
            SciProject project = ((SciObject)myScope).Project;
            if (file == null || project == null)
            {
                return false;
            }

            bool result = true;
            string[] usings = text.Split(new char[] { '\n' });
            for (int i = usings.Length - 1; i >= 0; i--)
            {
                string us = usings[i].Trim();
                if (us.Length == 0)
                {
                    continue;
                }
                // Delphi scopes always produce uses directives, and a 'uses ' keyword in the line
                // does the same in any language.
                bool isUses = "delphi".Equals(((SciObject)myScope).Language);

                // The keyword is searched anywhere in the lowercased line, and the text after it
                // is kept. 'using System.IO;' gives 'System.IO', 'Imports System.Text' gives
                // 'System.Text', and 'uses SysUtils;' gives 'SysUtils'. A line without a keyword
                // is taken whole as the name.
                int pos = us.ToLower().IndexOf("using ");
                String namespace_ = us;
                if (pos >= 0)
                {
                    namespace_ = us.Substring(pos + 6).Trim();
                }
                else
                {
                    pos = us.ToLower().IndexOf("imports ");
                    if (pos >= 0)
                    {
                        namespace_ = us.Substring(pos + 8).Trim();
                    }
                    else
                    {
                        pos = us.ToLower().IndexOf("uses ");
                        if (pos >= 0)
                        {
                            namespace_ = us.Substring(pos + 5).Trim();
                            isUses = true;
                        }
                    }
                }
                // A ';' cuts off the rest of the name unless it is the very first character.
                if (namespace_.IndexOf(";") > 0)
                {
                    namespace_ = namespace_.Substring(0, namespace_.IndexOf(";")).Trim();
                }

                // Text containing '=' becomes an alias, so 'using IO = System.IO;' gives the alias
                // 'IO' for 'System.IO'. An '=' in the first position does not make an alias.
                if (namespace_.IndexOf("=") > 0)
                {
                    string alias = namespace_.Substring(0, namespace_.IndexOf("=")).Trim();
                    namespace_ = namespace_.Substring(namespace_.IndexOf("=") + 1).Trim();

                    SciAliasDirective newAlias = project.GetFactory().NewDirective(SciDirectiveKind.Alias) as SciAliasDirective;
                    newAlias.Name = alias;
                    newAlias.NamespaceOrTypeName = namespace_;

                    SciAliasDirective newAlias_ = file.Paste(newAlias, null, false) as SciAliasDirective;
                    if (newAlias_ == null)
                    {
                        result = false;
                    }
                }
                else if (isUses)
                {
                    // A uses name already present as a whole word in the scope's directives is
                    // skipped. The name is matched case-insensitively at its first occurrence, and
                    // it counts only when no letter stands directly before or after it. For
                    // example, with existing text 'uses SysUtils, Classes;', the name 'Classes' is
                    // found after a space and before ';', so nothing is added. With the name
                    // 'Utils', the match inside 'SysUtils' has 's' before it, so a directive is
                    // added.
                    string directivAsStr = GetUsingText(myScope);
                    if (directivAsStr != null)
                    {
                        int index = directivAsStr.ToLower().IndexOf(namespace_.ToLower());
                        if (index >= 0
                            && ((index > 0 && !char.IsLetter(directivAsStr[index - 1]) || index == 0)
                                && (directivAsStr.Length > (index + namespace_.Length) && !char.IsLetter(directivAsStr[index + namespace_.Length]) || directivAsStr.Length == (index + namespace_.Length))//the last directive in the string
                            ))
                        {//the found substring is a whole unit name that is already used
                            continue;
                        }

                    }
                    SciUsesDirective newUsesDir = project.GetFactory().NewDirective(SciDirectiveKind.Uses) as SciUsesDirective;

                    newUsesDir.Text = namespace_;

                    SciUsesDirective scidir = file.Paste(newUsesDir, null, false) as SciUsesDirective;
                    if (scidir == null)
                    {
                        result = false;
                    }
                }
                else
                {
                    // Any other line becomes a using directive whose reference text is the name.
                    SciUsingDirective newUsingDir = project.GetFactory().NewDirective(SciDirectiveKind.Using) as SciUsingDirective;
                    newUsingDir.ReferenceText = namespace_;

                    SciUsingDirective scidir = file.Paste(newUsingDir, null, false) as SciUsingDirective;
                    if (scidir == null)
                    {
                        result = false;
                    }
                }

            }

            return result;
        }

        /// <summary>The attribute sections of an element, as GetAttributes reads them.</summary>
        public static StringCollection GetAttributeSectionNames(SciElement sciElement)
        {
            return GetAttributes(sciElement);
        }

        /// <summary>The inheritances of a class's extends or implements list as one text: "A, B".</summary>
        public static string ParseInheritenceList(IEnumerable inheritences)
        {
            // Returns an empty string for an empty list.
            StringBuilder text = new StringBuilder();
            foreach (SciInheritance inheritance in inheritences)
            {
                if (text.Length > 0)
                    text.Append(", ");
                text.Append(inheritance.ReferenceText);
            }
            return text.ToString();
        }

        /// <summary>
        /// The class's extends list ("Generalization Link") or implements list (any other link)
        /// made to name exactly these types: inheritances not named are deleted, missing ones are
        /// made by the project's factory and pasted; no names clear the list. False when the code
        /// model refuses a step.
        /// </summary>
        public static bool UpdateMembers(Entity target, string[] names, string linkMetaclass)
        {
            SciClass cls = FindCodeElement(target) as SciClass;
            if (cls == null)
                return false;
            SciInheritanceList list = "Generalization Link".Equals(linkMetaclass) ? cls.ExtendsList : cls.ImplementsList;
            // Wanted names are trimmed and blank ones dropped. Matching against existing
            // inheritances compares ReferenceText exactly, so spacing or casing differences count
            // as different names.
            ArrayList wanted = new ArrayList();
            if (names != null)
                foreach (string name in names)
                    if (name.Trim().Length > 0)
                        wanted.Add(name.Trim());
            // Existing inheritances are copied first, so deleting some does not change the list
            // being enumerated.
            ArrayList present = new ArrayList();
            foreach (SciInheritance inheritance in list.Inheritences)
                present.Add(inheritance);
            foreach (SciInheritance inheritance in present)
            {
                // Each kept inheritance removes one occurrence from wanted, so a name given twice
                // with one existing inheritance still gets a second one created. An inheritance
                // that cannot be deleted stops the update with false, and deletions made before it
                // stay.
                if (wanted.Contains(inheritance.ReferenceText))
                    wanted.Remove(inheritance.ReferenceText);
                else if (inheritance.CanDelete())
                    inheritance.Delete();
                else
                    return false;
            }
            foreach (string name in wanted)
            {
                // New inheritances are pasted in the order of the names. The first refusal stops
                // with false and leaves those already pasted in place.
                SciInheritance inheritance = cls.Project.GetFactory().NewInheritance();
                if (inheritance == null || !inheritance.CanSetReferenceText(name))
                    return false;
                inheritance.ReferenceText = name;
                if (!list.CanPaste(inheritance, null, false) || list.Paste(inheritance, null, false) == null)
                    return false;
            }
            return true;
        }

        public static string GetAttributesText(SciElement sciElement)
        {
            // Returns the text of the one section the language helper gives for the element, while
            // GetAttributes follows the whole chain of sections. Null without a language helper or
            // a section.
            SciLanguageHelper sciHelper = sciElement.Project.GetLanguageHelper();
            if (sciHelper == null)
            {
                return null;
            }
            SciAttributeSection section = sciHelper.GetAttributeSection(sciElement, true);
            if (section == null)
            {
                return null;
            }
            return section.GetText();
        }

        internal static string GetAttributesString(SciElement sciElement)
        {
            // Joins the sections from GetAttributes with single spaces, so '[A]' and '[B]' give
            // '[A] [B]'. A null collection gives an empty string.
            StringBuilder buffer = new StringBuilder();
            StringCollection attributes = GetAttributes(sciElement);
            if (attributes != null)
            {
                foreach (string attr in attributes)
                {
                    buffer.Append(attr);
                    buffer.Append(" ");
                }
            }

            return buffer.ToString().Trim();
        }

        internal static StringCollection GetAttributes(SciElement sciElement)
        {
            // Classes go to the SciClass overload, which handles classes in several parts. For
            // other elements, each section is used to ask the helper for the next one until the
            // helper returns null. Null when the project has no language helper.
            StringCollection result = null;
            if (sciElement is SciClass)
            {
                result = GetAttributes((SciClass)sciElement);
            }
            else
            {
                SciLanguageHelper helper = sciElement.Project.GetLanguageHelper();
                if (helper != null)
                {
                    result = new StringCollection();
                    SciAttributeSection section = helper.GetAttributeSection(sciElement, true);
                    while (section != null)
                    {
                        result.Add(section.GetText());
                        section = helper.GetAttributeSection(section, true);
                    }
                }

            }
            return result;
        }

        internal static StringCollection GetAttributes(SciClass sciClass)
        {
            // A single-part class reads its own chain of sections. A class in several parts reads
            // each part's chain in the order Parts gives and puts them together. Null without a
            // language helper.
            StringCollection result = new StringCollection();
            SciLanguageHelper sciHelper = sciClass.Project.GetLanguageHelper();
            if (sciHelper == null)
            {
                return null;
            }
            if (sciClass.IsSingleParted)
            {
                SciAttributeSection section = sciHelper.GetAttributeSection(sciClass, true);
                while (section != null)
                {
                    result.Add(section.GetText());
                    section = sciHelper.GetAttributeSection(section, true);
                }
                return result;
            }

            foreach (SciClassPart cPart in sciClass.Parts)
            {
                SciAttributeSection section = sciHelper.GetAttributeSection(cPart, true);
                while (section != null)
                {
                    result.Add(section.GetText());
                    section = sciHelper.GetAttributeSection(section, true);
                }
            }

            return result;
        }

        public static bool CanSetAttributesText(SciElement sciElement, string text)
        {
            // A class with two or more parts is refused with false. A class that is not
            // single-parted but has only one part goes on to the text check, which throws
            // VetoException rather than returning false.
            bool result = true;
            if (sciElement is SciClass)
            {
                SciClass tgtClass = ((SciClass)sciElement);
                if (!tgtClass.IsSingleParted)
                {
                    IEnumerable enumMarker = tgtClass.Parts;
                    IEnumerator parts = enumMarker.GetEnumerator();
                    if (parts.MoveNext())
                    {
                        if (parts.MoveNext())
                        {
                            return false;
                        }
                    }
                }
            }
            result = InternalValidateAttributeText(sciElement, text);
            return result;
        }

        private static bool InternalValidateAttributeText(SciElement sciElement, string text)
        {
            bool result = true;
            // Only C# and VB.NET text is checked. After trimming, non-empty text must start with
            // '[' and end with ']' for C#, or with '<' and '>' for VB.NET. '[Serializable]' passes
            // for C#, while 'Serializable' raises a VetoException whose message names the missing
            // '['. Null or blank text always passes.
            if (text != null)
            {
                text = text.Trim();

                if (text.Length > 0)
                {
                    string start = StartAttributesSymbol(sciElement);
                    string end = EndAttributesSymbol(sciElement);
                    if (start != null && !text.StartsWith(start))
                    {
                        throw new VetoException(string.Format(_BASIC_START_ATTRIBUTES_SYMBOL, start));
                    }
                    if (end != null && !text.EndsWith(end))
                    {
                        throw new VetoException(string.Format(_BASIC_END_ATTRIBUTES_SYMBOL, end));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opening symbol of an attribute section for the element's language; null for languages
        /// without a check.
        /// </summary>
        private static string StartAttributesSymbol(SciElement sciElement)
        {
            string start = null;
            switch (sciElement.Language)
            {
                case "csharp":
                    start = "[";
                    break;
                case "vbnet":
                    start = "<";
                    break;
            }
            return start;
        }

        /// <summary>
        /// Closing counterpart of StartAttributesSymbol; null for the same languages.
        /// </summary>
        private static string EndAttributesSymbol(SciElement sciElement)
        {
            string end = null;
            switch (sciElement.Language)
            {
                case "csharp":
                    end = "]";
                    break;
                case "vbnet":
                    end = ">";
                    break;
            }
            return end;
        }

        public static bool SetAttributesText(SciElement sciElement, string text)
        {
            // Uses the same multi-part refusal as CanSetAttributesText. A class that is not
            // single-parted but has one part receives the text on that part; other elements
            // receive it directly. The helper sets all attribute sections from text. Any
            // exception, including one from a missing language helper, is logged and gives false.
            bool result = false;
            try
            {
                SciObject addTarget = sciElement;
                SciLanguageHelper sciHelper = sciElement.Project.GetLanguageHelper();
                if (sciElement is SciClass)
                {
                    SciClass tgtClass = ((SciClass)sciElement);
                    if (!tgtClass.IsSingleParted)
                    {
                        IEnumerable enumMarker = tgtClass.Parts;
                        IEnumerator parts = enumMarker.GetEnumerator();
                        if (parts.MoveNext())
                        {
                            if (parts.MoveNext())
                            {
                                return false;
                            }
                        }
                        // The enumerator is reset after counting so that the first part can be
                        // taken.
                        parts.Reset();
                        if (parts.MoveNext())
                        {
                            addTarget = (SciObject)parts.Current;
                        }
                    }
                }

                sciHelper.SetAllAttributeSectionsText(addTarget, text);
                result = true;

            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.SetAttributeText()", e);
            }
            return result;
        }

        public static void resolveAssociationLink(SciMember member, ref Entity source, ref Entity destination)
        {
            // Fills source with the member's model node and destination with its association
            // target; either one can end up null.
            source = SciHelper.FindModelNode(member) as Entity;
            destination = GetAssociationLinkDestination(member) as Entity;
        }

        public static void resolveAssociationLink(SciMember member, SciType type, ref Entity source, ref Entity destination)
        {
            // Same as the overload above, but with an explicit type instead of the member's own.
            source = SciHelper.FindModelNode(member) as Entity;
            destination = GetAssociationLinkDestination(member, type) as Entity;
        }

        public static Element GetAssociationLinkDestination(SciMember member)
        {
            // Fields and compound members use their declared type. Methods pass no type, so only
            // an '@Associates' tag can give them a destination. Other members give null.
            Element ret = null;
            if (member is SciField)
            {
                SciField field = member as SciField;
                ret = GetAssociationLinkDestination(field, field.Type);
            }
            else if (member is SciCompoundMember)
            {
                SciCompoundMember cm = member as SciCompoundMember;
                ret = GetAssociationLinkDestination(cm, cm.Type);
            }
            else if (member is SciMethod)
            {
                SciMethod m = member as SciMethod;
                ret = GetAssociationLinkDestination(m, null);
            }

            return ret;
        }

        public static Element GetAssociationLinkDestination(SciMember member, SciType type)
        {
            Element ret = null;

            // An '@Associates' tag, read as 'associates' or 'Associates', takes precedence over
            // the type and is resolved as a class name relative to the containing class's model
            // node. Without it, the type's referenced element is used after unwrapping template
            // instantiations down to the generic template, so a field of type 'List<Foo>' points
            // at the List class, not at Foo.
            string name = GetDocCommentPropertyIgnoreCase(member, "@Associates");
            if (name != null && name.Trim().Length > 0)
            {
                Element ean = SciHelper.FindModelNode(member.ContainingClass);
                ret = SciHelper.FindClassByFQName(name, ean);
            }
            else if (type != null)
            {
                SciElement element = ((SciReference)type).ReferencedElement;
                while (element is SciTemplateInstantiation)
                {
                    element = ((SciTemplateInstantiation)element).InstantiatedTemplate;
                }
                ret = SciHelper.FindModelNode(element);
            }

            return ret;

        }

        public static string GetTypeReferencedElement(SciType sciType)
        {
            // Returns the model ID of the type's target as text, unwrapping one instantiation step
            // to its template; '-1' when the target has no model node.
            SciElement typeReference = ((SciReference)sciType).ReferencedElement;
            Element entity = null;

            if (typeReference is SciTemplateInstantiation)
            {
                SciTemplate template = ((SciTemplateInstantiation)typeReference).InstantiatedTemplate;
                entity = SciHelper.FindModelNode(template);
            }
            else
            {
                entity = SciHelper.FindModelNode(((SciReference)sciType).ReferencedElement);
            }
            if (entity == null)
            {
                return "-1";
            }
            return entity.getUniqueName().getID().ToString();
        }

        public static bool CanSetTypeReferencedElement(SciType sciType, string type)
        {
            // type is a model ID as text, in the form GetTypeReferencedElement returns.
            // Non-numeric text is caught and becomes -1, giving false. A null string converts to 0
            // and is looked up as ID 0. A number beyond Int32 raises OverflowException, which is
            // not caught. The element must have live code, and the reference must accept it.
            bool canSet = false;
            int intType = -1;
            try
            {
                intType = Convert.ToInt32(type);
            }
            catch (FormatException)
            {

            }
            if (intType >= 0)
            {
                Element typeEntity = ModelAccess.getInstance().findElement(intType);
                if (typeEntity != null)
                {
                    SciElement typeElement = FindCodeElement(typeEntity);
                    if (typeElement != null)
                    {
                        canSet = ((SciReference)sciType).CanSetReferencedElement(typeElement);
                    }

                }

            }
            return canSet;
        }

        public static bool SetTypeReferencedElement(SciType sciType, string type)
        {
            // Same parsing and lookup as CanSetTypeReferencedElement, but the element is assigned
            // without asking the reference first. A negative ID such as '-1' sets nothing and
            // returns false.
            bool ret = false;
            int intType = -1;
            try
            {
                intType = Convert.ToInt32(type);
            }
            catch (FormatException)
            {

            }
            if (intType >= 0)
            {
                Element typeEntity = ModelAccess.getInstance().findElement(intType);
                if (typeEntity != null)
                {
                    SciElement typeElement = FindCodeElement(typeEntity);
                    if (typeElement != null)
                    {
                        ((SciReference)sciType).ReferencedElement = typeElement;
                        ret = true;
                    }

                }

            }
            return ret;
        }

        /// <summary>
        /// Holds static helpers only; being abstract with a protected constructor, it cannot be
        /// instantiated directly.
        /// </summary>
        internal abstract class AssociationLink
        {
            public static string AdjustRegistrationClass(Entity source, Entity destination,
                                                         string childregClass)
            {
                // The design and sc registration classes of an association link both become
                // 'rc:sc:AssociationLink'; any other value is returned unchanged.
                string result = childregClass;
                switch (childregClass)
                {
                    case "rc:design:AssociationLink":
                    case "rc:sc:AssociationLink":
                    {
                        result = "rc:sc:AssociationLink";
                        break;
                    }
                }
                return result;
            }

            public static SciElement getLinkSource(SciElement linkElement)
            {
                // Any member is its own link source; other elements give null.
                SciElement result = null;
                if (linkElement is SciMember)
                {
                    result = linkElement;
                }
                return result;
            }

            public static SciElement getLinkDestination(SciElement linkElement)
            {
                // The destination is whatever the type of a field or compound member references;
                // other elements give null.
                SciElement result = null;
                if (linkElement is SciField)
                {
                    SciField field = (SciField)linkElement;
                    result = ((SciReference)field.Type).ReferencedElement;
                }
                else if (linkElement is SciCompoundMember)
                {
                    SciCompoundMember cm = (SciCompoundMember)linkElement;
                    result = ((SciReference)cm.Type).ReferencedElement;
                }
                return result;
            }

            protected AssociationLink()
            {
            }
        }

        internal abstract class InheritanceLink
        {
            /// <summary>
            /// The code form of the link is the SciInheritance bound to the link element. Its
            /// Inheritor is the source, and its referenced element is the destination.
            /// </summary>
            public static SciElement getLinkSource(Element element)
            {
                SciElement result = null;
                SciInheritance sciInh = SciHelper.FindSciElement(element) as SciInheritance;
                if (sciInh != null)
                {
                    result = sciInh.Inheritor;
                }
                return result;
            }

            public static SciElement getLinkDestination(Element element)
            {
                SciElement result = null;
                SciInheritance sciInh = SciHelper.FindSciElement(element) as SciInheritance;
                if (sciInh != null)
                {
                    result = ((SciReference)sciInh).ReferencedElement;
                }
                return result;
            }

            public static string getSupplierQualifiedName(Element link)
            {
                // Qualified name of the inheritance's referenced element, or null when none is
                // found.
                string result = null;
                SciElement supplier = getLinkDestination(link);
                if (supplier != null)
                {
                    result = supplier.QualifiedName;
                }
                return result;
            }

            public static string AdjustRegistrationClass(Entity source, Entity destination, string childregClass)
            {
                // The design and sc registration classes of generalization and implementation
                // links both map to their 'rc:sc:' form; other values pass through.
                string result = childregClass;
                switch (childregClass)
                {
                    case "rc:design:GeneralizationLink":
                    case "rc:sc:GeneralizationLink":
                    {
                        result = "rc:sc:GeneralizationLink";
                        break;
                    }
                    case "rc:design:ImplementationLink":
                    case "rc:sc:ImplementationLink":
                    {
                        result = "rc:sc:ImplementationLink";
                        break;
                    }
                }
                return result;
            }

            protected InheritanceLink()
            {
            }
        }

        public static class Generics
        {
            /// <summary>
            /// The generic instantiation a type text (e.g. "List<int>") names where the element
            /// is: one that the element's class already uses under that text, as a member's type;
            /// null when it uses none.
            /// </summary>
            public static SciTemplateInstantiation FindTemplateInstantiationForUsageText(string usageText, SciElement context)
            {
                SciClass cls = context as SciClass;
                if (cls == null && context is SciMember)
                    cls = ((SciMember)context).ContainingClass;
                if (usageText == null || cls == null)
                    return null;
                // Spaces are removed on both sides before comparing, so 'Dictionary<int, string>'
                // matches 'Dictionary<int,string>'. Only function return types and field types are
                // searched, and the first match wins.
                string text = usageText.Replace(" ", "");
                foreach (SciMember member in cls.Members)
                {
                    SciType type = member is SciFunction ? ((SciFunction)member).ReturnType : member is SciField ? ((SciField)member).Type : null;
                    if (type != null && type.ReferencedElement is SciTemplateInstantiation && type.ReferenceText != null && type.ReferenceText.Replace(" ", "") == text)
                        return (SciTemplateInstantiation)type.ReferencedElement;
                }
                return null;
            }

            public static void retrieveGenericParameters(SciTemplate template, ArrayList buffer)
            {
                // Appends one adapter per constraint item of each constrained parameter, then one
                // adapter with no item for each parameter that has no constraint clause. For C<T,
                // U> where T : A, B, the buffer gets (T, A), (T, B) and then (U, none).
                ArrayList specializedNames = new ArrayList();
                if (template.Constraints != null)
                {
                    foreach (SciTemplateParameterConstraint constraint in template.Constraints.Constraints)
                    {
                        SciTemplateNonSpecializedParameter sciParameter = constraint.TemplateParameter;
                        specializedNames.Add(sciParameter.Name);
                        foreach (SciTemplateConstraintItem item in constraint.ConstraintItems)
                        {
                            if (sciParameter != null)
                            {
                                buffer.Add(new GenericParameterPropertyAdapter(sciParameter, item));
                            }


                        }
                    }
                }
                foreach (SciTemplateNonSpecializedParameter sciParameter in template.TemplateParameterList.Parameters)
                {
                    if (!specializedNames.Contains(sciParameter.Name))
                    {
                        buffer.Add(new GenericParameterPropertyAdapter(sciParameter, null));
                    }
                }
            }

            private delegate SciTemplateInstantiation Lambda(SciClass sciTemplate, Lambda f);

            private static SciElement RetrieveParameterByName(SciTemplate template,string name)
            {
                // Returns the first template parameter whose name equals name exactly, or null
                // when none matches.
                foreach (SciTemplateNonSpecializedParameter parameter in template.TemplateParameterList.Parameters)
                {
                    if(parameter.Name == name)
                    {
                        return parameter;
                    }
                }
                return null;
            }


            internal static SciTemplateInstantiation InstantiateTemplateClass(SciTemplate template, SciElement curClass,
                                                                              string[] args)
            {
                // Builds the binding types and asks the template for the matching instantiation.
                // The factory is the template project's, or the current class project's when the
                // template's project has none. With args null, every template parameter is bound
                // to System.Object. Otherwise each non-empty argument is parsed into a type, and
                // one that fails to parse is skipped. The first empty argument binds System.Object
                // for every template parameter and ends the loop, so [""], as ''.Split(',') gives,
                // binds all parameters to System.Object.
                SciGenericFactory factory = template.Project.GetGenericFactory() ?? curClass.Project.GetGenericFactory();

                List<SciType> bindings = new List<SciType>();
                SciType objType = factory.NewType("System.Object");
                if (args == null)
                {
                    foreach (object dummyParam in template.TemplateParameterList.Parameters)
                    {
                        bindings.Add(objType);
                    }
                }
                else
                {
                    foreach (string bind in args)
                    {
                        if (bind != string.Empty)
                        {
                            try
                            {
                                SciType binding = factory.NewType(bind);
                                bindings.Add(binding);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else //generic specializer is empty - instantiate templates with "object" instead of parameters
                        {
                            foreach (object dummyParam in template.TemplateParameterList.Parameters)
                            {
                                bindings.Add(objType);
                            }
                            break;
                        }
                    }
                }

                SciTemplateInstantiation templInst = ((SciTemplateEx)template).getInstantiation(null, (IEnumerable<SciType>)bindings);
                return templInst;
            }

            internal static SciTemplateInstantiation InstantiateTemplateClass(string name,
                                                                              SciElement curClass)
            {
                // UniqueNameUtil.getNonspecializedQualifiedName splits the name into the class
                // name, which is looked up with FindKnownClass, and its generic argument text.
                // Only a template with at least one parameter is instantiated. Empty argument text
                // binds every parameter to System.Object; otherwise the text is split on commas.
                // Anything else returns null.
                SciTemplateInstantiation templInst = null;
                string generics;
                var nonspecializedQName = UniqueNameUtil.getNonspecializedQualifiedName(name, out generics);
                SciTemplate template =
                    ((SciTemplate)curClass.Project.FindKnownClass(nonspecializedQName));
                if (isTemplateClass(template) && template != null)
                {
                    if (generics.Length > 0)
                    {
                        templInst = InstantiateTemplateClass(template, curClass, generics.Split(','));
                    }
                    else
                    {
                        templInst = InstantiateTemplateClass(template, curClass, null);
                    }

                }
                return templInst;
            }

            public static void collectGenericSpecializationParameters(SciTemplateInstantiation templateInstance, ArrayList buffer)
            {
                // Adds one adapter per specialized parameter of the instantiation; a null
                // instantiation adds nothing.
                if (templateInstance != null)
                {
                    foreach (SciTemplateSpecializedParameter par in templateInstance.SpecializedParameters)
                    {
                        buffer.Add(new GenericSpecializedParameterPropertyAdapter(par));
                    }
                }
            }

            public static bool isTemplateClass(SciElement ssalc)
            {
                // A template whose parameter list is empty does not count, and null gives false.
                return ssalc is SciTemplate
                    && ((SciTemplate)ssalc).TemplateParameterList.Parameters.GetEnumerator().MoveNext();
            }

            public static string getPresentableQualifiedName(SciElement element)
            {//in template instantiation the qualified name looks like M.Q.N<1,2>
                //we need the real generic string instead
                string qname = element.QualifiedName;
                string presentable = qname;
                string replacement = ((SciTemplate)element).TemplateParameterList.Text;

                if (replacement != null && !object.ReferenceEquals(replacement, string.Empty)) //not null not empty
                {
                    // The pattern replaces a run of digits that sits directly between '<' and '>'
                    // with the parameter list text, so 'N.List<1>' with parameter text 'T' becomes
                    // 'N.List<T>'.
                    presentable = Regex.Replace(qname, @"(?<=\<)(\d+)(?=\>)", replacement);
                }

                return presentable;
            }
        }

    }
}
