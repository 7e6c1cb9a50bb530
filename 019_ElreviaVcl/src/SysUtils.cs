/*
 * Pairs five types with nested ClassReference subclasses that hold each type's handle and create
 * instances through methods named __n44d8890f883820620ec58307. Each nested class builds one shared
 * instance of itself in its static constructor, stores it in a static field, and then forces the
 * described type's static initialization. The non-exception types get only a parameterless
 * factory, while the exceptions get three overloads. EExternalException's reference class extends
 * EExternal's, overrides its factories, and links back to it through FClassParent.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SysUtils")]
    public partial class TLanguages
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class bt : Elrevia.Delphi.ClassReference
        {
            #region Constructors (1) 

            /// <summary>
            /// Points the inherited FInstanceTypeHandle at TLanguages. The static constructor makes
            /// one of these and keeps it in afm.
            /// </summary>
            public bt()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TLanguages).TypeHandle;
            }

            #endregion Constructors 

            #region Methods (2) 

            /// <summary>
            /// Stores the shared instance in afm before calling RunClassConstructor, so the field
            /// is already assigned while TLanguages' own static initialization runs.
            /// </summary>
            static bt()
            {
                afm = new bt();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TLanguages).TypeHandle);
            }

            /// <summary>
            /// Only a parameterless factory is offered for TLanguages. The result is typed as
            /// object, so callers cast it back to use it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new TLanguages();
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SysUtils")]
    public partial class EAbort : Exception
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class bv : Elrevia.Delphi.ClassReference
        {
            #region Constructors (1) 

            public bv()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EAbort).TypeHandle;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Same one-time setup as the other reference classes: afo is filled first, then
            /// EAbort's type initializer is forced to run.
            /// </summary>
            static bv()
            {
                afo = new bv();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EAbort).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EAbort();
                return instance;
            }

            /// <summary>
            /// Hands message straight to EAbort's matching constructor; no check or default is
            /// applied here.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EAbort(message);
                return instance;
            }

            /// <summary>
            /// Forwards both arguments unchanged, so a caught exception can be kept as the inner
            /// one.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EAbort(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SysUtils")]
    public partial class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class bx : Elrevia.Delphi.ClassReference
        {
            #region Constructors (1) 

            public bx()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TMultiReadExclusiveWriteSynchronizer).TypeHandle;
            }

            #endregion Constructors 

            #region Methods (2) 

            /// <summary>
            /// Fills afq, then forces TMultiReadExclusiveWriteSynchronizer's static initialization.
            /// Like TLanguages, this type gets only a single parameterless factory.
            /// </summary>
            static bx()
            {
                afq = new bx();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TMultiReadExclusiveWriteSynchronizer).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new TMultiReadExclusiveWriteSynchronizer();
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SysUtils")]
    public partial class EExternal : Exception
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class bz : Elrevia.Delphi.ClassReference
        {
            #region Constructors (1) 

            /// <summary>
            /// Root reference for the EExternal branch. ca below derives from bz and uses afr as
            /// its parent link.
            /// </summary>
            public bz()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EExternal).TypeHandle;
            }

            #endregion Constructors 

            #region Methods (4) 

            static bz()
            {
                afr = new bz();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EExternal).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EExternal();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EExternal(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EExternal(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SysUtils")]
    public partial class EExternalException : EExternal
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class ca : EExternal.bz
        {
            #region Constructors (1) 

            /// <summary>
            /// This runs after bz's constructor, which has already set FInstanceTypeHandle to
            /// EExternal. The assignment must therefore come second, so the handle ends up naming
            /// EExternalException. Reading EExternal.bz.afr runs bz's static constructor if it has
            /// not yet run, so FClassParent receives the shared parent instance rather than an
            /// unset field.
            /// </summary>
            public ca()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EExternalException).TypeHandle;
                FClassParent = EExternal.bz.afr;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Stores the single ca in afs. Constructing it is what pulls in EExternal.bz's
            /// initialization, through the parent link read in the constructor.
            /// </summary>
            static ca()
            {
                afs = new ca();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EExternalException).TypeHandle);
            }

            /// <summary>
            /// Declared as an override, so a call through an EExternal.bz reference that holds a ca
            /// produces an EExternalException rather than an EExternal.
            /// </summary>
            public override object __n44d8890f883820620ec58307()
            {
                object instance = new EExternalException();
                return instance;
            }

            public override object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EExternalException(message);
                return instance;
            }

            public override object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EExternalException(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }
}
