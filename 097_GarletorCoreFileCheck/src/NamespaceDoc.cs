namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// Namespace documentation
    /// </summary>
    class NamespaceDoc
    {
    }
}
