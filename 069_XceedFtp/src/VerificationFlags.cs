using System;

namespace Xceed.Ftp
{
  /// <summary>
  /// The checks that were left out when the server's certificate was verified; a handler of
  /// CertificateReceived may change them. No flag is named by the code here.
  /// </summary>
  [Flags]
  public enum VerificationFlags
  {
    None = 0
  }
}
