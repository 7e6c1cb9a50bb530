namespace Xceed.Ftp
{
  /// <summary>
  /// The outcome of verifying the server's certificate: Ok, or why it failed.
  /// </summary>
  public enum VerificationStatus
  {
    Ok
  }
}
