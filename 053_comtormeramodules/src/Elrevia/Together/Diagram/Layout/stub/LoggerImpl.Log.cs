using System;

namespace Elrevia.Together.Diagram.Layout.stub
{
public partial class LoggerImpl
{
	/// <summary>
	/// Appends one line to the shared layout log, nlayout.log in the temp folder, opened on the
	/// first write and shared by every logger.
	/// </summary>
	private static void writeLog(System.String line)
	{
		lock (typeof(LoggerImpl))
		{
			if (fos == null)
			{
				fos = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "nlayout.log"), true);
			}
			fos.WriteLine(line);
			fos.Flush();
		}
	}
}
}
