namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// The items of the include and import collections (IXMLSchemaIncludes, IXMLSchemaImports):
    /// references to another schema file; their callers use only what IXMLSchemaDocRef has.
    /// </summary>
    public interface IXMLSchemaInclude : IXMLSchemaDocRef
    {
    }

    public interface IXMLSchemaImport : IXMLSchemaDocRef
    {
    }

    /// <summary>
    /// The content node of a simple type: its restriction, list or union, each an annotated
    /// schema node.
    /// </summary>
    public interface IXMLSimpleContent : IXMLAnnotatedItem
    {
    }
}
