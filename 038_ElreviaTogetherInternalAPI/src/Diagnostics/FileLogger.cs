/*
 * Writes trace records to a log file through one lazily created shared instance. Each Trace,
 * TraceModel and TraceException call first asks EnsureCreated to open the stream, then writes its
 * lines and flushes at once so the file stays current. Logging is only active when a file named
 * "tvslog" already exists in the user's application data folder. If that file is absent or cannot
 * be opened, the shared instance is replaced by DummyFileLogger, so later calls through Instance
 * do nothing.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics
{
	using System;
	using System.IO;
	
	public class FileLogger
	{
		private StreamWriter mLogStream;
		private static FileLogger mInstance;
		
		private FileLogger() 
		{
		}
		
		/// <summary>
		/// The nested subclass can call the private constructor. Its overrides drop every record,
		/// and EnsureCreated installs it as the shared instance when no file is used.
		/// </summary>
		class DummyFileLogger : FileLogger
		{			
			internal override void Trace(Object sender, string category, string titel, string detail) {}	
			internal override void TraceException(Object sender, Exception ex) {}
			internal override void TraceModel(Object sender, string category, string titel, string detail) {}
		}
		
		
		/// <summary>
		/// The first access creates a real logger. After EnsureCreated has swapped in the dummy,
		/// every later access returns the dummy instead.
		/// </summary>
		internal static FileLogger Instance
		{
			get 
			{
				if (mInstance == null) 
				{
					mInstance = new FileLogger();
				}
						
				return mInstance;
			}
		}
		
		internal virtual void Trace(Object sender, string category, string titel, string detail)
		{
			if (EnsureCreated())
			{
				String strTime = DateTime.Now.ToShortTimeString();

				// The sender and category share one bracket, for example "[MyForm/Core.Events]
				// title - detail", after the short local time.
				mLogStream.WriteLine("{0}: [{1}/{2}] {3} - {4}", strTime, sender, category, titel, detail);
				mLogStream.Flush();
			}
		}
		
		internal virtual void TraceModel(Object sender, string category, string titel, string detail)
		{
			if (EnsureCreated())
			{
				String strTime = DateTime.Now.ToShortTimeString();
				mLogStream.WriteLine("{0}: <MODEL> [{1}/{2}] {3} - {4}", strTime, sender, category, titel, detail);
				mLogStream.Flush();
			}
		}
		
		internal virtual void TraceException(Object sender, Exception ex)
		{
			if (EnsureCreated())
			{
				String strTime = DateTime.Now.ToShortTimeString();
				mLogStream.WriteLine("{0}: EXCEPTION @{1}: `{2}'", strTime, sender, ex.Message);
				// The second line repeats the sender and puts the exception's stack trace under an
				// indented column.
				mLogStream.WriteLine("          : {0}  {1}", sender, ex.StackTrace);
				mLogStream.Flush();
			}

		}
		
		/// <summary>
		/// Returns true when the stream was already open or has just been opened. False means the
		/// current call writes nothing.
		/// </summary>
		private bool EnsureCreated()
		{
			bool createdNow = false;
			
			if (mLogStream != null)
			{	
				return true;
			} 
			
			String logFileLocation = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "tvslog");
			
			// FileMode.Create truncates the existing file, so each run starts an empty log.
			// FileShare.Read lets other programs read the file while it is being written.
			if (File.Exists(logFileLocation))
			{
				try 
				{
					FileStream fStream = File.Open(logFileLocation, FileMode.Create, FileAccess.Write, FileShare.Read);
					mLogStream = new StreamWriter(fStream);
                    
					DateTime now = DateTime.Now;
					mLogStream.WriteLine("TVS LOG FILE CREATED ON {0} {1}", now.ToLongDateString(), now.ToLongTimeString());
					mLogStream.WriteLine("--------------------------------------------\n");
					
					createdNow = true;
				}
				catch (Exception)
				{
					mInstance = new DummyFileLogger();
				}
			}
			else 
			{
				mInstance = new DummyFileLogger();
			}
			
			return createdNow;
		}
	}
}
