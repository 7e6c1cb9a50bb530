/*
 * Defines a serializable exception that carries a numeric database error code next to its own
 * message text, plus a static lookup that turns such codes into resource strings. The code sits in
 * FErrorCode and the text in FErrorMessage, read back through the ErrorCode and Message
 * properties. Serialization stores the code under the key "ErrorCode" after the base exception
 * data, and the deserialization constructor reads that key back and takes the text from the
 * restored base message. The remaining static and instance methods forward to ExceptionHelper and
 * TObjectHelper, passing either this or a Self argument cast to DelphiClassReference.
 */
using global::System.Diagnostics.CodeAnalysis;
namespace ZaldeTix // from file: ZaldeTix.DBXCommon.pas
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using ZaldeTix.Units;
    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXCommon")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code")]
    [global::System.Serializable]
    public partial class TDBXError : global::System.Exception
    {
        /// <summary>
        /// Numeric error code behind the ErrorCode property. The three message-only constructors at
        /// the end of the class never assign it, so there it keeps the int default of 0, which
        /// ErrorCodeToString maps to SDBXErrNone.
        /// </summary>
        internal int FErrorCode;
        /// <summary>
        /// Text returned by the Message property. The deserialization constructor fills it from
        /// base.Message; the three constructors at the end of the class hand their message to the
        /// base class and do not touch this field.
        /// </summary>
        internal string FErrorMessage;
        /// <summary>
        /// Rebuilds the exception from serialized data. The base constructor restores the standard
        /// exception fields first, so base.Message is already available when the body copies it.
        /// </summary>
        protected internal TDBXError(global::System.Runtime.Serialization.SerializationInfo Info, global::System.Runtime.Serialization.StreamingContext Context) : base(Info, Context)
        {
            {
                // The key must match the one GetObjectData writes exactly; if the entry is
                // missing, SerializationInfo.GetInt32 throws a SerializationException and the
                // object is not rebuilt.
                FErrorCode = Info.GetInt32("ErrorCode");
                // The message field is not written as its own entry, so after a round trip Message
                // equals whatever base.Message yields after deserialization.
                FErrorMessage = base.Message;
            }
        }
        /// <summary>Serializes members of the exception class</summary>
        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo Info, global::System.Runtime.Serialization.StreamingContext Context)
        {
            {
                // Base data is written first so the standard exception fields are stored;
                // ErrorCode is then added next to them for the protected constructor to read back.
                base.GetObjectData(Info, Context);
                Info.AddValue("ErrorCode", FErrorCode);
            }
        }
        /// <summary>
        /// Takes a code, a message and an exception and chains to the constructor with code and
        /// message; the empty body adds nothing after that call.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="4#", Justification="Generated code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="3#", Justification="Generated code")]
        public TDBXError(int ErrorCode, [global::System.Runtime.InteropServices.In] string ErrorMessage, [global::System.Runtime.InteropServices.In] global::System.Exception InnerException) : this(ErrorCode, ErrorMessage)
        {
        }
        /// <summary>
        /// Maps a code to a resource string from DBXCommonResStrs. The listed codes are 0 through
        /// 29, 31, 33 through 37, 100 and 101; anything else, such as 30, 32 or a negative value,
        /// falls to the default branch instead of throwing.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0#", Justification="Generated code")]
        public static string ErrorCodeToString(int ErrorCode)
        {
            string Result;
            switch (ErrorCode)
            {
                case 0:
                {
                    Result = DBXCommonResStrs.SDBXErrNone;
                    break;
                }
                case 1:
                {
                    Result = DBXCommonResStrs.SDBXErrWarning;
                    break;
                }
                case 2:
                {
                    Result = DBXCommonResStrs.SDBXErrNoMemory;
                    break;
                }
                case 3:
                {
                    Result = DBXCommonResStrs.SDBXErrUnsupportedFieldType;
                    break;
                }
                case 4:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidHandle;
                    break;
                }
                case 5:
                {
                    Result = DBXCommonResStrs.SDBXErrNotSupported;
                    break;
                }
                case 6:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidTime;
                    break;
                }
                case 7:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidType;
                    break;
                }
                case 8:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidOrdinal;
                    break;
                }
                case 9:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidParameter;
                    break;
                }
                case 10:
                {
                    Result = DBXCommonResStrs.SDBXErrEOF;
                    break;
                }
                case 11:
                {
                    Result = DBXCommonResStrs.SDBXErrParameterNotSet;
                    break;
                }
                case 12:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidUserOrPassword;
                    break;
                }
                case 13:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidPrecision;
                    break;
                }
                case 14:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidLength;
                    break;
                }
                case 15:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidIsolationLevel;
                    break;
                }
                case 16:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidTransactionId;
                    break;
                }
                case 17:
                {
                    Result = DBXCommonResStrs.SDBXErrDuplicateTransactionId;
                    break;
                }
                case 18:
                {
                    Result = DBXCommonResStrs.SDBXErrDriverRestricted;
                    break;
                }
                case 19:
                {
                    Result = DBXCommonResStrs.SDBXErrTransactionActive;
                    break;
                }
                case 20:
                {
                    Result = DBXCommonResStrs.SDBXErrMultipleTransactionNotEnabled;
                    break;
                }
                case 21:
                {
                    Result = DBXCommonResStrs.SDBXErrConnectionFailed;
                    break;
                }
                case 22:
                {
                    Result = DBXCommonResStrs.SDBXErrDriverInitFailed;
                    break;
                }
                case 23:
                {
                    Result = DBXCommonResStrs.SDBXErrOptimisticLockFailed;
                    break;
                }
                case 24:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidReference;
                    break;
                }
                case 25:
                {
                    Result = DBXCommonResStrs.SDBXErrNoTable;
                    break;
                }
                case 26:
                {
                    Result = DBXCommonResStrs.SDBXErrMissingParameterMarker;
                    break;
                }
                case 27:
                {
                    Result = DBXCommonResStrs.SDBXErrNotImplemented;
                    break;
                }
                case 28:
                {
                    Result = DBXCommonResStrs.SDBXErrDriverIncompatible;
                    break;
                }
                case 29:
                {
                    Result = DBXCommonResStrs.SDBXErrInvalidArgument;
                    break;
                }
                // Codes 100 and 101 are listed between 29 and 31, but a switch matches by value,
                // so their position has no effect on the result.
                case 100:
                {
                    Result = DBXCommonResStrs.SDBXErrNoData;
                    break;
                }
                case 101:
                {
                    Result = DBXCommonResStrs.SDBXErrVendorError;
                    break;
                }
                case 31:
                {
                    Result = DBXCommonResStrs.SDBXErrUnrecognizedCommandType;
                    break;
                }
                case 33:
                {
                    Result = DBXCommonResStrs.SDBXErrSchemaNameUnspecified;
                    break;
                }
                case 34:
                {
                    Result = DBXCommonResStrs.SDBXErrDatabaseUnspecified;
                    break;
                }
                case 35:
                {
                    Result = DBXCommonResStrs.SDBXErrLibraryNameUnspecified;
                    break;
                }
                case 36:
                {
                    Result = DBXCommonResStrs.SDBXErrGetDriverFuncUnspecified;
                    break;
                }
                case 37:
                {
                    Result = DBXCommonResStrs.SDBXErrVendorLibUnspecified;
                    break;
                }
                default:
                {
                    // Fallback text is SErrorCode with IntToStr of the code appended; for example
                    // 30 lands here because no case lists it, and gets SErrorCode followed by
                    // IntToStr(30).
                    Result = DBXCommonResStrs.SErrorCode + Elrevia.Vcl.Units.SysUtils.IntToStr(ErrorCode);
                    break;
                }
            }
            return Result;
        }
        /// <summary>
        /// Read-only view of FErrorCode. Browsable(false) keeps it out of design-time property
        /// lists.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public int ErrorCode
        {
            get
            {
                int Result = default(int);
                Result = FErrorCode;
                return Result;
            }
        }
        /// <summary>
        /// The new modifier hides Exception.Message only for callers holding a TDBXError-typed
        /// reference; code that catches the object as Exception and reads Message gets the base
        /// text instead, and the two texts are held separately.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public new string Message
        {
            get
            {
                string Result = default(string);
                Result = FErrorMessage;
                return Result;
            }
        }
        /// <summary>
        /// Static factory that takes the class as Self: Self is cast to DelphiClassReference and
        /// ExceptionHelper.CreateFmt builds the exception from Msg and Args, so the concrete object
        /// returned is decided by that helper.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2#", Justification="Generated code")]
        public static global::System.Exception CreateFmt(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt((DelphiClassReference)Self, Msg, Args);
        }
        /// <summary>
        /// Same forwarding shape as CreateFmt, with a help context number in place of format
        /// arguments.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2#", Justification="Generated code")]
        public static global::System.Exception CreateHelp(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string Msg, int AHelpContext)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp((DelphiClassReference)Self, Msg, AHelpContext);
        }
        /// <summary>
        /// Combines format arguments and a help context. Args is a plain array here, not params, so
        /// callers must build the array themselves.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2#", Justification="Generated code")]
        public static global::System.Exception CreateFmtHelp(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] object[] Args, int AHelpContext)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp((DelphiClassReference)Self, Msg, Args, AHelpContext);
        }
        /// <summary>
        /// Forwards Msg as the only text argument to ExceptionHelper.CreateRes after the same cast
        /// of Self.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2#", Justification="Generated code")]
        public static global::System.Exception CreateRes(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string Msg)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateRes((DelphiClassReference)Self, Msg);
        }
        /// <summary>
        /// Like CreateFmt but routed to CreateResFmt; Args is params here, so arguments can be
        /// listed inline.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2#", Justification="Generated code")]
        public static global::System.Exception CreateResFmt(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string Msg, [global::System.Runtime.InteropServices.In] params object[] Args)
        {
            return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateResFmt((DelphiClassReference)Self, Msg, Args);
        }
        /// <summary>
        /// Instance methods such as Free, ClassType, FieldAddress and Dispatch pass this directly
        /// to TObjectHelper, whereas the static class-level methods receive their target as Self
        /// and cast it.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        /// <summary>
        /// Returns the class reference for this instance as produced by TObjectHelper.ClassType.
        /// </summary>
        [return: Elrevia.Delphi.TAliasType(typeof(DelphiClassReference))]
        public DelphiClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// The static class-level methods share one shape: Self is cast to DelphiClassReference and
        /// the call goes to the TObjectHelper method of the same name, so the result for a given
        /// Self is whatever that helper returns.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static string ClassName(ObjectInstance Self)
        {
            return TObjectHelper.ClassName((DelphiClassReference)Self);
        }
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        public static bool ClassNameIs(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs((DelphiClassReference)Self, Name);
        }
        /// <summary>
        /// Returns a DelphiClassReference for the parent as computed by TObjectHelper.ClassParent.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [return: Elrevia.Delphi.TAliasType(typeof(DelphiClassReference))]
        public static DelphiClassReference ClassParent(ObjectInstance Self)
        {
            return TObjectHelper.ClassParent((DelphiClassReference)Self);
        }
        /// <summary>
        /// Unlike the other class-level methods, this one returns a System.Type from
        /// TObjectHelper.ClassInfo.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static global::System.Type ClassInfo(ObjectInstance Self)
        {
            return TObjectHelper.ClassInfo((DelphiClassReference)Self);
        }
        /// <summary>
        /// Checks Self against AClass through TObjectHelper.InheritsFrom; both sides are
        /// DelphiClassReference after the cast.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        public static bool InheritsFrom(ObjectInstance Self, DelphiClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((DelphiClassReference)Self, AClass);
        }
        /// <summary>
        /// Returns a reflection MemberInfo instead of a raw address; MethodName takes a MemberInfo
        /// of the same type, so a value returned here can be passed on to it.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="1#", Justification="Generated code")]
        public static global::System.Reflection.MemberInfo MethodAddress(ObjectInstance Self, [global::System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress((DelphiClassReference)Self, AName);
        }
        [Elrevia.Delphi.TMethod(4)]
        public static string MethodName(ObjectInstance Self, global::System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((DelphiClassReference)Self, ACode);
        }
        /// <summary>
        /// Returns object, not a pointer; the value comes from TObjectHelper.FieldAddress for this
        /// instance and AName.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0#", Justification="Generated code")]
        public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        /// <summary>
        /// Message is passed by ref, so TObjectHelper.Dispatch can replace the caller's object;
        /// this parameter is unrelated to the Message property.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Forces the class constructor of ZaldeTix.Units.DBXCommon to run before any
        /// TDBXError member is used, including ErrorCodeToString. RunClassConstructor runs a type's
        /// class constructor at most once, so repeated calls have no further effect.
        /// </summary>
        static TDBXError()
        {
            {
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
            }
        }
        /// <summary>
        /// Neither field is assigned here, so ErrorCode reads 0 and the hiding Message property
        /// returns null, while Exception.Message falls back to the runtime's default text.
        /// </summary>
        public TDBXError() : base()
        {
        }
        /// <summary>
        /// The text goes to the base class only; a TDBXError-typed reference still reads Message
        /// from FErrorMessage, which stays null here.
        /// </summary>
        public TDBXError(string message) : base(message)
        {
        }
        /// <summary>
        /// Same as the single-string constructor, with the inner exception kept by the base class
        /// and reachable through InnerException.
        /// </summary>
        public TDBXError(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
