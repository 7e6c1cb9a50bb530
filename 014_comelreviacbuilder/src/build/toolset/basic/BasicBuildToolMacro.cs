namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// A macro that a toolset needs defined, with its initial value per platform.
	/// </summary>
	public class BasicBuildToolMacro : BuildToolRequiredMacro
	{
		protected string name;
		protected string description;
		protected string platform;
		protected bool isGlobal;
		protected bool extEnvTrumps;
		protected string type;
		protected int limit;
		private java.util.List initialValues = new java.util.ArrayList();

		public BasicBuildToolMacro(string name, string description)
		{
			this.name = name;
			this.description = description;
		}

		public virtual string getName() { return name; }
		public virtual string getDescription() { return description; }
		public virtual string getPlatform() { return platform; }
		public virtual bool getIsGlobal() { return isGlobal; }
		public virtual bool externalEnvTrumps() { return extEnvTrumps; }
		public virtual string getType() { return type; }
		public virtual int getLimit() { return limit; }

		public virtual void addInitialValue(BuildToolRequiredMacroInitialValue value)
		{
			initialValues.add(value);
		}

		/// <summary>
		/// The first initial value for the platform, or one given for every platform; null when
		/// there is neither.
		/// </summary>
		public virtual string getInitialValue(string platform)
		{
			for (int i = 0; i < initialValues.size(); i++)
			{
				BuildToolRequiredMacroInitialValue value = (BuildToolRequiredMacroInitialValue) initialValues.get(i);
				if (value.getPlatform() == null || value.getPlatform().Length == 0 || value.getPlatform().Equals(platform))
					return value.getValue();
			}
			return null;
		}

		public virtual BuildToolRequiredMacroInitialValue[] getInitialValues()
		{
			return (BuildToolRequiredMacroInitialValue[]) initialValues.toArray(new BuildToolRequiredMacroInitialValue[initialValues.size()]);
		}
	}
}
