using System.Text;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// A licence served by a licence server (NetworkFileCheck): seats, users and borrowing.
    /// </summary>
    public interface INetworkFileCheck : IFileCheck
    {
        int AuthorizeLicenseSeat(string authorizationRequestNumber, StringBuilder authorizationNumber, int days);
        int ExportLicenseSeat(string authorizationNumber);
        int GetConcurrentUsers();
        int GetMaxNumberOfUsers();
        int LogUserOn(long random, long checksum);
        int LogUserOff(long random, long checksum);
        int ReturnLicenseSeat();
        int DisplayRequestNumber(StringBuilder requestNumber);
    }
}
