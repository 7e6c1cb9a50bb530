/*
 * Checks the CLR-backed DOM wrappers through the vendor-neutral interfaces. Documents come from
 * TCLRDOMImplementation and are filled by loadxml or loadFromStream. They are queried with XPath
 * through IDOMNodeSelect, changed, saved into a TMemoryStream and reloaded. Casts to the TCLR
 * types reach the underlying CLR nodes for checks the interfaces do not offer.
 */
using System.IO;
using Elrevia.Vcl.ClrXmlDom;
using Elrevia.Vcl.XmlDom;
using Xunit;

namespace Elrevia.Tests.P067
{
    public class ClrXmlDomTests
    {
        /// <summary>
        /// Two books, of which only b1 has a lang attribute, so the tests can read both a present
        /// and a missing attribute.
        /// </summary>
        const string Catalog = "<catalog><book id=\"b1\" lang=\"en\"><title>Delphi</title></book><book id=\"b2\"><title>XML</title></book></catalog>";

        // A new empty document, as the CLRXML vendor's implementation hands it out.
        static IDOMDocument NewDocument()
        {
            return ((IDOMImplementation)new TCLRDOMImplementation(null)).createDocument("", "", null);
        }

        static IDOMDocument Load(string xml)
        {
            IDOMDocument doc = NewDocument();
            // loadxml returns non-zero on success. The failing case, which returns 0, is checked
            // in ABadDocumentReportsItsParseError.
            Assert.True(((IDOMPersist)doc).loadxml(xml) != 0);
            return doc;
        }

        [Fact]
        public void LoadsQueriesChangesAndSavesADocument()
        {
            IDOMDocument doc = Load(Catalog);
            IDOMElement root = doc.documentElement;
            Assert.Equal("catalog", ((TCLRDOMNode)root).CLRNode.Name);

            // XPath through IDOMNodeSelect; the nodes come back in the wrapper of their kind.
            IDOMNodeList books = ((IDOMNodeSelect)root).selectNodes("book[title='XML']");
            Assert.Equal(1, ((TCLRDOMNodeList)books).CLRNodeList.Count);
            IDOMElement second = (IDOMElement)((IDOMNodeSelect)root).selectNode("book[@id='b2']");
            // b2 has no lang attribute, so getAttribute returns an empty string rather than null.
            Assert.Equal("", second.getAttribute("lang"));
            // //book selects the first book in document order, b1, whose lang is en.
            Assert.Equal("en", ((IDOMElement)((IDOMNodeSelect)doc).selectNode("//book")).getAttributeNS("", "lang"));
            Assert.IsType<TCLRDOMText>(((IDOMNodeSelect)second).selectNode("title/text()"));
            // An XPath that matches nothing gives null from selectNode.
            Assert.Null(((IDOMNodeSelect)root).selectNode("magazine"));

            // Change: a new element with an attribute and text, and an attribute on an old one.
            IDOMElement book = doc.createElement("book");
            book.setAttribute("id", "b3");
            book.appendChild(doc.createTextNode("DOM"));
            root.appendChild(book);
            second.setAttribute("lang", "de");
            // After this change b2 has lang de and no id, so the reload below finds it by position
            // with //book[2] rather than by id.
            second.removeAttribute("id");

            // Save through a component-library stream and read it back.
            var stream = new Elrevia.Vcl.Classes.TMemoryStream();
            ((IDOMPersist)doc).saveToStream(stream);
            // Rewinds the stream to the start so the new document reads the bytes just saved.
            stream.Position = 0;
            IDOMDocument again = NewDocument();
            Assert.True(((IDOMPersist)again).loadFromStream(stream) != 0);
            IDOMNodeList all = again.getElementsByTagName("book");
            // Three books: the two loaded from Catalog plus the one appended above.
            Assert.Equal(3, ((TCLRDOMNodeList)all).CLRNodeList.Count);
            Assert.Equal("DOM", ((TCLRDOMNode)((IDOMNodeSelect)again).selectNode("//book[@id='b3']")).CLRNode.InnerText);
            Assert.Equal("de", ((IDOMElement)((IDOMNodeSelect)again).selectNode("//book[2]")).getAttribute("lang"));
        }

        [Fact]
        public void ADocumentWithoutDoctypeReadsItAsNilAndAnEmptyVersionDropsTheDeclaration()
        {
            IDOMDocument doc = Load("<?xml version=\"1.0\"?>" + Catalog);
            Assert.Null(doc.doctype);
            IDOMXMLProlog prolog = (IDOMXMLProlog)doc;
            Assert.Equal("1.0", prolog.Version);
            // Setting an empty version makes the getter return null, not an empty string.
            prolog.Version = "";
            Assert.Null(prolog.Version);
        }

        [Fact]
        public void ABadDocumentReportsItsParseError()
        {
            IDOMDocument doc = NewDocument();
            // The end tag does not match its start tag, so loadxml returns 0. The document, cast
            // to IDOMParseError, then holds the error's line and a non-empty reason.
            Assert.True(((IDOMPersist)doc).loadxml("<a><b></a>") == 0);
            IDOMParseError error = (IDOMParseError)doc;
            Assert.Equal(1, error.line);
            Assert.NotEqual("", error.reason);
        }
    }
}
