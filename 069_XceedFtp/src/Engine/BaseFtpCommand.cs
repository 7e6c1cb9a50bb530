/*
 * Base for FTP commands run on an FtpCommandChannel. They run either synchronously through Execute
 * or through BeginExecute, which runs Execute on a background worker and completes a shared
 * FtpCommandAsyncResult with the reply or the error. That async result is created once and reused
 * by BeginExecute, Attach and the AsyncResult getter, so callers and the worker see one object.
 * Attach binds the command to one channel and Detach unregisters it there. UpdateIdle raises
 * IdleUpdated at most once per second and resets the clock that WaitOneIdle uses for its
 * inactivity timeout. One lock guards the channel, result, worker, idle time and disposal state.
 */
using System;
using System.ComponentModel;
using System.Threading;

using Xceed.Ftp;
using Xceed.Ftp.Engine;

namespace Xceed.Ftp.Engine
{
  internal abstract class BaseFtpCommand : IDisposable
  {
    /// <summary>
    /// Int32.MaxValue milliseconds, about 24.8 days, is the longest wait the int overload of
    /// GlobalWaitOne can express.
    /// </summary>
    private static TimeSpan mg_maxTimeout = new TimeSpan( 0, 0, 0, 0, Int32.MaxValue );
    private EventHandler m_idleUpdated;

    #region Private fields

    /// <summary>
    /// This throttles UpdateIdle, so IdleUpdated fires no more than once per second.
    /// </summary>
    private static readonly TimeSpan IdleResolution = new TimeSpan( 0, 0, 1 );

    private bool m_disposed;

    private BackgroundWorkerWrapper m_asyncExecuteBackgroundWorker;

    private FtpCommandChannel m_commandChannel;
    private FtpCommandAsyncResult m_asyncResult;
    /// <summary>
    /// This holds the time of the last raised idle update. WaitOneIdle measures inactivity from
    /// this time, not from when its own wait began.
    /// </summary>
    private DateTime m_lastIdle = DateTime.Now;
    /// <summary>
    /// Abort sets this flag from any thread and the execution paths read it, so it is volatile.
    /// </summary>
    private volatile bool m_aborted;

    private readonly object m_lock = new object();

    #endregion

    #region Constructors / Destructor

    protected BaseFtpCommand()
    {
    }

    #endregion

    #region Public properties

    public static TimeSpan MaxTimeout
    {
      [System.Diagnostics.DebuggerStepThrough]
      get
      {
        return BaseFtpCommand.mg_maxTimeout;
      }
    }

    public FtpCommandChannel CommandChannel
    {
      [System.Diagnostics.DebuggerStepThrough]
      get
      {
        return m_commandChannel;
      }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// The async result is created before the worker starts, so RunWorkerCompleted finds the same
    /// object through AsyncResult. If starting the worker throws, waiters are released with the
    /// error and the caller gets an FtpException wrapping it.
    /// </summary>
    public virtual IAsyncResult BeginExecute( FtpCommandChannel commandChannel, AsyncCallback callback, object state )
    {
      FtpCommandAsyncResult result = CreateAsyncResult( callback, state );

      try
      {
        lock( m_lock )
        {
          m_asyncExecuteBackgroundWorker = new BackgroundWorkerWrapper();
          m_asyncExecuteBackgroundWorker.DoWork += new EventHandler<DoWorkEventArgs>( BackgroundWorker_DoWork );
          m_asyncExecuteBackgroundWorker.RunWorkerCompleted += new EventHandler<RunWorkerCompletedEventArgs>( BackgroundWorker_RunWorkerCompleted );
          m_asyncExecuteBackgroundWorker.RunWorkerAsync( commandChannel );
        }
      }
      catch( Exception ex )
      {
        if( result != null )
        {
          result.Complete( ex, null ); // completion notification
        }

        throw new FtpException( "An exception occured while processing a command, see inner exception for more information.", ex );
      }

      return result;
    }

    /// <summary>
    /// This runs the synchronous Execute on the worker, and the reply it returns becomes e.Result.
    /// </summary>
    private void BackgroundWorker_DoWork( object sender, DoWorkEventArgs e )
    {
      FtpCommandChannel commandChannel = e.Argument as FtpCommandChannel;
      if( commandChannel == null )
      {
        throw new FtpInternalException( "FtpCommandChannel can't be null while executing a command" );
      }

      e.Result = this.Execute( commandChannel );
    }

    /// <summary>
    /// The result is completed with the worker's error, or else with e.Result as an FtpReply, which
    /// is null when it has another type. If Complete itself throws, it is called again with that
    /// exception. The worker reference is cleared in every case.
    /// </summary>
    private void BackgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
    {
      FtpCommandAsyncResult result = AsyncResult;

      try
      {
        Exception ex = e.Error;
        FtpReply reply = null;

        if( ex == null )
        {
          reply = e.Result as FtpReply;
        }

        if( result != null )
        {
          result.Complete( ex, reply ); // completion notification
        }
      }
      catch( Exception ex )
      {
        if( result != null )
        {
          result.Complete( ex, null ); // completion notification
        }
      }
      finally
      {
        m_asyncExecuteBackgroundWorker = null;
      }
    }

    /// <summary>
    /// This only raises a flag. Nothing is interrupted; Execute and EndExecute check the flag after
    /// waiting and then throw FtpAbortException.
    /// </summary>
    public virtual void Abort()
    {
      m_aborted = true;
    }

    #endregion

    #region Public events

    /// <summary>
    /// The add and remove accessors use a compare-exchange loop instead of a lock. If another
    /// thread changed the delegate between the read and the exchange, the loop retries with the new
    /// value, so no concurrent subscription is lost.
    /// </summary>
    public event EventHandler IdleUpdated
    {
      add
      {
        EventHandler initialHandler = m_idleUpdated;
        EventHandler comparand;
        do
        {
          comparand = initialHandler;
          EventHandler combinedHandler = ( EventHandler )Delegate.Combine( comparand, value );
          initialHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref m_idleUpdated, combinedHandler, comparand );
        }
        while( initialHandler != comparand );
      }
      remove
      {
        EventHandler initialHandler = m_idleUpdated;
        EventHandler comparand;
        do
        {
          comparand = initialHandler;
          EventHandler removedHandler = ( EventHandler )Delegate.Remove( comparand, value );
          initialHandler = System.Threading.Interlocked.CompareExchange<EventHandler>( ref m_idleUpdated, removedHandler, comparand );
        }
        while( initialHandler != comparand );
      }
    }

    #endregion

    #region Protected properties

    protected bool Aborted
    {
      get
      {
        return m_aborted;
      }
    }

    /// <summary>
    /// The result is created lazily with no callback or state, unless the command is disposed, in
    /// which case this returns null.
    /// </summary>
    protected FtpCommandAsyncResult AsyncResult
    {
      get
      {
        if( m_asyncResult == null )
        {
          if( m_disposed )
          {
            return null;
          }
          else
          {
            CreateAsyncResult( null, null );
          }
        }
        return m_asyncResult;
      }
    }

    /// <summary>
    /// The timeout is 30 seconds while the command has no channel, and the engine's DefaultTimeout
    /// once it is attached.
    /// </summary>
    protected virtual TimeSpan Timeout
    {
      get
      {
        FtpCommandChannel commandChannel = this.CommandChannel;
        if( commandChannel == null )
        {
          return new TimeSpan( 0, 0, 30 );
        }

        return commandChannel.Engine.DefaultTimeout;
      }
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// Only the first call stores its callback and state. Later calls return the existing result
    /// and ignore their arguments.
    /// </summary>
    protected virtual FtpCommandAsyncResult CreateAsyncResult( AsyncCallback callback, object state )
    {
      lock( m_lock )
      {
        if( m_asyncResult == null )
        {
          m_asyncResult = new FtpCommandAsyncResult( this, callback, state );
        }

        return m_asyncResult;
      }
    }

    /// <summary>
    /// A command can hold only one channel. A second Attach while one is set throws
    /// FtpInvalidStateException, and a disposed command throws ObjectDisposedException.
    /// </summary>
    protected virtual void Attach( FtpCommandChannel commandChannel )
    {
      lock( m_lock )
      {
        CheckIfDisposed();

        if( m_commandChannel != null )
        {
          throw new FtpInvalidStateException( "FTP command is already is progress." );
        }

        m_commandChannel = commandChannel;
        m_commandChannel.AttachFtpCommand( this );
      }
    }

    protected virtual void Attach( FtpCommandChannel commandChannel, AsyncCallback callback, object state )
    {
      this.Attach( commandChannel );
      CreateAsyncResult( callback, state );
    }

    /// <summary>
    /// The channel is read and notified inside the lock, so Dispose cannot null it halfway through.
    /// </summary>
    protected virtual void Detach()
    {
      FtpCommandChannel commandChannel;

      lock( m_lock )
      {
        commandChannel = m_commandChannel;

        if( commandChannel != null )
        {
          commandChannel.DetachFtpCommand( this );
        }
      }
    }

    /// <summary>
    /// For example, if the last event was raised at t=0, a call at t=0.4s does nothing, and a call
    /// at t=1.0s raises the event and moves m_lastIdle to 1.0s. Handlers run while the lock is
    /// held.
    /// </summary>
    protected void UpdateIdle()
    {
      DateTime now = DateTime.Now;

      if( now.Subtract( m_lastIdle ) >= IdleResolution )
      {
        lock( m_lock )
        {
          m_lastIdle = now;

          EventHandler handler = m_idleUpdated;
          if( handler != null ) handler( this, EventArgs.Empty );
        }
      }
    }

    internal static bool GlobalWaitOne( WaitHandle waitHandle, TimeSpan timeout )
    {
      return GlobalWaitOne( waitHandle, ( int )timeout.TotalMilliseconds );
    }

    /// <summary>
    /// A handle that is already closed counts as signalled, so the call returns true without
    /// waiting.
    /// </summary>
    internal static bool GlobalWaitOne( WaitHandle waitHandle, int timeout )
    {
      if( waitHandle.SafeWaitHandle.IsClosed )
      {
        return true;
      }

      bool retVal = waitHandle.WaitOne( timeout, false );
      return retVal;
    }

    protected virtual bool WaitOne( WaitHandle waitHandle, TimeSpan timeout )
    {
      return GlobalWaitOne( waitHandle, timeout );
    }

    /// <summary>
    /// This waits in one-second slices and returns true as soon as the handle is signalled. After
    /// each slice it returns false once the time since the last idle update reaches the timeout.
    /// For example, with a 30s timeout and UpdateIdle called every few seconds, the wait never
    /// expires. After 30 seconds with no update, it returns false.
    /// </summary>
    protected bool WaitOneIdle( WaitHandle waitHandle, TimeSpan timeout )
    {
      bool retVal = true;
      TimeSpan iddleResolution = new TimeSpan( 0, 0, 0, 0, 1000 );
      do
      {
        if( GlobalWaitOne( waitHandle, iddleResolution ) )
        {
          return true;
        }

        lock( m_lock )
        {
          DateTime now = DateTime.Now;
          TimeSpan elapsedTime = now.Subtract( m_lastIdle );

          retVal = ( elapsedTime < timeout );
        }
      }
      while( retVal );

      return false;
    }

    /// <summary>
    /// Disposal runs once under the lock. Only the disposing path disposes the async result, but
    /// both paths clear the references and mark the command disposed, so AsyncResult then returns
    /// null.
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
      lock( m_lock )
      {
        if( !m_disposed )
        {
          if( disposing )
          {
            if( m_asyncResult != null )
            {
              m_asyncResult.Dispose();
            }
          }

          m_asyncExecuteBackgroundWorker = null;
          m_commandChannel = null;
          m_asyncResult = null;
          m_disposed = true;
        }
      }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// The finalizer passes false, so the async result is not disposed from the finalizer thread.
    /// </summary>
    ~BaseFtpCommand()
    {
      Dispose( false );
    }

    #endregion

    protected void CheckIfDisposed()
    {
      lock( m_lock )
      {
        if( m_disposed )
        {
          throw new ObjectDisposedException( "BaseFtpCommand" );
        }
      }
    }

    /// <summary>
    /// Derived classes implement the synchronous run and the matching completion for BeginExecute.
    /// </summary>
    public abstract FtpReply Execute( FtpCommandChannel commandChannel );
    public abstract FtpReply EndExecute( IAsyncResult asyncResult );

    public abstract BaseFtpCommand GetCopy();
  }
}
