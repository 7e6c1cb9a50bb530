/*
 * Wraps a System.Xml.XmlDocument and its document type node so they can be used through the IDOM*
 * interfaces. TCLRDOMDocument handles node creation, loading, saving, parse-error reporting and
 * the XML declaration, while TCLRDOMDocumentType exposes the DOCTYPE node. Every load goes through
 * do_load, which reads the validate and resolve-externals flags set beforehand and stores any
 * parse exception. The parse-error getters later read that stored exception. Node operations
 * shared with other node kinds are passed down to the TCLRDOMNode base class, and explicit
 * interface members forward to protected internal methods of the same name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.XmlDom;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using dotnetio = System.IO;
namespace Elrevia.Vcl.ClrXmlDom {
/// <summary>
/// Document wrapper whose CLRNode is the underlying XmlDocument; all state other than the two parse
/// flags and the last parse exception lives in that XmlDocument.
/// </summary>
public class TCLRDOMDocument : TCLRDOMNode, IDOMDocument, IDOMParseOptions, IDOMPersist, IDOMParseError, IDOMXMLProlog, IDOMNode {
/// <summary>
/// Read only by do_load, so it must be set before load, loadxml or loadFromStream is called to have
/// any effect.
/// </summary>
internal bool FValidate;
/// <summary>
/// When false, do_load clears the reader's XmlResolver so external references are not fetched
/// during a load.
/// </summary>
internal bool FResolveExternals;
/// <summary>
/// Holds the exception from the most recent failed load; a successful load leaves it unchanged, and
/// the IDOMParseError getters read it.
/// </summary>
internal SystemException FSysParseException;

/// <summary>
/// Casts the wrapped node back to XmlDocument; the cast throws if the constructor was given some
/// other XmlNode kind.
/// </summary>
internal System.Xml.XmlDocument GetCLRDocument() {
	return ((System.Xml.XmlDocument)(CLRNode));
}

[Browsable(false)]
public System.Xml.XmlDocument CLRDocument 
{
	get { return GetCLRDocument(); }
}

/// <summary>
/// Single loading path for loadxml, load and both loadFromStream overloads; returns a WordBool of
/// -1 on success and 0 on failure, never letting a SystemException escape.
/// </summary>
internal WordBool do_load(XmlReader reader) {
	WordBool Result;
	try {
		// Only an XmlTextReader gets its resolver cleared here; other reader types keep whatever
		// resolver they already had.
		if (!FResolveExternals && reader is XmlTextReader) 
			((XmlTextReader) reader).XmlResolver = null;
		// The validating reader wraps the text reader, so the resolver is cleared again on the
		// wrapper when externals are off.
		if (FValidate) {
			reader = new XmlValidatingReader(reader);
			if (!FResolveExternals) 
				((XmlValidatingReader) reader).XmlResolver = null;
		}
		// Load replaces the current contents of the document, so a failed parse may leave the
		// earlier tree partly or wholly gone.
		CLRDocument.Load(reader);
		// -1 is the all-bits-set WordBool used for true, matching the later deep != 0 style tests.
		Result = unchecked((WordBool)(-1));
	} catch (SystemException E) 
	{
		// The exception is kept instead of rethrown so callers can read the reason, line and
		// position through IDOMParseError.
		FSysParseException = E;
		Result = (WordBool)0;
	}
	return Result;
}



/// <summary>
/// Returns null when the document has no DOCTYPE; otherwise a new wrapper is made on each call.
/// </summary>
protected internal IDOMDocumentType get_doctype() {
	IDOMDocumentType Result;
	Result = null;
	if (CLRDocument.DocumentType != null) 
		Result = new TCLRDOMDocumentType(CLRDocument.DocumentType) as IDOMDocumentType;
	return Result;
}

/// <summary>
/// A new implementation wrapper is created on every call.
/// </summary>
protected internal IDOMImplementation get_domImplementation() {
	IDOMImplementation Result;
	Result = new TCLRDOMImplementation(CLRDocument.Implementation) as IDOMImplementation;
	return Result;
}

/// <summary>
/// The root element is wrapped through Unit.AsDOMNode and cast with as, so the result is null if
/// that wrapper is not an IDOMElement.
/// </summary>
protected internal IDOMElement get_documentElement() {
	IDOMElement Result;
	Result = (Unit.AsDOMNode(CLRDocument.DocumentElement)) as IDOMElement;
	return Result;
}

/// <summary>
/// Replaces the root: any existing root is removed first, because an XmlDocument accepts only one
/// element child.
/// </summary>
protected internal void set_documentElement([In] IDOMElement docElement) {
	if (CLRDocument.DocumentElement != null) {
		CLRDocument.RemoveChild(CLRDocument.DocumentElement);
 	}
	// Passing null leaves the document with no root element.
	if (docElement != null) {
		CLRDocument.AppendChild((System.Xml.XmlElement)(Unit.FromIDOMNode(docElement)));
 	}
}

/// <summary>
/// The new element is created by this document but not attached; the caller must insert it.
/// </summary>
protected internal IDOMElement createElement([In] string tagName) {
	IDOMElement Result;
	Result = (Unit.AsDOMNode(CLRDocument.CreateElement(tagName))) as IDOMElement;
	return Result;
}

/// <summary>
/// Explicit interface members like this one only forward to the protected internal method, which is
/// where behaviour lives.
/// </summary>
IDOMElement IDOMDocument.createElement(string tagName) {
	return createElement(tagName);
}

protected internal IDOMDocumentFragment createDocumentFragment() {
	IDOMDocumentFragment Result;
	Result = new TCLRDOMDocumentFragment(CLRDocument.CreateDocumentFragment()) as IDOMDocumentFragment;
	return Result;
}

IDOMDocumentFragment IDOMDocument.createDocumentFragment() {
	return createDocumentFragment();
}

protected internal IDOMText createTextNode([In] string data) {
	IDOMText Result;
	Result = (Unit.AsDOMNode(CLRDocument.CreateTextNode(data))) as IDOMText;
	return Result;
}

IDOMText IDOMDocument.createTextNode(string data) {
	return createTextNode(data);
}

/// <summary>
/// Comments, CDATA sections, processing instructions and entity references are wrapped directly in
/// their specific wrapper classes, unlike elements, text and attributes, which go through
/// Unit.AsDOMNode.
/// </summary>
protected internal IDOMComment createComment([In] string data) {
	IDOMComment Result;
	Result = new TCLRDOMComment(CLRDocument.CreateComment(data)) as IDOMComment;
	return Result;
}

IDOMComment IDOMDocument.createComment(string data) {
	return createComment(data);
}

protected internal IDOMCDATASection createCDATASection([In] string data) {
	IDOMCDATASection Result;
	Result = new TCLRDOMCDATASection(CLRDocument.CreateCDataSection(data)) as IDOMCDATASection;
	return Result;
}

IDOMCDATASection IDOMDocument.createCDATASection(string data) {
	return createCDATASection(data);
}

protected internal IDOMProcessingInstruction createProcessingInstruction([In] string target, [In] string data) {
	IDOMProcessingInstruction Result;
	Result = new TCLRDOMProcessingInstruction(CLRDocument.CreateProcessingInstruction(target, data)) as IDOMProcessingInstruction;
	return Result;
}

IDOMProcessingInstruction IDOMDocument.createProcessingInstruction(string target, string data) {
	return createProcessingInstruction(target, data);
}

protected internal IDOMAttr createAttribute([In] string name) {
	IDOMAttr Result;
	Result = (Unit.AsDOMNode(CLRDocument.CreateAttribute(name))) as IDOMAttr;
	return Result;
}

IDOMAttr IDOMDocument.createAttribute(string name) {
	return createAttribute(name);
}

protected internal IDOMEntityReference createEntityReference([In] string name) {
	IDOMEntityReference Result;
	Result = new TCLRDOMEntityReference(CLRDocument.CreateEntityReference(name)) as IDOMEntityReference;
	return Result;
}

IDOMEntityReference IDOMDocument.createEntityReference(string name) {
	return createEntityReference(name);
}

protected internal IDOMNodeList getElementsByTagName([In] string tagName) {
	IDOMNodeList Result;
	Result = Unit.AsNodeList((CLRDocument.GetElementsByTagName(tagName)));
	return Result;
}

IDOMNodeList IDOMDocument.getElementsByTagName(string tagName) {
	return getElementsByTagName(tagName);
}

/// <summary>
/// Copies a node from another document into this one; the WordBool deep is treated as true for any
/// non-zero value, so both -1 and 1 copy the subtree.
/// </summary>
protected internal IDOMNode importNode(IDOMNode importedNode, WordBool deep) {
	IDOMNode Result;
	// Unit.FromIDOMNode unwraps the interface to the underlying XmlNode before ImportNode sees it.
	Result = Unit.AsDOMNode(CLRDocument.ImportNode(Unit.FromIDOMNode(importedNode), (deep != 0)));
	return Result;
}

IDOMNode IDOMDocument.importNode(IDOMNode importedNode, WordBool deep) {
	return importNode(importedNode, deep);
}

/// <summary>
/// The DOM argument order (namespace, name) is reversed for XmlDocument.CreateElement, which takes
/// the qualified name first.
/// </summary>
protected internal IDOMElement createElementNS([In] string namespaceURI, [In] string qualifiedName) {
	IDOMElement Result;
	Result = (Unit.AsDOMNode(CLRDocument.CreateElement(qualifiedName, namespaceURI))) as IDOMElement;
	return Result;
}

IDOMElement IDOMDocument.createElementNS(string namespaceURI, string qualifiedName) {
	return createElementNS(namespaceURI, qualifiedName);
}

/// <summary>
/// Same reversal as createElementNS: CreateAttribute takes the qualified name before the namespace.
/// </summary>
protected internal IDOMAttr createAttributeNS([In] string namespaceURI, [In] string qualifiedName) {
	IDOMAttr Result;
	Result = (Unit.AsDOMNode(CLRDocument.CreateAttribute(qualifiedName, namespaceURI))) as IDOMAttr;
	return Result;
}

IDOMAttr IDOMDocument.createAttributeNS(string namespaceURI, string qualifiedName) {
	return createAttributeNS(namespaceURI, qualifiedName);
}

/// <summary>
/// GetElementsByTagName takes local name first and namespace second, the reverse of the DOM
/// signature.
/// </summary>
protected internal IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName) {
	IDOMNodeList Result;
	Result = Unit.AsNodeList((CLRDocument.GetElementsByTagName(localName, namespaceURI)));
	return Result;
}

IDOMNodeList IDOMDocument.getElementsByTagNameNS(string namespaceURI, string localName) {
	return getElementsByTagNameNS(namespaceURI, localName);
}

/// <summary>
/// Returns null when no element matches the id, as the as-cast of a wrapped null gives null.
/// </summary>
protected internal IDOMElement getElementById([In] string elementId) {
	IDOMElement Result;
	Result = (Unit.AsDOMNode(CLRDocument.GetElementById(elementId))) as IDOMElement;
	return Result;
}

IDOMElement IDOMDocument.getElementById(string elementId) {
	return getElementById(elementId);
}

/// <summary>
/// Loading is synchronous only, so this always reports false.
/// </summary>
protected internal bool get_async() {
	bool Result;
	Result = false;
	return Result;
}

protected internal bool get_preserveWhiteSpace() {
	bool Result;
	Result = CLRDocument.PreserveWhitespace;
	return Result;
}

protected internal bool get_resolveExternals() {
	bool Result;
	Result = FResolveExternals;
	return Result;
}

protected internal bool get_validate() {
	bool Result;
	Result = FValidate;
	return Result;
}



/// <summary>
/// Only asking for true reports the feature as unsupported; setting false does nothing.
/// </summary>
protected internal void set_async(bool Value) {
	if (Value) Elrevia.Vcl.XmlDom.Unit.DOMVendorNotSupported("set_async", "CLRXML");
}

/// <summary>
/// Stored on the XmlDocument itself, so it affects the next Load and Save made through it.
/// </summary>
protected internal void set_preserveWhiteSpace(bool Value) {
	CLRDocument.PreserveWhitespace = Value;
}

protected internal void set_resolveExternals(bool Value) {
	FResolveExternals = Value;
}

protected internal void set_validate(bool Value) {
	FValidate = Value;
}



/// <summary>
/// Serialises the whole document into a StringWriter and returns the text; the document is not
/// changed.
/// </summary>
protected internal string get_xml() {
	string Result;
	StringWriter S = (new StringWriter());
	CLRDocument.Save(S);
	Result = S.ToString();
	return Result;
}



/// <summary>
/// Always 0, since loads complete before the call that started them returns.
/// </summary>
protected internal int asyncLoadState() {
	int Result;
	Result = (int)0;
	return Result;
}

int IDOMPersist.asyncLoadState() {
	return asyncLoadState();
}

/// <summary>
/// Accepts a variant; only when VarType reports 8 is the value turned into a string and opened by
/// XmlTextReader as a file path or URL.
/// </summary>
protected internal virtual WordBool load([OleVariant] object source) {
	WordBool Result;
	if (Elrevia.Vcl.Variants.Unit.VarType(OleVariantHelper.op_Implicit(source)) == 8) {
		XmlTextReader Reader = (new XmlTextReader(Elrevia.Vcl.Variants.Unit.VarToStr(OleVariantHelper.op_Implicit(source))));
		// The reader is closed in finally so it is released whether or not do_load succeeded.
		try {
			Result = do_load(Reader);
		} finally {
			Reader.Close();
		}
	} else 
		Result = (WordBool)0;
	return Result;
}

WordBool IDOMPersist.load(object source) {
	return load(source);
}

/// <summary>
/// Adapts the TStream through TStreamToCLRStream.GetStream and then uses the System.IO.Stream
/// overload.
/// </summary>
protected internal WordBool loadFromStream([In] TStream stream) {
	WordBool Result;
	Result = loadFromStream(TStreamToCLRStream.GetStream(stream));
	return Result;
}

WordBool IDOMPersist.loadFromStream(TStream stream) {
	return loadFromStream(stream);
}

/// <summary>
/// Parses XML text held in a string; an empty or malformed string makes do_load return 0 and store
/// the exception.
/// </summary>
protected internal WordBool loadxml([In] string Value) {
	WordBool Result;
	XmlTextReader Reader = (new XmlTextReader((new StringReader(Value))));
	try {
		Result = do_load(Reader);
	} finally {
		Reader.Close();
	}
	return Result;
}

WordBool IDOMPersist.loadxml(string Value) {
	return loadxml(Value);
}

/// <summary>
/// Saves to a file path or URL only when the variant's VarType is 8; any other variant is ignored
/// without an error.
/// </summary>
protected internal virtual void save([OleVariant] object destination) {
	if (Elrevia.Vcl.Variants.Unit.VarType(OleVariantHelper.op_Implicit(destination)) == 8) 
		CLRDocument.Save(Elrevia.Vcl.Variants.Unit.VarToStr(OleVariantHelper.op_Implicit(destination)));
}

void IDOMPersist.save(object destination) {
	save(destination);
}

/// <summary>
/// The TStream is adapted the same way as in loadFromStream before the XmlDocument writes to it.
/// </summary>
protected internal void saveToStream([In] TStream stream) {
	CLRDocument.Save(TStreamToCLRStream.GetStream(stream));
}

void IDOMPersist.saveToStream(TStream stream) {
	saveToStream(stream);
}

/// <summary>
/// Any attempt to set an async handler is reported as unsupported, whatever the arguments.
/// </summary>
protected internal void set_OnAsyncLoad([In] object Sender, TAsyncEventHandler EventHandler) {
	Elrevia.Vcl.XmlDom.Unit.DOMVendorNotSupported("set_OnAsyncLoad", "CLRXML");
}



void IDOMPersist.set_OnAsyncLoad(object Sender, TAsyncEventHandler EventHandler) {
	set_OnAsyncLoad(Sender, EventHandler);
}

/// <summary>
/// The XmlTextReader reads from the stream's current position.
/// </summary>
protected internal WordBool loadFromStream([In] dotnetio.Stream stream) {
	WordBool Result;
	XmlTextReader Reader = (new XmlTextReader(stream));
	try {
		Result = do_load(Reader);
	} finally {
		Reader.Close();
	}
	return Result;
}

WordBool IDOMPersist.loadFromStream(dotnetio.Stream stream) {
	return loadFromStream(stream);
}

protected internal void saveToStream([In] dotnetio.Stream stream) {
	CLRDocument.Save(stream);
}

void IDOMPersist.saveToStream(dotnetio.Stream stream) {
	saveToStream(stream);
}

/// <summary>
/// No numeric error code is available from the stored exception, so this always returns -1.
/// </summary>
protected internal int get_errorCode() {
	int Result;
	Result = (int)(-1);
	return Result;
}

/// <summary>
/// Only schema exceptions carry a source URI here; for other failures, or when no load has failed,
/// this returns null.
/// </summary>
protected internal string get_url() {
	string Result;
	Result = null;
	if (FSysParseException is XmlSchemaException) 
		Result = ((XmlSchemaException) FSysParseException).SourceUri;
	return Result;
}

/// <summary>
/// Null when no exception of either XML type was stored, including a failure from some other
/// SystemException.
/// </summary>
protected internal string get_reason() {
	string Result;
	Result = null;
	if (FSysParseException is System.Xml.XmlException) 
		Result = ((System.Xml.XmlException) FSysParseException).Message;
	else if (FSysParseException is XmlSchemaException) 
		Result = ((XmlSchemaException) FSysParseException).Message;
	return Result;
}

/// <summary>
/// Source text of the failing line is not kept, so this is always an empty string.
/// </summary>
protected internal string get_srcText() {
	string Result;
	Result = "";
	return Result;
}

/// <summary>
/// Falls back to -1 when the stored exception is neither an XmlException nor an XmlSchemaException,
/// or none is stored.
/// </summary>
protected internal int get_line() {
	int Result;
	if (FSysParseException is System.Xml.XmlException) 
		Result = ((System.Xml.XmlException) FSysParseException).LineNumber;
	else if (FSysParseException is XmlSchemaException) 
		Result = ((XmlSchemaException) FSysParseException).LineNumber;
	else 
		Result = (int)(-1);
	return Result;
}

/// <summary>
/// Same rules as get_line, using the column position from the stored exception.
/// </summary>
int IDOMParseError.linePos {
	get {
		if (FSysParseException is System.Xml.XmlException) 
			return ((System.Xml.XmlException) FSysParseException).LinePosition;
		else if (FSysParseException is XmlSchemaException) 
			return ((XmlSchemaException) FSysParseException).LinePosition;
		return (int)(-1);
	}
}

/// <summary>
/// No byte offset is available, so this is always -1.
/// </summary>
int IDOMParseError.filePos {
	get {
		int Result;
		Result = (int)(-1);
		return Result;
	}
}

/// <summary>
/// The declaration is found only as the document's first child; if anything precedes it, or there
/// is none, the result is null.
/// </summary>
protected internal string get_Encoding() {
	string Result;
	Result = null;
	if (CLRDocument.FirstChild is System.Xml.XmlDeclaration) 
		Result = ((System.Xml.XmlDeclaration) CLRDocument.FirstChild).Encoding;
	return Result;
}

protected internal string get_Standalone() {
	string Result;
	Result = null;
	if (CLRDocument.FirstChild is System.Xml.XmlDeclaration) 
		Result = ((System.Xml.XmlDeclaration) CLRDocument.FirstChild).Standalone;
	return Result;
}

protected internal string get_Version() {
	string Result;
	Result = null;
	if (CLRDocument.FirstChild is System.Xml.XmlDeclaration) 
		Result = ((System.Xml.XmlDeclaration) CLRDocument.FirstChild).Version;
	return Result;
}

/// <summary>
/// Updates an existing declaration in place; otherwise a non-empty value creates a new declaration
/// with version 1.0 in front of the current first child.
/// </summary>
protected internal void set_Encoding([In] string Value) {
	if (CLRDocument.FirstChild is System.Xml.XmlDeclaration) 
		((System.Xml.XmlDeclaration) CLRDocument.FirstChild).Encoding = Value;
	else if (!string.IsNullOrEmpty(Value)) 
		CLRDocument.InsertBefore(CLRDocument.CreateXmlDeclaration("1.0", Value, ""), CLRDocument.FirstChild);
}

/// <summary>
/// Works like set_Encoding, creating a version 1.0 declaration with empty encoding when none exists
/// and the value is non-empty.
/// </summary>
protected internal void set_Standalone([In] string Value) {
	if (CLRDocument.FirstChild is System.Xml.XmlDeclaration) 
		((System.Xml.XmlDeclaration) CLRDocument.FirstChild).Standalone = Value;
	else if (!string.IsNullOrEmpty(Value)) 
		CLRDocument.InsertBefore(CLRDocument.CreateXmlDeclaration("1.0", "", Value), CLRDocument.FirstChild);
}

/// <summary>
/// Clearing the version removes the declaration, but only when encoding and standalone are also
/// empty, so an empty prolog is not left behind.
/// </summary>
protected internal void set_Version([In] string Value) {
	if (CLRDocument.FirstChild is System.Xml.XmlDeclaration) {
		System.Xml.XmlDeclaration xd = (System.Xml.XmlDeclaration) CLRDocument.FirstChild;
		if (string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(xd.Standalone) && string.IsNullOrEmpty(xd.Encoding)) 
			CLRDocument.RemoveChild(CLRDocument.FirstChild);
 	} else if (!string.IsNullOrEmpty(Value)) 
		CLRDocument.InsertBefore(CLRDocument.CreateXmlDeclaration(Value, "", ""), CLRDocument.FirstChild);
}

#region ' Property get and set Methods '

/// <summary>
/// Interface properties in this region only route to the get_ and set_ methods above.
/// </summary>
IDOMDocumentType IDOMDocument.doctype {
	get {
		return get_doctype();
	}
}

IDOMImplementation IDOMDocument.domImplementation {
	get {
		return get_domImplementation();
	}
}

IDOMElement IDOMDocument.documentElement {
	get {
		return get_documentElement();
	}
	set {
		set_documentElement(value);
	}
}

bool IDOMParseOptions.async {
	get {
		return get_async();
	}
	set {
		set_async(value);
	}
}

string IDOMPersist.xml {
	get {
		return get_xml();
	}
}

bool IDOMParseOptions.preserveWhiteSpace {
	get {
		return get_preserveWhiteSpace();
	}
	set {
		set_preserveWhiteSpace(value);
	}
}

bool IDOMParseOptions.resolveExternals {
	get {
		return get_resolveExternals();
	}
	set {
		set_resolveExternals(value);
	}
}

bool IDOMParseOptions.validate {
	get {
		return get_validate();
	}
	set {
		set_validate(value);
	}
}

int IDOMParseError.errorCode {
	get {
		return get_errorCode();
	}
}

string IDOMParseError.url {
	get {
		return get_url();
	}
}

string IDOMParseError.reason {
	get {
		return get_reason();
	}
}

string IDOMParseError.srcText {
	get {
		return get_srcText();
	}
}

int IDOMParseError.line {
	get {
		return get_line();
	}
}

string IDOMXMLProlog.Encoding {
	get {
		return get_Encoding();
	}
	set {
		set_Encoding(value);
	}
}

string IDOMXMLProlog.Standalone {
	get {
		return get_Standalone();
	}
	set {
		set_Standalone(value);
	}
}

string IDOMXMLProlog.Version {
	get {
		return get_Version();
	}
	set {
		set_Version(value);
	}
}

#endregion ' Property get and set Methods '

/// <summary>
/// The node passed in must be an XmlDocument, as GetCLRDocument casts it on every access.
/// </summary>
public TCLRDOMDocument(XmlNode ANode) : base(ANode) {
}

/// <summary>
/// Forces the Unit class constructor to run before this type is used, so any static setup there is
/// done first.
/// </summary>
static TCLRDOMDocument(){
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}




/// <summary>
/// These members pass straight through to TCLRDOMNode so the explicit IDOMNode members below can
/// bind to them.
/// </summary>
protected internal string get_nodeName() {
	return base.get_nodeName();
}

protected internal string get_nodeValue() {
	return base.get_nodeValue();
}

protected internal void set_nodeValue(string value) {
	base.set_nodeValue(value);
}

protected internal ushort get_nodeType() {
	return base.get_nodeType();
}

protected internal IDOMNode get_parentNode() {
	return base.get_parentNode();
}

protected internal IDOMNodeList get_childNodes() {
	return base.get_childNodes();
}

protected internal IDOMNode get_firstChild() {
	return base.get_firstChild();
}

protected internal IDOMNode get_lastChild() {
	return base.get_lastChild();
}

protected internal IDOMNode get_previousSibling() {
	return base.get_previousSibling();
}

protected internal IDOMNode get_nextSibling() {
	return base.get_nextSibling();
}

protected internal IDOMNamedNodeMap get_attributes() {
	return base.get_attributes();
}

protected internal IDOMDocument get_ownerDocument() {
	return base.get_ownerDocument();
}

protected internal string get_namespaceURI() {
	return base.get_namespaceURI();
}

protected internal string get_prefix() {
	return base.get_prefix();
}

protected internal string get_localName() {
	return base.get_localName();
}

protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild) {
	return base.insertBefore(newChild, refChild);
}

/// <summary>
/// Explicit IDOMNode members map the interface onto the forwarding methods above.
/// </summary>
IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild) {
	return insertBefore(newChild, refChild);
}

protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild) {
	return base.replaceChild(newChild, oldChild);
}

IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild) {
	return replaceChild(newChild, oldChild);
}

protected internal IDOMNode removeChild([In] IDOMNode childNode) {
	return base.removeChild(childNode);
}

IDOMNode IDOMNode.removeChild(IDOMNode childNode) {
	return removeChild(childNode);
}

protected internal IDOMNode appendChild([In] IDOMNode newChild) {
	return base.appendChild(newChild);
}

IDOMNode IDOMNode.appendChild(IDOMNode newChild) {
	return appendChild(newChild);
}

protected internal WordBool hasChildNodes() {
	return base.hasChildNodes();
}

WordBool IDOMNode.hasChildNodes() {
	return hasChildNodes();
}

protected internal IDOMNode cloneNode(WordBool deep) {
	return base.cloneNode(deep);
}

IDOMNode IDOMNode.cloneNode(WordBool deep) {
	return cloneNode(deep);
}

protected internal void normalize() {
	base.normalize();
}

void IDOMNode.normalize() {
	normalize();
}

protected internal WordBool supports([In] string feature, [In] string version) {
	return base.supports(feature, version);
}

WordBool IDOMNode.supports(string feature, string version) {
	return supports(feature, version);
}

}

/// <summary>
/// Read-only wrapper for a DOCTYPE node exposing its name, identifiers, internal subset and the
/// entity and notation maps.
/// </summary>
public class TCLRDOMDocumentType : TCLRDOMNode, IDOMDocumentType, IDOMNode {
/// <summary>
/// Entity and notation maps are built on first request and then reused on every later call.
/// </summary>
internal IDOMNamedNodeMap FEntities;
internal IDOMNamedNodeMap FNotations;

internal System.Xml.XmlDocumentType GetCLRDocumentType() {
	return ((System.Xml.XmlDocumentType)(CLRNode));
}

[Browsable(false)]
public System.Xml.XmlDocumentType CLRDocumentType 
{
	get { return GetCLRDocumentType(); }
}



protected internal string get_name() {
	string Result;
	Result = CLRDocumentType.Name;
	return Result;
}

/// <summary>
/// First call wraps CLRDocumentType.Entities through Unit.AsNamedNodeMap; later calls return the
/// same cached map.
/// </summary>
protected internal IDOMNamedNodeMap get_entities() {
	IDOMNamedNodeMap Result;
	if (FEntities == null) 
		FEntities = Unit.AsNamedNodeMap(CLRDocumentType.Entities);
	Result = FEntities;
	return Result;
}

/// <summary>
/// Cached in the same way as get_entities, using the Notations collection.
/// </summary>
protected internal IDOMNamedNodeMap get_notations() {
	IDOMNamedNodeMap Result;
	if (FNotations == null) 
		FNotations = Unit.AsNamedNodeMap(CLRDocumentType.Notations);
	Result = FNotations;
	return Result;
}

protected internal string get_publicId() {
	string Result;
	Result = CLRDocumentType.PublicId;
	return Result;
}

protected internal string get_systemId() {
	string Result;
	Result = CLRDocumentType.SystemId;
	return Result;
}

protected internal string get_internalSubset() {
	string Result;
	Result = CLRDocumentType.InternalSubset;
	return Result;
}

#region ' Property get and set Methods '

string IDOMDocumentType.name {
	get {
		return get_name();
	}
}

IDOMNamedNodeMap IDOMDocumentType.entities {
	get {
		return get_entities();
	}
}

IDOMNamedNodeMap IDOMDocumentType.notations {
	get {
		return get_notations();
	}
}

string IDOMDocumentType.publicId {
	get {
		return get_publicId();
	}
}

string IDOMDocumentType.systemId {
	get {
		return get_systemId();
	}
}

string IDOMDocumentType.internalSubset {
	get {
		return get_internalSubset();
	}
}

#endregion ' Property get and set Methods '

/// <summary>
/// The node passed in must be an XmlDocumentType, as GetCLRDocumentType casts it on every access.
/// </summary>
public TCLRDOMDocumentType(XmlNode ANode) : base(ANode) {
}

/// <summary>
/// Runs the Unit class constructor first, as the document class does.
/// </summary>
static TCLRDOMDocumentType(){
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
}




/// <summary>
/// Plain pass-throughs to TCLRDOMNode, matching the set in the document class.
/// </summary>
protected internal string get_nodeName() {
	return base.get_nodeName();
}

protected internal string get_nodeValue() {
	return base.get_nodeValue();
}

protected internal void set_nodeValue(string value) {
	base.set_nodeValue(value);
}

protected internal ushort get_nodeType() {
	return base.get_nodeType();
}

protected internal IDOMNode get_parentNode() {
	return base.get_parentNode();
}

protected internal IDOMNodeList get_childNodes() {
	return base.get_childNodes();
}

protected internal IDOMNode get_firstChild() {
	return base.get_firstChild();
}

protected internal IDOMNode get_lastChild() {
	return base.get_lastChild();
}

protected internal IDOMNode get_previousSibling() {
	return base.get_previousSibling();
}

protected internal IDOMNode get_nextSibling() {
	return base.get_nextSibling();
}

protected internal IDOMNamedNodeMap get_attributes() {
	return base.get_attributes();
}

protected internal IDOMDocument get_ownerDocument() {
	return base.get_ownerDocument();
}

protected internal string get_namespaceURI() {
	return base.get_namespaceURI();
}

protected internal string get_prefix() {
	return base.get_prefix();
}

protected internal string get_localName() {
	return base.get_localName();
}

protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild) {
	return base.insertBefore(newChild, refChild);
}

IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild) {
	return insertBefore(newChild, refChild);
}

protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild) {
	return base.replaceChild(newChild, oldChild);
}

IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild) {
	return replaceChild(newChild, oldChild);
}

protected internal IDOMNode removeChild([In] IDOMNode childNode) {
	return base.removeChild(childNode);
}

IDOMNode IDOMNode.removeChild(IDOMNode childNode) {
	return removeChild(childNode);
}

protected internal IDOMNode appendChild([In] IDOMNode newChild) {
	return base.appendChild(newChild);
}

IDOMNode IDOMNode.appendChild(IDOMNode newChild) {
	return appendChild(newChild);
}

protected internal WordBool hasChildNodes() {
	return base.hasChildNodes();
}

WordBool IDOMNode.hasChildNodes() {
	return hasChildNodes();
}

protected internal IDOMNode cloneNode(WordBool deep) {
	return base.cloneNode(deep);
}

IDOMNode IDOMNode.cloneNode(WordBool deep) {
	return cloneNode(deep);
}

protected internal void normalize() {
	base.normalize();
}

void IDOMNode.normalize() {
	normalize();
}

protected internal WordBool supports([In] string feature, [In] string version) {
	return base.supports(feature, version);
}

WordBool IDOMNode.supports(string feature, string version) {
	return supports(feature, version);
}

}

}
