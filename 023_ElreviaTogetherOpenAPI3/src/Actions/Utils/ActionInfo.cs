using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>
	/// Standard implementation OpenAPIv3 of the <code>IActionInfo</code> iterface that could be used for adding
	/// additional information (restrictions) for an existing action.
	/// </summary>
	public class ActionInfo : IActionInfo
	{
		/// <param name="actionId">ID of the action this info applies to.</param>
		public ActionInfo(string actionId)
		{
			this.actionId = actionId;
			// The lists start empty so that Subjects and Diagrams never return null.
			subjects = new ArrayList();
			diagrams = new ArrayList();
		}

		public ActionInfo(string actionId, string[] subjects, string[] diagrams, string language)
			: this(actionId)
		{
			if (subjects != null)
			{
				for (int i = 0; i < subjects.Length; i++)
				{
					// Null entries are skipped. AbstractAction would drop null subjects anyway,
					// and null diagrams would break as Hashtable keys.
					if (subjects[i] != null)
						this.subjects.Add(subjects[i]);
				}
			}
			if (diagrams != null)
			{
				for (int j = 0; j < diagrams.Length; j++)
				{
					if (diagrams[j] != null)
						this.diagrams.Add(diagrams[j]);
				}
			}
			this.language = language;
		}

		public ActionInfo(string actionId, string[] subjects)
			: this(actionId, subjects, null, null)
		{
		}

		public ActionInfo(string actionId, string subject)
			: this(actionId, new string[] { subject }, null)
		{
		}

		public ActionInfo(string actionId, ICollection subjects, ICollection diagrams)
			: this(actionId)
		{
			if (subjects != null)
			{
				// AddRange copies the items without filtering, so nulls and duplicates are kept.
				// AbstractAction ignores null subjects.
				this.subjects.AddRange(subjects);
			}
			if (diagrams != null)
			{
				this.diagrams.AddRange(diagrams);
			}
		}

		public ActionInfo(string actionId, IUIDescriptorInfo descriptorInfo)
			: this(actionId, null, descriptorInfo)
		{
		}

		public ActionInfo(string actionId, string language, IUIDescriptorInfo descriptorInfo)
			: this(actionId)
		{
			// The descriptorInfo argument is required; a null one throws here. Its metaclass is
			// added as a diagram for toolbar areas and as a subject otherwise, which matches how
			// AbstractAction filters each area.
			if (descriptorInfo.Metaclass != null)
			{
				if (descriptorInfo.UseArea == ActionUseArea.InDiagramToolBar)
				{
					diagrams.Add(descriptorInfo.Metaclass);
				}
				else
				{
					subjects.Add(descriptorInfo.Metaclass);
				}
			}
			this.descriptorInfo = descriptorInfo;
			this.language = language;
		}

		/// <summary>Gets an array of subjects' registration classes to be added.</summary>
		public string[] Subjects
		{
			get
			{
				// A new array is returned each time, so callers cannot change the internal list
				// through it.
				string[] subjectArray = new string[subjects.Count];
				subjects.CopyTo(subjectArray, 0);
				return subjectArray;
			}
		}

		/// <summary>Gets the collection of diagrams to be added.</summary>
		public string[] Diagrams
		{
			get
			{
				string[] diagramsArray = new string[diagrams.Count];
				diagrams.CopyTo(diagramsArray, 0);
				return diagramsArray;
			}
		}

		/// <summary>Gets the language that specifies subjects' model elements type system.</summary>
		public string Language
		{
			get { return language; }
		}

		/// <summary>Gets the ID of the action this info applies to.</summary>
		public string ActionId
		{
			get { return actionId; }
		}

		/// <summary>Adds one subject registration class to the collection of subjects' model elements types.</summary>
		/// <param name="regClass">registration class of an action subject.</param>
		public void AddSubject(string regClass)
		{
			// Unlike AddSubjects, this allows duplicates. AbstractAction removes duplicates when
			// it merges.
			subjects.Add(regClass);
		}

		/// <summary>Adds new subjects' model elements types to a collection of subjects' model elements types.</summary>
		/// <param name="regClasses">registration classes which should be added.</param>
		public void AddSubjects(params string[] regClasses)
		{
			foreach (string regCl in regClasses)
			{
				// Only values that are not already present are added, including duplicates within
				// the same call.
				if (!subjects.Contains(regCl))
				{
					subjects.Add(regCl);
				}
			}
		}


		/// <summary>
		/// Adds new back ground diagram (in which the action may work) to a collection of background diagrams.
		/// </summary>
		/// <param name="metaclass">metaclass for which the action may work</param>
		public void AddDiagram(string metaclass)
		{
			diagrams.Add(metaclass);
		}

		/// <summary>
		/// UI descriptor info provided by the info instance. If UI descriptor info is not provided
		/// null will be returned.
		/// </summary>
		public IUIDescriptorInfo UIDescriptorInfo
		{
			get { return descriptorInfo; }
		}

		private ArrayList subjects;
		private ArrayList diagrams;
		private string language;
		private string actionId;
		private IUIDescriptorInfo descriptorInfo;
	}
}
