/*
 * Builds the export's XML tree: each node object creates its own element in one static XmlDocument
 * when it is constructed. Its set calls write or remove attributes on that element, and its add
 * calls append a child's element under it. The calls must run in order: XMLDocument.init first,
 * because creating an element before it fails on the null document. Next comes the root node,
 * because the first element created becomes the document element. Then the rest of the tree is
 * built, then save, then free. Element names come from the node's class name unless a name is
 * passed, so renaming a class changes the output.
 */
using System;
using System.Xml;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.XMLExport.Schema.BaseTypes;
using Elrevia.Together.XMLExport.Schema.Dom;
using Elrevia.Together.XMLExport.Schema.Types;

// The XML export's data-binding classes (in no file of the part), written from the exporter's
// calls: each node is an element of the export's DOM, its set* values are attributes and its
// add* children are child elements, written by XMLDocument.save.
namespace Elrevia.Together.XMLExport.Schema.BaseTypes
{
	/// <summary>A string value of the export.</summary>
	public class XSString
	{
		private readonly string value;
		public XSString(string value) { this.value = value; }
		public string asString() { return value; }
		public override string ToString() { return value; }
	}

	/// <summary>A boolean value of the export; the string form is parsed as XML writes it.</summary>
	public class XSBoolean
	{
		private readonly bool value;
		public XSBoolean(bool value) { this.value = value; }
		/// <summary>
		/// XmlConvert.ToBoolean accepts "true", "false", "1" and "0", ignoring surrounding white
		/// space, and throws FormatException for anything else.
		/// </summary>
		public XSBoolean(string value) : this(XmlConvert.ToBoolean(value)) { }
		public bool getValue() { return value; }
		/// <summary>
		/// Writes the lowercase XML forms, so a value parsed from "1" is written back as "true".
		/// </summary>
		public string asString() { return XmlConvert.ToString(value); }
		public override string ToString() { return asString(); }
	}
}

namespace Elrevia.Together.XMLExport.Schema.Dom
{
	/// <summary>The export's DOM: init starts a document, the first node made is its root, save
	/// writes it to a file, free drops it.</summary>
	public class XMLDocument
	{
		/// <summary>
		/// One document serves the whole process and is shared by every node, so a second export
		/// must call init again to start from an empty document.
		/// </summary>
		private static XmlDocument document;

		public static void init() { document = new XmlDocument(); }
		public static void free() { document = null; }

		internal static XmlElement CreateElement(string name)
		{
			// For example, after init the first node made, such as the Model, becomes the root.
			// Every later element starts out detached and is written only once Add has placed it
			// under a node reachable from the root.
			XmlElement element = document.CreateElement(name);
			if (document.DocumentElement == null)
				document.AppendChild(element);
			return element;
		}

		/// <summary>
		/// This is an instance method, but it writes the static document, whichever XMLDocument it
		/// is called on.
		/// </summary>
		public void save(string file)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// XmlWriter.Create with a path creates or overwrites the file. The using block
			// disposes the writer, which flushes the output to the file.
			using (XmlWriter writer = XmlWriter.Create(file, settings))
				document.Save(writer);
		}
	}
}

namespace Elrevia.Together.XMLExport.Schema.Types
{
	/// <summary>A value of one of the export's enumerated types.</summary>
	public class SchemaValue
	{
		private readonly string value;
		public SchemaValue(string value) { this.value = value; }
		public string asString() { return value; }
		public override string ToString() { return value; }
	}

	public class ClassifierType : SchemaValue
	{
		public const string CLASS = "class";
		public const string INTERFACE = "interface";
		public const string STRUCT = "struct";
		public const string ENUM = "enum";
		public const string DELEGATE = "delegate";
		public const string MODULE = "module";
		public const string DATATYPE = "datatype";
		public ClassifierType(string value) : base(value) { }
	}

	/// <summary>A member's visibility, from the model's "@visibility" values.</summary>
	public class Visibility : SchemaValue
	{
		public const string PUBLIC = "public";
		public const string PROTECTED = "protected";
		public const string PRIVATE = "private";
		public const string INTERNAL = "internal";
		public const string PROTECTED_INTERNAL = "protected internal";
		public const string PACKAGE = "package";
		/// <summary>
		/// These are the canonical spellings that getStringValue returns, in the order they are
		/// tried.
		/// </summary>
		private static readonly string[] VALUES = { PUBLIC, PROTECTED, PRIVATE, INTERNAL, PROTECTED_INTERNAL, PACKAGE };
		public Visibility(string value) : base(value) { }
		/// <summary>The known value a model's visibility stands for, or null.</summary>
		public static string getBaseValue(string value) { return getStringValue(value); }
		public static bool isValidValue(string value) { return getStringValue(value) != null; }
		public static string getStringValue(string value)
		{
			// Null gives null; otherwise the value is trimmed and compared without regard to case.
			// For example, " Protected Internal " gives "protected internal", while "protected
			// internal" with two spaces matches nothing and gives null.
			if (value == null) return null;
			foreach (string valid in VALUES)
				if (valid.Equals(value.Trim(), StringComparison.OrdinalIgnoreCase))
					return valid;
			return null;
		}
	}

	public class UseType : SchemaValue
	{
		public const string PACKAGE = "package";
		public const string METHOD_RETURN_TYPE = "methodReturnType";
		public const string FIELD_TYPE = "fieldType";
		public const string PARAMETER_TYPE = "parameterType";
		/// <summary>
		/// This gives a null value, and setType with it removes the attribute instead of writing
		/// it.
		/// </summary>
		public UseType() : base(null) { }
		public UseType(string value) : base(value) { }
	}

	/// <summary>The metaclass of an exported element, a diagram or a link.</summary>
	public class ElementMetaclass : SchemaValue
	{
		public ElementMetaclass(string value) : base(value) { }
		/// <summary>
		/// Takes the metaclass part of the element's unique name, so the element must not be null.
		/// </summary>
		public ElementMetaclass(Element element) : base(element.getUniqueName().getMetaclass()) { }
	}

	public class DiagramMetaclass : ElementMetaclass
	{
		public DiagramMetaclass(Element diagram) : base(diagram) { }
	}

	public class LinkMetaclass : ElementMetaclass
	{
		public LinkMetaclass(Element link) : base(link) { }
	}
}

namespace Elrevia.Together.XMLExport.Schema
{
	/// <summary>An element of the export.</summary>
	public abstract class XMLNode
	{
		/// <summary>
		/// This is the element this node writes to, created in the constructor. Add moves it under
		/// the parent, so a node is written once, under the last parent it was added to.
		/// </summary>
		internal readonly XmlElement Element;

		protected XMLNode(string name) { Element = XMLDocument.CreateElement(name); }
		/// <summary>
		/// Without a name the element is named after the runtime class, so new Package() makes a
		/// "Package" element and each subclass gives its own name.
		/// </summary>
		protected XMLNode() { Element = XMLDocument.CreateElement(GetType().Name); }

		protected void Set(string attribute, object value)
		{
			// A null value, or a value whose ToString is null such as an XSString made from null,
			// removes the attribute. A set call can therefore clear a value written earlier.
			if (value == null || value.ToString() == null)
				Element.RemoveAttribute(attribute);
			else
				Element.SetAttribute(attribute, value.ToString());
		}

		protected string Get(string attribute)
		{
			// An absent attribute gives null, while an empty attribute gives an empty string.
			return Element.HasAttribute(attribute) ? Element.GetAttribute(attribute) : null;
		}

		protected void Add(XMLNode child) { Element.AppendChild(child.Element); }

		protected int Count(string name)
		{
			int count = 0;
			// Counts only direct children whose element name matches.
			foreach (XmlNode child in Element.ChildNodes)
				if (child.Name == name) count++;
			return count;
		}

		protected XmlElement At(string name, int index)
		{
			foreach (XmlNode child in Element.ChildNodes)
				if (child.Name == name && index-- == 0) return (XmlElement)child;
			return null;
		}

		public void setId(XSString id) { Set("id", id); }
		/// <summary>
		/// A missing id gives null, while getName always wraps the attribute, whether or not it is
		/// present.
		/// </summary>
		public XSString getId() { string id = Get("id"); return id == null ? null : new XSString(id); }
	}

	/// <summary>A model element with a name, links, hyperlinks, properties and template
	/// parameters.</summary>
	public abstract class XMLEntity : XMLNode
	{
		protected XMLEntity() { }
		protected XMLEntity(string name) : base(name) { }
		public void setName(XSString name) { Set("name", name); }
		public XSString getName() { return new XSString(Get("name")); }
		public void addLink(Link link) { Add(link); }
		public void addHyperlink(Hyperlink hyperlink) { Add(hyperlink); }
		public void addProperty(Property property) { Add(property); }
		public void addTemplateParameter(TemplateParameter parameter) { Add(parameter); }
	}

	public class Package : XMLEntity
	{
		public void addPackage(Package package) { Add(package); }
		public void addClassifier(Classifier classifier) { Add(classifier); }
		public void addDiagram(Diagram diagram) { Add(diagram); }
		public void addDesignElement(DesignElement element) { Add(element); }
		/// <summary>
		/// This relies on Diagram elements being named after their class, which the default
		/// constructor ensures.
		/// </summary>
		public int getDiagramCount() { return Count(typeof(Diagram).Name); }
	}

	/// <summary>The exported project: the document's root package.</summary>
	public class Model : Package
	{
		public void setLanguage(XSString language) { Set("language", language); }
		public void addInstantiation(TemplateInstantiation instantiation) { Add(instantiation); }
	}

	public class Classifier : XMLEntity
	{
		/// <summary>
		/// Extends and implements entries are kept in these lists as well as in the DOM, so the
		/// count and index getters read the lists and other children do not shift them.
		/// </summary>
		private readonly System.Collections.ArrayList extends = new System.Collections.ArrayList();
		private readonly System.Collections.ArrayList implements = new System.Collections.ArrayList();

		public void setType(ClassifierType type) { Set("type", type); }
		public ClassifierType getType() { return new ClassifierType(Get("type")); }
		public void setIsImported(XSBoolean value) { Set("isImported", value); }
		public void setVisibility(Visibility visibility) { Set("visibility", visibility); }
		public void setIsSubroutine(XSBoolean value) { Set("isSubroutine", value); }
		/// <summary>
		/// The return type is appended as a child like a parameter, so each call adds another
		/// return type element.
		/// </summary>
		public void setReturnType(TypedElement type) { Add(type); }
		public void addParameter(TypedElement parameter) { Add(parameter); }
		public void addClassifier(Classifier classifier) { Add(classifier); }
		public void addMethod(Method method) { Add(method); }
		public void addField(Field field) { Add(field); }
		public void addUses(Uses uses) { Add(uses); }
		/// <summary>
		/// Any Generalization is accepted here. Its element name is the type it was made with, so
		/// an Implements node added through this method is still written as Implements.
		/// </summary>
		public void addExtends(Generalization generalization) { extends.Add(generalization); Add(generalization); }
		public int getExtendsCount() { return extends.Count; }
		public Generalization getExtendsAt(int index) { return (Generalization)extends[index]; }
		public void addImplements(Generalization generalization) { implements.Add(generalization); Add(generalization); }
		public int getImplementsCount() { return implements.Count; }
		public Generalization getImplementsAt(int index) { return (Generalization)implements[index]; }
	}

	public class Method : XMLEntity
	{
		public void setIsConstructor(XSBoolean value) { Set("isConstructor", value); }
		public void setIsIndexer(XSBoolean value) { Set("isIndexer", value); }
		public void setIsOperator(XSBoolean value) { Set("isOperator", value); }
		public void setIsSubroutine(XSBoolean value) { Set("isSubroutine", value); }
		public void setVisibility(Visibility visibility) { Set("visibility", visibility); }
		public void setReturnType(TypedElement type) { Add(type); }
		public void addParameter(TypedElement parameter) { Add(parameter); }
	}

	/// <summary>A typed element: a parameter, a return type (the element name it is made with) or
	/// a field.</summary>
	public class TypedElement : XMLEntity
	{
		/// <summary>
		/// Subclasses such as Field use their class name as the element name, while the public
		/// constructor lets a return type or a parameter carry its own element name.
		/// </summary>
		protected TypedElement() { }
		public TypedElement(string name) : base(name) { }
		/// <summary>
		/// Writes the same "name" attribute as setName.
		/// </summary>
		public void setElementName(XSString name) { Set("name", name); }
		public void setType(XSString type) { Set("type", type); }
		public void setTyperef(XSString typeref) { Set("typeref", typeref); }
		public XSString getTyperef() { string typeref = Get("typeref"); return typeref == null ? null : new XSString(typeref); }
		public void setSystemType(XSString type) { Set("systemType", type); }
		public void setIsPrimitive(XSBoolean value) { Set("isPrimitive", value); }
		public void setIsArray(XSBoolean value) { Set("isArray", value); }
		public void setIsOrdered(XSBoolean value) { Set("isOrdered", value); }
		public void setMultiplicity(XSString multiplicity) { Set("multiplicity", multiplicity); }
		public void setModifiers(XSString modifiers) { Set("modifiers", modifiers); }
		public void setDirection(XSString direction) { Set("direction", direction); }
		public void setDefaultValue(XSString value) { Set("defaultValue", value); }
	}

	public class Field : TypedElement
	{
		public const string FIELD = "field";
		public const string PORT = "port";
		public const string PART = "part";
		public const string SLOT = "slot";
		public const string COLL = "collaborationOccurrence";
		public void setFieldType(XSString type) { Set("fieldType", type); }
		public void setIsProperty(XSBoolean value) { Set("isProperty", value); }
		public void setIsEvent(XSBoolean value) { Set("isEvent", value); }
		public void setVisibility(Visibility visibility) { Set("visibility", visibility); }
	}

	/// <summary>
	/// Diagram derives from XMLNode, not XMLEntity, so a diagram has no links, hyperlinks or
	/// properties of its own.
	/// </summary>
	public class Diagram : XMLNode
	{
		public void setName(XSString name) { Set("name", name); }
		public void setMetaclass(DiagramMetaclass metaclass) { Set("metaclass", metaclass); }
		public void setFilename(XSString file) { Set("filename", file); }
		public void addDiagramReference(DiagramReference reference) { Add(reference); }
	}

	/// <summary>An element's shape on a diagram.</summary>
	public class DiagramReference : XMLNode
	{
		public void setElement(XSString id) { Set("element", id); }
		public void setMetaclass(ElementMetaclass metaclass) { Set("metaclass", metaclass); }
		public void setIsShortcut(XSBoolean value) { Set("isShortcut", value); }
		public void addProperty(Property property) { Add(property); }
		public void addDiagramReference(DiagramReference reference) { Add(reference); }
	}

	public class DesignElement : XMLEntity
	{
		public void setMetaclass(ElementMetaclass metaclass) { Set("metaclass", metaclass); }
		public void addDesignElement(DesignElement element) { Add(element); }
		public void addClassifier(Classifier classifier) { Add(classifier); }
	}

	public class Link : XMLEntity
	{
		public void setTargetName(XSString name) { Set("targetName", name); }
		public void setMetaclass(LinkMetaclass metaclass) { Set("metaclass", metaclass); }
		public void setIdref(XSString idref) { Set("idref", idref); }
	}

	/// <summary>An address (externalPath) or an exported element (element) an element links to.</summary>
	public class Hyperlink : XMLNode
	{
		public void setExternalPath(XSString path) { Set("externalPath", path); }
		public void setElement(XSString id) { Set("element", id); }
	}

	public class Property : XMLNode
	{
		public void setName(XSString name) { Set("name", name); }
		/// <summary>
		/// The value is a plain string, and null removes the attribute.
		/// </summary>
		public void setValue(string value) { Set("value", value); }
		public void setIdref(XSString idref) { Set("idref", idref); }
	}

	/// <summary>An extends or implements entry of a classifier.</summary>
	public class Generalization : XMLNode
	{
		public const string EXTENDS = "Extends";
		public const string IMPLEMENTS = "Implements";
		/// <summary>
		/// The element name is the type given, EXTENDS or IMPLEMENTS.
		/// </summary>
		public Generalization(string type) : base(type) { }
		public void setIdref(XSString idref) { Set("idref", idref); }
		public XSString getIdref() { return new XSString(Get("idref")); }
		public void setFNref(XSString name) { Set("FNref", name); }
		public void setDoom(XSBoolean value) { Set("doom", value); }
		public void setIndirectly(XSBoolean value) { Set("indirectly", value); }
		/// <summary>
		/// A missing attribute reads as false, and a value that is not a valid XML boolean throws
		/// FormatException.
		/// </summary>
		public XSBoolean getIndirectly() { string value = Get("indirectly"); return new XSBoolean(value != null && XmlConvert.ToBoolean(value)); }
	}

	public class Uses : XMLNode
	{
		public void addUse(Use use) { Add(use); }
	}

	public class Use : XMLNode
	{
		public void setElement(XSString id) { Set("element", id); }
		public void setType(UseType type) { Set("type", type); }
	}

	public class TemplateParameter : XMLNode
	{
		public void setParamName(XSString name) { Set("paramName", name); }
		public void addConstraint(TemplateConstraint constraint) { Add(constraint); }

		/// <summary>
		/// The Type.Name of a nested class is its own simple name, so this class writes a
		/// "TemplateConstraint" element.
		/// </summary>
		public class TemplateConstraint : XMLNode
		{
			public void setConstraintType(ParameterConstraint type) { Set("constraintType", type); }
			public void setConstraintTypeRef(ParameterConstraint type) { Set("constraintTypeRef", type); }
		}

		public class ParameterConstraint : SchemaValue
		{
			public ParameterConstraint(string value) : base(value) { }
		}
	}

	public class TemplateInstantiation : XMLNode
	{
		public void setInstantiatedTemplate(XSString id) { Set("instantiatedTemplate", id); }
		public void addParameter(TemplateInstantiationParameter parameter) { Add(parameter); }
	}

	public class TemplateInstantiationParameter : XMLNode
	{
		public void setParamName(XSString name) { Set("paramName", name); }
		public void setTypeRefElement(XSString id) { Set("typeRefElement", id); }
		public void setTypeName(XSString name) { Set("typeName", name); }
	}
}
