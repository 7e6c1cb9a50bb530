/*
 * Adapts the host-facing ICallBackObject interface to MSBuild logging: each call is forwarded to
 * the TaskLoggingHelper given at construction, and the two handle properties only store whatever
 * the caller last assigned.
 */
using System;

using Microsoft.Build.Utilities;
using FM = Microsoft.Build.Framework;
using System.Runtime.CompilerServices;

namespace Elrevia.Build.Tasks.Common
{
    public class CallBackObject : ICallBackObject
    {
        private TaskLoggingHelper taskLoggingHelper;
        /// <summary>
        /// Both handles start as a zero IntPtr and are only ever changed through the interface
        /// setters; nothing in this class reads them.
        /// </summary>
        private IntPtr lastParentMessage = new IntPtr(0);
        private IntPtr lastMessage = new IntPtr(0);

        public CallBackObject(TaskLoggingHelper lHelper)
        {

            this.taskLoggingHelper = lHelper;
        }


        IntPtr ICallBackObject.LastParentMessage
        {
            get
            {
                return lastParentMessage;
            }
            set
            {
                this.lastParentMessage = value;
            }
        }

        //
        // Summary:
        //     Returns the window handle of the last message that the client processed 
        //
        // Returns:
        //     The window handle of the last message that the client processed 
        IntPtr ICallBackObject.LastMessage
        {
            get
            {
                return lastMessage;
            }
            set
            {
                this.lastMessage = value;
            }
        }

        /// <summary>
        /// The members are explicit interface implementations, so a caller can reach them only
        /// through an ICallBackObject reference.
        /// </summary>
        void ICallBackObject.LogError(String subcategory, String errorCode, String helpKeyword, String file, int lineNumber, int columnNumber, String message)
        {
            // The host supplies no end line or column, so both are passed as 0, and no message
            // arguments are passed.
            taskLoggingHelper.LogError(subcategory, errorCode, helpKeyword, file, lineNumber, columnNumber, 0, 0, message, null);
        }

        void ICallBackObject.LogWarning(String subcategory, String warningCode, String helpKeyword, String file, int lineNumber, int columnNumber, String message)
        {
            taskLoggingHelper.LogWarning(subcategory, warningCode, helpKeyword, file, lineNumber, columnNumber, 0, 0, message, null);
        }

        void ICallBackObject.LogHint(String subcategory, String hintCode, String helpKeyword, String file, int lineNumber, int columnNumber, String message)
        {
            // MSBuild has no hint level, so a hint is logged as a warning and carries the hint
            // code in the warning-code slot.
            taskLoggingHelper.LogWarning(subcategory, hintCode, helpKeyword, file, lineNumber, columnNumber, 0, 0, message, null);
        }

        void ICallBackObject.LogMessage(int importance, String message)
        {
            // Importance is a plain int: 1, 2 and 3 map to Low, Normal and High. Any other value,
            // such as 0 or 4, falls to default and the message is dropped without logging.
            switch (importance)
            {
                case 1:
                    taskLoggingHelper.LogMessage(FM.MessageImportance.Low, message);
                    break;
                case 2:
                    taskLoggingHelper.LogMessage(FM.MessageImportance.Normal, message);
                    break;
                case 3:
                    taskLoggingHelper.LogMessage(FM.MessageImportance.High, message);
                    break;
                default:
                    break;
            }
        }       

    }
}
