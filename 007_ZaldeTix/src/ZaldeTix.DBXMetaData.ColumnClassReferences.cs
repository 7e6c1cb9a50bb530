/*
 * Builds, for the column metadata class and thirteen column subclasses, a nested ClassReflect
 * object that can construct instances on request and that links to its parent's reflect object.
 * Each nested static constructor first stores a new instance of its own class in _TBCLReflect_ and
 * then forces the outer column type's type initializer to run. Each instance constructor records
 * the outer type's handle in FInstanceTypeHandle; the subclass constructors also store the root's
 * _TBCLReflect_ in FClassParent. The Create overloads pass their arguments unchanged to the
 * matching column constructor and return the result as Object, so a caller holding only a reflect
 * object can build a column without naming its type.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace ZaldeTix
{
    using CultureInfo = System.Globalization.CultureInfo;

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ClassReflect : Elrevia.Delphi.ClassReflect
        {
            #region methods

            /// <summary>
            /// The subclasses below declare Create methods with different parameter lists, so they
            /// add overloads next to this one rather than overriding it.
            /// </summary>
            public virtual Object Create()
            {
                return new TDBXMetaDataColumn();
            }

            /// <summary>
            /// Passes an existing column to the constructor overload that takes one, and does no
            /// null check on Column first.
            /// </summary>
            public virtual Object Create(TDBXMetaDataColumn Column)
            {
                return new TDBXMetaDataColumn(Column);
            }
            #endregion

            /// <summary>
            /// C# runs this once, before the first instance of this nested class is created or any
            /// of its static members is used.
            /// </summary>
            static ClassReflect()
            {
                // Creating the instance here runs the instance constructor below, so
                // FInstanceTypeHandle is already set when the object is stored in _TBCLReflect_.
                _TBCLReflect_ = new ClassReflect();
                // RunClassConstructor makes sure TDBXMetaDataColumn's type initializer has run,
                // and does nothing more if it already has.
                RuntimeHelpers.RunClassConstructor(typeof(TDBXMetaDataColumn).TypeHandle);
            }

            /// <summary>
            /// This is the root of the column chain, so no FClassParent is set; each of the
            /// thirteen subclass reflect objects below names this class's _TBCLReflect_ as its
            /// parent.
            /// </summary>
            public ClassReflect()
            {
                // Records the handle of the outer column class, not the handle of ClassReflect
                // itself.
                FInstanceTypeHandle = typeof(TDBXMetaDataColumn).TypeHandle;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXInt8Column : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// The new modifier on this nested class hides the inherited ClassReflect name, so
            /// TDBXInt8Column.ClassReflect refers to this class, which still inherits both root
            /// Create overloads. InName is passed on unchanged, including a null or empty value.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXInt8Column(InName);
            }

            #endregion

            /// <summary>
            /// Uses the same order as the root: store this reflect instance first, then force
            /// TDBXInt8Column's initializer.
            /// </summary>
            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInt8Column).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInt8Column).TypeHandle;
                // FClassParent follows the C# base class one level up, so a walk up the parents
                // from here reaches the TDBXMetaDataColumn reflect object in one step.
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXInt64Column : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// Builds a TDBXInt64Column from its name alone, because the constructor it calls takes
            /// only the name.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXInt64Column(InName);
            }
            #endregion

            static ClassReflect()
            {
                // The instance constructor runs during this assignment, so the handle and the
                // parent link are filled in by the time the assignment completes.
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInt64Column).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInt64Column).TypeHandle;
                // Reads the root's _TBCLReflect_ at construction time; every column subclass in
                // this set reads that same field.
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXInt32Column : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// TDBXInt32Column variant of the name-only factory; the caller gets an Object and must
            /// cast it to use column members.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXInt32Column(InName);
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                // Forcing the outer initializer here sets up TDBXInt32Column's static state even
                // when the column class itself has not yet been used.
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInt32Column).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInt32Column).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXInt16Column : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// TDBXInt16Column variant; like the other integer factories, it takes no argument
            /// beyond the name.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXInt16Column(InName);
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInt16Column).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXInt16Column).TypeHandle;
                // This parent link mirrors TDBXInt16Column's C# base class, so a change to that
                // base class needs a matching change here.
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXDoubleColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// TDBXDoubleColumn variant of the name-only factory.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXDoubleColumn(InName);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDoubleColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXDoubleColumn).TypeHandle;
                // The parent is the root column reflect object, as for every column type in this
                // set.
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXDecimalColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// This is the only factory here that takes both precision and scale, in that order:
            /// Create("Amount", 18, 2) returns new TDBXDecimalColumn("Amount", 18, 2) as an Object.
            /// No range check happens at this level, so a scale larger than the precision reaches
            /// the constructor as given.
            /// </summary>
            public virtual Object Create(String InName,
             int InPrecision, int InScale)
            {
                return new TDBXDecimalColumn(InName, InPrecision, InScale);
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDecimalColumn).TypeHandle);
            }

            public ClassReflect()
            {
                // Each reflect class stores its own outer type's handle, so the Decimal, Double
                // and integer reflect objects each hold a different one.
                FInstanceTypeHandle = typeof(TDBXDecimalColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXDateColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// TDBXDateColumn variant; it takes only a name.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXDateColumn(InName);
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXDateColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXDateColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXBooleanColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// TDBXBooleanColumn variant; it takes only a name.
            /// </summary>
            public virtual Object Create(String InName)
            {
                return new TDBXBooleanColumn(InName);
            }
            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXBooleanColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXBooleanColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXBinaryLongColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// Unlike the Binary factory below, this one takes no precision, only a name, whose
            /// parameter is called Name rather than InName.
            /// </summary>
            public virtual Object Create(String Name)
            {
                return new TDBXBinaryLongColumn(Name);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXBinaryLongColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXBinaryLongColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXBinaryColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// Takes a precision along with the name; InPrecision is passed on as given, so this
            /// method rejects neither zero nor a negative value.
            /// </summary>
            public virtual Object Create(string InName, int InPrecision)
            {
                return new TDBXBinaryColumn(InName, InPrecision);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXBinaryColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXBinaryColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXAnsiVarCharColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// Has the same name-plus-precision shape as the Binary factory, but builds a
            /// TDBXAnsiVarCharColumn.
            /// </summary>
            public virtual Object Create(string Name,
                int InPrecision)
            {
                return new TDBXAnsiVarCharColumn(Name, InPrecision);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXAnsiVarCharColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXAnsiVarCharColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXAnsiLongColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// Name-only factory, unlike the precision-taking AnsiVarChar and AnsiChar factories
            /// beside it.
            /// </summary>
            public virtual Object Create(String Name)
            {
                return new TDBXAnsiLongColumn(Name);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXAnsiLongColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXAnsiLongColumn).TypeHandle;
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataProvider")]
    public partial class TDBXAnsiCharColumn : TDBXMetaDataColumn
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TDBXMetaDataColumn.ClassReflect
        {
            #region methods

            /// <summary>
            /// Takes a name plus precision, as the AnsiVarChar factory does, and passes the
            /// precision on without adjustment.
            /// </summary>
            public virtual Object Create(string Name,
             int InPrecision)
            {
                return new TDBXAnsiCharColumn(Name, InPrecision);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXAnsiCharColumn).TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDBXAnsiCharColumn).TypeHandle;
                // The last column type in the set also points straight at the root reflect object.
                FClassParent = TDBXMetaDataColumn.ClassReflect._TBCLReflect_;
            }
        }
    }
}
