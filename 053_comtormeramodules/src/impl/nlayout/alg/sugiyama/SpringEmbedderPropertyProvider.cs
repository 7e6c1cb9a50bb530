using System;
using System.Collections;
using com.tormera.modules.nlayout.adjustment;
namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	/// <summary> Provide the properties for spring layout. Add the properties
	/// for the spring, which the object of class SpringEmbedder is extracting
	/// from.
	/// 
	/// </summary>
	public class SpringEmbedderPropertyProvider:ModuleProperties
	{
		/// <summary> The name of this module.</summary>
		public const System.String MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.sugiyama.spring_embedder";
		
		/// <summary>
		/// Built lazily on first use and shared by all instances.
		/// </summary>
		private static java.util.HashMap ourProperties;
		
		public static DoublePropertyDescriptor ourRepulsion = new com.tormera.modules.impl.nlayout.adjustment.property.DoublePropertyDescriptorImpl("repulsion");
		public static DoublePropertyDescriptor ourMovement = new com.tormera.modules.impl.nlayout.adjustment.property.DoublePropertyDescriptorImpl("movement");

        public static SelectPropertyDescriptor ourSpring = new com.tormera.modules.impl.nlayout.adjustment.property.SelectPropertyDescriptorImpl("spring");
		
		//-----------------------------------------------------------------
		// Implements ModuleProperties
		//-----------------------------------------------------------------
		
		/// <summary> Get all properties provider by this provider
		/// 
		/// </summary>
		/// <returns> all properties
		/// </returns>
		public virtual java.util.Iterator properties()
		{
			// Every public accessor initialises the map before reading it.
			if (ourProperties == null)
			{
				init();
            }

            return ourProperties.values().iterator();
        }
		
		/// <summary> Get a property and all information for it by name specified
		/// 
		/// </summary>
		/// <param name="optionName">the name of a property
		/// 
		/// </param>
		/// <returns> the specified property and its information
		/// </returns>
		public virtual PropertyDescriptor getPropertyDescriptor(System.String optionName)
		{
            if (optionName == null)
            {
                return null;
            }

			if (ourProperties == null)
			{
				init();
			}
			
			return (PropertyDescriptor) ourProperties.get(optionName);
		}
		
		/// <summary> Get this module's name for using when main property manager
		/// search for properties of this module
		/// 
		/// </summary>
		/// <returns> the module name
		/// </returns>
		public virtual System.String getModuleName()
		{
			return SpringEmbedderPropertyProvider.MODULE_NAME;
		}
		
		//-----------------------------------------------------------------
		// Local methods
		// --------------------------------
		
		/// <summary> Initialize the properties
		/// </summary>
		private static void  init()
		{
            
            // Description and public name are resource keys rather than display text.
            ourRepulsion.setDescription("option.layout.spring.repulstion.description");
            ourRepulsion.setPublicName("option.layout.spring.repulstion.publicname");
			// The default matches the initial value of K in SpringEmbedder.
			ourRepulsion.setDefaultValue(3.0);
			ourRepulsion.setMinValue(0.0);
			ourRepulsion.setMaxValue(200.0);
            
            ourMovement.setDescription("option.layout.spring.movement.description");
            ourMovement.setPublicName("option.layout.spring.movement.publicname");
			// The default matches the initial value of C in SpringEmbedder.
			ourMovement.setDefaultValue(10.5);
			ourMovement.setMinValue(0.0);
			ourMovement.setMaxValue(200.0);

            java.util.ArrayList values = new java.util.ArrayList();
            // These strings must match the ones compared in SpringEmbedder.setSpringKind. Index 0
            // selects "Simple".
            values.add("Simple");
            values.add("FR");
            ourSpring.setValues(values);
            ourSpring.setDefaultValueIndex(0);
            ourSpring.setDescription("option.layout.spring.kind.description");
            ourSpring.setPublicName("option.layout.spring.kind.publicname");
				
            // Properties are looked up by descriptor name in getPropertyDescriptor.
            ourProperties = new java.util.HashMap(3);
            ourProperties.put(ourRepulsion.getName(), ourRepulsion);
            ourProperties.put(ourMovement.getName(), ourMovement);
            ourProperties.put(ourSpring.getName(), ourSpring);
        }
    }
}
