namespace Elrevia.Vcl.StdCtrls {
internal partial class TListBoxStrings : Elrevia.Vcl.Classes.TStrings {
    /// <summary>
    /// Replacing text is done as delete plus insert, so item data and selection are saved first and
    /// restored afterwards.
    /// </summary>
    public override void Put(int Index, [System.Runtime.InteropServices.In] string S) {
        // The data slot is cleared before Delete so that deleting the item does not release the
        // data that is about to be reattached at the same index.
        int oldIndex = a.ItemIndex; object data = a.InternalGetItemData(Index); a.InternalSetItemData(Index, null); Delete(Index); InsertObject(Index, S, (object)null); a.InternalSetItemData(Index, data); a.ItemIndex = oldIndex;
    }
    public override string Get(int Index) {
        // Styles 3 and 4 keep no text in the control; the text comes from DoGetData instead of a
        // window message.
        int length; string text = default; TListBoxStyle style = a.Style; if ((byte)style >= 3 && (byte)style < 5) text = a.DoGetData(Index); else {
            // A length of -1 means the index is out of range, which raises the list index error.
            length = Unit.a(a.Handle, 394, Index, 0); if (length == -1) base.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
            // The text message is sent only for a non-zero length; an empty item returns an empty
            // string without a second call.
            if (length != 0) Elrevia.Vcl.Messages.Unit.SendGetTextMessage(a.Handle, 393, Index, ref text, length, false); else text = "";
        } return text;
    }
    protected internal int GetCount() => Unit.a(a.Handle, 395, 0, 0);
    public override object GetObject(int Index) {
        // For styles 3 and 4 objects come from DoGetDataObject; otherwise the index is
        // range-checked against Count before item data is read.
        TListBoxStyle style = a.Style; if ((byte)style >= 3 && (byte)style < 5) return a.DoGetDataObject(Index); else {
            if (Index < 0 || Index >= Count) base.Error(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index); return a.GetItemData(Index);
        }
    }
    public override void PutObject(int Index, object AObject) {
        // Index -1 is ignored, and styles 3 and 4 do not store per-item objects, so nothing is
        // written for them.
        if (Index != -1) {
            TListBoxStyle style = a.Style; if ((byte)style < 3 || (byte)style >= 5) a.SetItemData(Index, AObject);
        }
    }
    protected override void SetUpdateState(bool Updating) {
        // Message 11 with 0 stops redrawing while updating and 1 restarts it; Refresh then
        // repaints once the update ends.
        Unit.a(a.Handle, 11, (int)(sbyte)(!Updating ? 1 : 0), 0); if (!Updating) a.Refresh();
    }
    public override int Add([System.Runtime.InteropServices.In] string S) {
        // In styles 3 and 4 Add sends nothing and returns -1, because the items are not held by
        // the control.
        int index = -1; TListBoxStyle style = a.Style; if ((byte)style < 3 || (byte)style >= 5) {
            if ((object)S != null) index = Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 384, 0, S); else index = Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 384, 0, ""); if (index < 0) throw new Elrevia.Vcl.Classes.EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInsertLineError"));
        } return index;
    }
    public override void Clear() => a.ResetContent();
    public override void Delete(int Index) => a.DeleteString(Index);
    /// <summary>
    /// Swaps text and item data of two items inside one update block, so the control redraws only
    /// once.
    /// </summary>
    public override void Exchange(int Index1, int Index2) {
        object data; string text; TListBoxStyle style = a.Style; if ((byte)style < 3 || (byte)style >= 5) {
            base.BeginUpdate(); try {
                // The saved text and data of Index1 are written into Index2 last; the selection
                // follows the item it was on.
                text = base.get_Strings(Index1); data = a.InternalGetItemData(Index1); base.set_Strings(Index1, base.get_Strings(Index2)); a.InternalSetItemData(Index1, a.InternalGetItemData(Index2)); base.set_Strings(Index2, text); a.InternalSetItemData(Index2, data); if (a.ItemIndex == Index1) a.ItemIndex = Index2;
                else if (a.ItemIndex == Index2) a.ItemIndex = Index1;
            } finally {
                base.EndUpdate();
            }
        }
    }
    public override int IndexOf([System.Runtime.InteropServices.In] string S) {
        // Data styles search with DoFindData; other styles search the control starting from -1,
        // which means from the first item.
        TListBoxStyle style = a.Style; if ((byte)style >= 3 && (byte)style < 5) return a.DoFindData(S); else return Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 418, -1, S);
    }
    public override void Insert(int Index, [System.Runtime.InteropServices.In] string S) {
        int index; TListBoxStyle style = a.Style; if ((byte)style < 3 || (byte)style >= 5) {
            // A negative index from the control raises EOutOfResources; styles 3 and 4 insert
            // nothing.
            if ((object)S != null) index = Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 385, Index, S); else index = Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 385, Index, ""); if (index < 0) throw new Elrevia.Vcl.Classes.EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInsertLineError"));
        }
    }
    /// <summary>
    /// Moves an item by delete and insert, carrying its data along; moving to the same index does
    /// nothing.
    /// </summary>
    public override void Move(int CurIndex, int NewIndex) {
        object data; string text; TListBoxStyle style = a.Style; if ((byte)style < 3 || (byte)style >= 5) {
            // FMoving is set for the whole move so the owner can tell a move from a real delete
            // and insert.
            base.BeginUpdate(); a.FMoving = true; try {
                if (CurIndex != NewIndex) {
                    // The data slot is cleared before Delete so the data survives, and is
                    // reattached at NewIndex after Insert.
                    text = Get(CurIndex); data = a.InternalGetItemData(CurIndex); a.InternalSetItemData(CurIndex, null); Delete(CurIndex); Insert(NewIndex, text); a.InternalSetItemData(NewIndex, data);
                }
            } finally {
                // FMoving is reset and the update ended in finally, so an exception during the
                // move still leaves the control redrawing.
                a.FMoving = false; base.EndUpdate();
            }
        }
    }
    static TListBoxStrings() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    public TListBoxStrings() {
    }
}
}
