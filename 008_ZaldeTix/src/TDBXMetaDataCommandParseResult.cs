/*
 * Holds the outcome of parsing a metadata command: an integer command token and a string array of
 * parameters, both fixed by the constructor. Readers use the CommandToken and Parameters
 * properties, which call the virtual GetCommandToken and GetParameters, so a subclass can change
 * what the properties report by overriding those getters. The remaining members supply
 * object-style class and lifetime operations by passing this instance, or the given Self cast to
 * ClassReference, on to TObjectHelper.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    
    public partial class TDBXMetaDataCommandParseResult {
        
        /// <summary>
        /// Written only by the constructor; nothing shown changes it afterwards.
        /// </summary>
        internal int FCommandToken;
        
        /// <summary>
        /// Holds the caller's array reference itself, so later edits to that array show through
        /// Parameters.
        /// </summary>
        internal string[] FParameters;
        
        /// <summary>
        /// Stores both arguments unchecked; a null Parameters is kept as null.
        /// </summary>
        public TDBXMetaDataCommandParseResult(int CommandToken, [System.Runtime.InteropServices.InAttribute()] string[] Parameters) {
            this.FCommandToken = CommandToken;
            this.FParameters = Parameters;
        }
        
        /// <summary>
        /// Backs the CommandToken property, so an override here changes what that property returns.
        /// </summary>
        protected internal virtual int GetCommandToken() {
            int Result = this.FCommandToken;
            return Result;
        }
        
        /// <summary>
        /// Returns the stored array itself, not a copy, so callers can alter its elements.
        /// </summary>
        protected internal virtual string[] GetParameters() {
            string[] Result = this.FParameters;
            return Result;
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public int CommandToken {
            get {
                int Result = this.GetCommandToken();
                return Result;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public string[] Parameters {
            get {
                string[] Result = this.GetParameters();
                return Result;
            }
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Each static class member below casts Self to ClassReference and hands it, with any other
        /// argument, to the matching TObjectHelper method.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(bt Self) {
            return TObjectHelper.ClassName(((ClassReference)(Self)));
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(bt Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bt Self) {
            return TObjectHelper.ClassParent(((ClassReference)(Self)));
        }
        
        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(bt Self) {
            return TObjectHelper.ClassInfo(((ClassReference)(Self)));
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(bt Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
        }
        
        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(bt Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(bt Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
