using System.Text;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// A licence locked to this computer (NodeLockFileCheck).
    /// </summary>
    public interface INodeLockFileCheck : IFileCheck
    {
        int GetHostName(StringBuilder parmHostName);
    }
}
