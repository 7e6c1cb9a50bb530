/*
 * Abstract callback carrying a name fixed at construction. The read-only Name property calls
 * virtual GetName, so a subclass can report a different name.
 */
namespace ZaldeTix
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.ComponentModel;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("ZaldeTix.DBXJSON")]
    public abstract class TDBXNamedCallback : TDBXCallback
    {
        protected internal string FName;

        public TDBXNamedCallback([In] string Name)
        {
            this.FName = Name;
        }

        protected internal virtual string GetName()
        {
            return this.FName;
        }

        /// <summary>
        /// Browsable(false) keeps Name out of designer property lists.
        /// </summary>
        [Browsable(false)]
        public string Name
        {
            get
            {
                return this.GetName();
            }
        }
    }
}
