/*
 * Supplies class-reference objects for four classes: the internal IComparer class m, TMessageBase,
 * TWMMouseWheel and TWMAskCBFormatName. Each nested reference type stores a shared instance of
 * itself from its static constructor and then runs the static constructor of the class it stands
 * for. m.dv and TMessageBase.dw derive straight from ClassReference and set only a type handle.
 * TWMMouseWheel.ef and TWMAskCBFormatName.el also name a parent reference that matches their base
 * classes. Both message references add a factory overload that builds the record from a TMessage.
 */
namespace Elrevia.Vcl

{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    /// <summary>
    /// Internal class used for comparisons.
    /// </summary>
    internal partial class m : System.Collections.IComparer
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class dv : Elrevia.Delphi.ClassReference
        {
            
            public dv()
            {
                // No FClassParent is assigned here, so dv records only which type it creates and
                // links to no parent reference.
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.m).TypeHandle;
            }
            static dv()
            {
                // adq is assigned before RunClassConstructor runs m's static constructor.
                m.dv.adq = new Elrevia.Vcl.m.dv();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.m).TypeHandle);
            }
            
            /// <summary>
            /// dv overrides the parameterless factory, which hands back a new m typed as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.m();
                return result;
            }
        }
    }
    /// <summary>
    /// Base window message.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TMessageBase
    {
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class dw : Elrevia.Delphi.ClassReference
        {
            
            public dw()
            {
                // As with dv, no FClassParent is set for TMessageBase, and only the type handle is
                // recorded.
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TMessageBase).TypeHandle;
            }
            static dw()
            {
                TMessageBase.dw.adr = new Elrevia.Vcl.TMessageBase.dw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TMessageBase).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.TMessageBase();
                return result;
            }
        }
    }
    /// <summary>
    /// Mouse wheel window message.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMMouseWheel : TWMPosition
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ef : TWMPosition.ed
        {
            
            
            public ef()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TWMMouseWheel).TypeHandle;
                // The parent is the TWMPosition reference held in TWMPosition.ed.adw, which
                // matches the base class TWMMouseWheel derives from.
                this.FClassParent = TWMPosition.ed.adw;
            }
            static ef()
            {
                TWMMouseWheel.ef.ady = new Elrevia.Vcl.TWMMouseWheel.ef();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TWMMouseWheel).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.TWMMouseWheel();
                return result;
            }
            /// <summary>
            /// Passes the TMessage unchanged to TWMMouseWheel's constructor, so a caller holding
            /// only a base reference can build the mouse-wheel record from a general message.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TMessage Message)
            {
                object result;
                result = new Elrevia.Vcl.TWMMouseWheel(Message);
                return result;
            }
        }
    }
    /// <summary>
    /// WM_ASKCBFORMATNAME message record.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Messages")]
    public partial class TWMAskCBFormatName : TWMNoParams
    {
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class el : TWMNoParams.eb
        {
            
            
            public el()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TWMAskCBFormatName).TypeHandle;
                // The parent is the TWMNoParams reference in TWMNoParams.eb.adu, which matches
                // TWMAskCBFormatName's base class.
                this.FClassParent = TWMNoParams.eb.adu;
            }
            static el()
            {
                // aee is set first, and then TWMAskCBFormatName's static constructor is run if it
                // has not run yet.
                TWMAskCBFormatName.el.aee = new Elrevia.Vcl.TWMAskCBFormatName.el();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TWMAskCBFormatName).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307()
            {
                object result;
                result = new Elrevia.Vcl.TWMAskCBFormatName();
                return result;
            }
            /// <summary>
            /// This works like the TWMMouseWheel overload: the message goes straight to
            /// TWMAskCBFormatName's constructor, and the new record comes back as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TMessage Message)
            {
                object result;
                result = new Elrevia.Vcl.TWMAskCBFormatName(Message);
                return result;
            }
        }
    }
}
