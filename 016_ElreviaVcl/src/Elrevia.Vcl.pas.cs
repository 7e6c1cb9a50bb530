/*
 * Runs a TOpenDialog through a file dialog object made by CreateFileDialog and copies the user's
 * choice back. Execute sends the default extension, folder, file name, filter index and title to
 * the file dialog. It hooks the wrapper's handlers only for the events the TOpenDialog has set,
 * then turns the filter string into file types and maps the option flags before showing the
 * dialog. Each handler first copies the file dialog's current file name, files or type index into
 * the TOpenDialog, then calls its event, so the event sees live values. Dispose frees the file
 * dialog, guarded by Disposed_.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Reflection;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi.Units;
    
    internal abstract partial class OpenDialogWrapper : IDisposable
    {
        /// <summary>
        /// Set by Dispose so that the file dialog is freed only once.
        /// </summary>
        protected internal bool Disposed_;
        
        internal void AssignFileTypes()
        {
            Int32 I, P;
            String FileTypes;
            TFileTypeItem FileTypeItem;
            Int32 P2;
            FileTypes = FOpenDialog.Filter;
            I = 1;
            P = (Int32) System.Pos("|", FileTypes);
            if (P != 0)
            {
                do
                {
                    FileTypeItem = FFileDialog.FileTypes.Add();
                    FileTypeItem.DisplayName = System.Copy(FileTypes, I, P - I);
                    // The FarEast branch searches only the text after P and adds P back to make
                    // the hit absolute. A zero hit stays zero, which means no more bars.
                    if (!SysUtils.SysLocale.FarEast) {
                        I = (Int32) StrUtils.PosEx("|", FileTypes, P + 1);
                    }
                    else {
                        P2 = (Int32) System.Pos("|", System.Copy(FileTypes, P + 1, Int32.MaxValue));
                        I = P2;
                        if (I != 0) {
                            I = I + (P + 1) - 1;
                        }
                    }
                    // The last mask has no closing bar, so its end is taken as one past the
                    // string.
                    if (I == 0) {
                        I = (Int32) (FileTypes == null ? 0 : FileTypes.Length) + 1;
                    }
                    FileTypeItem.FileMask = System.Copy(FileTypes, P + 1, I - P - 1);
                    // Steps over the bar to the first character of the next display name.
                    I++;
                    if (!SysUtils.SysLocale.FarEast) {
                        P = (Int32) StrUtils.PosEx("|", FileTypes, I);
                    }
                    else {
                        P2 = (Int32) System.Pos("|", System.Copy(FileTypes, I, Int32.MaxValue));
                        P = P2;
                        if (P != 0) {
                            P = P + I - 1;
                        }
                    }
                } while (P != 0);
            }
        }
        
        /// <summary>
        /// Tests each TOpenOption from ofReadOnly to ofForceShowHidden as a bit in Options. For
        /// each set bit it ORs in the file dialog option at the same index of CDialogOptionsMap.
        /// </summary>
        internal void AssignOptions()
        {
            TOpenOption i;
            i = TOpenOption.ofReadOnly;
            do
            {
                // Ordinals of 32 or more count as not set, because they don't fit in the 32-bit
                // test.
                if (((byte) i < 32 ? (Int32) (UInt32) FOpenDialog.Options & 1 << (byte) i : 0) != 0) {
                    FFileDialog.Options = FFileDialog.Options | Dialogs.CDialogOptionsMap[(Int32) (byte) i];
                }
                i = (TOpenOption) (byte) ( (Int32) (byte) i + 1 );
            } while (i <= TOpenOption.ofForceShowHidden);
            // The extended no-places-bar flag becomes hiding the pinned places.
            if ((FOpenDialog.OptionsEx & (TOpenOptionsEx.ofExNoPlacesBar)) != 0) {
                FFileDialog.Options = FFileDialog.Options | TFileDialogOptions.fdoHidePinnedPlaces;
            }
        }
        
        /// <summary>
        /// Hooked only when ofShareAware is set; it accepts the file despite the share violation.
        /// </summary>
        internal void HandleShareViolation(Object Sender, ref TFileDialogShareViolationResponse Response)
        {
            Response = TFileDialogShareViolationResponse.fsrAccept;
        }
        
        /// <summary>
        /// Copies the current selection before calling OnCanClose, so that handler sees the chosen
        /// files. It may set CanClose to false to keep the dialog open.
        /// </summary>
        internal void OnFileOkEvent(Object Sender, ref Boolean CanClose)
        {
            TOpenDialog Dialog;
            Dialog = FOpenDialog;
            Dialog.FileName = FFileDialog.FileName;
            Dialog.Files.Assign(FFileDialog.Files);
            FOpenDialog.OnCanClose(FOpenDialog, ref CanClose);
        }
        
        internal void OnFolderChangeEvent(Object Sender)
        {
            TOpenDialog Dialog;
            Dialog = FOpenDialog;
            Dialog.FileName = FFileDialog.FileName;
            Dialog.OnFolderChange(FOpenDialog);
        }
        
        internal void OnSelectionChangeEvent(Object Sender)
        {
            TOpenDialog Dialog;
            Dialog = FOpenDialog;
            Dialog.FileName = FFileDialog.FileName;
            Dialog.Files.Assign(FFileDialog.Files);
            Dialog.OnSelectionChange(FOpenDialog);
        }
        
        /// <summary>
        /// FileTypeIndex is unsigned, so it is cast back for FilterIndex.
        /// </summary>
        internal void OnTypeChangeEvent(Object Sender)
        {
            TOpenDialog Dialog;
            Dialog = FOpenDialog;
            Dialog.FilterIndex = (Int32) FFileDialog.FileTypeIndex;
            Dialog.OnTypeChange(FOpenDialog);
        }
        
        /// <summary>
        /// The file dialog is created here and stays in use for the wrapper's life, until Dispose
        /// frees it.
        /// </summary>
        public OpenDialogWrapper(TOpenDialog OpenDialog)
        {
            FOpenDialog = OpenDialog;
            FFileDialog = this.CreateFileDialog();
        }
        
        public virtual void Dispose()
        {
            if (!Disposed_) {
                FFileDialog.Free();
                Disposed_ = true;
            }
        }
        
        public bool Execute(nint ParentWnd)
        {
            bool Result;
            TOpenDialog Dialog;
            Dialog = FOpenDialog;
            FFileDialog.DefaultExtension = Dialog.DefaultExt;
            FFileDialog.DefaultFolder = Dialog.InitialDir;
            FFileDialog.FileName = Dialog.FileName;
            FFileDialog.FileTypeIndex = (UInt32) Dialog.FilterIndex;
            FFileDialog.Title = Dialog.Title;
            // Each handler calls the matching TOpenDialog event directly, so it is attached only
            // when that event is set.
            if (Dialog.OnCanClose != null) {
                FFileDialog.OnFileOkClick = this.OnFileOkEvent;
            }
            if (Dialog.OnFolderChange != null) {
                FFileDialog.OnFolderChange = this.OnFolderChangeEvent;
            }
            if (Dialog.OnSelectionChange != null) {
                FFileDialog.OnSelectionChange = this.OnSelectionChangeEvent;
            }
            if (Dialog.OnTypeChange != null) {
                FFileDialog.OnTypeChange = this.OnTypeChangeEvent;
            }
            if ((Dialog.Options & (TOpenOptions.ofShareAware)) != 0) {
                FFileDialog.OnShareViolation = this.HandleShareViolation;
            }
            this.AssignFileTypes();
            this.AssignOptions();
            Result = FFileDialog.Execute(ParentWnd);
            // Results are copied back only when the dialog returns true; on cancel the TOpenDialog
            // keeps its earlier FileName, Files and FilterIndex apart from changes made by the
            // handlers.
            if (Result) {
                FOpenDialog.FileName = FFileDialog.FileName;
                FOpenDialog.Files.Assign(FFileDialog.Files);
                FOpenDialog.FilterIndex = (Int32) FFileDialog.FileTypeIndex;
            }
            return Result;
        }
        
        /// <summary>
        /// Free and the members below all pass the call on to TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassFactoryBase ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(OpenDialogClassRef Self) => TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(OpenDialogClassRef Self, string Name) => TObjectHelper.ClassNameIs(Self, Name);

        public static ClassFactoryBase ClassParent(OpenDialogClassRef Self) => TObjectHelper.ClassParent(Self);

        public static Type ClassInfo(OpenDialogClassRef Self) => TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(OpenDialogClassRef Self, ClassFactoryBase AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        public static MemberInfo MethodAddress(OpenDialogClassRef Self, string AName) => TObjectHelper.MethodAddress(Self, AName);
        
        public static string MethodName(OpenDialogClassRef Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress(string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
