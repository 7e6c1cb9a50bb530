/*
 * Separates translating a schema file from choosing a translator. The factory reports whether it
 * can import or export a given file name, hands out an import or export translator, and returns a
 * description string.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLSchemaTranslator {
        void Translate([In] string FileName, [In] IXMLSchemaDef SchemaDef);
    }
    public interface IXMLSchemaTranslatorFactory {
        bool CanExportFile([In] string FileName);
        bool CanImportFile([In] string FileName);
        IXMLSchemaTranslator GetExportTranslator();
        IXMLSchemaTranslator GetImportTranslator();
        string GetTranslatorDescription();
    }
} // Namespace
