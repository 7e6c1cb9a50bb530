/*
 * Defines a timer component that carries a tree node reference, plus a metaclass object that links
 * it to the base timer metaclass and creates instances. Static constructors force Unit's
 * initialization first; the metaclass's static constructor builds its one shared instance, then
 * runs the timer's own static initialization.
 */
namespace Elrevia.Vcl.ComCtrls {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    
    
    internal class TTVChangeTimer : TTimer {
        
        /// <summary>
        /// Holds whatever node was assigned through Node; no shown code of the timer reads it.
        /// </summary>
        private TTreeNode FNode;
        
        static TTVChangeTimer() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TTVChangeTimer(Component AOwner) : 
                base(AOwner) {
        }
        
        [BrowsableAttribute(false)]
        public TTreeNode Node {
            get {
                return this.FNode;
            }
            set {
                this.FNode = value;
            }
        }

        [CLSCompliantAttribute(false), ComVisible(false)]
        protected internal class TTVChangeTimerMeta : TTimer.iy {
            internal static TTVChangeTimerMeta csv;
            public TTVChangeTimerMeta() {
                this.FInstanceTypeHandle = typeof(TTVChangeTimer).TypeHandle;
                // Records the base timer metaclass as this metaclass's parent.
                this.FClassParent = TTimer.iy.cnv;
            }
            static TTVChangeTimerMeta() {
                csv = new TTVChangeTimer.TTVChangeTimerMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTVChangeTimer).TypeHandle);
            }
            /// <summary>
            /// Creates a new timer owned by AOwner.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner) {
                TTVChangeTimer result;
                result = new TTVChangeTimer(AOwner);
                return result;
            }
        }
    }
}
