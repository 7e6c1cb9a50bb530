using System;

namespace Elrevia.Together.OpenAPI3.DesignPatterns.Templet
{
	/// <summary>
	/// Abstract base class that provides default implementation of some <code>IPatternMetaProperty</code> metods.
	/// </summary>
	public abstract class PatternMetaProperty : IPatternMetaProperty
	{
		private string name;
		private string display;
		private string persistId;

		/// <summary>
		/// The template flag is fixed at construction. Only CanOverwrite can be changed later.
		/// </summary>
		private bool template;
		private bool overwrite;

		#region IPatternMetaProperty members: getters/setters

		///<summary>Implementation of appropriate method in <code>IPatternMetaProperty</code>.</summary>
		public string Name
		{
			get { return name; }
		}

		///<summary>Implementation of appropriate method in <code>IPatternMetaProperty</code>.</summary>
		public string Display
		{
			get { return display; }
		}

		///<summary>Implementation of appropriate member of <code>IPatternMetaProperty</code>.</summary>
		public string PersistentId
		{
			get{return persistId;}
		}

		///<summary>Implementation of appropriate member of <code>IPatternMetaProperty</code>.</summary>
		public bool IsTemplateProperty
		{
			get{return template;}
		}

		///<summary>Implementation of appropriate member of <code>IPatternMetaProperty</code>.</summary>
		public bool CanOverwrite
		{
			get{return overwrite;}
			set{overwrite = value;}
		}

		#endregion
		#region IPatternMetaProperty members: (pure)virtuals

		///<summary>
		/// Provides definition of some pure virtual method. Inheritors of this class must implement the behaviour
		/// of this member.
		/// </summary>
		public abstract bool IsSourceCodeProperty
		{
			get;
		}

		///<summary>
		/// Provides definition of some pure virtual method. Inheritors of this class must implement the behaviour
		/// of this method.
		/// </summary>
		public abstract String GetPersistentValue(String internalValue);

		///<summary>
		/// Provides definition of some pure virtual method. Inheritors of this class must implement the behaviour
		/// of this method.
		/// </summary>
		public abstract bool IsDefaultValue(String internalValue);

		///<summary>
		/// Provides definition of some pure virtual method. Inheritors of this class must implement the behaviour
		/// of this method.
		/// </summary>
		public abstract String GetInternalValue(String persistentValue);

		#endregion

		/// <summary>Initializes an instance of <code>PatternMetaProperty</code> by specified parameters.</summary>
		/// <param name="name">name of the property that is used for accessing it.</param>
		/// <param name="display">display name that may be shown in any UI elements.</param>
		/// <param name="id">unique ID of a property that is used for persistence.</param>
		/// <param name="template">defines whether the property is a Template property.</param>
		public PatternMetaProperty(String name, String display, String id, bool template)
		{
			this.name = name;
			this.display = display;
			persistId = id;

			this.template = template;
		}
	}
}
