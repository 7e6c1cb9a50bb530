/*
 * Describes the spring embedder's three options: repulsion and movement as bounded doubles, and
 * the spring kind as a choice of "Simple" or "FR". The descriptors are static. They are set up
 * once, on the first call to properties or getPropertyDescriptor, and after that are served from a
 * map keyed by name.
 */
using com.tormera.modules.nlayout.adjustment;
using java.util;

namespace com.tormera.modules.impl.nlayout.alg.old
{
	public class SpringEmbedderPropertyProvider : ModuleProperties
	{
		public static DoublePropertyDescriptor ourRepulsion = new com.tormera.modules.impl.nlayout.adjustment.property.DoublePropertyDescriptorImpl("repulsion");
		public static DoublePropertyDescriptor ourMovement = new com.tormera.modules.impl.nlayout.adjustment.property.DoublePropertyDescriptorImpl("movement");
		public static SelectPropertyDescriptor ourSpring = new com.tormera.modules.impl.nlayout.adjustment.property.SelectPropertyDescriptorImpl("spring");
		
		public const string MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.sugiyama.spring_embedder";
		/// <summary>
		/// Null until initializeDescriptors runs; all instances share it.
		/// </summary>
		private static HashMap descriptors;
		
		
		/// <summary>
		/// Iterates the three descriptors in the order the HashMap gives, which is not fixed.
		/// </summary>
		public virtual Iterator properties() {
			if (descriptors == null) {
				initializeDescriptors();
			}
			return descriptors.values().iterator();
		}
		
		
		/// <summary>
		/// Looks a descriptor up by name; a null or unknown name returns null.
		/// </summary>
		public virtual PropertyDescriptor getPropertyDescriptor(string optionName) {
			if (optionName == null)
				return null;
			if (descriptors == null) {
				initializeDescriptors();
			}
			return (PropertyDescriptor)descriptors.get(optionName);
		}
		
		
		public virtual string getModuleName() {
			return MODULE_NAME;
		}
		
		
		/// <summary>
		/// Repulsion defaults to 3.0 and movement to 10.5, the same as the SpringEmbedder field
		/// initializers, and both are limited to 0 through 200. The spring kind defaults to index
		/// 0, "Simple".
		/// </summary>
		private static void initializeDescriptors() {
			ourRepulsion.setDescription("option.layout.spring.repulstion.description");
			ourRepulsion.setPublicName("option.layout.spring.repulstion.publicname");
			ourRepulsion.setDefaultValue(3.0);
			ourRepulsion.setMinValue(0.0);
			ourRepulsion.setMaxValue(200.0);
			
			ourMovement.setDescription("option.layout.spring.movement.description");
			ourMovement.setPublicName("option.layout.spring.movement.publicname");
			ourMovement.setDefaultValue(10.5);
			ourMovement.setMinValue(0.0);
			ourMovement.setMaxValue(200.0);
			
			ArrayList list = new ArrayList();
			list.add("Simple");
			list.add("FR");
			ourSpring.setValues(list);
			ourSpring.setDefaultValueIndex(0);
			ourSpring.setDescription("option.layout.spring.kind.description");
			ourSpring.setPublicName("option.layout.spring.kind.publicname");
			
			// The map holds the repulsion, movement and spring descriptors, keyed by name.
			descriptors = new HashMap(3);
			descriptors.put(ourRepulsion.getName(), ourRepulsion);
			descriptors.put(ourMovement.getName(), ourMovement);
			descriptors.put(ourSpring.getName(), ourSpring);
		}
	}
}
