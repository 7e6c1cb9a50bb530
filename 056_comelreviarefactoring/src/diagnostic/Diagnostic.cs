using System;

using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.diagnostic {
	/// <summary> Class holding basic diagnostic methods used to handle debugging output,
	/// e.g. for tracing messages.
	/// This class should be accessed over static methods and can store
	/// a an instance of a tracer implementing the tracer interface.
	/// 
	/// </summary>
	/// <since>       ART 0.8
	/// </since>
	public class Diagnostic
	{
		/// <summary> Global switch DEBUG. This can used to skip any debugging code, especially
		/// traces which are time consuming.
		/// 
		/// </summary>
		/// <since>       ART 0.9
		/// </since>
		public const System.Boolean DEBUG = false;
		/// <summary>
		/// Stored but never used by trace, which is empty, so any tracer set has no effect.
		/// </summary>
		private static Tracer tracer;
		private static System.Int64 threadID;
		/// <summary>
		/// Single shared indent for all callers; the class does no locking, so concurrent indent
		/// and unindent can interleave.
		/// </summary>
		private static Indent diagnosticIndent;
		
		/// <summary> This class is not to be instantiated!</summary>
		public Diagnostic()
		{
		}
		
		/// <summary> Set current tracer.
		/// 
		/// </summary>
		/// <param name="tracer">a tracer used to output debugging information (traces)
		/// </param>
		/// <since>       ART 0.8
		/// </since>
		public static void  setTracer(Tracer tracer)
		{
			Diagnostic.tracer = tracer;
		}
		
		/// <summary> Output trace text. Tracing is switched off, so nothing is written.
		/// 
		/// </summary>
		/// <param name="str">a string to be stored in a trace file.
		/// </param>
		/// <since>       ART 0.8
		/// </since>
		public static void trace(System.String str)
		{
		}
		
		/// <summary> Increment trace indent.
		/// 
		/// </summary>
		/// <since>       ART 0.8
		/// </since>
		public static void  indent()
		{
			// Has no visible effect while trace writes nothing; it only changes the stored indent
			// string.
			diagnosticIndent.increment();
		}

		/// <summary> Decrement trace indent.
		/// 
		/// </summary>
		/// <since>       ART 0.8
		/// </since>
		public static void  unindent()
		{
			diagnosticIndent.decrement();
		}
		
		/// <summary> Output a stack trace to the trace file as the trace file name.
		/// 
		/// </summary>
		/// <param name="message">a message to be added as a "header" to the stack output.
		/// </param>
		/// <returns> total stack trace.
		/// </returns>
		/// <since>       ART 0.8
		/// </since>
		public static System.String traceStack(System.String message)
		{
			// A fresh Throwable gives the stack of the caller, with the message as header line.
			return traceStack(new java.lang.Throwable(message), 0);
		}
		
		/// <summary> Output a stack trace to the trace file as the trace file name.
		/// 
		/// </summary>
		/// <param name="message">a message to be added as a "header" to the stack output.
		/// </param>
		/// <param name="depth"> how deep do we want to track.
		/// </param>
		/// <returns> stack trace.
		/// </returns>
		/// <since>       ART 0.8
		/// </since>
		public static System.String traceStack(System.String message, int depth)
		{
			return traceStack(new java.lang.Throwable(message), depth);
		}
		
		/// <summary> Output a stack trace to the trace file as the trace file name.
		/// 
		/// </summary>
		/// <param name="thr">a Throwable object
		/// </param>
		/// <returns> stack trace.
		/// </returns>
		/// <since>       ART 0.8
		/// </since>
		public static System.String traceStack(java.lang.Throwable thr)
		{
			// The cast picks the (Throwable, String, int) overload instead of the (String, int)
			// one.
			return traceStack(thr, (System.String) null, 0);
		}
		
		/// <summary> Output a stack trace to the trace file as the trace file name.
		/// 
		/// </summary>
		/// <param name="thr">a Throwable object.
		/// </param>
		/// <param name="depth">how deep do we want to track
		/// </param>
		/// <returns> stack trace.
		/// </returns>
		/// <since>       ART 0.8
		/// </since>
		public static System.String traceStack(java.lang.Throwable thr, int depth)
		{
			return traceStack(thr, (System.String) null, depth);
		}
		
		/// <summary> Output a stack trace to the trace file as the trace file name.
		/// 
		/// </summary>
		/// <param name="thr">a Throwable object
		/// </param>
		/// <param name="message">a message to be added as a "header" to the stack output.
		/// </param>
		/// <returns> stack trace.
		/// </returns>
		/// <since>       ART 0.8
		/// </since>
		public static System.String traceStack(java.lang.Throwable thr, System.String message)
		{
			return traceStack(thr, message, 0);
		}
		
		/// <summary> Output a stack trace to the trace file as the trace file name.
		/// 
		/// </summary>
		/// <param name="thr">a Throwable object.
		/// </param>
		/// <param name="message">a message to be added as a "header" to the stack output.
		/// </param>
		/// <param name="depth"> how deep do we want to track.
		/// </param>
		/// <returns> stack trace.
		/// </returns>
		/// <since>       ART 0.8
		/// </since>
		public static System.String traceStack(java.lang.Throwable thr, System.String message, int depth)
		{
			// The message is traced separately, before the stack text.
			if (message != null)
			{
				trace(message);
			}
			java.io.StringWriter sw = new java.io.StringWriter();
			java.io.PrintWriter pw = new java.io.PrintWriter(sw);
			thr.printStackTrace(pw);
			System.String res = sw.getBuffer().ToString();
			// depth counts lines after the first: depth 2 keeps header plus 2 frames, cutting at
			// the third newline inclusive.
			if (depth != 0)
			{
				int idx = 0;
				// cnt <= depth means depth+1 newlines are consumed; for example "a\nb\nc\nd" with
				// depth 1 gives "a\nb\n".
				for (int cnt = 0; cnt <= depth; cnt++)
				{
					int curridx = com.ms.vjsharp.lang.StringImpl.indexOf(res, '\n', idx);
					// If the trace has fewer lines than requested, the whole text is returned.
					if (curridx == -1)
					{
						trace(res);
						return res;
					}
					else
					{
						idx = curridx + 1;
					}
				}
				// idx is just past the last kept newline, so the result ends with a newline.
				res = com.ms.vjsharp.lang.StringImpl.substring(res, 0, idx);
				trace(res);
				
				return res;
			}
			else
			{
				// depth == 0
				trace(res);
				
				return res;
			}
		}
		
		/// <summary> </summary>
		/// <returns> full stack trace of <code>thr</code> <code>Throwable</code>.
		/// </returns>
		/// <since>       ART 0.9
		/// </since>
		public static System.String getStackTrace(java.lang.Throwable thr)
		{
			java.io.StringWriter sw = new java.io.StringWriter();
			java.io.PrintWriter pw = new java.io.PrintWriter(sw);
			thr.printStackTrace(pw);
			return sw.getBuffer().ToString();
		}
		
		/// <summary> Trace Thread CPU sumarized info. Does nothing.
		/// 
		/// </summary>
		/// <since>       ART 0.9
		/// </since>
		public static void  traceThreadInfo()
		{
		}
		
		/// <summary> Returns the CPU time of the current thread; always 0.</summary>
		public static long getCurrentThreadCpuTime()
		{
			return 0L;
		}
		
		/// <summary> Returns true if flag file (flagFileName) exists in user home directory. May be useful
		/// for debug purpoise in refactoring ide.
		/// 
		/// </summary>
		public static bool getFlag(System.String flagFileName)
		{
			// Throws if no platform gate was installed, because getGate returns null.
			java.io.File fl = new java.io.File(com.elrevia.refactoring.gate.PlatformGateAccess.getGate().getUserHome(), flagFileName);
			return fl.exists();
		}
		
		/// <summary> Trace all object inside collection sumarized info. Does nothing.
		/// 
		/// </summary>
		public static void  dumpCollection(java.util.Collection coll, System.String title)
		{
		}
		
		/// <summary> Helper class managing indent in trace output.
		/// This class is BEST instantiated as static so trace indent is
		/// applied to all methods in debug traces.
		/// <br>
		/// To use:<br>
		/// *Indent ident = new Indent();
		/// *ident.increment()
		/// *trace(ident+"&lt;debug info&gt;"); - ready
		/// two spaces is shifting for 1 ident
		/// </summary>
		[JavaFlags(41)]
		public class Indent
		{
			
			public Indent()
			{
				level = 0;
				indent = 2;
				str = new java.lang.StringBuffer();
			}
			
			public Indent(int indent) : this()
			{
				this.indent = indent;
			}
			public virtual void increment()
			{
				level++;
				doIndent();
			}
			
			public virtual void decrement()
			{
				// Never goes below zero; extra unindent calls are ignored.
				if (level > 0)
				{
					level--;
					doIndent();
				}
			}
			
			private void  doIndent()
			{
				// setLength pads with NUL characters, so the loop overwrites every position with a
				// space; level 3 with indent 2 gives six spaces.
				str.setLength(level * indent);
				int len = str.length();
				for (int i = 0; i < len; i++)
				{
					str.setCharAt(i, ' ');
				}
			}
			
			public override System.String ToString()
			{
				return str.ToString();
			}
			private int level;
			private int indent; // default indent is 2
			private java.lang.StringBuffer str;
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
		
		/// <summary> Interface for tracer object used in diagnostic framework.
		/// 
		/// </summary>
		/// <since>       ART 0.8
		/// </since>
		[JavaInterface]
		[JavaFlags(1545)]
		public interface Tracer
		{
			void  trace(System.String text);
		}
		
		/// <summary> StdTracer writes tracing messages to the standard output.
		/// 
		/// </summary>
		/// <since>       ART 0.8
		/// </since>
		[JavaInterfaces("1;com/elrevia/refactoring/diagnostic/Diagnostic+Tracer;")]
		[JavaFlags(42)]
		private class StdTracer : Tracer
		{
			[JavaFlags(2)]
			public StdTracer()
			{
			}
			
			public virtual void  trace(System.String text)
			{
				java.lang.System.@out.println(text);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		static Diagnostic()
		{
			// Set here so that a tracer exists before any setTracer call.
			tracer = new StdTracer();
			diagnosticIndent = new Indent();
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
