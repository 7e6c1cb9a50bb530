namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>
	/// Standard implementation of the <code>IUIDescriptorInfo</code> interface. It describes either a whole UI
	/// descriptor or only a priority to be used for an action in a certain use area and metaclass.
	/// </summary>
	public class UIDescriptorInfo : IUIDescriptorInfo
	{
		private ActionUseArea area;
		private string metaclass;
		private int priority;
		private IActionUIDescriptorEx descriptor;
		/// <summary>
		/// PriorityOnly is the default, but both constructors overwrite it with the type passed in.
		/// </summary>
		private DescriptorInfoType infoType = DescriptorInfoType.PriorityOnly;

		/// <summary>Initializes an info that holds a whole UI descriptor.</summary>
		/// <param name="type">kind of the info.</param>
		/// <param name="area">use area the info applies to.</param>
		/// <param name="metaclass">metaclass the info applies to.</param>
		/// <param name="descriptor">UI descriptor to be used.</param>
		public UIDescriptorInfo(DescriptorInfoType type, ActionUseArea area, string metaclass, IActionUIDescriptorEx descriptor)
		{
			// The type is not checked against the constructor used. A WholeInfo built with a
			// priority carries a null descriptor, so AbstractAction adds nothing for it.
			infoType = type;
			this.area = area;
			this.metaclass = metaclass;
			this.descriptor = descriptor;
		}

		/// <summary>Initializes an info that holds only a priority.</summary>
		/// <param name="type">kind of the info.</param>
		/// <param name="area">use area the info applies to.</param>
		/// <param name="metaclass">metaclass the info applies to.</param>
		/// <param name="priority">priority to be used.</param>
		public UIDescriptorInfo(DescriptorInfoType type, ActionUseArea area, string metaclass, int priority)
		{
			// A priority info leaves the descriptor null, so UIDescriptor returns null for it.
			infoType = type;
			this.area = area;
			this.metaclass = metaclass;
			this.priority = priority;
		}

		/// <summary>Gets the kind of the info.</summary>
		public DescriptorInfoType InfoType
		{
			get { return infoType; }
		}

		/// <summary>Gets the UI descriptor provided by the info.</summary>
		public IActionUIDescriptorEx UIDescriptor
		{
			get { return descriptor; }
		}

		/// <summary>Gets the priority provided by the info.</summary>
		public int Priority
		{
			get { return priority; }
		}

		/// <summary>Gets the use area the info applies to.</summary>
		public ActionUseArea UseArea
		{
			get { return area; }
		}

		/// <summary>Gets the metaclass the info applies to.</summary>
		public string Metaclass
		{
			get { return metaclass; }
		}
	}
}
