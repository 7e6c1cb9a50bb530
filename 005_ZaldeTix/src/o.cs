namespace ZaldeTix
{
    using System;
    using Elrevia.Delphi;

    internal partial class o
    {
        /// <summary>
        /// The class is stored as given. A null class is not checked at this point, and it would
        /// fail later when CreateWriter reads its class name.
        /// </summary>
        internal o([Elrevia.Delphi.TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))] __na21253d601aa31a4612b438b WriterClass)
        {
            FClass = WriterClass;
        }

        // Destructor
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        // ClassType
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        // ClassName
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(nb Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        // ClassNameIs
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(nb Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self, Name);
        }

        // ClassParent
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(nb Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        // ClassInfo
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(nb Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self);
        }

        // InheritsFrom
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(nb Self, __na21253d601aa31a4612b438b AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
        }

        // MethodAddress
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(nb Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self, AName);
        }

        // MethodName
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(nb Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
        }

        // FieldAddress
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        // Dispatch
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the unit initializer for DBXMetaDataWriterFactory to run before this box type is
        /// used. That is the same initializer the factory class triggers, so both types see the
        /// same unit state.
        /// </summary>
        static o()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriterFactory).TypeHandle);
        }
    }
}
