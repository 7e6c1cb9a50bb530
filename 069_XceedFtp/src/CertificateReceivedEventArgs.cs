/*
 * Carries a server certificate, its verification flags and status to an event handler, and lets
 * the handler decide whether to accept it. The status is fixed at construction, while the flags
 * and the action stay writable.
 */
using System;

using Xceed.Ftp;

namespace Xceed.Ftp
{
  public class CertificateReceivedEventArgs : EventArgs
  {
    private Certificate m_certificate;
    private VerificationFlags m_flags;
    private VerificationStatus m_status;
    private VerificationAction m_action;

    /// <summary>
    /// A null certificate or a status outside the VerificationStatus enum throws before any field
    /// is set.
    /// </summary>
    internal CertificateReceivedEventArgs( Certificate certificate, VerificationFlags flags, VerificationStatus status )
    {
      if( certificate == null )
      {
        throw new ArgumentNullException( "certificate" );
      }
      if( !Enum.IsDefined( typeof( VerificationStatus ), status ) )
      {
        throw new ArgumentException( "The verification status is invalid.", "status" );
      }

      m_certificate = certificate;
      m_flags = flags;
      m_status = status;
      // The default action follows the status: Ok starts as Accept, and every other status starts
      // as Reject. A handler must set Action to override it.
      if( m_status == VerificationStatus.Ok )
      {
        m_action = VerificationAction.Accept;
      }
      else
      {
        m_action = VerificationAction.Reject;
      }
    }

    #region Public properties

    public Certificate ServerCertificate
    {
      get
      {
        return m_certificate;
      }
    }

    public VerificationFlags Flags
    {
      get
      {
        return m_flags;
      }
      set
      {
        m_flags = value;
      }
    }

    public VerificationStatus Status
    {
      get
      {
        return m_status;
      }
    }

    public VerificationAction Action
    {
      get
      {
        return m_action;
      }
      set
      {
        // Values that are not defined members of VerificationAction are rejected, such as a cast
        // integer.
        if( !Enum.IsDefined( typeof( VerificationAction ), value ) )
        {
          throw new ArgumentException( "The verification action is invalid.", "Action" );
        }

        m_action = value;
      }
    }

    #endregion
  }
}
