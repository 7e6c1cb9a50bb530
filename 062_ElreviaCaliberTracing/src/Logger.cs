using System;
using System.Text;
using System.IO;

namespace Elrevia.Caliber.Tracing
{
	/// <summary>
	/// Use this class to log authoring language integration addin events to a log file.
	/// </summary>
	public class Logger
	{
		private static string logname = "";

		public Logger ()
		{
		}


		/// <summary>
		/// Initializes logging for this class.  Pass in the directory that the log file should
		/// be created in.
		/// </summary>
		/// <param name="logDirectory"></param>
		public static void Initialize (string logDirectory)
		{
			try
			{						
				Directory.CreateDirectory (logDirectory);
				// logname is set only after the directory exists, and a failure clears it again,
				// so later writes report the log as uninitialized.
				logname = logDirectory;
				if (!logDirectory.EndsWith (Path.DirectorySeparatorChar.ToString ()))
				{
					logname += Path.DirectorySeparatorChar;
				}
				logname += "caliber_ide_int.log";
				if (!File.Exists (logname))
				{
					StreamWriter newlog = File.CreateText (logname);
					newlog.Close ();
					// The "created" entry is written only on first creation, after logname is
					// fully set.
					LogInfo ("Log file created");
				}
			}
			catch (Exception e)
			{
				logname = "";
				throw e;
			}
		}


		/// <summary>
		/// Use this method to log informational messages.  Informational messages will be tagged with
		/// a date and some metadata tags "INFO:".
		/// 
		/// Each informational message you pass in will be put on its own line in the log file.  
		/// 
		/// For example, successive calls such as...
		/// 
		/// Logger.LogInfo ("test");
		/// Logger.LogInfo ("test2");
		/// 
		/// ...will appear in the file like this...
		/// 
		/// [2002-10-12 13:23:00] INFO: test
		/// [2002-10-12 13:23:10] INFO: test2
		/// </summary>
		/// <param name="infoText"></param>
		public static void LogInfo (string infoText, bool showDate)
		{
			c_WriteMessage (infoText, "INFO", showDate);
		}

   		public static void LogInfo (string infoText) 
	 	{
	 		LogInfo (infoText, true);
	 	}


		public static void LogException (string message, System.Exception e)
		{
			// The parts are joined with line breaks, so c_WriteMessage indents every part under
			// the header.
			LogError (message + "\r\n" + "Message - " + e.Message + "\r\n" + "Source - " + e.Source + "\r\n" + "Exception - " + e.GetType().FullName + "\r\n" +e.StackTrace);
		}

        /// <summary>
        /// Use this method to log error messages.  Errors will be tagged with
        /// a date and some metadata tags "ERROR:".
        /// 
        /// Each error message is displayed on a line by itself
        /// </summary>
        /// <param name="errorText"></param>
        public static void LogError(string errorText, bool showDate)
        {
            c_WriteMessage(errorText, "ERROR", showDate);
        }

	 	public static void LogError (string errorText) 
	 	{
	 		LogError (errorText, true);
	 	}



		/// <summary>
		/// Throws if Initialize has not succeeded. Callers in catch blocks can therefore throw
		/// again from here.
		/// </summary>
		private static void c_WriteMessage (string message, string messageType, bool logDateTime)
		{
			try
			{
				if (logname.Equals (""))
				{
					throw new Exception ("Log file has not been initialized.  Call Initialize() before attempting to write to the log");
				}

		 		StringBuilder buffer = new StringBuilder ();

	 			if (logDateTime)
	 			{
		 			buffer.Append ("[");
		 			buffer.Append (DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
		 			buffer.Append ("]");
				}
				else
				{
					// this is a tabular layout so that we can take advantage of fixed-width formats to make things look neat in
					// the log file
					buffer.Append ("  ");
					// The blanks take the place of the bracketed date, so messages without a date
					// still line up with dated ones.
					buffer.Append ("                   ");
				}
				buffer.Append (" ");
				buffer.Append (messageType);
				buffer.Append (": ");

				// Continuation lines of a multi-line message are indented to the width of the
				// header.
				string blankTags = "";
				for (int i = 0; i < buffer.Length; ++i)
				{
					blankTags += " ";
				}
				buffer.Append (message.Replace ("\n", "\n" + blankTags));

				// The file is opened for append with read/write sharing, so it can be read or
				// appended to by others while this write is in progress.
				StreamWriter fw = new StreamWriter (File.Open (logname, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
				fw.WriteLine (buffer.ToString ());
				fw.Close ();
			}
			catch (Exception e)
			{
				throw e;
			}

		}

	}
}
