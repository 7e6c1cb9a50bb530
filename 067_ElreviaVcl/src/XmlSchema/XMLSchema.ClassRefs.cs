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
        public class MetaTXMLSchemaTranslator : ClassReference
        {
            public MetaTXMLSchemaTranslator()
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
        public class MetaTXMLSchemaTranslatorFactory : ClassReference
        {
            public MetaTXMLSchemaTranslatorFactory()
            {
                FInstanceTypeHandle = typeof(TXMLSchemaTranslatorFactory).TypeHandle;
            }
        }
    }
}
