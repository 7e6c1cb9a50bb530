/*
 * Holds the state of one check box item: a TCheckBoxState value, disabled and header flags, and an
 * untyped data object. Properties read and write these fields directly. Checked is a boolean view
 * over the same state field as State, so the two never disagree. The remaining members forward
 * object and class queries to TObjectHelper, passing either this instance or a class reference
 * converted from the metaclass argument. The static constructor makes sure the CheckLst unit's
 * type is initialized before this class is first used.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl;
using Elrevia.Vcl.StdCtrls;
namespace Elrevia.Vcl
{
    internal partial class CheckBox
    {

        /// <summary>
        /// Untyped value carried along with the item's check state.
        /// </summary>
        internal object FData;
        /// <summary>
        /// Backing field for both State and Checked.
        /// </summary>
        internal TCheckBoxState FState;
        internal bool FDisabled;
        internal bool FHeader;
        /// <summary>
        /// Collapses the boolean into two states: true stores cbChecked and false stores
        /// cbUnchecked. Either way it replaces whatever state was there, including a value assigned
        /// through State.
        /// </summary>
        internal void SetChecked(bool Check)
        {

            if (Check)
            {
                FState = TCheckBoxState.cbChecked;
            }
            else
            {
                FState = TCheckBoxState.cbUnchecked;
            }
        }

        /// <summary>
        /// Only cbChecked counts as checked, and any other FState value reads as false. So a state
        /// assigned through State can be lost if Checked is read and then written back.
        /// </summary>
        internal bool GetChecked()
        {
            bool result = default(bool);

            result = FState == TCheckBoxState.cbChecked;
            return result;
        }

        /// <summary>
        /// Returns a fixed starting state and does not touch any instance.
        /// </summary>
        public static TCheckBoxState GetDefaultState()
        {
            var result = default(TCheckBoxState);

            result = TCheckBoxState.cbUnchecked;
            return result;
        }

        /// <summary>
        /// Browsable(false) keeps this property out of designer property grids. Its accessors go
        /// through GetChecked and SetChecked so the boolean mapping lives in one place.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Checked
        {
            get
            {
                bool result = default(bool);

                result = GetChecked();
                return result;
            }

            set
            {

                SetChecked(value);
            }
        }

        /// <summary>
        /// Stores and returns the raw state without conversion, so any TCheckBoxState value is
        /// accepted.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TCheckBoxState State
        {
            get
            {
                TCheckBoxState result = default(TCheckBoxState);

                result = FState;
                return result;
            }

            set
            {

                FState = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Disabled
        {
            get
            {
                bool result = default(bool);

                result = FDisabled;
                return result;
            }

            set
            {

                FDisabled = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Header
        {
            get
            {
                bool result = default(bool);

                result = FHeader;
                return result;
            }

            set
            {

                FHeader = value;
            }

        }

        /// <summary>
        /// Releasing the object is delegated to TObjectHelper with this instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The metaclass argument is cast to ClassReference before forwarding, so these queries act
        /// on the class rather than an instance. The same pattern repeats in the static members
        /// below.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(HiddenObjectMetaclass Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(HiddenObjectMetaclass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(HiddenObjectMetaclass Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(HiddenObjectMetaclass Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(HiddenObjectMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(HiddenObjectMetaclass Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(HiddenObjectMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        /// <summary>
        /// Instance-level lookups pass this directly instead of a class reference.
        /// </summary>
        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so any change the helper makes to it is visible to the
        /// caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static CheckBox()
        {
            // RunClassConstructor runs the static constructor of Units.CheckLst at most once. This
            // ensures whatever it initializes is ready before CheckBox's first use.
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CheckLst).TypeHandle);
        }
    }
}
