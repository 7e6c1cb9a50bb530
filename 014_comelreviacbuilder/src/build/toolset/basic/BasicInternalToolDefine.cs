/*
 * Pairs a macro string with an optional platform string; both are set once in the constructor and
 * exposed only through getters.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.basic
{
    [JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/InternalToolDefine;")]
    public class BasicInternalToolDefine : InternalToolDefine
    {
        private string macro;
        private string platform;

        /// <summary>
        /// This form passes null as the platform, so getPlatform returns null for defines built
        /// this way.
        /// </summary>
        public BasicInternalToolDefine(string macro)
            : this(macro, null)
        {
        }

        /// <summary>
        /// Neither value is checked, so null or empty strings are stored as given.
        /// </summary>
        public BasicInternalToolDefine(string macro, string platform)
        {
            this.macro = macro;
            this.platform = platform;
        }

        public virtual string getMacro()
        {
            return macro;
        }

        public virtual string getPlatform()
        {
            return platform;
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
