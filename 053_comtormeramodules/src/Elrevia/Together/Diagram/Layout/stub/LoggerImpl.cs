using System;
using java.lang;
using java.awt;
using java.lang.reflect;
using java.io;
using com.tormera.modules.impl.nlayout;

namespace Elrevia.Together.Diagram.Layout.stub
{
public partial class LoggerImpl : Logger
{
	private System.String logName;
	private int  logLevel;

	private static System.IO.StreamWriter fos;

	private LoggerImpl(System.String name)
	{
		// The name is written to the shared log before the fields are set, so this entry carries
		// no logger prefix.
		writeLog("Inited for \"" + name + "\"");
		this.logName = name;
		this.logLevel = 0;
	}

	public static void  logStatic(int level, System.String toBeLogged)
	{
		writeLog("[]: " + toBeLogged);
	}


	//comes from Logger interface
	public virtual void log(int level, System.String toBeLogged)
	{
		// Messages below the logger's level are dropped; the level starts at 0, so with the
		// default every non-negative level is written.
		if (level < logLevel)
			return ;
		
		writeLog("[" + logName + "]: " + toBeLogged);
	}
	
	//comes from Logger interface
	public virtual void log(int level, System.String toBeLogged, System.Object @object)
	{
		try {
			//              format is obtained from toBeLogged and applied
			//              to the one parameter
			this.log(level, System.String.Format(toBeLogged, @object));
		}
		catch (System.FormatException) {
		}
	}
	
	//comes from Logger
	public virtual void log(int level, System.String toBeLogged, System.Object[] objects)
	{
		try {
			//              other version of log() with a object[] as argument
			this.log(level, System.String.Format(toBeLogged, objects));
		}
		catch (System.FormatException) {
		}
	}
	
	// comes from Logger
	public virtual void setLevel(int level)
	{
		logLevel = level;
	}
	
	// comes from Logger
	public virtual int getLevel()
	{
		return logLevel;
	}
	
	/// <summary>
	/// Registered with LServiceManagerWW, so the engine gets its loggers only through this creator.
	/// </summary>
	public class Creator : Logger.Creator
	{
		public virtual Logger createLogger(System.String name)
		{
			return new LoggerImpl(name);
		}
	}
}
}
