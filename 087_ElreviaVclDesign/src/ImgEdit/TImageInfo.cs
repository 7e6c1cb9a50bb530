/*
 * Holds one image waiting in the image list editor: its source bitmap and mask, the colours used
 * when fitting it, and how it is fitted into a list cell (crop, stretch or centre). Each instance
 * adds itself to a shared TList and to the editor form when it is built, and removes itself on
 * Dispose. Change picks a fitting operation from the sizes once, unless one was set explicitly. It
 * then asks the editor to apply that operation at this entry's current list position.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Design.ImgEdit {
    public class TImageInfo : IDisposable {
        /// <summary>
        /// While true, Change picks the operation from the image sizes instead of using FOperation.
        /// The constructor sets it; the first Change clears it, and so does any assignment through
        /// Operation or CenterImage.
        /// </summary>
        internal bool FAutoOperation;
        internal TImageOperation FOperation;
        /// <summary>
        /// Shared list of entries; this object's position in it is the Index passed to every editor
        /// call.
        /// </summary>
        internal TList FOwner;
        internal TImageListEditor FOwnerForm;
        internal bool FCanChangeTransparent;
        internal bool FCanChangeFill;
        /// <summary>
        /// The bitmap and mask are created by the constructor and freed by Dispose, so callers only
        /// borrow them through the Bitmap and Mask properties.
        /// </summary>
        internal TBitmap FBitmap;
        internal TBitmap FMask;
        internal bool FNew;
        internal TColor FTransparentColor;
        internal TColor FFillColor;
        internal bool FModified;
        internal bool FSelected;
        protected internal bool Disposed_;
        internal void Center() {
            OwnerForm.Center(Index);
        }
        internal void Crop() {
            OwnerForm.Crop(Index);
        }
        /// <summary>
        /// Looked up on each call rather than stored, so it follows inserts and removals made to
        /// the owner list by other entries.
        /// </summary>
        internal int GetIndex() {
            return Owner.IndexOf(this);
        }
        internal void SetOperation(TImageOperation Value) {
            // Cleared even when Value equals the current operation, so any explicit assignment
            // stops automatic selection; Change runs only when the value actually differs.
            FAutoOperation = false;
            if (Value != Operation) {
                FOperation = Value;
                Change();
            }
        }
        internal void SetFillColor(TColor Value) {
            // These setters leave FAutoOperation alone, so if automatic selection is still
            // pending, the Change they trigger overwrites FFillColor with FTransparentColor again.
            if (Value != FillColor) {
                FFillColor = Value;
                Change();
            }
        }
        internal void SetTransparentColor(TColor Value) {
            if (Value != TransparentColor) {
                FTransparentColor = Value;
                Change();
            }
        }
        internal void Stretch() {
            OwnerForm.Stretch(Index);
        }
        /// <summary>
        /// OwnerIndex -1, the default, appends to the owner list; any other non-negative value
        /// inserts at that position.
        /// </summary>
        public TImageInfo(TList AOwner, TImageListEditor AOwnerForm, [Optional, DefaultParameterValue(-1)] int OwnerIndex) {
            FOwner = AOwner;
            FOwnerForm = AOwnerForm;
            if (OwnerIndex > -1) {
                // Clamps a position past the end. For example, with Count 3 and OwnerIndex 7, the
                // entry is inserted at 3, and the editor also receives 3.
                if (OwnerIndex >= Owner.Count) OwnerIndex = Owner.Count;
                Owner.Insert(OwnerIndex, this);
            } else Owner.Add(this);
            FBitmap = new TBitmap();
            FMask = new TBitmap();
            FNew = true;
            FAutoOperation = true;
            // Gets the same index used for the list: -1 when appended through Add, otherwise the
            // clamped position.
            OwnerForm.AddBitmap(OwnerIndex);
            FTransparentColor = (TColor)(int)536870911;
            FFillColor = (TColor)(int)(-16777201);
        }
        public virtual void Dispose() {
            // The Disposed_ guard makes a second call do nothing, so the list removal and the Free
            // calls run once.
            if (!Disposed_) {
                Owner.Remove(this);
                FOwner = null;
                FMask.Free();
                FBitmap.Free();
                Disposed_ = true;
            }
        }
        public void Change() {
            // The editor's FChanging flag stops re-entry: if Crop, Stretch or Center leads back into
            // Change, the nested call returns at once. The finally block clears it even when an
            // operation throws.
            if (!FOwnerForm.FChanging) {
                FOwnerForm.FChanging = true;
                try {
                    // The choice is made once, from this bitmap's size compared with the editor's
                    // ImageBitmap. Every branch sets the fill colour to the transparent colour.
                    if (FAutoOperation) {
                        TImageListEditor Editor = FOwnerForm;
                        // With a 16x16 list: an 8x8 source is smaller on both sides and is
                        // centred; 32x8 is wider and is stretched; 16x8 matches one side and is
                        // cropped.
                        if (Bitmap.Width < Editor.ImageBitmap.Width && Bitmap.Height < Editor.ImageBitmap.Height) {
                            FOperation = TImageOperation.ioCenter;
                            FFillColor = FTransparentColor;
                        } else if (Bitmap.Width > Editor.ImageBitmap.Width || Bitmap.Height > Editor.ImageBitmap.Height) {
                            FOperation = TImageOperation.ioStretch;
                            FFillColor = FTransparentColor;
                        } else {
                            FOperation = TImageOperation.ioCrop;
                            FFillColor = FTransparentColor;
                        }
                        // Cleared here so later calls reuse the chosen operation and keep the
                        // colours set afterwards.
                        FAutoOperation = false;
                    }
                    // Each case forwards this entry's current Index to the editor; an operation
                    // value not listed here does nothing.
                    switch (Operation) {
                    case TImageOperation.ioCrop:
                        Crop();
                        break;
                    case TImageOperation.ioStretch:
                        Stretch();
                        break;
                    case TImageOperation.ioCenter:
                        Center();
                        break;
                    }
                } finally {
                    FOwnerForm.FChanging = false;
                }
            }
        }
        public void SelectImage() {
            OwnerForm.SelectImage(Index);
        }
        [Browsable(false)]
        public TBitmap Bitmap {
            get { return FBitmap; }
        }
        [Browsable(false)]
        public TBitmap Mask {
            get { return FMask; }
        }
        /// <summary>Set for an image added in the editor, clear for one read from the component's list.</summary>
        [Browsable(false)]
        public bool Modified {
            get { return FModified; }
            set { FModified = value; }
        }
        /// <summary>Centres the source in its cell (an image smaller than the list's), else crops it.</summary>
        [Browsable(false)]
        public bool CenterImage {
            get { return FOperation == TImageOperation.ioCenter; }
            // Only Center or Crop can be chosen here, and the getter reads false for Stretch as
            // well as Crop.
            set { FAutoOperation = false; Operation = value ? TImageOperation.ioCenter : TImageOperation.ioCrop; }
        }
        [Browsable(false)]
        public bool New {
            get { return FNew; }
        }
        [Browsable(false)]
        public bool CanChangeFill {
            get { return FCanChangeFill; }
        }
        [Browsable(false)]
        public bool CanChangeTransparent {
            get { return FCanChangeTransparent; }
        }
        [Browsable(false)]
        public TColor FillColor {
            get { return FFillColor; }
            set { SetFillColor(value); }
        }
        [Browsable(false)]
        public int Index {
            get { return GetIndex(); }
        }
        [Browsable(false)]
        public TImageOperation Operation {
            get { return FOperation; }
            set { SetOperation(value); }
        }
        [Browsable(false)]
        public TList Owner {
            get { return FOwner; }
        }
        [Browsable(false)]
        public TImageListEditor OwnerForm {
            get { return FOwnerForm; }
        }
        [Browsable(false)]
        public TColor TransparentColor {
            get { return FTransparentColor; }
            set { SetTransparentColor(value); }
        }
        /// <summary>
        /// Free and the class-information members below forward to TObjectHelper, passing this
        /// object or the given Type as a ClassReference.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(Type Self) {
            return TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }
        public static bool ClassNameIs(Type Self, [In] string Name) {
            return TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }
        [return: TAliasType(typeof(TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(Type Self) {
            return TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }
        public static System.Type ClassInfo(Type Self) {
            return TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }
        public static bool InheritsFrom(Type Self, Elrevia.Delphi.ClassReference AClass) {
            return TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }
        public static MemberInfo MethodAddress(Type Self, [In] string AName) {
            return TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }
        public static string MethodName(Type Self, MemberInfo ACode) {
            return TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
