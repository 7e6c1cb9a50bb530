using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder

{
    /// <summary>
    /// Routes diagnostics to the host's output window when an interop object exists, otherwise to
    /// the debug listeners.
    /// </summary>
    public class DebugTraces
    {

        private static TextWriterTraceListener listener;

        /*public member*/
        public DebugTraces()
        {

        } //method DebugTraces

        /// <summary>
        /// Guarded so repeated calls attach only one console listener to Debug.Listeners.
        /// </summary>
        public static void initDebugTraces()
        {
            if (listener==null)
            {
                listener = new TextWriterTraceListener(Console.Out);
                Debug.Listeners.Add(listener);
            }
            
        }

        /// <summary>
        /// With interop only the message is shown, not the stack trace.
        /// </summary>
        public static void printStackTrace(java.lang.Exception ex)
        {
            if( BuildOptionExplorer.getInterop() != null)
                BuildOptionExplorer.getInterop().outputMessage(ex.getMessage());
            else
                ex.printStackTrace();
        } //method printStackTrace

        public static void println( System.String str )
        {
            if(BuildOptionExplorer.getInterop() != null)
                BuildOptionExplorer.getInterop().outputMessage(str);
            else
                Debug.WriteLine(str);                    
        }

        public static void printStackTrace(System.Exception ex)
        {
            println(String.Format("{0}\n{1}", ex.Message, ex.StackTrace));
        }

        //  assert(condition)
        //  Halts execution and displays a dialog box identifying this location in the
        //  source code if condition is false.
        public static void assert(bool condition) {
            assert(condition, null, null);
        }

        //  assert(condition, message)
        //  Halts execution and displays a dialog box identifying this location in the
        //  source code if condition is false.  In addition message is displayed.
        public static void assert(bool condition, System.String message) {
            assert(condition, message, null);
        }

        //  assert(condition, message, detail)
        //  Halts execution and displays a dialog box identifying this location in the
        //  source code if condition is false.  In addition message and detail are displayed.
        public static void assert(bool condition, System.String message, System.String detail) {
            // Set a final length limit since the output box can't handle very large messages.
            const int maxLine = 25;

            if (!condition) {
                // Passing true captures file names and line numbers, which are present only when
                // symbols are available.
                StackTrace stack = new StackTrace(true);

                String buffer = "";
                // Detail is shown only when message is non-null.
                if (message != null) {
                    buffer = message + "\n";
                    if (detail != null) {
                        buffer = buffer + detail + "\n";
                    }
                    buffer = buffer + "\n";
                }

                // Frame 0 is this method itself, so the list starts with the assert overloads.
                for (int i = 0; i < maxLine && i < stack.FrameCount; i++) {
                    StackFrame frame = stack.GetFrame(i);
                                        
                    buffer = buffer + String.Format("{0} ({1}:{2})\n", frame.GetMethod(), frame.GetFileName(),  frame.GetFileLineNumber());
                }
                buffer = buffer + "\nContinue execution?";

                DialogResult result = MessageBox.Show((IWin32Window) null, buffer, "Assertion Failure", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                if (result.Equals(DialogResult.No))
                    java.lang.System.exit(1);
            }
        }

    } //class DebugTraces
} //package com.elrevia.cbuilder

#pragma warning restore 108
