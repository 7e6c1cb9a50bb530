/*
 * Passes a certificate to a handler, which can read it or replace it through the settable
 * Certificate property.
 */
using System;

using Xceed.Ftp;

namespace Xceed.Ftp
{
  public class CertificateRequiredEventArgs : EventArgs
  {
    private Certificate m_certificate;

    internal CertificateRequiredEventArgs( Certificate certificate )
    {
      m_certificate = certificate;
    }

    #region Public properties

    public Certificate Certificate
    {
      get
      {
        return m_certificate;
      }
      // Null is accepted, so a handler can also clear the certificate.
      set
      {
        m_certificate = value;
      }
    }

    #endregion
  }
}
