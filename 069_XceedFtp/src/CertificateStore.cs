/*
 * Keeps an X509Store reference. The Obsolete attribute with true makes any reference to this class
 * a compile-time error.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Xceed.Ftp
{
  [Obsolete( "The CertificateStore class is obsolete. Use the X509Store class from the .NET Framework instead.", true )]
  public class CertificateStore
  {
    private X509Store m_innerStore;

    public CertificateStore()
    {
    }

    private CertificateStore( X509Store innerStore )
    {
      if( innerStore == null )
      {
        throw new ArgumentNullException( "innerStore" );
      }

      m_innerStore = innerStore;
    }
  }
}
