/*
 * Presents the nodes of a TTreeNodes collection, held in field a and read through Owner, as a flat
 * TStrings list. Each node is one string whose leading tabs give its level. Get and
 * SaveTreeToStream write that form, while Add and LoadTreeFromStream read it back through
 * GetBufStart. Each new node is attached relative to the previously added one, so lines must come
 * in tree order and may go at most one level deeper at a time.
 */
using Elrevia.Vcl.Messages;
using System;
using System.Text;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Controls;
using Elrevia.Delphi;
using Elrevia.Vcl.Consts;

namespace Elrevia.Vcl.ComCtrls {
    internal partial class TTreeStrings : TStrings {
        public override String Get(int Index) {
            int       LNext, LCount;
            StringBuilder LSpaces = new StringBuilder(1024);
            int       LBuffer;
            TTreeNode LNode         = Owner[Index];
            int       LLevel        = LNode.Level;
            LCount  = 0;
            // The loop runs LLevel times and adds one tab per level, so a node at level 2 named
            // "x" gives "\t\tx".
            for  (LNext = LLevel - 1, LBuffer = LCount, LNext++, LCount = LNext - 1; LNext != 0; LNext--) {
                LSpaces.Append('\t');
            }
            LSpaces.Append(LNode.Text);
            return LSpaces.ToString();
        }
        protected internal String GetBufStart(String Buffer, ref int Level) {
            int P;
            P = 1;
            Level   = 0;
            // Tabs and spaces each count as one level, so "\t Foo" gives Level 2 and returns
            // "Foo".
            while (P <= (Buffer == null? 0: Buffer.Length) && ((Buffer[P - 1] == '\t') || (Buffer[P - 1] == ' '))) {
                P++;
                Level++;
            }
            return Buffer.Substring(P - 1, (Buffer == null? 0: Buffer.Length) - P + 1);
        }
        public override int Count { get { return GetCount(); } }
        protected internal int GetCount() {
            return Owner.Count;
        }
        public override Object GetObject(int Index) {
            return Owner[Index].Data;
        }
        public override void PutObject(int Index, Object AObject) {
            Owner[Index].Data = AObject;
        }
        protected override void SetUpdateState(bool Updating) {
            // Code 11 gets 0 when updating starts and 1 when it ends. Owner.Owner is refreshed
            // only at the end.
            Unit.a(Owner.Handle, 11, Updating? 0: 1, 0);
            if (!(Updating)) Owner.Owner.Refresh();
        }
        public TTreeStrings(TTreeNodes AOwner) : base() {
            a = AOwner;
        }
        public override int Add(String S) {
            TTreeNode LParent;
            int       LLevel;
            int       Level = 0;
            int       LIndex, LNext, LCount;
            String    LS;
            // Result is the count before adding, which is the new node's index.
            int       Result = GetCount();
            // A string made of the single character with code 26 adds nothing, but its would-be
            // index is still returned.
            if ((S == null? 0: S.Length) != 1 || S[0] != 26) {
                LParent = null;
                LLevel  = 0;
                LS      = GetBufStart(S, ref Level);
                if (Result > 0) {
                    LParent = Owner[Result - 1];
                    LLevel  = LParent.Level;
                }
                // With an empty tree LParent stays null and the node goes at the top. A deeper
                // level makes the node a child of the last node, and going more than one level
                // deeper passes sInvalidLevel to Unit.b.
                if (Level > LLevel || LParent == null) {
                    if (Level - LLevel > 1) Unit.b(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidLevel"));
                } else {
                    // For the same or a shallower level, the loop climbs LLevel - Level + 1
                    // parents from the last node. With the last node at level 2 and Level 1, it
                    // climbs twice to a level-0 node, and the new node becomes its child at level
                    // 1.
                    for (LIndex = LLevel, LNext = Level, LCount = LIndex; LNext <= LCount; LNext++) {
                        LParent = LParent.Parent;
                        // Reaching null is accepted only on the final step, and the node then goes
                        // at the top level.
                        if (LParent == null && LIndex - Level > 0) Unit.b(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidLevel"));
                        LIndex--;
                    }
                }
                Owner.AddChild(LParent, LS);
            }
            return Result;
        }
        public override void Clear() {
            Owner.Clear();
        }
        public override void Delete(int Index) {
            Owner[Index].Delete();
        }
        public override void Insert(int Index, String S) {
            TTreeNodes TempOwner = Owner;
            // The new node goes before the node currently at Index.
            TempOwner.Insert(TempOwner[Index], S);
        }
        public void LoadTreeFromStream(TStream Stream) {
            TStringList LStrings;
            TTreeNode   LParent;
            TTreeNode   LNode;
            int         LCount;
            int         LIndex;
            int         LLevel = new int();
            LStrings = new TStringList();
            // BeginUpdate is paired with EndUpdate in the inner finally, where the temporary list
            // is also freed, even when a line is rejected.
            Owner.BeginUpdate();
            try {
                try {
                    // Existing nodes are removed before reading, so the stream replaces the whole
                    // tree.
                    Clear();
                    LStrings.LoadFromStream(Stream);
                    LParent = null;
                    for (LCount = LStrings.Count - 1, LIndex = 0; LIndex <= LCount; LIndex++) {
                        String TempBuffer = LStrings.get_Strings(LIndex);
                        String S = GetBufStart(TempBuffer, ref LLevel);
                        // Each line is placed relative to the last added node. The first line is
                        // always a top-level node whatever its indent, an equal level adds a
                        // sibling, and one deeper adds a child. A shallower level climbs to the
                        // ancestor at that level and adds a sibling of it.
                        if (LParent == null) LParent = Owner.AddChild(null, S); else if (LParent.Level == LLevel) LParent = Owner.AddChild(LParent.Parent, S); else if (LParent.Level == LLevel - 1) LParent = Owner.AddChild(LParent, S); else if (LParent.Level > LLevel) {
                            // The climb stops at the first ancestor whose level is not above
                            // LLevel. From a level-3 node with LLevel 1 it stops at the level-1
                            // ancestor, and the new node joins that ancestor's parent.
                            for (LNode = LParent.Parent; LNode.Level > LLevel; LNode = LNode.Parent) {
                            }
                            LParent = Owner.AddChild(LNode.Parent, S);
                        } else {
                            // Jumping more than one level deeper passes sInvalidLevelEx with the
                            // level and the text to Unit.a.
                            String TempS = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sInvalidLevelEx");
                            Object[] TempArgs = new Object[2];
                            TempArgs[0] = LLevel;
                            TempArgs[1] = S;
                            Unit.a(TempS, TempArgs);
                        }
                    }
                } finally {
                    Owner.EndUpdate();
                    LStrings.Free();
                }
            } catch (Exception) {
                // On any failure Owner.Owner is invalidated before the exception is rethrown,
                // after EndUpdate has already run.
                Owner.Owner.Invalidate();
                throw;
            }
        }
        public void SaveTreeToStream(TStream Stream) {
            int        LNext;
            StringBuilder LSpaces = new StringBuilder(1024);
            TTreeNode  LNode;
            byte[]     LZData;
            // Nodes are written in GetNext order starting at Owner[0], in the tab-indented form
            // that LoadTreeFromStream reads.
            if (Count > 0) {
                LNode = Owner[0];
                if (LNode != null) do {
                        LSpaces.Length = 0;
                        // Each line is one tab per level, then the text, then CR LF. A level-1
                        // node "a" becomes "\ta\r\n" before BytesOf turns it into bytes.
                        for (LNext = LNode.Level; LNext > 0; LNext--) {
                            LSpaces.Append('\t');
                        }
                        LSpaces.Append(LNode.Text);
                        LSpaces.Append("\r\n");
                        LZData = Elrevia.Delphi.Units.System.BytesOf(LSpaces.ToString());
                        Stream.Write(LZData, LZData == null? 0: LZData.Length);
                        LNode = LNode.GetNext();
                    } while (LNode != null);
            }
        }
        [System.ComponentModel.Browsable(false)]
        public TTreeNodes Owner {
            get {
                return a;
            }
        }
        static TTreeStrings() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
