/*
 * Writes trace messages using static settings shared by the whole process. Level filters messages,
 * and Echo copies them to the console. When FileName is set, each message is also appended to that
 * file as a line with the time, process id and level.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ZaldeTix.Provider
{
	// BdpTrace class is the class for tracing functionality
	//
	public sealed class BdpTrace
	{
		// Hide the constructor
		private BdpTrace()
		{}

        public static string FileName
        {
            get 
            {
                return m_traceFile;
            }
            set
            {
                m_traceFile = value;
            }
        }

        public static bool Echo
        {
            get
            {
                return m_echo;
            }
            set
            {
                m_echo = value;
            }
        }

		public static TraceLevel Level
		{
			get
			{
				return m_traceLevel;
			}

			set
			{
				m_traceLevel = value;
			}
		}

		/// <summary>
		/// Drops messages more detailed than Level, using TraceLevel's order Off, Error, Warning,
		/// Info, Verbose. For example, with Level set to Warning, Error and Warning messages pass
		/// and Info returns early. The file is opened in append mode and closed again on every
		/// call.
		/// </summary>
		public static void LogMsg(string message, TraceLevel msglevel)
		{
			if (msglevel > m_traceLevel)
				return;

			Process p = Process.GetCurrentProcess();

			if (m_echo)
			{
				Console.WriteLine(message);
			}

			if (m_traceFile != null && m_traceFile != "")
			{
				StreamWriter sw = new StreamWriter(m_traceFile, true);
				sw.WriteLine(DateTime.Now + "  " + p.Id + "  " + msglevel + "  " + message);
				sw.Close();
			}
		}

		// Private data members
		private static string m_traceFile;
		/// <summary>
		/// Starts as TraceLevel.Off, the enum's zero value, so until Level is set only messages
		/// logged with level Off are written.
		/// </summary>
		private static TraceLevel m_traceLevel;
		private static bool m_echo;

	}	// end of BdpTrace class

}
