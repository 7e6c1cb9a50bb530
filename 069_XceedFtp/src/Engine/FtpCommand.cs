/*
 * Runs one FTP command as a send-then-read cycle on top of BaseFtpCommand. Execute attaches to the
 * channel, starts a reply receive, sends the command text, reads the reply and classifies it. A
 * preliminary reply causes a second read, and a positive completion finishes the command. Any
 * other type, including a positive intermediate reply unless a derived class handles it, throws
 * FtpReplyException. While a reply is pending, a thread-pool wait on the command's async result
 * completes that result with FtpTimeoutException if the engine's default timeout passes first.
 * Derived classes change the text sent, the reply handling and the receive arbiter through virtual
 * hooks.
 */
using System;
using System.Threading;

using Xceed.Ftp;
using Xceed.Ftp.Engine;

namespace Xceed.Ftp.Engine
{
  internal abstract class FtpCommand : BaseFtpCommand
  {
    #region Private fields

    /// <summary>
    /// This class keeps its own disposed flag and lock, separate from the private ones in
    /// BaseFtpCommand.
    /// </summary>
    private bool m_disposed;
    private IAsyncResult m_commandReplyAsyncResult;
    /// <summary>
    /// This is the pending thread-pool registration that times out a reply wait. At most one exists
    /// at a time.
    /// </summary>
    private RegisteredWaitHandle m_commandReplyTimeoutWaitHandle;

    private readonly object m_lock = new object();

    #endregion

    #region Constructors / Destructor

    protected FtpCommand()
    {
    }

    /// <summary>
    /// The template is not read, so the new command starts with default state.
    /// </summary>
    protected FtpCommand( FtpCommand template )
    {
    }

    #endregion

    #region Public methods

    public override FtpReply Execute( FtpCommandChannel commandChannel )
    {
      // ftp command cannot send nothing, it must send command
      if( commandChannel == null )
      {
        throw new ArgumentNullException( "commandChannel" );
      }

      // Attaching with no callback also creates the async result. BeginReceiveReply needs it to
      // arm the timeout.
      this.Attach( commandChannel, null, null );

      IAsyncResult receiveReplyAsyncResult = null;

      try
      {
        // The receive is started and the timeout is armed before the command text is sent.
        receiveReplyAsyncResult = BeginReceiveReply();
        FtpCommandAsyncResult commandAsyncResult = this.AsyncResult;

        // send the command and wait for a reply
        SendCommand( commandChannel );

        // wait for the reply
        FtpReply reply = EndReceiveReply( receiveReplyAsyncResult );
        // ProcessReply returns false only for a null reply, and it throws on error replies. Only a
        // true result completes the async result here.
        if( ProcessReply( commandChannel, reply ) )
        {
          OnCompleting( true );

          if( commandAsyncResult != null )
          {
            commandAsyncResult.Complete( null, reply ); // completion notification
          }
        }

        // If nothing has completed the result yet, the wait is up to Timeout. An expired wait
        // completes the result with a timeout error.
        if( !commandAsyncResult.IsCompleted )
        {
          if( !this.WaitOne( commandAsyncResult.AsyncWaitHandle, this.Timeout ) )
          {
            commandAsyncResult.Complete( new FtpTimeoutException( "The FTP command execution timed-out." ), null ); // completion notification
          }
        }

        // An abort takes precedence over any other outcome, and the recorded error is wrapped in
        // FtpAbortException.
        if( this.Aborted )
        {
          throw new FtpAbortException( commandAsyncResult.Error );
        }
        else
        {
          if(commandAsyncResult.Error != null)
          {
            throw commandAsyncResult.Error;
          }
        }

        // prepare return values
        return commandAsyncResult.ReturnValue as FtpReply;
      }
      catch
      {
        this.Detach();

        throw;
      }
      finally
      {
        this.UnregisterCommandTimeout();
        this.Detach();
      }
    }

    /// <summary>
    /// The argument must be this command's current FtpCommandAsyncResult, or ArgumentException is
    /// thrown. The wait, timeout and abort handling then match Execute. Detach and unregistering
    /// the timeout run on every exit.
    /// </summary>
    public override FtpReply EndExecute( IAsyncResult asyncResult )
    {
      if( asyncResult == null )
      {
        throw new ArgumentNullException( "asyncResult" );
      }

      FtpCommandAsyncResult commandAsyncResult = asyncResult as FtpCommandAsyncResult;
      if( commandAsyncResult == null )
      {
        throw new ArgumentException( "An invalid IAsyncResult object was provided.", "asyncResult" );
      }

      if( commandAsyncResult != this.AsyncResult || commandAsyncResult.Command != this )
      {
        throw new ArgumentException( "An invalid IAsyncResult object was provided.", "asyncResult" );
      }

      try
      {
        if( !this.WaitOne( commandAsyncResult.AsyncWaitHandle, this.Timeout ) )
        {
          commandAsyncResult.Complete( new FtpTimeoutException( "The FTP command execution timed-out." ), null ); // completion notification
        }

        if( this.Aborted )
        {
          throw new FtpAbortException( commandAsyncResult.Error );
        }
        else
        {
          if( commandAsyncResult.Error != null )
          {
            throw commandAsyncResult.Error;
          }
        }

        return commandAsyncResult.ReturnValue as FtpReply;
      }
      finally
      {
        this.Detach();
        this.UnregisterCommandTimeout();
      }
    }

    #endregion

    #region Protected properties

    /// <summary>
    /// The setter rejects null, so the property holds null only before the first receive starts.
    /// </summary>
    protected IAsyncResult CommandReplyAsyncResult
    {
      get
      {
        return m_commandReplyAsyncResult;
      }
      set
      {
        if( value == null )
        {
          throw new ArgumentNullException( "CommandReplyAsyncResult" );
        }

        m_commandReplyAsyncResult = value;
      }
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// The command's ToString() text is sent as is, so a derived class supplies the command line by
    /// overriding ToString.
    /// </summary>
    protected virtual void SendCommand( FtpCommandChannel commandChannel )
    {
      if( commandChannel == null )
      {
        throw new ArgumentNullException( "commandChannel" );
      }

      // send the command
      commandChannel.SendString( this.ToString() );
    }

    /// <summary>
    /// The arbiter is null unless a derived class returns one. The receive handle is stored under
    /// the lock, and the timeout is registered on the command's async result. If any of this
    /// throws, the timeout is unregistered before the exception is rethrown.
    /// </summary>
    protected virtual IAsyncResult BeginReceiveReply()
    {
      try
      {
        FtpCommandChannel.IReceiveReplyArbiter arbiter = this.GetReceiveReplyArbiter();
        IAsyncResult result = this.CommandChannel.BeginReceiveReply( arbiter );

        lock( m_lock )
        {
          this.CommandReplyAsyncResult = result;
        }

        FtpCommandAsyncResult commandAsyncResult = this.AsyncResult;
        // commandAsyncResult MUST NOT be null, because the result should had be created by the caller (like FtpCommand.Execute())
        RegisterCommandTimeout( commandAsyncResult.AsyncWaitHandle, commandAsyncResult );

        return result;
      }
      catch( Exception )
      {
        this.UnregisterCommandTimeout();

        throw;
      }
    }

    /// <summary>
    /// The timeout is unregistered whether or not the read succeeds, so each begin and end pair
    /// arms and disarms it once.
    /// </summary>
    protected virtual FtpReply EndReceiveReply( IAsyncResult asyncResult )
    {
      try
      {
        FtpReply reply = this.CommandChannel.EndReceiveReply( asyncResult );
        return reply;
      }
      catch( Exception )
      {
        throw;
      }
      finally
      {
        this.UnregisterCommandTimeout();
      }
    }

    /// <summary>
    /// A positive preliminary reply, such as 150 before a transfer, goes to the preliminary hook,
    /// and then the next reply, such as 226, replaces it. That final reply is classified as success
    /// or error.
    /// </summary>
    protected virtual bool ProcessReply( FtpCommandChannel commandChannel, FtpReply reply )
    {
      if( commandChannel == null )
      {
        throw new ArgumentNullException( "commandChannel" );
      }

      if( reply == null )
      {
        return false;
      }

      try
      {
        // are we receiving a preliminary reply?
        if( reply.Type == FtpReplyType.PositivePreliminary )
        {
          this.ProcessPreliminaryReply( commandChannel, reply );

          reply = this.ProcessPreliminaryCompletionReply( commandChannel );
        }

        // did we receive a positive intermediate or completion reply?
        if( ( reply.Type == FtpReplyType.PositiveCompletion ) || ( reply.Type == FtpReplyType.PositiveIntermediate ) )
        {
          this.ProcessSuccessReply( commandChannel, reply );
        }
        else
        {
          this.ProcessErrorReply( commandChannel, reply );
        }
      }
      catch( Exception )
      {
        throw;
      }

      return true;
    }

    protected virtual void ProcessPreliminaryReply( FtpCommandChannel commandChannel, FtpReply reply )
    {
    }

    protected virtual FtpReply ProcessPreliminaryCompletionReply( FtpCommandChannel commandChannel )
    {
      // receive the reply
      IAsyncResult result = this.BeginReceiveReply();
      return this.EndReceiveReply( result );
    }

    /// <summary>
    /// By default a positive intermediate reply throws here, so commands that expect one must
    /// override this method.
    /// </summary>
    protected virtual void ProcessSuccessReply( FtpCommandChannel commandChannel, FtpReply reply )
    {
      // if a positive intermediate reply was returned,
      // it is the derived class responsibility to call Execute once again
      // to process the rest of the FTP command

      // reply type must be positive completion here
      if( reply.Type != FtpReplyType.PositiveCompletion )
      {
        throw new FtpReplyException( reply );
      }

      // everything is OK here; no need to further process the command
    }

    /// <summary>
    /// This always throws. An Invalid reply gets a specific message, and other failure types carry
    /// the reply alone.
    /// </summary>
    protected virtual void ProcessErrorReply( FtpCommandChannel commandChannel, FtpReply reply )
    {
      if( reply.Type == FtpReplyType.Invalid )
      {
        throw new FtpReplyException( reply, "Invalid reply message received from FTP server." );
      }
      else
      {
        throw new FtpReplyException( reply );
      }
    }

    protected virtual void OnCompleting( bool success )
    {
    }

    /// <summary>
    /// An earlier registration is removed first. The callback runs once, either when the handle is
    /// signalled or when the engine's DefaultTimeout elapses, not the command's Timeout property.
    /// </summary>
    protected void RegisterCommandTimeout( WaitHandle asyncWaitHandle, object state )
    {
      lock( m_lock )
      {
        if( m_commandReplyTimeoutWaitHandle != null )
        {
          this.UnregisterCommandTimeout();
        }

        m_commandReplyTimeoutWaitHandle = ThreadPool.RegisterWaitForSingleObject( asyncWaitHandle, new WaitOrTimerCallback( this.OnCommandTimeout ), state, this.CommandChannel.Engine.DefaultTimeout, true );
      }
    }

    /// <summary>
    /// This returns the result of Unregister, or false when nothing was registered. The field is
    /// cleared either way.
    /// </summary>
    protected bool UnregisterCommandTimeout()
    {
      lock( m_lock )
      {
        bool retVal = false;

        if( m_commandReplyTimeoutWaitHandle != null )
        {
          retVal = m_commandReplyTimeoutWaitHandle.Unregister( null );
          m_commandReplyTimeoutWaitHandle = null;
        }

        return retVal;
      }
    }

    /// <summary>
    /// A timedOut value of false means the result was signalled in time, and nothing is done. On a
    /// timeout the command's own AsyncResult is completed; state is only type-checked.
    /// </summary>
    protected virtual void OnCommandTimeout( object state, bool timedOut )
    {
      if( timedOut )
      {
        FtpAsyncResult asyncResult = state as FtpAsyncResult;
        if( asyncResult == null )
        {
          // this should never have happened, means either a bug, or external threadpool usage
          throw new FtpInternalException( "Invalid IAsyncResult." );
        }

        if( this.AsyncResult != null )
        {
          this.AsyncResult.Complete( new FtpTimeoutException( "The FTP command execution timed-out." ), null ); // completion notification
        }
      }
    }

    /// <summary>
    /// A null arbiter is passed to the channel unless a derived class overrides this.
    /// </summary>
    protected virtual FtpCommandChannel.IReceiveReplyArbiter GetReceiveReplyArbiter()
    {
      return null;
    }

    /// <summary>
    /// Errors while unregistering the timeout are ignored, and base.Dispose always runs once,
    /// through the finally block.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( !m_disposed )
      {
        try
        {
          if( disposing )
          {
            try
            {
              UnregisterCommandTimeout();
            }
            catch( Exception )
            { }
          }

          m_disposed = true;
        }
        finally
        {
          base.Dispose( disposing );
        }
      }
    }

    #endregion
  }
}
