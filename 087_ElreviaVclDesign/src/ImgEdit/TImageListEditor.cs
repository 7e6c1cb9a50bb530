/*
 * Edits a working copy of an image list in a form. Files are loaded as bitmaps or icons, and a
 * bitmap that divides evenly into cells can be split into several images. Each image gets its own
 * fit operation, transparent colour and fill colour. Images can be reordered, deleted or exported
 * as a strip, and Apply writes the result to ComponentList. Entries are addressed by the same
 * index in InfoList (one TImageInfo per image), ImageList (the real cell size) and ImageListView
 * (24x24 thumbnails), and each list view item's caption is that index as text. FUpdating stops
 * SelectImage and RefreshListItems from re-entering themselves, and it also stops the change
 * handlers they trigger from writing back to images. FormCreate builds the lists and scratch
 * bitmap that every other method uses, and FormDestroy frees them.
 */
#pragma warning disable 1591 // Ignore "Missing XML Comment" warning

namespace Elrevia.Vcl.Design.ImgEdit
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.CommCtrl;
    using Elrevia.Vcl.Design.DsnConst;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.ExtDlgs;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.WinUtils;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    public partial class TImageListEditor : TForm
    {
        /// <summary>
        /// Screen cursor slot that FormCreate loads the COLORPICK cursor into and FormDestroy
        /// clears; SelectImage shows it over MainImage when the focused image is new.
        /// </summary>
        private const int crColorPick = -100;

        /// <summary>
        /// Controls of the form; the handlers below read and set them.
        /// </summary>
        public TButton OK;
        public TButton Cancel;
        public TGroupBox ImageGroup;
        public TPanel MainPanel;
        public TImage MainImage;
        public TOpenPictureDialog OpenDialog;
        public TRadioGroup OptionsGroup;
        public TButton Apply;
        public TComboBox TransparentColor;
        public TLabel TransparentLabel;
        public TLabel FillLabel;
        public TComboBox FillColor;
        public TButton Help;
        public TGroupBox GroupBox1;
        public TListView ImageView;
        public TButton Add;
        public TButton Delete;
        public TButton Clear;
        public TEdit Edit1;
        public TLabel Label1;
        public TEdit Edit2;
        public TLabel Label2;
        public TTimer Timer1;
        public TButton ExportBtn;
        public TSavePictureDialog SaveDialog;
        public TButton ReplaceBtn;

        /// <summary>
        /// Held true by AddClick while it fills in a new TImageInfo; OptionsGroupClick and the
        /// colour change handlers do nothing while it is set.
        /// </summary>
        internal bool FChanging;
        /// <summary>
        /// Set by SelectImage and RefreshListItems while they write to controls, so that the change
        /// handlers those writes fire skip their work, and so that neither method re-enters itself.
        /// </summary>
        internal bool FUpdating;
        /// <summary>
        /// Image list that ApplyClick assigns the finished copy into.
        /// </summary>
        internal TImageList FComponentList;
        /// <summary>
        /// One TImageInfo per image, at the same index as the matching entries in FImageList and
        /// FImageListView.
        /// </summary>
        internal TList FInfoList;
        /// <summary>
        /// Working copy at the list's real cell size; FormCreate creates it at 5x5.
        /// </summary>
        internal TImageList FImageList;
        /// <summary>
        /// Thumbnails shown by ImageView as both large and small images, 24x24; its OnChange
        /// refreshes the preview of the focused image.
        /// </summary>
        internal TImageList FImageListView;
        /// <summary>
        /// Scratch bitmap that Center, Crop and Stretch compose a cell in before pushing it into
        /// both lists; SelectImage resizes it to ImageList's cell size.
        /// </summary>
        internal TBitmap FImageBitmap;
        internal TImageList FDragImageList;
        /// <summary>
        /// These five options are copied onto the new list in ApplyClick.
        /// </summary>
        internal bool FMasked;
        internal TColor FBkColor;
        internal TColor FBlendColor;
        internal TDrawingStyle FDrawingStyle;
        internal TImageType FImageType;
        /// <summary>
        /// True between a mouse down and a mouse up on MainImage, so that moving the mouse keeps
        /// sampling the transparent colour.
        /// </summary>
        internal bool FMouseDown;
        /// <summary>
        /// ImageView's height at creation; FormResize compares the form height against it to choose
        /// the icon arrangement.
        /// </summary>
        internal int FDefImageViewHeight;

        public void AddClick(object Sender)
        {
            TBitmap BM;
            int ImageX;
            int ImageY;
            int I;
            bool ImagesAdded;
            TPicture Picture;
            int Index;
            int J;
            TList Bitmaps;
            TBitmap MaskBM;
            TBitmap BillBoard;
            bool PartialMatchHorz;
            bool PartialMatchVert;
            int StripHeight;
            int StripWidth;
            _ICONINFO II;
            TModalResult Result;
            int LBIndex;
            int NewSelection;
            int AddedCount;
            TImageInfo Info;
            TMsgDlgButtons Buttons;
            // Multi-select is switched off when the dialog is old style or new-style controls are
            // not available, so only one file can come back in that case.
            TOpenPictureDialog OPD = OpenDialog;
            if((OPD.Options & TOpenOptions.ofOldStyleDialog) != 0 || !Elrevia.Vcl.Controls.Unit.NewStyleControls)
            {
                OPD.Options = OPD.Options & ~TOpenOptions.ofAllowMultiSelect;
            }
            OPD.Title = Elrevia.Vcl.Design.DsnConst.Unit.SAddImagesTitle;
            if (OPD.Execute())
            {
                // Bitmaps always starts with one bitmap; icons reuse slot 0, and bitmap cells
                // reuse and extend the list from file to file.
                ImagesAdded = false;
                Picture = new TPicture();
                Bitmaps = new TList();
                BM = new TBitmap();
                BillBoard = new TBitmap();
                MaskBM = new TBitmap();
                Bitmaps.Add(BM);
                AddedCount = 0;
                // The hourglass cursor stays up for the whole import, and the finally block
                // restores it even if a file fails to load.
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
                try
                {
                    // Result carries over from file to file, so a Yes To All or No To All answer
                    // given for one file also applies to later files.
                    Result = TModalResult.mrYes;
                    // Replace deletes the current selection first and refocuses the same index, so
                    // the new images are inserted where the old ones were.
                    if(object.Equals(Sender, ReplaceBtn))
                    {
                        if(ImageView.ItemFocused != null)
                        {
                            NewSelection = ImageView.ItemFocused.Index;
                        }
                        else
                        {
                            NewSelection = -1;
                        }
                        DeleteClick(Sender);
                        if(NewSelection > -1 && NewSelection <= ImageView.Items.Count)
                        {
                            ImageView.Selected = ImageView.Items[NewSelection];
                            ImageView.ItemFocused = ImageView.Items[NewSelection];
                            SelectImage(NewSelection);
                        }
                    }
                    // LBIndex is the insert position for new TImageInfo entries; -1 appends them
                    // at the end.
                    if(ImageView.Selected != null)
                    {
                        LBIndex = ImageView.Selected.Index;
                    }
                    else
                    {
                        LBIndex = -1;
                    }
                    // Clearing the selection here lets SelectListItems mark only the newly added
                    // items once the import ends.
                    ImageView.Selected = null;
                    for(Index = 0; Index <= OpenDialog.Files.Count - 1; Index++)
                    {
                        Picture.LoadFromFile(OpenDialog.Files.get_Strings(Index));
                        // The cell size is taken from ImageBitmap's current size; a No answer
                        // below switches it to the size of the whole picture.
                        ImageX = ImageBitmap.Width;
                        ImageY = ImageBitmap.Height;
                        if(Picture.Graphic is TBitmap)
                        {
                            // Only icons use MaskBM, so it is emptied for each bitmap.
                            MaskBM.Assign(null);
                            // A side counts as a strip only if it is longer than one cell and an
                            // exact multiple of it. Example: a 64x16 picture with 16x16 cells
                            // gives PartialMatchHorz true and StripWidth 4, but PartialMatchVert
                            // false and StripHeight 1, so 4 images.
                            if(Picture.Graphic.Width > ImageX && Picture.Graphic.Width % ImageX == 0)
                            {
                                PartialMatchHorz = true;
                            }
                            else
                            {
                                PartialMatchHorz = false;
                            }
                            if(Picture.Graphic.Height > ImageY && Picture.Graphic.Height % ImageY == 0)
                            {
                                PartialMatchVert = true;
                            }
                            else
                            {
                                PartialMatchVert = false;
                            }
                            if(PartialMatchHorz == true)
                            {
                                StripWidth = Picture.Graphic.Width / ImageX;
                            }
                            else
                            {
                                StripWidth = 1;
                            }
                            if(PartialMatchVert == true)
                            {
                                StripHeight = Picture.Graphic.Height / ImageY;
                            }
                            else
                            {
                                StripHeight = 1;
                            }
                            // The user is asked to split the picture only when it divides evenly
                            // along at least one side.
                            if((PartialMatchHorz | PartialMatchVert) == true)
                            {
                                // The To All buttons are offered only when several files were
                                // chosen.
                                if(OpenDialog.Files.Count > 1)
                                {
                                    Buttons = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbNoToAll | TMsgDlgButtons.mbYesToAll;
                                }
                                else
                                {
                                    Buttons = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo;
                                }
                                // By the enum's order, a Result from mrNoToAll to mrYesToAll skips
                                // the question, so a To All answer suppresses the dialog for every
                                // later strip.
                                if(Result < TModalResult.mrNoToAll || Result > TModalResult.mrYesToAll)
                                {
                                    Result = (TModalResult)Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Vcl.Design.DsnConst.Unit.SImageListDivide, new object[] {Elrevia.Vcl.Units.SysUtils.ExtractFileName(OpenDialog.Files.get_Strings(Index)), StripWidth * StripHeight}), TMsgDlgType.mtConfirmation, Buttons, 0);
                                }
                            }
                            else
                            {
                                // A picture that does not divide is added whole: an earlier plain
                                // Yes becomes No here, while Yes To All is kept for later strips.
                                if(Result == TModalResult.mrYes)
                                {
                                    Result = TModalResult.mrNo;
                                }
                            }
                            // On No, the picture becomes a single image at its own full size
                            // instead of the cell size.
                            if(Result == TModalResult.mrNo || Result == TModalResult.mrNoToAll)
                            {
                                StripWidth = 1;
                                StripHeight = 1;
                                ImageX = Picture.Bitmap.Width;
                                ImageY = Picture.Bitmap.Height;
                            }
                            if(StripWidth * StripHeight > Bitmaps.Capacity)
                            {
                                Bitmaps.Capacity = StripWidth * StripHeight;
                            }
                            // Cells are copied row by row into Bitmaps at slot J*StripWidth+I,
                            // reusing bitmaps left by earlier files. Example with 16x16 cells:
                            // I=2, J=0 copies the source rectangle (32,0,48,16) into slot 2.
                            for(J = 0; J <= StripHeight - 1; J++)
                            {
                                for(I = 0; I <= StripWidth - 1; I++)
                                {
                                    if(Bitmaps.Count <= J * StripWidth + I)
                                    {
                                        BM = new TBitmap();
                                        Bitmaps.Add(BM);
                                    }
                                    else
                                    {
                                        BM = (TBitmap)(Bitmaps[J * StripWidth + I]);
                                    }
                                    BM.Height = ImageY;
                                    BM.Width = ImageX;
                                    BM.Canvas.CopyRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, BM.Width, BM.Height), Picture.Bitmap.Canvas, Elrevia.Vcl.Types.Unit.Rect(I * ImageX, J * ImageY, (I + 1) * ImageX, (J + 1) * ImageY));
                                }
                            }
                            // Each cell becomes a TImageInfo inserted at LBIndex, and LBIndex then
                            // moves past it, so the cells keep their order in the list.
                            for(I = 0; I <= StripWidth * StripHeight - 1; I++)
                            {
                                Info = new TImageInfo(InfoList, this, LBIndex);
                                try
                                {
                                    BM = (TBitmap)(Bitmaps[I]);
                                    // The properties are set with FChanging held, and Change is
                                    // called once afterwards in the finally block, even if an
                                    // assignment throws.
                                    FChanging = true;
                                    try
                                    {
                                        Info.Modified = true;
                                        // A bitmap smaller than the list cell in either dimension
                                        // is marked to be centred rather than filled.
                                        Info.CenterImage = !(BM.Height >= ImageList.Height && BM.Width >= ImageList.Width);
                                        // Only the low 24 bits of the bitmap's own transparent
                                        // colour are kept; the top byte is masked off.
                                        Info.TransparentColor = (TColor)((int)(BM.TransparentColor) & 0xffffff);
                                        Info.Bitmap.Assign(BM);
                                        Info.Mask.Assign(null);
                                    }
                                    finally
                                    {
                                        FChanging = false;
                                        Info.Change();
                                    }
                                    AddedCount += 1;
                                    if(LBIndex > -1)
                                    {
                                        LBIndex += 1;
                                    }
                                }
                                catch
                                {
                                    Info.Free();
                                    throw;
                                }
                            }
                        }
                        else if(Picture.Graphic is TIcon)
                        {
                            // GetIconInfo returns separate mask and colour bitmaps. The mask
                            // handle goes to MaskBM, and the colour bitmap is deleted because the
                            // icon itself is drawn below.
                            if(Elrevia.Vcl.Windows.Unit.GetIconInfo(Picture.Icon.Handle, out II))
                            {
                                try
                                {
                                    MaskBM.Handle = II.hbmMask;
                                }
                                finally
                                {
                                    if(II.hbmColor != 0)
                                    {
                                        Elrevia.Vcl.Windows.Unit.DeleteObject(II.hbmColor);
                                    }
                                }
                            }
                            BM = (TBitmap)(Bitmaps[0]);
                            BM.Height = Picture.Graphic.Height;
                            BM.Width = Picture.Graphic.Width;
                            BM.Canvas.Draw(0, 0, Picture.Graphic);
                            // The mask is copied into BillBoard at the icon's size, then MaskBM's
                            // handle is set to 0 so it holds no mask for the next file. An icon
                            // without a mask leaves BillBoard empty.
                            if(MaskBM.Handle != 0)
                            {
                                BillBoard.Width = BM.Width;
                                BillBoard.Height = BM.Height;
                                BillBoard.Canvas.Draw(0, 0, MaskBM);
                                MaskBM.Handle = 0;
                            }
                            else
                            {
                                BillBoard.Assign(null);
                            }
                            Info = new TImageInfo(InfoList, this, LBIndex);
                            try
                            {
                                BM = (TBitmap)(Bitmaps[0]);
                                FChanging = true;
                                try
                                {
                                    // Icon entries are not marked modified and are never centred.
                                    // Their transparent colour is the 0x1fffffff value that
                                    // Center, Crop and Stretch test for, and their own mask is
                                    // kept in Info.Mask.
                                    Info.Modified = false;
                                    Info.CenterImage = false;
                                    Info.TransparentColor = (TColor)0x1fffffff;
                                    Info.Bitmap.Assign(BM);
                                    Info.Mask.Assign(BillBoard);
                                }
                                finally
                                {
                                    FChanging = false;
                                    Info.Change();
                                }
                                AddedCount += 1;
                                if(LBIndex > -1)
                                {
                                    LBIndex += 1;
                                }
                            }
                            catch
                            {
                                Info.Free();
                                throw;
                            }
                        }
                        else
                        {
                            // Any other graphic type raises, which stops the import; the finally
                            // block still frees the temporaries and refreshes the list if earlier
                            // files were added.
                            throw new EInvalidGraphic(Elrevia.Vcl.Design.DsnConst.Unit.SImageListGraphicUnsupported);
                        }
                        // Set after the first file that loads, so the refresh in the finally block
                        // runs even if a later file fails.
                        ImagesAdded = true;
                    }
                }
                finally
                {
                    Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
                    // Every bitmap in Bitmaps is owned by this method and freed here, including
                    // the first one created before the loop.
                    MaskBM.Free();
                    for(Index = 0; Index <= Bitmaps.Count - 1; Index++)
                    {
                        ((TBitmap)(Bitmaps[Index])).Free();
                    }
                    Bitmaps.Free();
                    BillBoard.Free();
                    Picture.Free();
                    // After a successful import the list items are rebuilt, the last index is
                    // shown, the last AddedCount items are selected, and Apply is enabled.
                    if(ImagesAdded == true)
                    {
                        UpdateButtons();
                        RefreshListItems();
                        SelectImage(InfoList.Count - 1);
                        SelectListItems(InfoList.Count - 1, AddedCount);
                        Apply.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Index reads the focused item after the delete, so the preview moves to whatever is now
        /// focused, or is cleared when nothing is. With no images left, focus moves to the Add
        /// button.
        /// </summary>
        public void DeleteClick(object Sender)
        {
            DeleteSelectedBitmaps();
            SelectImage(Index);
            if(!UpdateButtons())
            {
                Add.SetFocus();
            }
            Apply.Enabled = true;
        }

        /// <summary>
        /// After clearing everything the preview is reset through index -1, and since no images
        /// remain, focus moves to the Add button.
        /// </summary>
        public void ClearClick(object Sender)
        {
            ClearBitmaps();
            SelectImage(-1);
            if(!UpdateButtons())
            {
                Add.SetFocus();
            }
            Apply.Enabled = true;
        }

        public void FormCreate(object Sender)
        {
            // ImageList starts with 5x5 cells and ImageListView with 24x24 cells.
            FImageBitmap = new TBitmap();
            FInfoList = new TList();
            FImageList = new TImageList(5, 5, default(Elrevia.Vcl.ImgList.TImageType));
            FImageListView = new TImageList(24, 24, default(Elrevia.Vcl.ImgList.TImageType));
            // GetColorValues calls AddColorValue once for each named colour, so both colour combo
            // boxes hold the same list.
            Elrevia.Vcl.Graphics.Unit.GetColorValues(AddColorValue);
            TransparentColor.ItemIndex = -1;
            FillColor.ItemIndex = -1;
            // ImageBitmap is filled with the same colour that ClearBitmap uses when no image is
            // chosen.
            BitmapSetColor(ImageBitmap, (TColor)(-16777196));
            ImageView.LargeImages = FImageListView;
            ImageView.SmallImages = FImageListView;
            FImageListView.OnChange = ImageListViewChange;
            // The colour-pick cursor is loaded from the module's resources into slot crColorPick;
            // FormDestroy sets the slot back to 0.
            Elrevia.Vcl.Forms.Unit.Screen.set_Cursors(crColorPick, Elrevia.Vcl.Windows.Unit.LoadCursor(Elrevia.Vcl.WinUtils.Unit.HInstance(), "COLORPICK"));
            FDefImageViewHeight = ImageView.Height;
        }

        public void FormDestroy(object Sender)
        {
            Elrevia.Vcl.Forms.Unit.Screen.set_Cursors(crColorPick, 0);
            // Entries are freed from the end, and the loop ends only because freeing an entry
            // removes it from FInfoList.
            while(FInfoList.Count > 0)
            {
                ((TImageInfo)FInfoList.Last()).Free();
            }
            FImageList.Free();
            FImageListView.Free();
            FImageBitmap.Free();
        }

        public void OptionsGroupClick(object Sender)
        {
            if(!FChanging && !FUpdating)
            {
                // The radio item index is cast straight to TImageOperation, so the radio items
                // must be in the enum's order.
                SelectedImagesOperation((TImageOperation)(byte)OptionsGroup.ItemIndex);
            }
        }

        public void ApplyClick(object Sender)
        {
            TImageList IL;
            Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
            try
            {
                // A temporary list owned by Application takes a copy of the working images and the
                // option fields, is assigned into ComponentList, and is then freed. Apply is
                // disabled until the next change.
                IL = new TImageList(Elrevia.Vcl.Forms.Unit.Application);
                IL.Assign(ImageList);
                IL.Masked = FMasked;
                IL.BkColor = FBkColor;
                IL.BlendColor = FBlendColor;
                IL.DrawingStyle = FDrawingStyle;
                IL.ImageType = FImageType;
                ComponentList.Assign(IL);
                IL.Free();
                Apply.Enabled = false;
            }
            finally
            {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
            }
        }

        public void TransparentColorChange(object Sender)
        {
            TColor NewColor;
            if(!FChanging && !FUpdating)
            {
                TComboBox CB = TransparentColor;
                // Changes apply only when the text exactly matches a list entry, so typing part of
                // a colour name does nothing until the box loses focus.
                if(CB.Items.IndexOf(CB.Text) != -1)
                {
                    NewColor = Elrevia.Vcl.Graphics.Unit.StringToColor(CB.Text);
                    SelectedImagesSetTransparent(NewColor);
                }
            }
        }

        public void FillColorChange(object Sender)
        {
            TColor NewColor;
            if(!FChanging && !FUpdating)
            {
                TComboBox CB = FillColor;
                if(CB.Items.IndexOf(CB.Text) != -1)
                {
                    NewColor = Elrevia.Vcl.Graphics.Unit.StringToColor(CB.Text);
                    SelectedImagesSetFill(NewColor);
                }
            }
        }

        /// <summary>
        /// On leaving the box, the text is converted and applied whether or not it matches a list
        /// entry, and FChanging and FUpdating are not checked here.
        /// </summary>
        public void TransparentColorExit(object Sender)
        {
            TColor NewColor = Elrevia.Vcl.Graphics.Unit.StringToColor(TransparentColor.Text);
            SelectedImagesSetTransparent(NewColor);
        }

        public void FillColorExit(object Sender)
        {
            TColor NewColor = Elrevia.Vcl.Graphics.Unit.StringToColor(FillColor.Text);
            SelectedImagesSetFill(NewColor);
        }

        public void ImageViewChange(object Sender, TListItem Item, TItemChange Change)
        {
            // Only state changes move the preview, and they do so only while bit 8 of
            // ComponentState is clear; the Replace button follows the selection count for any
            // change.
            if (Change == TItemChange.ctState)
            {
                if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
                {
                    SelectImage(Item.Index);
                }
            }
            ReplaceBtn.Enabled = ImageView.SelCount > 0;
        }

        /// <summary>
        /// The caption is the image's index, so typing a number moves the image to that position.
        /// The number is clamped to 0..Count-1, so with 5 images an entry of 9 becomes 4.
        /// </summary>
        public void ImageViewEdited(object Sender, TListItem Item, ref string S)
        {
            int I;
            try
            {
                I = Elrevia.Vcl.Units.SysUtils.StrToInt(S);
                if (I < 0)
                {
                    I = 0;
                }
                else if (I > InfoList.Count - 1)
                {
                    I = InfoList.Count - 1;
                }
                if (Item.Index != I)
                {
                    MoveImage(Item.Index, I);
                }
                // MoveImage recaptions every item, so S takes the caption now at the edited item's
                // index and the position labels stay in order. Text that is not a number falls to
                // the catch and restores the old caption.
                S = ImageView.Items[Item.Index].Caption;
            }
            catch (Exception)
            {
                S = Item.Caption;
            }
        }

        public void ImageViewKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            switch (Key)
            {
                // Delete works only while the Delete button is enabled, which UpdateButtons ties
                // to there being any images.
                case Elrevia.Vcl.Windows.Unit.VK_DELETE:
                    if (Delete.Enabled)
                    {
                        Delete.Click();
                    }
                    return;
                case Elrevia.Vcl.Windows.Unit.VK_F2:
                    if (ImageView.ItemFocused != null)
                    {
                        ImageView.ItemFocused.EditCaption();
                    }
                    return;
            }
        }

        public void ImageViewDragDrop(object Sender, object Source, int X, int Y)
        {
            // The focused image is moved to the drop target's index, and focus follows it to that
            // index.
            if (ImageView.ItemFocused != null && ImageView.DropTarget != null)
            {
                MoveImage(ImageView.ItemFocused.Index, ImageView.DropTarget.Index);
                ImageView.Selected = null;
                ImageView.ItemFocused = ImageView.DropTarget;
            }
        }

        public void ImageViewDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            // Dropping is always allowed. Within 10 pixels of the left edge the timer scrolls
            // left, and within 20 pixels of the right edge it scrolls right, by one thumbnail
            // width (24) per tick. Timer1.Tag carries that step to Timer1Timer.
            Accept = true;
            TListView LV = (TListView)Sender;
            if (X <= 10)
            {
                Timer1.Enabled = true;
                Timer1.Tag = VariantHelper.op_Implicit(-ImageListView.Width);
            }
            else if (X >= LV.Width - 20)
            {
                Timer1.Enabled = true;
                Timer1.Tag = VariantHelper.op_Implicit(ImageListView.Width);
            }
            else
            {
                Timer1.Enabled = false;
                Timer1.Tag = VariantHelper.op_Implicit((sbyte)0);
            }
        }

        public void HelpClick(object Sender)
        {
            Elrevia.Vcl.Forms.Unit.Application.HelpCommand(Elrevia.Vcl.Windows.Unit.HELP_CONTEXT, (int)(base.HelpContext));
        }

        public void MainImageMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            if (FMouseDown)
            {
                // Sampling continues only while the button is held, as set by MainImageMouseDown.
                SampleColor(X, Y);
            }
        }

        public void MainImageMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            FMouseDown = true;
            SampleColor(X, Y);
        }

        public void MainImageMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            FMouseDown = false;
        }

        public void Timer1Timer(object Sender)
        {
            // The drag image is hidden during the scroll and repaint and shown again afterwards;
            // each time it is fetched again and may be null.
            TDragImageList DIL = ImageView.GetDragImages();
            if (DIL != null)
            {
                DIL.HideDragImage();
            }
            ImageView.Scroll(System.Convert.ToInt32(Timer1.Tag), 0);
            ImageView.Update();
            DIL = ImageView.GetDragImages();
            if (DIL != null)
            {
                DIL.ShowDragImage();
            }
        }

        public void ImageViewEndDrag(object Sender, object Target, int X, int Y)
        {
            // Auto-scrolling stops whenever a drag ends, dropped or not.
            Timer1.Enabled = false;
        }

        public void ExportBtnClick(object Sender)
        {
            TStripSize StripSize = new TStripSize();
            TColor UnusedColor;
            int Count;
            TBitmap Strip;
            int Height = 0;
            // FindUnusedColor returns the fixed colour 0xff00ff, and GenerateStrip uses that
            // colour to fill the strip's background.
            UnusedColor = FindUnusedColor(ImageList);
            if(UnusedColor == (TColor)0x1fffffff)
            {
                Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Design.DsnConst.Unit.SNoUnusedColors, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
            }
            Strip = new TBitmap();
            try
            {
                // Only the selected images are exported; with none selected, every image is.
                // Example: 5 images give a grid 3 cells wide and 2 high, so with 16x16 cells the
                // strip is 48x32.
                if(ImageView.SelCount == 0)
                {
                    Count = ImageList.Count;
                }
                else
                {
                    Count = ImageView.SelCount;
                }
                CalcStripSize(Count, ref StripSize.StripWidth, ref Height);
                Strip.Width = StripSize.StripWidth * ImageList.Width;
                Strip.Height = Height * ImageList.Height;
                GenerateStrip(ref StripSize, this, ref Strip, ImageList, UnusedColor);
                // The strip is built before the save dialog opens and is freed even if the user
                // cancels or saving fails.
                if (SaveDialog.Execute())
                {
                    Strip.SaveToFile(SaveDialog.FileName);
                }
            }
            finally
            {
                Strip.Free();
            }
        }

        /// <summary>
        /// The focused index is remembered around AddClick and restored afterwards; AddClick's own
        /// replace branch runs only when Sender is ReplaceBtn.
        /// </summary>
        public void ReplaceBtnClick(object Sender)
        {
            int Selection;
            if(ImageView.ItemFocused != null)
            {
                Selection = ImageView.ItemFocused.Index;
            }
            else
            {
                Selection = -1;
            }
            AddClick(Sender);
            if(Selection > -1 && Selection <= ImageView.Items.Count)
            {
                ImageView.Selected = ImageView.Items[Selection];
                ImageView.ItemFocused = ImageView.Items[Selection];
                SelectImage(Selection);
            }
        }

        public void FormResize(object Sender)
        {
            int I;
            TBits SelectionBits;
            int LBCount;
            TIconArrangement LBArrange;
            int NewSelection;
            int NewFocus;
            // A form taller than its minimum height plus ImageView's original height lays the
            // icons out from the top, and a shorter form lays them out from the left.
            if(base.Height > (int)Constraints.MinHeight + FDefImageViewHeight)
            {
                LBArrange = TIconArrangement.iaTop;
            }
            else
            {
                LBArrange = TIconArrangement.iaLeft;
            }
            if(LBArrange != ImageView.IconOptions.Arrangement)
            {
                // Changing the arrangement can reorder the items, so the selection bits, the
                // selected index and the focused index are saved first. AlphaSort then restores
                // numeric order, and the saved state is put back by index.
                SelectionBits = new TBits();
                try
                {
                    SelectionBits.Size = ImageView.Items.Count;
                    for(I = 0; I <= ImageView.Items.Count - 1; I++)
                    {
                        SelectionBits[I] = ImageView.Items[I].Selected;
                    }
                    if(ImageView.Selected != null)
                    {
                        NewSelection = ImageView.Selected.Index;
                    }
                    else
                    {
                        NewSelection = -1;
                    }
                    if(ImageView.ItemFocused != null)
                    {
                        NewFocus = ImageView.ItemFocused.Index;
                    }
                    else
                    {
                        NewFocus = -1;
                    }
                    ImageView.IconOptions.Arrangement = LBArrange;
                    ImageView.AlphaSort();
                    LBCount = ImageView.Items.Count - 1;
                    for(I = 0; I <= LBCount; I++)
                    {
                        ImageView.Items[I].Selected = SelectionBits[I];
                    }
                    if(NewSelection > -1)
                    {
                        ImageView.Selected = ImageView.Items[NewSelection];
                    }
                    if(NewFocus > -1)
                    {
                        ImageView.ItemFocused = ImageView.Items[NewFocus];
                    }
                    // The focused item, or failing that the selected one, is scrolled into view
                    // after the rearrangement.
                    if(ImageView.ItemFocused != null)
                    {
                        ImageView.ItemFocused.MakeVisible(false);
                    }
                    else if(ImageView.Selected != null)
                    {
                        ImageView.Selected.MakeVisible(false);
                    }
                }
                finally
                {
                    SelectionBits.Free();
                }
            }
        }

        public void ImageViewCompare(object Sender, TListItem Item1, TListItem Item2, [Elrevia.Vcl.Variant] object Data, ref int Compare)
        {
            // Items are sorted by their captions read as numbers, so 10 comes after 9; a caption
            // that is not a number counts as 0.
            Compare = Elrevia.Vcl.Units.SysUtils.StrToIntDef(Item1.Caption, 0) - Elrevia.Vcl.Units.SysUtils.StrToIntDef(Item2.Caption, 0);
        }

        public void FormShow(object Sender)
        {
            // Sorting on show puts items in numeric caption order, which matches image index
            // order.
            ImageView.AlphaSort();
        }

        /// <summary>
        /// Callback for GetColorValues; each colour name is added to both combo boxes.
        /// </summary>
        internal void AddColorValue(string S)
        {
            TransparentColor.Items.Add(S);
            FillColor.Items.Add(S);
        }

        /// <summary>
        /// Fills the whole bitmap with one colour through its canvas brush.
        /// </summary>
        internal void BitmapSetColor(TBitmap Bitmap, TColor Color)
        {
            Bitmap.Canvas.Brush.Color = Color;
            Bitmap.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Bitmap.Width, Bitmap.Height));
        }

        internal void ClearBitmaps()
        {
            Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
            try
            {
                // List view items are cleared between BeginUpdate and EndUpdate, and then both
                // image lists are cleared.
                ImageView.Items.BeginUpdate();
                try
                {
                    ImageView.Items.Clear();
                }
                finally
                {
                    ImageView.Items.EndUpdate();
                }
                ImageList.Clear();
                ImageListView.Clear();
                // Entries are freed from the front, and the loop ends only because freeing an
                // entry removes it from InfoList.
                while(InfoList.Count > 0)
                {
                    ((TImageInfo)InfoList[0]).Free();
                }
            }
            finally
            {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
            }
        }

        /// <summary>
        /// An index that names an existing image gives that image's fill colour; any other index,
        /// including -1, gives the same fixed default colour that FormCreate uses.
        /// </summary>
        internal void ClearBitmap(TBitmap Bitmap, int Index)
        {
            if(Index >= 0 && InfoList.Count > 0 && Index < InfoList.Count)
            {
                BitmapSetColor(Bitmap, this[Index].FillColor);
            }
            else
            {
                BitmapSetColor(Bitmap, (TColor)(-16777196));
            }
        }

        /// <summary>
        /// The focused item is removed first, then each selected item, deleting the same index from
        /// both image lists and InfoList. This relies on list view item indexes matching image
        /// indexes.
        /// </summary>
        internal void DeleteSelectedBitmaps()
        {
            TListItem Item;
            Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
            try
            {
                Item = ImageView.ItemFocused;
                if(Item != null)
                {
                    ImageList.Delete(Item.Index);
                    ImageListView.Delete(Item.Index);
                    ((TImageInfo)InfoList[Item.Index]).Free();
                    Item.Free();
                }
                // Freeing a selected item takes it out of the list view, so SelCount drops each
                // pass until the loop ends.
                while(ImageView.SelCount > 0)
                {
                    Item = ImageView.Selected;
                    if(Item != null)
                    {
                        ImageList.Delete(Item.Index);
                        ImageListView.Delete(Item.Index);
                        ((TImageInfo)InfoList[Item.Index]).Free();
                        Item.Free();
                    }
                }
                // Renumbers the captions of the remaining items so they match their new indexes.
                RefreshListItems();
            }
            finally
            {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
            }
        }

        /// <summary>
        /// Selects the last Count items and focuses FocusIndex. Example: with 10 items and Count 3,
        /// items 7, 8 and 9 are selected.
        /// </summary>
        internal void SelectListItems(int FocusIndex, int Count)
        {
            int I;
            TListItem Item;
            TListView LV = ImageView;
            LV.Selected = null;
            LV.ItemFocused = null;
            for(I = LV.Items.Count - 1; I >= LV.Items.Count - Count; I--)
            {
                LV.Items[I].Selected = true;
            }
            Item = LV.Items[FocusIndex];
            LV.ItemFocused = Item;
            if(Item != null)
            {
                Item.MakeVisible(true);
            }
        }

        /// <summary>
        /// Returns null when the slot does not hold a TImageInfo.
        /// </summary>
        internal TImageInfo Info(int Index)
        {
            return FInfoList[Index] as TImageInfo;
        }

        /// <summary>
        /// Returns -1 when nothing is focused; the Index property reads through this.
        /// </summary>
        internal int FocusedIndex()
        {
            TListItem Item = ImageView.ItemFocused;
            if(Item != null)
            {
                return Item.Index;
            }
            else
            {
                return -1;
            }
        }

        internal void MoveImage(int FromIndex, int ToIndex)
        {
            // All three lists are moved the same way so they stay index-aligned.
            InfoList.Move(FromIndex, ToIndex);
            ImageList.Move(FromIndex, ToIndex);
            ImageListView.Move(FromIndex, ToIndex);
            // Resetting ImageIndex on both items makes RefreshListItems treat them as out of date;
            // it only rewrites items whose ImageIndex differs from their position.
            ImageView.Items[FromIndex].ImageIndex = -1;
            ImageView.Items[ToIndex].ImageIndex = -1;
            RefreshListItems();
            Apply.Enabled = true;
        }

        /// <summary>
        /// The real list gets the bitmap unchanged. The thumbnail list stretches a bitmap larger
        /// than 24x24 on either side, centres one smaller on both sides, and otherwise replaces it
        /// directly. Example: 32x16 is stretched and 16x16 is centred.
        /// </summary>
        internal void ReplaceBitmap(int Index, TBitmap Image, TBitmap Mask)
        {
            ImageList.Replace(Index, Image, Mask);
            TImageList IL = ImageListView;
            if(Image.Width > IL.Width || Image.Height > IL.Height)
            {
                StretchReplace(ImageListView, Index, Image, Mask);
            }
            else if(Image.Width < IL.Width && Image.Height < IL.Height)
            {
                CenterReplace(ImageListView, Index, Image, Mask);
            }
            else
            {
                ImageListView.Replace(Index, Image, Mask);
            }
        }

        /// <summary>
        /// Same size rules as ReplaceBitmap, but transparency comes from MaskColor instead of a
        /// mask bitmap.
        /// </summary>
        internal void ReplaceMaskedBitmap(int Index, TBitmap Image, TColor MaskColor)
        {
            ImageList.ReplaceMasked(Index, Image, MaskColor);
            TImageList IL = ImageListView;
            if(Image.Width > IL.Width || Image.Height > IL.Height)
            {
                StretchReplaceMasked(ImageListView, Index, Image, MaskColor);
            }
            else if(Image.Width < IL.Width && Image.Height < IL.Height)
            {
                CenterReplaceMasked(ImageListView, Index, Image, MaskColor);
            }
            else
            {
                ImageListView.ReplaceMasked(Index, Image, MaskColor);
            }
        }

        /// <summary>
        /// Sets the fill colour on the focused image, then on every selected image found by
        /// GetNextItem; a focused image that is also selected gets it twice.
        /// </summary>
        internal void SelectedImagesSetFill(TColor Color)
        {
            TListItem Item;
            Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
            try
            {
                Item = ImageView.ItemFocused;
                if(Item != null)
                {
                    this[Item.Index].FillColor = Color;
                }
                Item = ImageView.Selected;
                while(Item != null)
                {
                    this[Item.Index].FillColor = Color;
                    Item = ImageView.GetNextItem(Item, TSearchDirection.sdAll, TItemStates.isSelected);
                }
            }
            finally
            {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
            }
        }

        /// <summary>
        /// Applies the same operation to the focused image and to every selected image.
        /// </summary>
        internal void SelectedImagesOperation(TImageOperation Operation)
        {
            TListItem Item;
            Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
            try
            {
                Item = ImageView.ItemFocused;
                if(Item != null)
                {
                    this[Item.Index].Operation = Operation;
                }
                Item = ImageView.Selected;
                while(Item != null)
                {
                    this[Item.Index].Operation = Operation;
                    Item = ImageView.GetNextItem(Item, TSearchDirection.sdAll, TItemStates.isSelected);
                }
            }
            finally
            {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
            }
        }

        /// <summary>
        /// Sets the transparent colour on the focused image and on every selected image.
        /// </summary>
        internal void SelectedImagesSetTransparent(TColor Color)
        {
            TListItem Item;
            Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
            try
            {
                Item = ImageView.ItemFocused;
                if(Item != null)
                {
                    this[Item.Index].TransparentColor = Color;
                }
                Item = ImageView.Selected;
                while(Item != null)
                {
                    this[Item.Index].TransparentColor = Color;
                    Item = ImageView.GetNextItem(Item, TSearchDirection.sdAll, TItemStates.isSelected);
                }
            }
            finally
            {
                Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
            }
        }

        /// <summary>
        /// The editing controls are enabled only while there is at least one image, and the result
        /// tells callers whether any images remain.
        /// </summary>
        internal bool UpdateButtons()
        {
            bool HasImages = InfoList.Count > 0;
            Delete.Enabled = HasImages;
            Clear.Enabled = HasImages;
            ExportBtn.Enabled = HasImages;
            OptionsGroup.Enabled = HasImages;
            TransparentColor.Enabled = HasImages;
            TransparentLabel.Enabled = HasImages;
            FillColor.Enabled = HasImages;
            FillLabel.Enabled = HasImages;
            return HasImages;
        }

        /// <summary>
        /// Sets Dest to the new cell size, then rebuilds each source image at that size. Each image
        /// passes through Unit.TransparentStretchBlt into Image and Mask, an empty slot is added,
        /// and StretchReplace stretches the pair into it.
        /// </summary>
        internal void StretchImageList(TImageList Source, TImageList Dest, int NewWidth, int NewHeight)
        {
            int I;
            Dest.Width = NewWidth;
            Dest.Height = NewHeight;
            TBitmap Image = new TBitmap();
            TBitmap Mask = new TBitmap();
            try
            {
                for(I = 0; I <= Source.Count - 1; I++)
                {
                    Unit.TransparentStretchBlt(Source, I, Image, Mask);
                    Dest.Add(null, null);
                    StretchReplace(Dest, I, Image, Mask);
                }
            }
            finally
            {
                Mask.Free();
                Image.Free();
            }
        }

        /// <summary>
        /// Same loop as StretchImageList, but each image is centred in the new cell through
        /// CenterReplace instead of stretched.
        /// </summary>
        internal void CenterImageList(TImageList Source, TImageList Dest, int NewWidth, int NewHeight)
        {
            int I;
            Dest.Width = NewWidth;
            Dest.Height = NewHeight;
            TBitmap Image = new TBitmap();
            TBitmap Mask = new TBitmap();
            try
            {
                for(I = 0; I <= Source.Count - 1; I++)
                {
                    Unit.TransparentStretchBlt(Source, I, Image, Mask);
                    Dest.Add(null, null);
                    CenterReplace(Dest, I, Image, Mask);
                }
            }
            finally
            {
                Mask.Free();
                Image.Free();
            }
        }

        internal void RefreshListItems()
        {
            int I;
            string S;
            TListItem Item;
            // Skipped while FUpdating is set, which stops re-entry through the list view events
            // that editing items can raise.
            if(!FUpdating)
            {
                FUpdating = true;
                try
                {
                    TListItems Items = ImageView.Items;
                    Items.BeginUpdate();
                    try
                    {
                        for(I = 0; I <= FInfoList.Count - 1; I++)
                        {
                            S = Elrevia.Vcl.Units.SysUtils.IntToStr(I);
                            // A missing item is added with its caption, image index and a state
                            // icon chosen by whether the entry is new. An existing item is
                            // rewritten only if its ImageIndex differs from its position.
                            if(Items.Count <= I)
                            {
                                Item = Items.Add();
                                Item.Caption = S;
                                Item.ImageIndex = I;
                                Item.StateIndex = StateIndexes.Values[((TImageInfo)InfoList[I]).New ? 1 : 0];
                            }
                            else if(Items[I].ImageIndex != I)
                            {
                                Items[I].Caption = S;
                                Items[I].ImageIndex = I;
                                Items[I].StateIndex = StateIndexes.Values[((TImageInfo)InfoList[I]).New ? 1 : 0];
                            }
                        }
                        // Extra trailing items left after deletions are freed so the list view
                        // count matches InfoList.
                        while(Items.Count > FInfoList.Count)
                        {
                            Items[Items.Count - 1].Free();
                        }
                    }
                    finally
                    {
                        Items.EndUpdate();
                    }
                }
                finally
                {
                    FUpdating = false;
                }
            }
        }

        /// <summary>
        /// The image is stretched to fill the whole cell. The mask canvas is first filled from
        /// Unit.TransparentColors, using entry 1 when there is no mask and entry 0 when there is
        /// one, and a given mask is then stretched over it.
        /// </summary>
        internal void StretchReplace(TImageList List, int Index, TBitmap Image, TBitmap Mask)
        {
            TBitmap NewImage = new TBitmap();
            TBitmap NewMask = new TBitmap();
            try
            {
                NewImage.Width = List.Width;
                NewImage.Height = List.Height;
                NewImage.Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height), Image);
                NewMask.Width = List.Width;
                NewMask.Height = List.Height;
                NewMask.Canvas.Brush.Color = Unit.TransparentColors[Mask == null ? 1 : 0];
                NewMask.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height));
                if(Mask != null)
                {
                    NewMask.Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height), Mask);
                }
                List.Replace(Index, NewImage, NewMask);
            }
            finally
            {
                NewImage.Free();
                NewMask.Free();
            }
        }

        /// <summary>
        /// Stretches the image to the whole cell and lets ReplaceMasked derive transparency from
        /// MaskColor.
        /// </summary>
        internal void StretchReplaceMasked(TImageList List, int Index, TBitmap Image, TColor MaskColor)
        {
            TBitmap NewImage = new TBitmap();
            try
            {
                NewImage.Width = List.Width;
                NewImage.Height = List.Height;
                NewImage.Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height), Image);
                List.ReplaceMasked(Index, NewImage, MaskColor);
            }
            finally
            {
                NewImage.Free();
            }
        }

        internal void CenterReplace(TImageList List, int Index, TBitmap Image, TBitmap Mask)
        {
            // R centres the image at its own size. Example: a 16x16 image in a 24x24 cell gives
            // Bounds(4,4,16,16).
            Elrevia.Vcl.Types.TRect R = Elrevia.Vcl.Types.Unit.Bounds((List.Width - Image.Width) / 2, (List.Height - Image.Height) / 2, Image.Width, Image.Height);
            TBitmap NewImage = new TBitmap();
            TBitmap NewMask = new TBitmap();
            try
            {
                NewImage.Width = List.Width;
                NewImage.Height = List.Height;
                // Everything outside R in the image is filled with the list's background colour.
                NewImage.Canvas.Brush.Color = List.BkColor;
                NewImage.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height));
                NewImage.Canvas.StretchDraw(R, Image);
                NewMask.Width = List.Width;
                NewMask.Height = List.Height;
                NewMask.Canvas.Brush.Color = Unit.TransparentColors[Mask == null ? 1 : 0];
                NewMask.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height));
                if(Mask != null)
                {
                    NewMask.Canvas.StretchDraw(R, Mask);
                }
                List.Replace(Index, NewImage, NewMask);
            }
            finally
            {
                NewImage.Free();
                NewMask.Free();
            }
        }

        internal void CenterReplaceMasked(TImageList List, int Index, TBitmap Image, TColor MaskColor)
        {
            Elrevia.Vcl.Types.TRect R = Elrevia.Vcl.Types.Unit.Bounds((List.Width - Image.Width) / 2, (List.Height - Image.Height) / 2, Image.Width, Image.Height);
            TBitmap NewImage = new TBitmap();
            try
            {
                NewImage.Width = List.Width;
                NewImage.Height = List.Height;
                // The background is filled with MaskColor, so the area around the centred image
                // becomes transparent once ReplaceMasked applies that colour.
                NewImage.Canvas.Brush.Color = MaskColor;
                NewImage.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, List.Width, List.Height));
                NewImage.Canvas.StretchDraw(R, Image);
                List.ReplaceMasked(Index, NewImage, MaskColor);
            }
            finally
            {
                NewImage.Free();
            }
        }

        internal void ImageListViewChange(object Sender)
        {
            // Redraws the preview of the focused image when the thumbnails change, unless bit 8 of
            // ComponentState is set.
            if(((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
            {
                TListItem Item = ImageView.ItemFocused;
                if(Item != null)
                {
                    SelectImage(Item.Index);
                }
            }
        }

        /// <summary>
        /// The point is mapped from MainImage coordinates through screen coordinates into
        /// MainPanel's client coordinates, and the pixel is read from MainPanel's canvas. Only the
        /// focused image gets the colour, and only if it allows the transparent colour to change.
        /// </summary>
        internal void SampleColor(int X, int Y)
        {
            TListItem Item = ImageView.ItemFocused;
            if(Item != null && this[Item.Index].CanChangeTransparent)
            {
                Elrevia.Vcl.Types.TPoint P = MainPanel.ScreenToClient(MainImage.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(X, Y)));
                this[Item.Index].TransparentColor = MainPanel.Canvas[P.X, P.Y];
            }
        }

        /// <summary>
        /// Adds an empty slot at Index in both image lists, or appends one when Index is -1;
        /// InfoList is not changed here.
        /// </summary>
        public void AddBitmap(int Index = -1)
        {
            if(Index > -1)
            {
                ImageList.Insert(Index, null, null);
                ImageListView.Insert(Index, null, null);
            }
            else
            {
                ImageList.Add(null, null);
                ImageListView.Add(null, null);
            }
        }

        public void Center(int Index)
        {
            TImageInfo Info = this[Index];
            TBitmap Mask;
            // R centres the image's own bitmap in ImageBitmap. The cell is filled with the fill
            // colour first, so any area the bitmap does not cover keeps that colour.
            Elrevia.Vcl.Types.TRect R = Elrevia.Vcl.Types.Unit.Bounds((ImageBitmap.Width - Info.Bitmap.Width) / 2, (ImageBitmap.Height - Info.Bitmap.Height) / 2, Info.Bitmap.Width, Info.Bitmap.Height);
            BitmapSetColor(ImageBitmap, this[Info.Index].FillColor);
            ImageBitmap.Canvas.StretchDraw(R, Info.Bitmap);
            // A new image without a mask is added with no transparency when its transparent colour
            // is 0x1fffffff, and otherwise with that colour as RGB. Any other image gets a mask
            // built by drawing its own mask at the same rectangle R.
            if(Info.New && Info.Mask.Empty)
            {
                if(this[Info.Index].TransparentColor == (TColor)0x1fffffff)
                {
                    ReplaceBitmap(Info.Index, ImageBitmap, (TBitmap)null);
                }
                else
                {
                    ReplaceMaskedBitmap(Info.Index, ImageBitmap, (TColor)Elrevia.Vcl.Graphics.Unit.ColorToRGB(Info.TransparentColor));
                }
            }
            else
            {
                Mask = new TBitmap();
                Mask.Width = ImageBitmap.Width;
                Mask.Height = ImageBitmap.Height;
                Mask.Canvas.StretchDraw(R, Info.Mask);
                ReplaceBitmap(Info.Index, ImageBitmap, Mask);
                Mask.Free();
            }
            Apply.Enabled = true;
        }

        public void Crop(int Index)
        {
            TBitmap Bitmap;
            // Keeps the top-left part of the bitmap, up to the cell size. Example: a 32x32 bitmap
            // in 16x16 cells copies its (0,0,16,16) corner, while a smaller bitmap is copied whole
            // onto the fill colour.
            int CropWidth = ImageBitmap.Width;
            int CropHeight = ImageBitmap.Height;
            Bitmap = this[Index].Bitmap;
            if(Bitmap.Width < CropWidth)
            {
                CropWidth = Bitmap.Width;
            }
            if(Bitmap.Height < CropHeight)
            {
                CropHeight = Bitmap.Height;
            }
            Elrevia.Vcl.Types.TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, CropWidth, CropHeight);
            ClearBitmap(ImageBitmap, Index);
            ImageBitmap.Canvas.CopyRect(R, Bitmap.Canvas, R);
            if(this[Index].New && this[Index].Mask.Empty)
            {
                if(this[Index].TransparentColor == (TColor)0x1fffffff)
                {
                    ReplaceBitmap(Index, ImageBitmap, (TBitmap)null);
                }
                else
                {
                    ReplaceMaskedBitmap(Index, ImageBitmap, (TColor)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this[Index].TransparentColor));
                }
            }
            else
            {
                // The image's own mask is passed as is, not cropped, for images that are not new
                // or that already have a mask.
                ReplaceBitmap(Index, ImageBitmap, this[Index].Mask);
            }
            Apply.Enabled = true;
        }

        public void SelectImage(int Index)
        {
            string S;
            if(!FUpdating)
            {
                FUpdating = true;
                try
                {
                    if(Index >= 0 && InfoList.Count > 0 && Index < InfoList.Count)
                    {
                        // Setting ItemIndex and the colour texts fires the change handlers, which
                        // return at once because FUpdating is set.
                        OptionsGroup.ItemIndex = (int)this[Index].Operation;
                        // Images that are not new show the 0x1fffffff colour text, have their
                        // colour and option controls disabled, and use the normal cursor, so
                        // colour picking is off for them.
                        if(!this[Index].New)
                        {
                            S = Elrevia.Vcl.Graphics.Unit.ColorToString((TColor)0x1fffffff);
                            TransparentColor.Text = S;
                            S = Elrevia.Vcl.Graphics.Unit.ColorToString((TColor)0x1fffffff);
                            FillColor.Text = S;
                            FillColor.Enabled = false;
                            FillLabel.Enabled = false;
                            OptionsGroup.Enabled = false;
                            TransparentColor.Enabled = false;
                            TransparentLabel.Enabled = false;
                            MainImage.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
                        }
                        else
                        {
                            // New images show their own colours. The fill controls follow
                            // CanChangeFill, and the option group and transparent colour controls
                            // follow CanChangeTransparent.
                            S = Elrevia.Vcl.Graphics.Unit.ColorToString(this[Index].TransparentColor);
                            TransparentColor.Text = S;
                            S = Elrevia.Vcl.Graphics.Unit.ColorToString(this[Index].FillColor);
                            FillColor.Text = S;
                            FillColor.Enabled = this[Index].CanChangeFill;
                            FillLabel.Enabled = FillColor.Enabled;
                            OptionsGroup.Enabled = this[Index].CanChangeTransparent;
                            TransparentColor.Enabled = OptionsGroup.Enabled;
                            TransparentLabel.Enabled = OptionsGroup.Enabled;
                            MainImage.Cursor = (TCursor)crColorPick;
                        }
                        // ImageBitmap is emptied, resized to the cell size, and loaded from the
                        // list. The preview bitmap is cleared to the default colour before the
                        // image is drawn onto it.
                        FImageBitmap.Assign(null);
                        FImageBitmap.Width = ImageList.Width;
                        FImageBitmap.Height = ImageList.Height;
                        ImageList.GetBitmap(Index, FImageBitmap);
                        ClearBitmap(MainImage.Picture.Bitmap, -1);
                        ImageList.GetBitmap(Index, MainImage.Picture.Bitmap);
                    }
                    else
                    {
                        // An index outside the list resets the option group to its first item,
                        // clears both bitmaps, and restores the normal cursor.
                        OptionsGroup.ItemIndex = 0;
                        ClearBitmap(ImageBitmap, -1);
                        ClearBitmap(MainImage.Picture.Bitmap, -1);
                        MainImage.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
                    }
                }
                finally
                {
                    FUpdating = false;
                }
            }
        }

        public void Stretch(int Index)
        {
            TImageInfo Info;
            // Stretches the image's bitmap over the whole of ImageBitmap on top of its fill
            // colour. The mask is chosen the same way as in Center, except that any mask is also
            // stretched over the whole cell.
            TBitmap Bitmap = ImageBitmap;
            Info = this[Index];
            BitmapSetColor(ImageBitmap, Info.FillColor);
            Bitmap.Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, Bitmap.Width, Bitmap.Height), Info.Bitmap);
            if(this[Info.Index].New && this[Info.Index].Mask.Empty)
            {
                if(this[Info.Index].TransparentColor == (TColor)0x1fffffff)
                {
                    ReplaceBitmap(Info.Index, ImageBitmap, (TBitmap)null);
                }
                else
                {
                    ReplaceMaskedBitmap(Info.Index, ImageBitmap, (TColor)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this[Info.Index].TransparentColor));
                }
            }
            else
            {
                TBitmap Mask = new TBitmap();
                Mask.Width = Bitmap.Width;
                Mask.Height = Bitmap.Height;
                Mask.Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, Bitmap.Width, Bitmap.Height), Info.Mask);
                ReplaceBitmap(Info.Index, ImageBitmap, Mask);
                Mask.Free();
            }
            Apply.Enabled = true;
        }

        [System.ComponentModel.Browsable(false)]
        public TImageList DragImageList
        {
            get
            {
                return FDragImageList;
            }
            set
            {
                FDragImageList = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TBitmap ImageBitmap
        {
            get
            {
                return FImageBitmap;
            }
        }

        /// <summary>
        /// The focused item's index, or -1 when nothing is focused.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int Index
        {
            get
            {
                return FocusedIndex();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TList InfoList
        {
            get
            {
                return FInfoList;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TImageList ImageList
        {
            get
            {
                return FImageList;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TImageList ImageListView
        {
            get
            {
                return FImageListView;
            }
        }

        /// <summary>
        /// Looks up the TImageInfo at the given index through Info.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TImageInfo this[int Index]
        {
            get
            {
                return Info(Index);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TImageList ComponentList
        {
            get
            {
                return FComponentList;
            }
        }

        public TImageListEditor(Component AOwner)
                : base(AOwner)
        {
        }

        public TImageListEditor(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va)0), System.Runtime.InteropServices.In] Elrevia.Vcl.Forms.va f)
                : base(AOwner, Dummy, f)
        {
        }

        /// <summary>
        /// Always returns 0xff00ff, whatever the list holds.
        /// </summary>
        private static TColor FindUnusedColor(TCustomImageList List)
        {
            return (TColor)(0xff00ff);
        }

        private static void GenerateStrip([System.Runtime.InteropServices.In] ref TStripSize StripSize, [System.Runtime.InteropServices.In] TImageListEditor ImageListEditor, ref TBitmap Strip, TImageList List, TColor UnusedColor)
        {
            int X;
            int Y;
            int I;
            Strip.Canvas.Brush.Color = UnusedColor;
            Strip.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Strip.Width, Strip.Height));
            X = 0;
            Y = 0;
            for(I = 0; I <= List.Count - 1; I++)
            {
                if((ImageListEditor.ImageView.SelCount == 0) || ImageListEditor.ImageView.Items[I].Selected)
                {
                    List.Draw(Strip.Canvas, X * List.Width, Y * List.Height, I, TDrawingStyle.dsTransparent, TImageType.itImage, true);
                    X = X + 1;
                    if(X >= StripSize.StripWidth)
                    {
                        X = 0;
                        Y = Y + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Width is the square root of the count rounded up, and height is count divided by width,
        /// rounded up. Example: 5 gives width 3 (from 2.236) and height 2 (from 1.67); 9 gives 3 by
        /// 3.
        /// </summary>
        private static void CalcStripSize(int SelCount, ref int StripWidth, ref int StripHeight)
        {
            double Value;
            Value = Elrevia.Delphi.Units.System.Sqrt((double)SelCount);
            StripWidth = (int)System.Math.Truncate(Value);
            if(Elrevia.Delphi.Units.System.Frac(Value) > 0)
            {
                StripWidth = StripWidth + 1;
            }
            Value = (double)SelCount / (double)StripWidth;
            StripHeight = (int)System.Math.Truncate(Value);
            if(Elrevia.Delphi.Units.System.Frac(Value) > 0)
            {
                StripHeight = StripHeight + 1;
            }
        }
    }
}

#pragma warning restore 1591
