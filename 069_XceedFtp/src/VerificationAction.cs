namespace Xceed.Ftp
{
  /// <summary>
  /// What a handler of CertificateReceived does with the server's certificate.
  /// </summary>
  public enum VerificationAction
  {
    Accept,
    Reject
  }
}
