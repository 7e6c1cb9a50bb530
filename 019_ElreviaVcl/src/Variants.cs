/*
 * Ties the EVariantError family of exceptions into the Elrevia.Delphi class-reference scheme. Each
 * exception owns a nested ClassReference subclass that records its type handle, keeps one shared
 * instance in a static field, and creates new exceptions through three __n44d8890f883820620ec58307
 * overloads. The nested classes inherit from one another in the same shape as the exceptions, with
 * ce at the root, and each derived one stores its parent's shared instance in FClassParent.
 * Because a child's constructor reads the parent's static field, the parent's static constructor
 * has run before the child instance is finished.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantError : Exception
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class ce : Elrevia.Delphi.ClassReference
        {
            #region Constructors (1) 

            /// <summary>
            /// Root of the variant reference chain. Unlike every class below, it sets no
            /// FClassParent in its constructor.
            /// </summary>
            public ce()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantError).TypeHandle;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Fills afu first, then forces EVariantError's static initialization. Each direct
            /// child below (cf, ck, cl, cm, cq, cr) copies afu into its FClassParent.
            /// </summary>
            static ce()
            {
                afu = new ce();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantError();
                return instance;
            }

            /// <summary>
            /// Forwards message unchanged to EVariantError's constructor and returns the exception
            /// typed as object; callers cast it before throwing.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantError(message);
                return instance;
            }

            /// <summary>
            /// Passes both arguments as given, so the inner exception stays attached to the new
            /// EVariantError.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidOpError : EVariantError
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class cf : EVariantError.ce
        {
            #region Constructors (1) 

            /// <summary>
            /// ce's constructor runs first and sets the handle to EVariantError, so this line
            /// replaces it with EVariantInvalidOpError. FClassParent then points to afu, which
            /// reading the field guarantees has been built by ce's static constructor.
            /// </summary>
            public cf()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantInvalidOpError).TypeHandle;
                FClassParent = EVariantError.ce.afu;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Stores the shared cf in afv. Both cg and cj use afv as their parent link.
            /// </summary>
            static cf()
            {
                afv = new cf();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantInvalidOpError).TypeHandle);
            }

            /// <summary>
            /// Builds an EVariantInvalidOpError with its parameterless constructor and returns it
            /// typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantInvalidOpError();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantInvalidOpError(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantInvalidOpError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidNullOpError : EVariantInvalidOpError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cg : EVariantInvalidOpError.cf
        {
            #region Constructors (1) 

            /// <summary>
            /// Creating a cg runs three constructors in order, and each writes the handle. For
            /// example, ce writes EVariantError, cf writes EVariantInvalidOpError and sets
            /// FClassParent to afu, then this one writes EVariantInvalidNullOpError and replaces
            /// FClassParent with afv. Only the last values remain. Reading cf.afv runs cf's static
            /// constructor first if needed.
            /// </summary>
            public cg()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantInvalidNullOpError).TypeHandle;
                FClassParent = EVariantInvalidOpError.cf.afv;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Fills afw before forcing EVariantInvalidNullOpError's type initializer, the same
            /// order every reference class here uses.
            /// </summary>
            static cg()
            {
                afw = new cg();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantInvalidNullOpError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantInvalidNullOpError();
                return instance;
            }

            /// <summary>
            /// message reaches EVariantInvalidNullOpError's constructor as given.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantInvalidNullOpError(message);
                return instance;
            }

            /// <summary>
            /// Both arguments reach EVariantInvalidNullOpError's constructor unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantInvalidNullOpError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidInvokeError : EVariantInvalidOpError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cj : EVariantInvalidOpError.cf
        {
            #region Constructors (1) 

            /// <summary>
            /// Sibling of cg under cf. It uses the same parent link afv, so both resolve to one
            /// shared cf instance, and after ce and cf have written theirs, the handle ends as
            /// EVariantInvalidInvokeError.
            /// </summary>
            public cj()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantInvalidInvokeError).TypeHandle;
                FClassParent = EVariantInvalidOpError.cf.afv;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Keeps the one cj in afx, then forces EVariantInvalidInvokeError's static
            /// constructor.
            /// </summary>
            static cj()
            {
                afx = new cj();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantInvalidInvokeError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantInvalidInvokeError();
                return instance;
            }

            /// <summary>
            /// Passes message through to EVariantInvalidInvokeError unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantInvalidInvokeError(message);
                return instance;
            }

            /// <summary>
            /// Keeps innerException attached by forwarding it with message to the matching
            /// constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantInvalidInvokeError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidArgError : EVariantError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class ck : EVariantError.ce
        {
            #region Constructors (1) 

            /// <summary>
            /// Direct child of ce, like cf. It overwrites the handle ce set with
            /// EVariantInvalidArgError and links to afu.
            /// </summary>
            public ck()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantInvalidArgError).TypeHandle;
                FClassParent = EVariantError.ce.afu;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// afy is assigned before RunClassConstructor, so it is already set while
            /// EVariantInvalidArgError's initializer runs.
            /// </summary>
            static ck()
            {
                afy = new ck();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantInvalidArgError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantInvalidArgError();
                return instance;
            }

            /// <summary>
            /// Sends message unchanged to EVariantInvalidArgError's matching constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantInvalidArgError(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantInvalidArgError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantInvalidVarTypeError : EVariantError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cl : EVariantError.ce
        {
            #region Constructors (1) 

            /// <summary>
            /// Another direct child of ce, here for EVariantInvalidVarTypeError. Like its siblings,
            /// it relies on afu having been set by ce's static constructor, which reading the field
            /// ensures.
            /// </summary>
            public cl()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantInvalidVarTypeError).TypeHandle;
                FClassParent = EVariantError.ce.afu;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Stores the shared cl in afz, then forces EVariantInvalidVarTypeError's
            /// initialization.
            /// </summary>
            static cl()
            {
                afz = new cl();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantInvalidVarTypeError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantInvalidVarTypeError();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantInvalidVarTypeError(message);
                return instance;
            }

            /// <summary>
            /// Forwards both arguments unchanged to EVariantInvalidVarTypeError.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantInvalidVarTypeError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantTypeCastError : EVariantError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cm : EVariantError.ce
        {
            #region Constructors (1) 

            /// <summary>
            /// Parent of cn and co. After ce's constructor runs, it sets EVariantTypeCastError as
            /// the handle and links to ce's afu.
            /// </summary>
            public cm()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantTypeCastError).TypeHandle;
                FClassParent = EVariantError.ce.afu;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// aga is what cn and co store as their FClassParent. This static constructor fills it,
            /// and it runs before either child can read the field.
            /// </summary>
            static cm()
            {
                aga = new cm();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantTypeCastError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantTypeCastError();
                return instance;
            }

            /// <summary>
            /// Passes message unchanged to EVariantTypeCastError's constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantTypeCastError(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantTypeCastError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantTypeNullCastError : EVariantTypeCastError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cn : EVariantTypeCastError.cm
        {
            #region Constructors (1) 

            /// <summary>
            /// The handle is written three times, by ce, then cm, then here, and ends as
            /// EVariantTypeNullCastError. The parent link is cm's aga, which replaces the afu that
            /// cm's constructor stored.
            /// </summary>
            public cn()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantTypeNullCastError).TypeHandle;
                FClassParent = EVariantTypeCastError.cm.aga;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Stores the single cn in agb before forcing EVariantTypeNullCastError's static
            /// constructor.
            /// </summary>
            static cn()
            {
                agb = new cn();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantTypeNullCastError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantTypeNullCastError();
                return instance;
            }

            /// <summary>
            /// Forwards message to EVariantTypeNullCastError's constructor as given.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantTypeNullCastError(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantTypeNullCastError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantTypeCastOverflowError : EVariantTypeCastError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class co : EVariantTypeCastError.cm
        {
            #region Constructors (1) 

            /// <summary>
            /// Same layout as cn under cm. The final handle is EVariantTypeCastOverflowError, and
            /// aga is the parent link.
            /// </summary>
            public co()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantTypeCastOverflowError).TypeHandle;
                FClassParent = EVariantTypeCastError.cm.aga;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Keeps the shared co in agc, then forces EVariantTypeCastOverflowError's static
            /// initialization.
            /// </summary>
            static co()
            {
                agc = new co();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantTypeCastOverflowError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantTypeCastOverflowError();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantTypeCastOverflowError(message);
                return instance;
            }

            /// <summary>
            /// Both arguments go unchanged to EVariantTypeCastOverflowError's matching constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantTypeCastOverflowError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantIsEmptyError : EVariantError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cq : EVariantError.ce
        {
            #region Constructors (1) 

            /// <summary>
            /// Direct child of ce for EVariantIsEmptyError. It replaces the handle ce set and links
            /// to afu.
            /// </summary>
            public cq()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantIsEmptyError).TypeHandle;
                FClassParent = EVariantError.ce.afu;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Stores the shared cq in agd, then forces EVariantIsEmptyError's type initializer.
            /// </summary>
            static cq()
            {
                agd = new cq();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantIsEmptyError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantIsEmptyError();
                return instance;
            }

            /// <summary>
            /// Passes message straight through to EVariantIsEmptyError.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantIsEmptyError(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantIsEmptyError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantArrayError : EVariantError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class cr : EVariantError.ce
        {
            #region Constructors (1) 

            /// <summary>
            /// Parent of cs and ct. ce's constructor runs first, then this one swaps the handle to
            /// EVariantArrayError and links to afu.
            /// </summary>
            public cr()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantArrayError).TypeHandle;
                FClassParent = EVariantError.ce.afu;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// age is the field cs and ct read for their parent link. Assigning it before forcing
            /// EVariantArrayError's initializer means it is set by the time either child reads it.
            /// </summary>
            static cr()
            {
                age = new cr();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantArrayError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantArrayError();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantArrayError(message);
                return instance;
            }

            /// <summary>
            /// Forwards message and innerException unchanged to EVariantArrayError.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantArrayError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantNotAnArrayError : EVariantArrayError
    {
        #region Methods (1) 

        [CLSCompliant(false), ComVisible(false)]
        public partial class cs : EVariantArrayError.cr
        {
            #region Constructors (1) 

            /// <summary>
            /// The handle is written in the order ce, cr, cs, and the last write names
            /// EVariantNotAnArrayError. FClassParent moves from afu, set by cr, to age.
            /// </summary>
            public cs()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantNotAnArrayError).TypeHandle;
                FClassParent = EVariantArrayError.cr.age;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Stores the one cs in agf, then forces EVariantNotAnArrayError's static constructor.
            /// </summary>
            static cs()
            {
                agf = new cs();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantNotAnArrayError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantNotAnArrayError();
                return instance;
            }

            /// <summary>
            /// Sends message unchanged to EVariantNotAnArrayError's matching constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantNotAnArrayError(message);
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantNotAnArrayError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Variants")]
    public partial class EVariantIsAnArrayError : EVariantArrayError
    {
        #region Methods (1) 

        [ComVisible(false), CLSCompliant(false)]
        public partial class ct : EVariantArrayError.cr
        {
            #region Constructors (1) 

            /// <summary>
            /// Sibling of cs under cr, sharing age as its parent link. Its handle ends as
            /// EVariantIsAnArrayError.
            /// </summary>
            public ct()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.EVariantIsAnArrayError).TypeHandle;
                FClassParent = EVariantArrayError.cr.age;
            }

            #endregion Constructors 

            #region Methods (4) 

            /// <summary>
            /// Fills agg before forcing EVariantIsAnArrayError's type initializer, keeping the same
            /// field-then-initializer order as every other reference class.
            /// </summary>
            static ct()
            {
                agg = new ct();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.EVariantIsAnArrayError).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object instance = new EVariantIsAnArrayError();
                return instance;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object instance = new EVariantIsAnArrayError(message);
                return instance;
            }

            /// <summary>
            /// Both arguments reach EVariantIsAnArrayError's constructor as given, and the result
            /// comes back typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object instance = new EVariantIsAnArrayError(message, innerException);
                return instance;
            }

            #endregion Methods 
        }

        #endregion Methods 
    }
}
