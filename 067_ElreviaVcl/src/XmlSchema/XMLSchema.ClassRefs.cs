using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.XmlSchema
{
    public partial class TXMLSchemaTranslator
    {
        /// <summary>
        /// The class reference of TXMLSchemaTranslator (TSchemaTranslatorClass): a factory keeps one
        /// per direction and creates its translator through it.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cx : ClassReference
        {
            public cx()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaTranslator).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TXMLSchemaTranslator();
            }
        }
    }

    public partial class TXMLSchemaTranslatorFactory
    {
        /// <summary>
        /// The class reference of TXMLSchemaTranslatorFactory, which its class methods take as Self.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class cy : ClassReference
        {
            public cy()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaTranslatorFactory).TypeHandle;
            }
        }
    }
}
