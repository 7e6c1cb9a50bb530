/*
 * Holds one type's name in two spellings: the SCI-style qualified name and the CLR full name, both
 * interned so that equal names share one string instance. Either spelling may be missing at
 * construction. SciQn derives the SCI form from the CLR name on first read and caches it.
 * NativeOrSciQn works the other way and rebuilds a CLR-like name from the SCI form when no CLR
 * name exists.
 */
namespace Elrevia.SCI.Impl.MSIL
{
    using System;
    using System.Text;

    /// <summary>
    /// Clr qualified name.
    /// Contains legacy sci name and native qn.
    /// Used to alias duplicate mirrors.
    /// </summary>
    [Serializable]
    internal class ClrQn
    {
        /// <summary>
        /// Either argument may be null, and t.FullName can itself be null. In that case only sciQn
        /// is set, and later reads rely on NativeOrSciQn.
        /// </summary>
        public ClrQn(String sciQn, Type t)
        {
            this.sciQn = sciQn == null ? null : String.Intern(sciQn);
            if (t != null)
                this.nativeQn = t.FullName == null ? null : String.Intern(t.FullName);
        }
        
        private static string REF_SYM = "&";      
        private const Char REF_SYM_CHAR = '&';      
        
        public string SciQn
        {
            get
            {
                // Derived lazily and cached in the field, so the conversion runs at most once.
                // When sciQn was not given, this needs nativeQn to be non-null, because the
                // conversion iterates over it.
                if (this.sciQn == null)
                    this.sciQn = String.Intern(ClrToSciQN(nativeQn));
                return sciQn;
            }
        }

        /// <summary>
        /// A two-state scan. State 0 copies characters and turns '+' into '.'. A backtick opens
        /// '&lt;' and switches to state 1, which copies digits until a non-digit closes '&gt;'.
        /// Example: "Ns.Outer`1+Inner" gives "Ns.Outer&lt;1&gt;.Inner".
        /// </summary>
        private String ClrToSciQN(String t)
        {
            StringBuilder sb = new StringBuilder();
            int state = 0;
            foreach (Char c in t)
            {
                switch (state)
                {
                    case 0:
                        if (c == '+')
                            sb.Append('.');
                        else if (c == '`')
                        {
                            sb.Append('<');
                            state = 1;
                        }
                        else
                            sb.Append(c);
                        continue;

                    case 1:
                        if (Char.IsDigit(c))
                            sb.Append(c);
                        else
                        {
                            sb.Append('>');
                            // The character that ends the arity is not dropped. It is emitted
                            // after '>', and a '+' is still mapped to '.'.
                            sb.Append(c == '+' ? '.' : c);
                            state = 0;
                        }
                        continue;
                }
            }
            // Closes an arity that ends the name, e.g. "List`1" becomes "List<1>".
            if (state == 1)
                sb.Append('>');
            return sb.ToString();
        }

        public string NativeQn
        {
            get
            {
                return this.nativeQn;
            }
        }

        public string NativeOrSciQn
        { 
            get 
            {
                if (nativeQn != null)
                    return nativeQn;

                // Splits on '<' and '>' and puts a backtick before every second piece. Example:
                // "Outer<1>.Inner" splits into "Outer", "1", ".Inner" and yields "Outer`1.Inner".
                // The '.' is not turned back into '+'.
                bool open = false;
                StringBuilder sb = new StringBuilder();
                foreach (String piece in sciQn.Split(new Char[]{'<', '>'}))
                {
                    if (open)
                        sb.Append("`");
                    sb.Append(piece);
                    open = !open;
                }
                return sb.ToString();
            } 
        }

        public ClrQn BaseType
        {
            get
            {
                return this;
            }
        }
        
        String sciQn;
        String nativeQn;
    }
}
