/*
 * Adapts a System.Xml XmlDocument to the DOM document interfaces: creating and finding nodes,
 * loading and saving, reporting parse errors and editing the XML declaration. Creation and lookup
 * methods call the matching XmlDocument method and wrap the result, either through
 * ClrXmlDom.MakeNode or with a specific TCLR wrapper class, and each explicit interface member
 * forwards to a protected internal method of the same name. Every load path builds an
 * XmlTextReader and passes it to InternalLoad, which applies the FValidate and FResolveExternals
 * settings and keeps any SystemException in FParseError for the parse-error getters to inspect.
 * The prolog getters and setters act on the document's first child, and only when that child is an
 * XmlDeclaration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Security.Permissions;
using System.ComponentModel;
using System.Text;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    /// <summary>  Summary description for TCLRDOMDocument.  </summary>
    [TUnitName("Elrevia.Vcl.ClrXmlDom")]
    public class TCLRDOMDocument: TCLRDOMNode, IDOMDocument, IDOMParseOptions, IDOMPersist, IDOMParseError, 
                IDOMXMLProlog, IDOMNode
    {
        // Variant type code of an OLE string
        private const int varOleStr = 8;
        
        /// <summary>
        /// When true, InternalLoad wraps the reader in an XmlValidatingReader; it is read only at
        /// load time, so set_validate must be called before load to affect it.
        /// </summary>
        internal bool FValidate;
        
        /// <summary>
        /// When false, InternalLoad clears the XmlResolver on both the text reader and the
        /// validating reader, so external DTDs and entities are not fetched; like FValidate it is
        /// consulted only during a load.
        /// </summary>
        internal bool FResolveExternals;
        
        /// <summary>
        /// Holds the exception caught by the last failing InternalLoad; the url, reason, line and
        /// linePos getters branch on its runtime type, and only the catch block in InternalLoad
        /// assigns it.
        /// </summary>
        internal SystemException FParseError;
        
        /// <summary>
        /// The wrapped node held by TCLRDOMNode is cast on every call, so the constructor's XmlNode
        /// must be an XmlDocument or this cast throws InvalidCastException.
        /// </summary>
        internal XmlDocument GetCLRDocument()
        {
            // Return the node cast to a document type
            XmlDocument result = (XmlDocument) CLRNode;
            return result;
        }
        
        // Loads the document and handles validation
        internal WordBool InternalLoad(XmlReader Reader)
        {
            WordBool result;
            // Every settings change, reader swap and the Load call sit inside the try, so a
            // failing resolver or validator setup is reported the same way as a syntax error.
            try
            {
                // External resources are only fetched when requested
                if (!FResolveExternals && Reader is XmlTextReader)
                {
                    ((XmlTextReader) Reader).XmlResolver = null;
                }
                // Select validating reader if required
                if (FValidate)
                {
                    // The validating reader wraps the original one and has its own XmlResolver,
                    // which is why the resolver is cleared a second time on the wrapper when
                    // externals are off.
                    Reader = new XmlValidatingReader(Reader);
                    if (!FResolveExternals)
                    {
                        ((XmlValidatingReader) Reader).XmlResolver = null;
                    }
                }
                // Load content from reader
                CLRDocument.Load(Reader);
                // -1 stands for true and 0 for false; importNode below treats any nonzero WordBool
                // as true.
                result = unchecked((WordBool) (-1));
            }
            catch (SystemException E)
            {
                // Catch all parsing errors
                FParseError = E;
                // XmlException and XmlSchemaException both derive from SystemException, so parse
                // and validation failures land here; exceptions outside that hierarchy are not
                // caught and propagate to the caller.
                result = (WordBool) 0;
            }
            
            return result;
        }
        
        protected internal IDOMDocumentType get_doctype()
        {
            // Wraps the DocumentType only when present, so callers get nil for a document without
            // a DOCTYPE.
            IDOMDocumentType result = null;
            if (CLRDocument.DocumentType != null)
            {
                // A new wrapper is created on every call, so two reads return distinct objects
                // over the same XmlDocumentType.
                result = new TCLRDOMDocumentType(CLRDocument.DocumentType);
            }
            return result;
        }
        
        protected internal IDOMImplementation get_domImplementation()
        {
            // Also builds a fresh TCLRDOMImplementation per call around the document's
            // XmlImplementation.
            IDOMImplementation result = new TCLRDOMImplementation(CLRDocument.Implementation);
            return result;
        }
        
        protected internal IDOMElement get_documentElement()
        {
            // MakeNode chooses the wrapper class from the node, and the cast relies on it
            // producing an IDOMElement for an XmlElement.
            IDOMElement result = (IDOMElement) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.DocumentElement);
            return result;
        }
        
        protected internal /*procedure*/ void set_documentElement([In] IDOMElement docElement)
        {
            // XmlDocument allows one document element only, so the old root is removed first;
            // appending a second root would throw.
            if (CLRDocument.DocumentElement != null)
            {
                CLRDocument.RemoveChild(CLRDocument.DocumentElement);
            }
            // A null docElement leaves the document with no root after the removal above.
            if (docElement != null)
            {
                // The cast to XmlElement throws if the wrapped node is not an element, and
                // AppendChild rejects a node created by another XmlDocument, so the element must
                // come from this document (createElement or importNode).
                CLRDocument.AppendChild((XmlNode) ((XmlElement) (Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(docElement))));
            }
        }
        
        protected internal IDOMElement createElement([In] string tagName)
        {
            IDOMElement result = (IDOMElement) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(
                    CLRDocument.CreateElement(tagName));
            return result;
        }
        
        /// <summary>
        /// Each explicit IDOMDocument member forwards to the protected internal method of the same
        /// name, where the logic lives.
        /// </summary>
        IDOMElement IDOMDocument.createElement(string tagName)
        {
            return this.createElement(tagName);
        }
        
        protected internal IDOMDocumentFragment createDocumentFragment()
        {
            // Fragments, comments, CDATA sections, processing instructions and entity references
            // are wrapped directly in their TCLR class instead of going through MakeNode.
            IDOMDocumentFragment result = new TCLRDOMDocumentFragment(CLRDocument.CreateDocumentFragment());
            return result;
        }
        
        IDOMDocumentFragment IDOMDocument.createDocumentFragment()
        {
            IDOMDocumentFragment result = this.createDocumentFragment();
            return result;
        }
        
        protected internal IDOMText createTextNode([In] string data)
        {
            IDOMText result = (IDOMText) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.CreateTextNode(data));
            return result;
        }
        
        IDOMText IDOMDocument.createTextNode(string data)
        {
            IDOMText result = this.createTextNode(data);
            return result;
        }
        
        protected internal IDOMComment createComment([In] string data)
        {
            IDOMComment result = new TCLRDOMComment(CLRDocument.CreateComment(data));
            return result;
        }
        
        IDOMComment IDOMDocument.createComment(string data)
        {
            IDOMComment result = this.createComment(data);
            return result;
        }
        
        protected internal IDOMCDATASection createCDATASection([In] string data)
        {
            IDOMCDATASection result = new TCLRDOMCDATASection(CLRDocument.CreateCDataSection(data));
            return result;
        }
        
        IDOMCDATASection IDOMDocument.createCDATASection(string data)
        {
            IDOMCDATASection result = this.createCDATASection(data);
            return result;
        }
        
        protected internal IDOMProcessingInstruction createProcessingInstruction([In] string target, [
                In] string data)
        {
            IDOMProcessingInstruction result = new TCLRDOMProcessingInstruction(CLRDocument.CreateProcessingInstruction(
                        target, data));
            return result;
        }
        
        IDOMProcessingInstruction IDOMDocument.createProcessingInstruction(string target, string data)
        {
            IDOMProcessingInstruction result = this.createProcessingInstruction(target, data);
            return result;
        }
        
        protected internal IDOMAttr createAttribute([In] string name)
        {
            IDOMAttr result = (IDOMAttr) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.CreateAttribute(name));
            return result;
        }
        
        IDOMAttr IDOMDocument.createAttribute(string name)
        {
            IDOMAttr result = this.createAttribute(name);
            return result;
        }
        
        protected internal IDOMEntityReference createEntityReference([In] string name)
        {
            IDOMEntityReference result = new TCLRDOMEntityReference(CLRDocument.CreateEntityReference(name)
                );
            return result;
        }
        
        IDOMEntityReference IDOMDocument.createEntityReference(string name)
        {
            IDOMEntityReference result = this.createEntityReference(name);
            return result;
        }
        
        protected internal IDOMNodeList getElementsByTagName([In] string tagName)
        {
            // XmlDocument.GetElementsByTagName returns a live list, so the wrapped list reflects
            // later changes to the tree; "*" matches every element.
            IDOMNodeList result = Elrevia.Vcl.Units.ClrXmlDom.MakeNodeList(CLRDocument.GetElementsByTagName(
                        tagName));
            return result;
        }
        
        IDOMNodeList IDOMDocument.getElementsByTagName(string tagName)
        {
            IDOMNodeList result = this.getElementsByTagName(tagName);
            return result;
        }
        
        protected internal IDOMNode importNode(IDOMNode importedNode, WordBool deep)
        {
            // ImportNode copies the node from its own document into this one and returns the copy
            // without a parent, so it still has to be inserted. deep of -1 copies the subtree, 0
            // copies only the node itself (plus attributes for elements).
            IDOMNode result = Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.ImportNode(Elrevia.Vcl.Units.ClrXmlDom.GetCLRNode(
                            importedNode), (int) deep != 0));
            return result;
        }
        
        IDOMNode IDOMDocument.importNode(IDOMNode importedNode, WordBool deep)
        {
            IDOMNode result = this.importNode(importedNode, deep);
            return result;
        }
        
        protected internal IDOMElement createElementNS([In] string namespaceURI, [In] string qualifiedName)
        {
            // The DOM argument order is (namespaceURI, qualifiedName) while
            // XmlDocument.CreateElement takes (qualifiedName, namespaceURI), so the arguments are
            // swapped here.
            IDOMElement result = (IDOMElement) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.CreateElement(
                        qualifiedName, namespaceURI));
            return result;
        }
        
        IDOMElement IDOMDocument.createElementNS(string namespaceURI, string qualifiedName)
        {
            IDOMElement result = this.createElementNS(namespaceURI, qualifiedName);
            return result;
        }
        
        protected internal IDOMAttr createAttributeNS([In] string namespaceURI, [In] string qualifiedName
                )
        {
            // Same swap as createElementNS: XmlDocument.CreateAttribute takes the qualified name
            // first.
            IDOMAttr result = (IDOMAttr) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.CreateAttribute(
                        qualifiedName, namespaceURI));
            return result;
        }
        
        IDOMAttr IDOMDocument.createAttributeNS(string namespaceURI, string qualifiedName)
        {
            IDOMAttr result = this.createAttributeNS(namespaceURI, qualifiedName);
            return result;
        }
        
        protected internal IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName
                )
        {
            // Here too the XmlDocument overload takes localName before namespaceURI.
            IDOMNodeList result = Elrevia.Vcl.Units.ClrXmlDom.MakeNodeList(CLRDocument.GetElementsByTagName(
                        localName, namespaceURI));
            return result;
        }
        
        IDOMNodeList IDOMDocument.getElementsByTagNameNS(string namespaceURI, string localName)
        {
            IDOMNodeList result = this.getElementsByTagNameNS(namespaceURI, localName);
            return result;
        }
        
        protected internal IDOMElement getElementById([In] string elementId)
        {
            // XmlDocument.GetElementById matches only attributes declared of type ID in a DTD, so
            // a document without such a declaration yields no element.
            IDOMElement result = (IDOMElement) Elrevia.Vcl.Units.ClrXmlDom.MakeNode(CLRDocument.GetElementById(
                        elementId));
            return result;
        }
        
        IDOMElement IDOMDocument.getElementById(string elementId)
        {
            IDOMElement result = this.getElementById(elementId);
            return result;
        }
        
        protected internal bool get_async()
        {
            // Loading is synchronous only, so async always reads false.
            bool result = false;
            return result;
        }
        
        protected internal bool get_preserveWhiteSpace()
        {
            // Maps straight onto XmlDocument.PreserveWhitespace, which governs whitespace nodes
            // during the next Load and formatting during Save.
            bool result = CLRDocument.PreserveWhitespace;
            return result;
        }
        
        protected internal bool get_resolveExternals()
        {
            bool result = FResolveExternals;
            return result;
        }
        
        protected internal bool get_validate()
        {
            bool result = FValidate;
            return result;
        }
        
        protected internal /*procedure*/ void set_async(bool Value)
        {
            if (Value)
            {
                // Only a request for async mode goes to DOMVendorNotSupported; false matches the
                // sole supported mode and is accepted silently.
                Elrevia.Vcl.Units.XmlDom.DOMVendorNotSupported("set_async", "CLRXML");
            }
        }
        
        protected internal /*procedure*/ void set_preserveWhiteSpace(bool Value)
        {
            // Content already loaded is not re-parsed; the new value applies from the next Load or
            // Save.
            CLRDocument.PreserveWhitespace = Value;
        }
        
        protected internal /*procedure*/ void set_resolveExternals(bool Value)
        {
            // Stored only; no effect until the next InternalLoad.
            FResolveExternals = Value;
        }
        
        protected internal /*procedure*/ void set_validate(bool Value)
        {
            // Stored only; a document already loaded is not re-validated.
            FValidate = Value;
        }
        
        protected internal string get_xml()
        {
            // The whole document is serialized through a StringWriter, declaration included when
            // one is present.
            StringWriter Output = new StringWriter();
            CLRDocument.Save(Output);
            string result = Output.ToString();
            return result;
        }
        
        protected internal int asyncLoadState()
        {
            // With synchronous loading there is no pending state to report, so 0 is returned.
            int result = 0;
            return result;
        }
        
        int IDOMPersist.asyncLoadState()
        {
            int result = this.asyncLoadState();
            return result;
        }
        
        protected internal virtual WordBool load([OleVariant] object source)
        {
            WordBool result;
            // Only an OLE string variant (type code 8) is a source. The string goes to
            // XmlTextReader(string), which treats it as a URL or file path, not as XML text;
            // loadxml is the method for text. Any other variant type returns false without
            // touching the document or FParseError.
            if (Elrevia.Vcl.Units.Variants.VarType(OleVariantHelper.op_Implicit(source)) == varOleStr)
            {
                // Use XML reader with source text
                XmlTextReader Reader = new XmlTextReader(Elrevia.Vcl.Units.Variants.VarToStr(OleVariantHelper.op_Implicit(source)));
                try
                {
                    result = InternalLoad(Reader);
                }
                finally
                {
                    // Closing in finally releases the opened file or resource even when
                    // InternalLoad reports failure.
                    Reader.Close();
                }
            }
            else
            {
                // FParseError is not updated here, so the error getters keep describing whatever
                // load failed before.
                result = (WordBool) 0;
            }
            
            return result;
        }
        
        WordBool IDOMPersist.load(object source)
        {
            WordBool result = this.load(source);
            return result;
        }
        
        /// <summary>
        /// TStreamToCLRStream.GetStream yields a .NET Stream, so the call below resolves to the
        /// loadFromStream(Stream) overload and not back to this method.
        /// </summary>
        protected internal WordBool loadFromStream([In] TStream stream)
        {
            // Delegate to .NET stream mapping
            WordBool result = loadFromStream(TStreamToCLRStream.GetStream(stream));
            return result;
        }
        
        WordBool IDOMPersist.loadFromStream(TStream stream)
        {
            WordBool result = this.loadFromStream(stream);
            return result;
        }
        
        /// <summary>
        /// Value is XML text, read through a StringReader; the return value is computed before
        /// finally closes the reader.
        /// </summary>
        protected internal WordBool loadxml([In] string Value)
        {
            // Use XML reader with source text
            XmlTextReader Reader = new XmlTextReader(new StringReader(Value));
            try
            {
                return InternalLoad(Reader);
            }
            finally
            {
                Reader.Close();
            }
        }
        
        WordBool IDOMPersist.loadxml(string Value)
        {
            WordBool result = this.loadxml(Value);
            return result;
        }
        
        protected internal virtual /*procedure*/ void save([OleVariant] object destination)
        {
            // Save only to an OLE string
            if (Elrevia.Vcl.Units.Variants.VarType(OleVariantHelper.op_Implicit(destination)) == varOleStr)
            {
                // XmlDocument.Save(string) writes to the file path named by the string;
                // destinations of any other variant type are silently ignored.
                CLRDocument.Save(Elrevia.Vcl.Units.Variants.VarToStr(OleVariantHelper.op_Implicit(destination)));
            }
        }
        
        void IDOMPersist.save(object destination)
        {
            this.save(destination);
        }
        
        /// <summary>
        /// Writes through the same TStream-to-.NET mapping that loadFromStream uses, ending in
        /// XmlDocument.Save(Stream).
        /// </summary>
        protected internal /*procedure*/ void saveToStream([In] TStream stream)
        {
            // Delegate to .NET stream mapping
            CLRDocument.Save(TStreamToCLRStream.GetStream(stream));
        }
        
        void IDOMPersist.saveToStream(TStream stream)
        {
            this.saveToStream(stream);
        }
        
        protected internal /*procedure*/ void set_OnAsyncLoad([In] object Sender, TAsyncEventHandler EventHandler
                )
        {
            // The handler is never stored; any call reports that async loading is unsupported,
            // whatever the arguments.
            Elrevia.Vcl.Units.XmlDom.DOMVendorNotSupported("set_OnAsyncLoad", "CLRXML");
        }
        
        void IDOMPersist.set_OnAsyncLoad(object Sender, TAsyncEventHandler EventHandler)
        {
            this.set_OnAsyncLoad(Sender, EventHandler);
        }
        
        // Load from a .NET stream
        protected internal WordBool loadFromStream([In] Stream stream)
        {
            // An XmlTextReader built on a stream closes that stream when it is closed, so the
            // caller's stream is closed after this load.
            XmlTextReader Reader = new XmlTextReader(stream);
            try
            {
                return InternalLoad(Reader);
            }
            finally
            {
                Reader.Close();
            }
        }
        
        WordBool IDOMPersist.loadFromStream(Stream stream)
        {
            WordBool result = this.loadFromStream(stream);
            return result;
        }
        
        // Save to a .NET stream
        protected internal /*procedure*/ void saveToStream([In] Stream stream)
        {
            CLRDocument.Save(stream);
        }
        
        void IDOMPersist.saveToStream(Stream stream)
        {
            this.saveToStream(stream);
        }
        
        protected internal int get_errorCode()
        {
            // No numeric error codes are produced; -1 is returned whether or not a load has
            // failed.
            int result = -1;
            return result;
        }
        
        protected internal string get_url()
        {
            string result;
            // Only schema exceptions carry a source URI; after a plain XmlException the url is
            // null.
            if ((FParseError) is XmlSchemaException)
            {
                result = ((XmlSchemaException) FParseError).SourceUri;
            }
            else
            {
                result = null;
            }
            
            return result;
        }
        
        protected internal string get_reason()
        {
            string result;
            // Both XML exception kinds expose their Message. Any other SystemException, such as a
            // missing file raising FileNotFoundException, gives null even though load returned
            // false.
            if ((FParseError) is XmlException)
            {
                result = ((XmlException) FParseError).Message;
            }
            else if ((FParseError) is XmlSchemaException)
            {
                result = ((XmlSchemaException) FParseError).Message;
            }
            else
            {
                result = null;
            }
            
            return result;
        }
        
        protected internal string get_srcText()
        {
            // The offending source line is not captured, so this is always an empty string.
            string result = "";
            return result;
        }
        
        protected internal int get_line()
        {
            int result;
            // Lines come from the exception's LineNumber; -1 means no recorded error, or an error
            // that is neither XmlException nor XmlSchemaException.
            if ((FParseError) is XmlException)
            {
                result = ((XmlException) FParseError).LineNumber;
            }
            else if ((FParseError) is XmlSchemaException)
            {
                result = ((XmlSchemaException) FParseError).LineNumber;
            }
            else
            {
                result = -1;
            }
            
            return result;
        }
        
        /// <summary>
        /// Implemented as an explicit interface property instead of a get_ method, with the same
        /// type tests and -1 fallback as get_line.
        /// </summary>
        int IDOMParseError.linePos
        {
            get
            {
                int result;
                if ((FParseError) is XmlException)
                {
                    result = ((XmlException) FParseError).LinePosition;
                }
                else if ((FParseError) is XmlSchemaException)
                {
                    result = ((XmlSchemaException) FParseError).LinePosition;
                }
                else
                {
                    result = -1;
                }
                
                return result;
            }
        }
        
        int IDOMParseError.filePos
        {
            get
            {
                int result;
                // No character offset is tracked, so filePos is always -1.
                result = (int) -1;
                return result;
            }
        }
        
        protected internal string get_Encoding()
        {
            string result;
            // A declaration is recognised only as the document's first child; without one the
            // encoding is null, not an empty string.
            if ((CLRDocument.FirstChild) is XmlDeclaration)
            {
                result = ((XmlDeclaration) CLRDocument.FirstChild).Encoding;
            }
            else
            {
                result = null;
            }
            
            return result;
        }
        
        protected internal string get_Standalone()
        {
            string result;
            if ((CLRDocument.FirstChild) is XmlDeclaration)
            {
                result = ((XmlDeclaration) CLRDocument.FirstChild).Standalone;
            }
            else
            {
                result = null;
            }
            
            return result;
        }
        
        protected internal string get_Version()
        {
            string result;
            if ((CLRDocument.FirstChild) is XmlDeclaration)
            {
                result = ((XmlDeclaration) CLRDocument.FirstChild).Version;
            }
            else
            {
                result = null;
            }
            
            return result;
        }
        
        protected internal /*procedure*/ void set_Encoding([In] string Value)
        {
            // An existing declaration is edited in place. Without one, a non-empty value creates a
            // declaration with version "1.0" and empty standalone, inserted before the current
            // first child so it becomes first (on an empty document FirstChild is null and it is
            // simply appended). For example, "UTF-8" on a document holding only <a/> gives <?xml
            // version="1.0" encoding="UTF-8"?><a/>. A null or empty value with no declaration does
            // nothing.
            if ((CLRDocument.FirstChild) is XmlDeclaration)
            {
                ((XmlDeclaration) CLRDocument.FirstChild).Encoding = Value;
            }
            else if (!string.IsNullOrEmpty(Value))
            {
                CLRDocument.InsertBefore(
                        CLRDocument.CreateXmlDeclaration(
                            "1.0", 
                            Value, 
                            ""), CLRDocument.FirstChild);
            }
        }
        
        protected internal /*procedure*/ void set_Standalone([In] string Value)
        {
            // Same pattern as set_Encoding: edit the existing declaration, or insert a new "1.0"
            // declaration with empty encoding when Value is non-empty.
            if ((CLRDocument.FirstChild) is XmlDeclaration)
            {
                ((XmlDeclaration) CLRDocument.FirstChild).Standalone = Value;
            }
            else if (!string.IsNullOrEmpty(Value))
            {
                CLRDocument.InsertBefore(
                        CLRDocument.CreateXmlDeclaration(
                            "1.0", 
                            "", 
                            Value), CLRDocument.FirstChild);
            }
        }
        
        protected internal /*procedure*/ void set_Version([In] string Value)
        {
            if ((CLRDocument.FirstChild) is XmlDeclaration)
            {
                XmlDeclaration Decl = (XmlDeclaration) CLRDocument.FirstChild;
                // Value is not assigned to an existing declaration; it is only removed, and only
                // when Value, its standalone and its encoding are all empty.
                if (string.IsNullOrEmpty(Value) && (string.IsNullOrEmpty(Decl.Standalone) && 
                        string.IsNullOrEmpty(Decl.Encoding)))
                {
                    CLRDocument.RemoveChild(CLRDocument.FirstChild);
                }
            }
            else if (!string.IsNullOrEmpty(Value))
            {
                // Value becomes the version of the new declaration;
                // XmlDocument.CreateXmlDeclaration accepts only "1.0" and throws ArgumentException
                // for others such as "1.1".
                CLRDocument.InsertBefore(
                        CLRDocument.CreateXmlDeclaration(
                            Value, 
                            "", 
                            ""), CLRDocument.FirstChild);
            }
        }
        
        /// <summary>
        /// Not cached: each access goes through GetCLRDocument and repeats the cast.
        /// </summary>
        [Browsable(false)]
        public XmlDocument CLRDocument
        {
            get
            {
                XmlDocument result = GetCLRDocument();
                return result;
            }
        }
        
        static TCLRDOMDocument()
        {
            // Forces the ClrXmlDom unit's class constructor to run before any member of this type
            // is used, so the unit-level setup it performs is in place.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.ClrXmlDom).TypeHandle);
        }
        
        /// <summary> Constructor </summary>
        public TCLRDOMDocument(XmlNode ANode)
            : base(ANode)
        {
        }
        
        /// <summary>
        /// These node members only call the TCLRDOMNode implementations; IDOMNode is listed again
        /// among this class's interfaces, and the explicit IDOMNode members below forward to them.
        /// </summary>
        protected internal string get_nodeName()
        {
            string result = base.get_nodeName();
            return result;
        }
        
        protected internal string get_nodeValue()
        {
            string result = base.get_nodeValue();
            return result;
        }
        
        protected internal /*procedure*/ void set_nodeValue(string value)
        {
            base.set_nodeValue(value);
        }
        
        protected internal ushort get_nodeType()
        {
            ushort result = base.get_nodeType();
            return result;
        }
        
        protected internal IDOMNode get_parentNode()
        {
            IDOMNode result = base.get_parentNode();
            return result;
        }
        
        protected internal IDOMNodeList get_childNodes()
        {
            IDOMNodeList result = base.get_childNodes();
            return result;
        }
        
        protected internal IDOMNode get_firstChild()
        {
            IDOMNode result = base.get_firstChild();
            return result;
        }
        
        protected internal IDOMNode get_lastChild()
        {
            IDOMNode result = base.get_lastChild();
            return result;
        }
        
        protected internal IDOMNode get_previousSibling()
        {
            IDOMNode result = base.get_previousSibling();
            return result;
        }
        
        protected internal IDOMNode get_nextSibling()
        {
            IDOMNode result = base.get_nextSibling();
            return result;
        }
        
        protected internal IDOMNamedNodeMap get_attributes()
        {
            IDOMNamedNodeMap result = base.get_attributes();
            return result;
        }
        
        protected internal IDOMDocument get_ownerDocument()
        {
            IDOMDocument result = base.get_ownerDocument();
            return result;
        }
        
        protected internal string get_namespaceURI()
        {
            string result = base.get_namespaceURI();
            return result;
        }
        
        protected internal string get_prefix()
        {
            string result = base.get_prefix();
            return result;
        }
        
        protected internal string get_localName()
        {
            string result = base.get_localName();
            return result;
        }
        
        protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
        {
            IDOMNode result = base.insertBefore(newChild, refChild);
            return result;
        }
        
        /// <summary>
        /// Like the IDOMDocument members, each explicit IDOMNode member forwards to the protected
        /// internal method above it, which in turn calls the base class.
        /// </summary>
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            IDOMNode result = this.insertBefore(newChild, refChild);
            return result;
        }
        
        protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
        {
            IDOMNode result = base.replaceChild(newChild, oldChild);
            return result;
        }
        
        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            IDOMNode result = this.replaceChild(newChild, oldChild);
            return result;
        }
        
        protected internal IDOMNode removeChild([In] IDOMNode childNode)
        {
            IDOMNode result = base.removeChild(childNode);
            return result;
        }
        
        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            IDOMNode result = this.removeChild(childNode);
            return result;
        }
        
        protected internal IDOMNode appendChild([In] IDOMNode newChild)
        {
            IDOMNode result = base.appendChild(newChild);
            return result;
        }
        
        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            IDOMNode result = this.appendChild(newChild);
            return result;
        }
        
        protected internal WordBool hasChildNodes()
        {
            WordBool result = base.hasChildNodes();
            return result;
        }
        
        WordBool IDOMNode.hasChildNodes()
        {
            WordBool result = this.hasChildNodes();
            return result;
        }
        
        protected internal IDOMNode cloneNode(WordBool deep)
        {
            // Cloning runs through TCLRDOMNode, and deep uses the same WordBool convention as
            // importNode: -1 copies the subtree, 0 only this node.
            IDOMNode result = base.cloneNode(deep);
            return result;
        }
        
        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            IDOMNode result = this.cloneNode(deep);
            return result;
        }
        
        protected internal /*procedure*/ void normalize()
        {
            base.normalize();
        }
        
        /*procedure*/ void IDOMNode.normalize()
        {
            this.normalize();
        }
        
        protected internal WordBool supports([In] string feature, [In] string version)
        {
            // Feature queries are answered entirely by the base class; this class adds nothing of
            // its own.
            WordBool result = base.supports(feature, version);
            return result;
        }
        
        WordBool IDOMNode.supports(string feature, string version)
        {
            WordBool result = this.supports(feature, version);
            return result;
        }
    }
}
