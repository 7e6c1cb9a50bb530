/*
 * Holds the text of a command for a CommandSent handler. The text is read-only after construction.
 */
using System;

using Xceed.Ftp;

namespace Xceed.Ftp
{
  public class CommandSentEventArgs : EventArgs
  {
    private string m_command = string.Empty;

    internal CommandSentEventArgs( string command )
    {
      m_command = command;
    }

    #region Public properties

    public string Command
    {
      get
      {
        return m_command;
      }
    }

    #endregion
  }
}
