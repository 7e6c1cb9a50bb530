/*
 * Creates property descriptors of four kinds: int, double, boolean and select. Each is given only
 * its name, and the caller sets bounds, defaults, value lists and descriptions afterwards. Every
 * call returns a new object.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;


using com.tormera.modules.nlayout.adjustment;

#endregion

namespace com.tormera.modules.impl.nlayout.adjustment.property
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/PropertyDescriptorFactory;")]
    public class PropertyDescriptorFactoryImpl : PropertyDescriptorFactory
    {
        public virtual IntPropertyDescriptor createIntPropertyDescriptor(String name)
        {
            return new IntPropertyDescriptorImpl(name);
        }

        public virtual DoublePropertyDescriptor createDoublePropertyDescriptor(String name)
        {
            return new DoublePropertyDescriptorImpl(name);
        }

        public virtual BooleanPropertyDescriptor createBooleanPropertyDescriptor(String name)
        {
            return new BooleanPropertyDescriptorImpl(name);
        }

        /// <summary>
        /// The select descriptor starts with no value list, so until setValues is called every
        /// value is invalid and its default reads "no value".
        /// </summary>
        public virtual SelectPropertyDescriptor createSelectPropertyDescriptor(String name)
        {
            return new SelectPropertyDescriptorImpl(name);
        }
    }
}
