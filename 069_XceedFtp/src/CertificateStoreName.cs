/*
 * Exposes the store names CA, My, Root and Trust as constants. The Obsolete attribute with true
 * turns any use into a compile-time error.
 */
using System;

namespace Xceed.Ftp
{
  [Obsolete( "The CertificateStore class is obsolete. Use the X509Store class from the .NET Framework instead.", true )]
  public sealed class CertificateStoreName
  {
    /// <summary>
    /// The private constructor means the class is used only through its static properties.
    /// </summary>
    private CertificateStoreName()
    {
    }

    #region Public properties

    public static string CAStore 
    {
      get
      {
        return @"CA";
      }
    }

    public static string MyStore
    {
      get
      {
        return @"My";
      }
    }

    public static string RootStore
    {
      get
      {
        return @"Root";
      }
    }

    public static string TrustStore
    {
      get
      {
        return @"Trust";
      }
    }

    #endregion
  }
}
