/*
 * Carries no message or inner exception; only its type conveys meaning.
 */
using System;

namespace Elrevia.Studio.TypeMappings
{
  public class LoginCancelledException : Exception
  {
    public LoginCancelledException()
    {
    }
  }
}
