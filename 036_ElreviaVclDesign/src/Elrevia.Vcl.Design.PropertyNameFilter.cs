namespace Elrevia.Vcl.Design
{
    /// <summary>
    ///   <para>
    ///     Matches property names against a wildcard pattern, where '?' stands for one character and '*' for any run of word characters.
    ///   </para>
    /// </summary>
    internal partial class PropertyNameFilter 
        : System.IDisposable
    {
        #region Fields

        protected System.Text.RegularExpressions.Regex FRegEx;

        protected internal bool Disposed_;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Turns a wildcard pattern into an anchored regex. A null or empty pattern leaves FRegEx
        /// null, and that filter matches every name. For example "Col?r" becomes \ACol.r\Z and
        /// "Font*" becomes \AFont\w*.
        /// </summary>
        public PropertyNameFilter([System.Runtime.InteropServices.In()]
string APropertyName)
        {
            if (!string.IsNullOrEmpty(APropertyName))
            {
                System.Text.StringBuilder LRegExBuilder = new System.Text.StringBuilder("\\A");
                for (int I = 0; I < APropertyName.Length; I++)
                {
                    char LChar = APropertyName[I];
                    if ((LChar == '?'))
                    {
                        // '.' matches any single character, not just word characters.
                        LRegExBuilder.Append('.');
                    }
                    else if ((LChar == '*'))
                    {
                        // A '*' inside the pattern spans word characters only. "A*B" matches
                        // "AxyB" but not "Ax.B".
                        LRegExBuilder.Append("\\w*");
                    }
                    else if (((LChar >= '0') && (LChar <= '9')) || ((LChar >= 'A') && (LChar <= 'Z')) 
                                || (LChar == '_') || ((LChar >= 'a') && (LChar <= 'z')))
                    {
                        LRegExBuilder.Append(LChar);
                    }
                    else
                    {
                        // Any character other than ASCII letters, digits, '_', '?' and '*' throws.
                        // So no regex metacharacter from the pattern ever reaches the built
                        // expression.
                        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(
                            typeof(Elrevia.Vcl.Design.Units.Interop), "Elrevia.Vcl.Design.Interop:sInvalidCategoryWildcard"), new System.Object[] {APropertyName});
                    }
                }
                // A trailing '*' leaves off \Z, so the pattern becomes a prefix test. "Font*" also
                // matches "Font.Size", because nothing anchors the end.
                if ((APropertyName[(APropertyName.Length - 1)] != '*'))
                {
                    LRegExBuilder.Append("\\Z");
                }
                // IgnoreCase lets "font" match "Font". ECMAScript limits \w to ASCII [A-Za-z0-9_].
                FRegEx = new System.Text.RegularExpressions.Regex(LRegExBuilder.ToString(), (System.Text.RegularExpressions.RegexOptions.IgnoreCase | (System.Text.RegularExpressions.RegexOptions.Compiled 
                    | System.Text.RegularExpressions.RegexOptions.ECMAScript)));
            }
        }

        /// <summary>
        /// The Disposed_ flag makes a repeat Dispose a no-op.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Elrevia.Delphi.TObjectHelper.Free(((System.Object)(FRegEx)));
                Disposed_ = true;
            }
        }

        static PropertyNameFilter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
        }

        #endregion

        #region Methods

        public virtual bool Match([System.Runtime.InteropServices.In()]
string APropertyName, [System.Runtime.InteropServices.In()]
IDesignObject DesignObject, [System.Runtime.InteropServices.In()]
IProperty AProperty = null)
        {
            // DesignObject and AProperty are ignored here. When a pattern was given, APropertyName
            // must not be null, because Regex.Match throws ArgumentNullException on null.
            return ((FRegEx == null) || FRegEx.Match(APropertyName).Success);
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(((System.Object)(this)));
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(((System.Object)(this)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string ClassName(PropertyNameFilterFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool ClassNameIs(PropertyNameFilterFactory Self, [System.Runtime.InteropServices.In()]
string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(((Elrevia.Delphi.ClassReference)(Self)), Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(PropertyNameFilterFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Type ClassInfo(PropertyNameFilterFactory Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(((Elrevia.Delphi.ClassReference)(Self)));
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static bool InheritsFrom(PropertyNameFilterFactory Self, Elrevia.Delphi.ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(((Elrevia.Delphi.ClassReference)(Self)), AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(PropertyNameFilterFactory Self, [System.Runtime.InteropServices.In()]
string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(((Elrevia.Delphi.ClassReference)(Self)), AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4U)]
        public static string MethodName(PropertyNameFilterFactory Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName(((Elrevia.Delphi.ClassReference)(Self)), ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In()]
string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(((System.Object)(this)), AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(((System.Object)(this)), ref Message);
        }

        #endregion
    }
}
