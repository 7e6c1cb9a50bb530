/*
 * Exposes one component's TStrings property as an in-memory stream. The constructor copies the
 * strings into the buffer, and Write records whether any bytes were written. Destroy copies the
 * buffer back into the strings only if something was written, stores the stream's modify time in
 * the linked TActiveTStringsProperty's DiskAge, and tells the root designer that the component was
 * modified.
 */
namespace Elrevia.Vcl.Design
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl.Design;
    using Elrevia.Delphi;
    using System.ComponentModel;
    using System;
    using Elrevia.Delphi.Units;
    using System.Reflection;
    
    
    [TUnitName("Elrevia.Vcl.Design.StFilSys")]
    public partial class TStringsStream : Elrevia.Vcl.Design.TIMemoryStream
    {
        
        /// <summary>
        /// The base stream is created with null and soOwned before any of the lookups below can
        /// throw.
        /// </summary>
        internal TStringsStream(TActiveTStringsProperty ActiveTStringsProperty, Component AComponent, [System.Runtime.InteropServices.InAttribute()] string APropName, int Mode)
            : 
                base(null, TStreamOwnership.soOwned)
        {
            yh = AComponent;
            yj = ActiveTStringsProperty;
            // The stream's modify time starts from the linked property's DiskAge.
            SetModifyTime(yj.DiskAge);
            // Finds the property by name in the component's class info and raises an error naming
            // both the property and the component if it is absent.
            MemberInfo b = Elrevia.Vcl.Units.TypInfo.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(AComponent)), APropName);
            if ((b == null))
            {
                throw Elrevia.Delphi.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.StFilSys), "Elrevia.Vcl.Design.StFilSys:SCantFindProperty"), new object[] {
                                APropName,
                                TComponentHelper.get_Name(AComponent)});
            }
            // The property's value must be a TStrings. Any other value raises an error with the
            // same two names.
            yi = ((object)Elrevia.Vcl.Units.TypInfo.GetOrdProp(AComponent, b)) as TStrings;
            if ((yi == null))
            {
                throw Elrevia.Delphi.ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.StFilSys), "Elrevia.Vcl.Design.StFilSys:SStringsPropertyInvalid"), new object[] {
                                APropName,
                                TComponentHelper.get_Name(AComponent)});
            }
            // For any Mode other than 65535 the buffer is filled from the strings; with 65535 it
            // starts empty.
            if ((Mode != 65535))
            {
                yi.SaveToStream(MemoryStream);
            }
            // Rewinding puts the first read at the start of the saved text.
            MemoryStream.Position = 0;
        }
        
        /// <summary>
        /// Marks the component's form as modified, if a root designer is found.
        /// </summary>
        internal void NotifyModified()
        {
            IDesignerNotify b = Elrevia.Vcl.Units.Classes.FindRootDesigner(yh);
            if ((b != null))
            {
                b.Modified();
            }
        }
        
        public override void Destroy()
        {
            if ((!(Disposed_)))
            {
                // A stream that was only read leaves the property, DiskAge and the designer
                // untouched.
                if (yk)
                {
                    // Rewinds so that LoadFromStream reads the whole buffer and not just what
                    // follows the last write.
                    MemoryStream.Position = 0;
                    yi.LoadFromStream(MemoryStream);
                    yj.DiskAge = GetModifyTime();
                    NotifyModified();
                }
                base.Destroy();
                Disposed_ = true;
            }
        }

        [return: HRESULTAttribute()]
        public override int Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            int b = base.Write(pv, cb, pcbWritten);
            // A write counts when cb is positive and either no count pointer was given or the
            // count it reports is above zero. For example, cb = 10 with a zero pointer sets the
            // flag, while cb = 0 never does.
            if (((cb > 0) 
                        && ((pcbWritten == IntPtr.Zero) || (System.Runtime.InteropServices.Marshal.ReadInt32(pcbWritten) > 0))))
            {
                yk = true;
            }
            return b;
        }
        
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TStringsStreamClass : TIMemoryStream.MemoryStreamFactory
        {
            
            public TStringsStreamClass()
                : 
                    base()
            {
                FInstanceTypeHandle = typeof(TStringsStream).TypeHandle;
                // Links this class reference to the type and to the parent class reference taken
                // from TIMemoryStream.MemoryStreamFactory.alz.
                FClassParent = TIMemoryStream.MemoryStreamFactory.alz;
            }
            
            /// <summary>
            /// Creates the shared class reference in anu and then runs TStringsStream's static
            /// constructor.
            /// </summary>
            static TStringsStreamClass()
            {
                anu = new TStringsStreamClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringsStream).TypeHandle);
            }

            /// <summary>
            /// Forwards all four arguments to the constructor, so the same lookups and errors
            /// apply.
            /// </summary>
            internal virtual object CreateInstance(TActiveTStringsProperty ActiveTStringsProperty, Component AComponent, [System.Runtime.InteropServices.InAttribute()] string APropName, int Mode)
            {
                object b = new TStringsStream(ActiveTStringsProperty, AComponent, APropName, Mode);
                return b;
            }
        }

        /// <summary>
        /// Makes sure the StFilSys unit's static constructor has run before this type is used.
        /// </summary>
        static TStringsStream()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.StFilSys).TypeHandle);
        }
    }
}
