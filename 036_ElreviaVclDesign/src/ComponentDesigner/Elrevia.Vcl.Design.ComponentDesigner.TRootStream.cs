/*
 * Builds an in-memory snapshot of a component root's saved form and remembers the root's modify
 * time at creation. The constructor copies either from a fresh copy of the root's dormant stream
 * or from the root's own save stream, which it takes away from the root. Dispose then decides
 * whether that taken stream goes back to the root or is freed. TChildList is a TList that accepts
 * components through AddChild.
 */
namespace Elrevia.Vcl.Design.ComponentDesigner {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    internal class TChildList : TList {
        
        public void AddChild(Component Child) {
            this.Add(Child);
        }
    }
    
    internal class TRootStream : TMemoryStream, IDatedStream, IDisposable {
        
        internal TStream FSource;
        
        internal bool FOwnsSource;
        
        internal TComponentRoot FRoot;
        
        internal int FModifyTime;
        
        protected internal bool Disposed_;
        
        public TRootStream(TComponentRoot Root) {
            this.FModifyTime = Root.GetModifyTime();
            // A dormant root's stream is copied rather than borrowed, so the root keeps its
            // dormant stream and this object owns and later frees the copy.
            if (Root.IsDormant()) {
                this.FSource = new TMemoryStream();
                ((TMemoryStream)(this.FSource)).CopyFrom(Root.dormantStream, 0L);
                ((TMemoryStream)(this.FSource)).Position = 0L;
                this.FOwnsSource = true;
            }
            else {
                this.FSource = Root.GetSaveStream();
                // After this line the root holds no reference to its save stream while this object
                // has it.
                Root.saveStream = null;
                this.FOwnsSource = false;
            }
            this.CopyFrom(this.FSource, 0L);
            this.Position = 0L;
            this.FRoot = Root;
        }
        
        public virtual void Dispose() {
            if ((this.Disposed_ == false)) {
                if ((this.FOwnsSource == false)) {
                    // The stream is handed back only if the root's modify time still matches the
                    // snapshot and the root has neither a save stream nor a dormant stream in
                    // place. Otherwise the stream is not returned to the root.
                    if (((this.FRoot.modifyTime == this.FModifyTime) 
                                && ((this.FRoot.saveStream == null) 
                                && (this.FRoot.dormantStream == null)))) {
                        this.FRoot.saveStream = ((TMemoryStream)(this.FSource));
                    }
                    else {
                        // If the source has become the root's dormant stream, it is left alone
                        // because the root still holds it.
                        if ((object.Equals(this.FRoot.dormantStream, this.FSource) == false)) {
                            ((TMemoryStream)(this.FSource)).Free();
                        }
                    }
                }
                else {
                    ((TMemoryStream)(this.FSource)).Free();
                }
                this.Disposed_ = true;
            }
        }
        
        public int GetModifyTime() {
            return this.FModifyTime;
        }
        
        /// <summary>
        /// Changes only this snapshot's stored time, not the root's.
        /// </summary>
        public void SetModifyTime(int Time) {
            this.FModifyTime = Time;
        }
    }
}
