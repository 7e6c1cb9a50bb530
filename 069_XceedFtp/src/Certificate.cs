/*
 * Wraps any X509Certificate as an X509Certificate2 by passing it to the base constructor.
 */
using System.Security.Cryptography.X509Certificates;

namespace Xceed.Ftp
{
  public class Certificate : X509Certificate2
  {
    public Certificate( X509Certificate certificate )
      : base( certificate )
    {
    }
  }
}
