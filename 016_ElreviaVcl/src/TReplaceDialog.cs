/*
 * A Find dialog variant that shows the Replace common dialog. It overrides only LaunchDialog, so
 * Execute, the hook, position handling and cleanup all come from TFindDialog unchanged.
 * ReplaceText, OnReplace and their accessors are made public here, each forwarding to the internal
 * member of the base.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Class TReplaceDialog
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Dialogs")]
    public partial class TReplaceDialog : TFindDialog
    {
        static TReplaceDialog()
        {
            // Makes sure the Dialogs unit's static data is initialized before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
        }

        /// <summary>
        /// Class method LaunchDialog
        /// </summary>
        protected internal override LongBool LaunchDialog(IntPtr DialogData)
        {
            LongBool Result;

            if (FResources != null)
            {
                // CommDlg.ReplaceText creates the modeless Replace window from the same structure
                // Execute filled, including the replace buffer, and returns its handle or 0.
                FResources.FFindHandle = CommDlg.ReplaceText(DialogData);
                Result = (LongBool)(FResources.FFindHandle != 0 ? -1 : 0);
            }
            else
            {
                Result = (LongBool)0;
            }
            return Result;
        }

        /// <summary>
        /// Property ReplaceText
        /// </summary>
        [Browsable(true)]
        public string ReplaceText
        {
            get
            {
                string Result;

                Result = base.ReplaceText;
                return Result;
            }
            set
            {
                // Forwards to the internal base property, so the text still only reaches the
                // dialog when Execute copies it into the buffer.
                base.ReplaceText = value;
            }
        }

        /// <summary>
        /// Event Replace
        /// </summary>
        public new event TNotifyEvent OnReplace
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Forwards to the base event, which keeps one handler, so adding a second handler
                // replaces the first.
                base.OnReplace += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // The base clears the handler only if this delegate is the stored one.
                base.OnReplace -= value;
            }
        }

        /// <summary>
        /// Constructor TReplaceDialog
        /// </summary>
        public TReplaceDialog(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Property GetOnReplace
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnReplace()
        {
            TNotifyEvent Result;

            Result = base.get_OnReplace();
            return Result;
        }

        /// <summary>
        /// Property SetOnReplace
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnReplace(TNotifyEvent Value)
        {
            base.set_OnReplace(Value);
        }
    }
}
