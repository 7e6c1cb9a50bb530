/*
 * Models one list-view column. Caption, alignment, image, width limits and auto-size live in
 * fields and, once the owner's window exists, also in the native header through ListView_* calls.
 * Most setters end in DoChange, which notifies the collection and, while the owner has no handle,
 * rewrites the whole column collection into the owner's bdm memory stream. Width is read lazily
 * from the control when the field is 0 and clamped to MinWidth and MaxWidth on write. It is
 * streamed under a separate WidthType property only for values of -1 or below.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TListColumn : TCollectionItem
    {
        internal TAlignment FAlignment;
        internal Boolean FAutoSize;
        internal String FCaption;
        internal TWidth FMaxWidth, FMinWidth;
        internal Int32 FImageIndex;
        internal TWidth FPrivateWidth;
        internal TWidth FWidth;
        /// <summary>
        /// Each column's order value. SetIndex collects these from all columns into the array
        /// passed to ListView_SetColumnOrderArray.
        /// </summary>
        internal Int32 FOrderTag;
        internal Int32 FTag;

        internal void DoChange()
        {
            Int32 I = 0;
            for (I = 0; I <= Collection.Count - 1; I ++)
            {
                if ((Int32) ((TListColumn) Collection[I]).WidthType <= -1)
                    break;
            }
            Changed(I != Collection.Count);
            UpdateColumnsStream(this);
        }

        /// <summary>
        /// A zero width counts as unknown and is replaced by the width the native control reports
        /// for this column, which needs the owner's handle. The result is cached in FWidth.
        /// </summary>
        internal TWidth GetWidth()
        {
            if ((Int32) FWidth == 0)
                FWidth = (TWidth) BorCLX.CommCtrl.Unit.ListView_GetColumnWidth(((TListColumns) Collection).Owner().Handle, Index);
            return (FWidth);
        }

        internal Boolean IsWidthStored()
        {
            return (!FAutoSize);
        }

        /// <summary>
        /// Reads back the one-element list WriteData wrote and applies it through Width, so the
        /// value passes through SetWidth's clamping.
        /// </summary>
        internal void ReadData([In] TReader e)
        {
            e.ReadListBegin();
            Width = (TWidth) e.ReadInteger();
            e.ReadListEnd();
        }

        /// <summary>
        /// Alignment changes are ignored for the column at index 0, which keeps its current
        /// alignment. A change on any other column notifies the collection and repaints the owner.
        /// </summary>
        internal void SetAlignment([In] TAlignment e)
        {
            if ((Alignment != e) && (Index != 0))
            {
                FAlignment = e;
                Changed(false);
                ((TListColumns) Collection).Owner().Repaint();
            }
        }

        /// <summary>
        /// The owner, when there is one, resizes itself before DoChange runs.
        /// </summary>
        internal void SetAutoSize(Boolean e)
        {
            if (FAutoSize != e)
            {
                FAutoSize = e;
                if (((TListColumns) Collection).Owner() != null)
                    ((TListColumns) Collection).Owner().AdjustSize();
                this.DoChange();
            }
        }

        internal void SetCaption([In] String e)
        {
            // CompareStr is case-sensitive, so a change of case alone still counts as a new
            // caption.
            if (Elrevia.Delphi.Units.System.CompareStr(FCaption, e) != 0)
            {
                FCaption = e;
                this.DoChange();
            }
        }

        internal void SetImageIndex([TImageIndex]Int32 e)
        {
            if (FImageIndex != e)
            {
                FImageIndex = e;
                this.DoChange();
            }
        }

        /// <summary>
        /// Width limits notify only through Changed(false). They neither re-clamp the current width
        /// nor update the stream.
        /// </summary>
        internal void SetMaxWidth([In] TWidth e)
        {
            if (FMaxWidth != e)
            {
                FMaxWidth = e;
                Changed(false);
            }
        }

        internal void SetMinWidth([In] TWidth e)
        {
            if (FMinWidth != e)
            {
                FMinWidth = e;
                Changed(false);
            }
        }

        /// <summary>
        /// The equality test uses the unclamped value, and negative values bypass both limits;
        /// MaxWidth 0 means no upper limit. Example with MinWidth 20 and MaxWidth 100: 10 becomes
        /// 20, 150 becomes 100, and -1 stays -1.
        /// </summary>
        internal void SetWidth([In] TWidth e)
        {
            if (FWidth != e)
            {
                if (((Int32) e < (Int32) MinWidth) && ((Int32) e >= 0))
                    e = MinWidth;
                else
                    if (((Int32) MaxWidth > 0) && ((Int32) e > (Int32) MaxWidth))
                        e = MaxWidth;
                FWidth = e;
                this.DoChange();
            }
        }

        internal void WriteData([In] TWriter e)
        {
            e.WriteListBegin();
            e.WriteInteger((Int32) WidthType);
            e.WriteListEnd();
        }

        /// <summary>
        /// WidthType is written only when the width is -1 or below; ordinary widths are not
        /// streamed through this entry.
        /// </summary>
        protected override void DefineProperties(TFiler Filer)
        {
            base.DefineProperties(Filer);
            Filer.DefineProperty("WidthType", new TReaderProc(this.ReadData), new TWriterProc(this.WriteData), ((Int32) WidthType <= -1));
        }

        #region Protected methods.

        /// <summary>
        /// An empty caption falls back to the base display name.
        /// </summary>
        protected override String GetDisplayName()
        {
            String Result = Caption;
            if (Elrevia.Delphi.Units.System.CompareStr(Result, "") == 0)
                Result = base.GetDisplayName();
            return (Result);
        }

        /// <summary>
        /// After the base class moves the item, the order values of all columns, in their new
        /// positions, go to the native control in one array through the owner's Handle.
        /// </summary>
        protected override void SetIndex(Int32 Value)
        {
            base.SetIndex(Value);
            Int32[] ColumnOrder = new Int32[Collection.Count];
            for (Int32 I = 0; I <= Collection.Count - 1; I ++)
            {
                ColumnOrder[I] = ((TListColumn) Collection[I]).FOrderTag;
            }
            BorCLX.CommCtrl.Unit.ListView_SetColumnOrderArray(((TListColumns) Collection).Owner().Handle, Collection.Count, ColumnOrder);
        }

        #endregion

        #region Constructors and destructors.

        public TListColumn(TCollection Collection) : base(Collection)
        {
            // The tag records the column count at creation, excluding this column.
            FOrderTag = Collection.Count - 1;
            // Defaults are width 50, left alignment and no image. The native column is inserted
            // only if the owner's window already exists, with cx and iImage taken from these
            // defaults.
            FWidth = (TWidth) 50;
            FAlignment = TAlignment.taLeftJustify;
            FImageIndex = -1;
            tagLVCOLUMN col = default(tagLVCOLUMN);
            col.mask = 3;
            col.fmt = 0;
            col.cx = (Int32) FWidth;
            col.iImage = FImageIndex;
            if (((TListColumns) Collection).Owner().HandleAllocated())
                BorCLX.CommCtrl.Unit.ListView_InsertColumn(((TListColumns) Collection).Owner().Handle, Index, col);
        }

        /// <summary>
        /// The native column is deleted while Index still gives this column's position. The base
        /// dispose then runs, and the collection captured beforehand rebuilds the remaining
        /// columns. Disposed_ makes repeat calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                TListColumns cols = (TListColumns) Collection;
                if (((TListColumns) Collection).Owner().HandleAllocated())
                    BorCLX.CommCtrl.Unit.ListView_DeleteColumn(((TListColumns) Collection).Owner().Handle, Index);
                base.Dispose();
                cols.RebuildColumns();
                Disposed_ = true;
            }
            return;
        }

        #endregion

        #region Public methods.

        /// <summary>
        /// Copies through the property setters, so each value gets the same checks as a normal
        /// assignment. Alignment stays unchanged on column 0, and Width is clamped by the MinWidth
        /// and MaxWidth copied just before it.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TListColumn)
            {
                TListColumn src = (TListColumn) Source;
                Alignment = src.Alignment;
                AutoSize = src.AutoSize;
                Caption = src.Caption;
                ImageIndex = src.ImageIndex;
                MaxWidth = src.MaxWidth;
                MinWidth = src.MinWidth;
                Width = src.Width;
            }
            else
                base.Assign(Source);
        }

        #endregion

        #region Published read-write properties with default values.

        /// <summary>
        /// Returns the raw stored width, without the lazy lookup that Width performs.
        /// </summary>
        [BrowsableAttribute(false)]
        public TWidth WidthType
        {
            get
            {
                return (FWidth);
            }
        }

        [DefaultValueAttribute((short) 0)][BrowsableAttribute(true)]
        public TAlignment Alignment
        {
            get
            {
                return (FAlignment);
            }

            set
            {
                this.SetAlignment(value);
            }
        }

        [DefaultValueAttribute((short) 0)][BrowsableAttribute(true)]
        public Boolean AutoSize
        {
            get
            {
                return (FAutoSize);
            }

            set
            {
                this.SetAutoSize(value);
            }
        }

        [BrowsableAttribute(true)]
        public String Caption
        {
            get
            {
                return (FCaption);
            }

            [param: In]
            set
            {
                this.SetCaption(value);
            }
        }

        [TImageIndex][DefaultValueAttribute(-1)][BrowsableAttribute(true)]
        public Int32 ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return (FImageIndex);
            }

            [param: TImageIndex]
            set
            {
                this.SetImageIndex(value);
            }
        }

        [BrowsableAttribute(true)][DefaultValueAttribute(0)]
        public TWidth MaxWidth
        {
            get
            {
                return (FMaxWidth);
            }

            set
            {
                this.SetMaxWidth(value);
            }
        }

        [DefaultValueAttribute(0)][BrowsableAttribute(true)]
        public TWidth MinWidth
        {
            get
            {
                return (FMinWidth);
            }

            set
            {
                SetMinWidth(value);
            }
        }

        [BrowsableAttribute(true)][DefaultValueAttribute(0)]
        public Int32 Tag
        {
            get
            {
                return (FTag);
            }

            set
            {
                FTag = value;
            }
        }

        #endregion

        #region Special properties.

        public TWidth Width
        {
            get
            {
                return (GetWidth());
            }

            set
            {
                SetWidth(value);
            }
        }

        /// <summary>
        /// Width is marked for storage only when AutoSize is off.
        /// </summary>
        public Boolean stored_Width()
        {
            return (IsWidthStored());
        }

        #endregion

        /// <summary>
        /// Runs only when the owner has no handle, the tested component-state bits are clear, and
        /// listView.p is false. The bdm stream is created once and afterwards truncated for reuse.
        /// Position returns to 0 in the finally block, so a later read starts at the beginning even
        /// if WriteCollection fails.
        /// </summary>
        private static void UpdateColumnsStream([In] TListColumn e)
        {
            TCustomListView listView = ((TListColumns) e.Collection).Owner();
            if ((!listView.HandleAllocated()) && ((3 & (Int32) BorCLX.Classes.TComponentHelper.get_ComponentState(listView)) == 0) && (!listView.p))
            {
                if (listView.bdm == null)
                    listView.bdm = new BorCLX.Classes.TMemoryStream();
                else
                    listView.bdm.Size = 0;
                BorCLX.Classes.TWriter writer = new BorCLX.Classes.TWriter(listView.bdm, 1024);
                try
                {
                    writer.WriteCollection(e.Collection);
                }
                finally
                {
                    writer.Free();
                    listView.bdm.Position = 0;
                }
            }
        }
    }
}
