using System;
using System.Collections;
using System.Collections.Specialized;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>
	/// <code>AbstractAction</code> provides default implementation for IAction interface. It introduces initializer
	/// class used to populate general (non-dependent on the specific action) data. The general mechanism of calling
	/// the action by Together follows:
	/// 1. when the user wants to invoke the action Together needs to create an object that holds all the
	/// information relevant to the action will be executed (it is referred to as a context). There the context is
	/// created via the IActionContextCreator.CreateContext method (see IActionContextCreator);
	/// 2. each action must determine if it's applicable on the specified context. This done via IsApplicable method.
	/// This method may be called several thousands times during Together session, so if you creates your own action
	/// you need to take care about performance;
	/// 3. if the action is applicable for a specified action the action needs to verify some details in an action
	/// execution method. For example action may check if metaclass of a subject is acceptable by action or works from
	/// regular menu (when "shortcut" menu in Together) it may request the save changes on a diagram before action
	/// execution. For these check the CanApply method is used. After the method is successfully completed Together
	/// invokes the action execution method. If action execution method is successfully completed Together calls
	/// PostApply method of the invoked action.
	/// NOTE. If action is applicable to a some context there no guarantees that CanApply and Apply methods will be
	/// called for this action later. If actions deals with undo etc. it needs to handle such kind of situations.
	/// 4. If you need to extend an existing, i.e. you need to modify an original action, the your action should
	/// handle 2 actions - original one and modifying. To cancel the original action action needs to override 
	/// IsApplicable method and return false for cancelling action - it means that the original action will not
	/// visible for the cancelling action. If you decide to extend his behaviour  you just needs to override 
	/// one of his methods.
	/// </summary>
	public abstract class AbstractAction : IAction
	{
		/// <value>Initializer instance for the action.</value>
		public class ActionInitializer
		{
			/// <param name="id">unique action identifier.</param>
			/// <param name="kind">kind of the action.</param>
			/// <param name="descriptor">UI descriptor for the action.</param>
			public ActionInitializer(String id, ActionKind kind, IActionUIDescriptorEx descriptor)
			{
				// The id is stored as given, and the parameterless constructor passes null.
				// AbstractAction.AddActionInfo calls Id.Equals, so an action left with a null id
				// throws there.
				this.id = id;
				this.kind = kind;
				this.descriptor = descriptor;
			}

			/// <seealso cref="ActionInitializer(String, ActionKind, IActionUIDescriptorEx)" />
			/// <param name="id">unique action identifier.</param>
			/// <param name="descriptor">UI descriptor for the action.</param>
			public ActionInitializer(String id, IActionUIDescriptorEx descriptor)
				: this(id, ActionKind.Universal, descriptor)
			{
			}

			/// <seealso cref="ActionInitializer(String, ActionKind, IActionUIDescriptorEx)" />
			public ActionInitializer()
				: this(null, ActionKind.Universal, new ActionUIDescriptor())
			{
			}

			private String id;
			private ActionKind kind;
			private IActionUIDescriptorEx descriptor;
			/// <summary>
			/// The use areas are read as ActionUseArea flag values. AbstractAction.Initialize
			/// copies them into a Hashtable, so duplicates collapse into one entry.
			/// </summary>
			private ArrayList useAreas = new ArrayList();
			private ArrayList diagrams = new ArrayList();
			private ArrayList subjects = new ArrayList();
			/// <summary>
			/// A null language puts the subjects in the language-independent set, which then
			/// matches elements of any language.
			/// </summary>
			private String language;

			/// <summary>
			/// This maps a use area to its own descriptor. An area with no entry falls back to
			/// UIDescriptor in GetUIDescriptor.
			/// </summary>
			private Hashtable descriptorsForUseArea = new Hashtable();

			/// <seealso cref="ActionKind" />
			public ActionKind Kind
			{
				get { return kind; }
				set { kind = value; }
			}

			/// <summary>
			/// Specifies UI descriptot that will be used as default if not specific descriptor is specified for a action
			/// useGet area. For instance, if we want to use a special UIDescriptor for a tool bar area we should call
			/// <code>ActionInitializer.SetUIDescriptor(...)</code> method otherwise the default UI descriptor will be
			/// used.
			/// </summary>
			/// <seealso cref="AbstractAction.ActionInitializer.SetUIDescriptor(ActionUseArea, IActionUIDescriptorEx)"></seealso>
			public IActionUIDescriptorEx UIDescriptor
			{
				get { return descriptor; }
				set { descriptor = value; }
			}

			/// <summary>Specifies action identifier.</summary>
			public String Id
			{
				get { return id; }
				set { id = value; }
			}

			/// <summary>Gets the list of actions' use Areas.</summary>
			/// <seealso cref="ActionUseArea" />
			public IList UseAreas
			{
				get { return useAreas; }
			}

			/// <summary>Gets the collection of diagrams for which the action can be invoke.</summary>
			public IList Diagrams
			{
				get { return diagrams; }
			}

			/// <summary>Gets the collection of metaclasses for subjects of the action.</summary>
			public IList Subjects
			{
				get { return subjects; }
			}

			/// <summary>Gets/Sets the language of the action initializer.</summary>
			public String Language
			{
				get { return language; }
				set { language = value; }
			}

			/// <summary>
			/// Gets the UIDescriptor for a specified use area. If use area was not specified default UIDescriptor will
			/// be used.
			/// </summary>
			/// <param name="area">use area which descriptor should be returned.</param>
			/// <returns>Descriptor for the specified use area.</returns>
			/// <seealso cref="AbstractAction.ActionInitializer.UIDescriptor" />
			public IActionUIDescriptorEx GetUIDescriptor(ActionUseArea area)
			{
				// A missing key and a stored null both fall back to the default descriptor.
				// Setting null for an area therefore restores the default.
				IActionUIDescriptorEx descr = (descriptorsForUseArea[area] as IActionUIDescriptorEx);
				if (descr == null)
					descr = UIDescriptor;
				return descr;
			}

			/// <summary>Specifies descriptor for a specified use area.</summary>
			/// <param name="area">use area which descriptor should be set.</param>
			/// <param name="descriptor">UI descriptor that should be used for a specified action use area.</param>
			public void SetUIDescriptor(ActionUseArea area, IActionUIDescriptorEx descriptor)
			{
				descriptorsForUseArea[area] = descriptor;
			}



			/// <summary>
			/// This exposes the raw per-area map so that Initialize can copy it into the action
			/// without making a copy first.
			/// </summary>
			internal IDictionaryEnumerator AuxGetDescriptorsForUseAreaEnumerator()
				{return descriptorsForUseArea.GetEnumerator();}
		}

		/// <summary>
		/// This holds subject metaclasses keyed by language. Metaclasses added with a null language
		/// match any language in Contains.
		/// </summary>
		class HashContainer
		{
			// lang ->EntityRegisteredClass
			Hashtable languagedEntities = new Hashtable();
			// langless EntityRegisteredClass
			Hashtable langlessEntities = new Hashtable();

			/// <summary>
			/// This is the union of all metaclasses, used only for enumeration. A metaclass added
			/// under two languages appears here once.
			/// </summary>
			Hashtable map = new Hashtable();

			public void Add(String lang, String metaclass)
			{
				// A null metaclass is ignored because a Hashtable key cannot be null.
				if (metaclass == null)
					return;
				if (lang == null)
					langlessEntities[metaclass] = metaclass;
				else
				{
					Hashtable langClasses = languagedEntities[lang] as Hashtable;
					if (langClasses == null)
					{
						langClasses = new Hashtable();
						languagedEntities[lang] = langClasses;
					}
					langClasses[metaclass] = metaclass;
				}
				// Count does not read this map, so it can differ from the number of items
				// enumerated. For example, "A" added langless and for "cs" gives Count 2 but
				// enumerates once.
				map[metaclass] = metaclass;
			}

			public IEnumerator GetEnumerator()
			{
				return map.Keys.GetEnumerator();
			}

			public int Count
			{
				get
				{
					int sum = 0;
					IEnumerator enumerator = languagedEntities.Values.GetEnumerator();

					while (enumerator.MoveNext())
					{
						// Each language bucket is counted separately, so a metaclass registered
						// for several languages is counted once per language.
						sum += ((Hashtable) enumerator.Current).Count;
					}
					sum += langlessEntities.Count;
					return sum;
				}
			}

			public bool Contains(String language, String metaclass)
			{
				bool flag = false;
				if (metaclass == null)
				{
					return false;
				}
				// Langless entries are checked first, so they match even when language is null.
				if (langlessEntities.ContainsKey(metaclass))
				{
					flag = true;
					return flag;
				}
				// An element whose language is null can match only langless entries.
				if (language != null)
				{
					Hashtable langClasses = languagedEntities[language] as Hashtable;
					if (langClasses != null)
					{
						flag = langClasses.ContainsKey(metaclass);
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// This is used as a set of use-area flags. Only the keys are read, and UseAreas ORs them
		/// into a mask.
		/// </summary>
		private Hashtable useAreaCollection = new Hashtable();
		private Hashtable diagMetaclass = new Hashtable();
		private HashContainer subjMetaclass = new HashContainer();
		/// <summary>
		/// This records descriptors already passed to InitDescriptor, so each one is initialized
		/// once per action.
		/// </summary>
		private Hashtable checkedDescr = new Hashtable();

		/// <summary>
		/// This maps a use area to its descriptor. AddActionInfo overwrites the entry with the last
		/// descriptor added for that area, whatever its metaclass.
		/// </summary>
		private Hashtable autoDescrCollection = new Hashtable();
		/// <summary>
		/// This maps a use area to a table from diagram registration class to descriptor, which
		/// GetUIDescriptor checks first.
		/// </summary>
		private Hashtable langDescrCollection = new Hashtable();

		private String m_id;

		/// <summary>
		/// Initializes an instances of AbstractAction type. This constructor should be used when action extends
		/// an existing one. So it's behaviour should be overrided. The all data that needs to be specified for 
		/// a new action is not changed. You just needs to specify action that you extend using IActionInfo interface.
		/// Method IsApplicable could be overridden to deceive another action.
		/// </summary>
		/// <seealso cref="IActionInfo"></seealso>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.IsApplicable(IActionContext)"></seealso>
		public AbstractAction()
		{
		}

		/// <summary>
		/// Initializes an instances of AbstractAction type based on an initializer passed.
		/// </summary>
		/// <param name="initializer">
		/// <code>AbstractAction.ActionInitializer</code> instance that encapsulates significant data for an action.
		/// </param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer"></seealso>
		public AbstractAction(ActionInitializer initializer)
		{
			// Initialize dereferences the initializer, so passing null throws a
			// NullReferenceException.
			Initialize(initializer);
		}

		/// <summary>Executes the action on the specified context.</summary>
		/// <param name="objContext">context in which the action is executed.</param>
		/// <returns>true if the action was executed successfully, false otherwise.</returns>
		public abstract bool Apply(IActionContext objContext);

		/// <summary>
		/// Gets unique action identifier.
		/// </summary>
		public String Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Gets action UI descriptors, containing priority, action group, shortcut key and id for localized strings.
		/// </summary>
		public IActionUIDescriptor[] GetUIDescriptors()
		{
			// The Hashtable removes duplicates by reference, so a descriptor shared by several
			// areas or metaclasses is returned once. The order of the array is not defined.
			Hashtable ht = new Hashtable();

			// The default descriptor is included only if one was set.
			if (descriptor != null)
			{
				ht[descriptor] = descriptor;
			}
			IDictionaryEnumerator enumerator = autoDescrCollection.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ht[enumerator.Value] = enumerator.Value;
			}
			IDictionaryEnumerator langEnum = langDescrCollection.GetEnumerator();
			while (langEnum.MoveNext())
			{
				// Every value in langDescrCollection is a Hashtable created by AddActionInfo, so
				// the cast always succeeds.
				Hashtable hTable = langEnum.Value as Hashtable;
				IDictionaryEnumerator e2 = hTable.GetEnumerator();
				while (e2.MoveNext())
				{
					ht[e2.Value] = e2.Value;
				}
			}

			IActionUIDescriptor[] arr = new IActionUIDescriptor[ht.Keys.Count];
			ht.Keys.CopyTo(arr, 0);

			return arr;
		}

		/// <summary>
		/// Gets the action's UI descriptor for the certain context.
		/// </summary>
		/// <param name="context">context for which the descriptor should be specified.</param>
		/// <returns>
		/// UI descriptor suitable for the context. If it is not provided it will return null - action will not shown.
		/// </returns>
		/// <remarks>
		/// Plugins could have specific representation of action descriptor (i.e. if action invoked for UML diagram we
		/// could specify one descriptor, but for some another type of diagrams we could return another descriptor). This
		/// method should be used for getting specified descriptors.
		/// </remarks>
		public virtual IActionUIDescriptor GetUIDescriptor(IActionContext context)
		{
			IActionUIDescriptorEx retDescriptor = null;
			// The per-diagram lookup is used only when the context has a diagram registration
			// class. Otherwise the lookup goes straight to the per-area descriptor.
			if (context.DiagramRegistrationClass != null)
			{
				Hashtable hashTable = langDescrCollection[context.UseArea] as Hashtable;
				if (hashTable != null)
				{
					retDescriptor = hashTable[context.DiagramRegistrationClass] as IActionUIDescriptorEx;
				}
			}
			// The lookup order is: per-diagram descriptor for the area, then per-area descriptor,
			// then the default. If all three are null the action is not shown.
			if (retDescriptor == null)
			{
				retDescriptor = autoDescrCollection[context.UseArea] as IActionUIDescriptorEx;
			}
			if (retDescriptor == null)
			{
				retDescriptor = descriptor;
			}
			if (retDescriptor != null)
			{
				// The checked and visible state is written into a shared descriptor on every call,
				// so the values describe the last context queried.
				retDescriptor.SetChecked(IsCheckedState(context));
				retDescriptor.SetVisibility(IsVisible(context));
				// InitDescriptor runs only the first time a given descriptor is returned. A
				// descriptor shared between areas is initialized once.
				if (!checkedDescr.Contains(retDescriptor))
				{
					InitDescriptor(retDescriptor);
					checkedDescr.Add(retDescriptor, retDescriptor);
				}
			}
			return retDescriptor;
		}

		/// <summary>
		/// Gets bit mask representing where action can be used.
		/// </summary>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer.UseAreas" />
		public int UseAreas
		{
			get
			{
				int retValue = 0;

				IDictionaryEnumerator enumerator = useAreaCollection.GetEnumerator();
				while (enumerator.MoveNext())
				{
					// This assumes each key is a boxed int. For example, areas 1 and 4 give the
					// mask 5.
					int key = (int)enumerator.Key;
					retValue = retValue | key;
				}
				return retValue;
			}
		}

		/// <summary>
		/// Gets the diagrams in which the action should be using.
		/// </summary>
		/// <returns>array of String instances for each diagram.</returns>
		public StringEnumerator GetDiagramMetaclasses()
		{
			StringCollection diag = new StringCollection();
			IDictionaryEnumerator dictEnum = diagMetaclass.GetEnumerator();
			while (dictEnum.MoveNext())
			{
				// The keys come from diagram names, so a null or non-string key would end up as a
				// null entry in the collection.
				string dgm = dictEnum.Key as string;
				diag.Add(dgm);
			}
			return diag.GetEnumerator();
		}

		/// <summary>
		/// Gets the subjects for which the action could be invoked.
		/// </summary>
		/// <returns>
		/// Array of <code>String</code> instances to be returned. Each string specifies the CORBA interface of the
		/// model element for which the action has to work.
		/// </returns>
		public StringEnumerator GetSubjectMetaclasses()
		{
			StringCollection subj = new StringCollection();
			IEnumerator subjectsEnum = subjMetaclass.GetEnumerator();
			while (subjectsEnum.MoveNext())
			{
				subj.Add(subjectsEnum.Current as string);
			}
			return subj.GetEnumerator();
		}

		/// <summary>
		/// Determines if the action is applicable on the specified context. Together invokes this method whenever display
		/// an actions for the specified context and will try to call it for all actions handled in a plugin. Plugin could
		/// have a huge set of actions that are applicable (there could be a great amount of action provided to the third-party
		/// developers) so the method should be implemented carefully in due respect to the performance.
		/// Usually the default implementations - StandardIsApplicable method is that you need, but if you need more specific
		/// logic you could add needed conditions to the StandardIsApplicable method or override it. In any case you always
		/// could add extra conditions using your's action pass-in-parameters. For instance let's suppose that we've defined
		/// an action which is applicable on ICommand after the creation of the instances has been finished. Then we could
		/// extend the diagram metaclasses:  e.g. if the action IAddICommandAfterSomething needs to be applicable then creation
		/// of instance of the ICommand in the DefaultClassDiagram is completed call call a suitable method that handled this
		/// modification (depending if metaclass were added all are ready, or metaclass is older and only new role needs to be
		/// added on the listener interface or a new operation needs to be added on listener interface. In both cases an usual
		/// restriction on appropriate diagram metaclass would be set).
		/// </summary>
		/// <param name="objContext">context for which the determination should be done.</param>
		/// <returns>
		/// IsApplicable will return true if the action is determined to affect the current selection and
		/// false otherwise.
		/// </returns>
		public virtual bool IsApplicable(IActionContext objContext)
		{
			return StandardIsApplicable(objContext);
		}

		/// <summary>Determines if an action could be applied.</summary>
		/// <seealso cref="IAction.CanApply(IActionContext)" />
		/// <returns>true</returns>
		public virtual bool CanApply(IActionContext objContext)
		{
			return true;
		}

		/// <seealso cref="IAction.PostApply(IActionContext)" />
		public virtual void PostApply(IActionContext objContext)
		{
		}

		/// <value>Gets the kind of the action.</value>
		/// <seealso name="Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer.Kind" />
		public ActionKind Kind
		{
			get { return kind; }
		}

		/// <summary>
		/// Determines if the action can accept the specific model element as a source participant in appropriate
		/// operations. For instance we may need an ability to  add a specific model element to a certain diagram
		/// (it is the case for drag and drop operations). This implementation determines the conformance bases on registered
		/// diagram - registered metaclass of the model element.
		/// </summary>
		/// <param name="objContext">context which to be considered.</param>
		/// <param name="objParticipant">model element which participate in an action.</param>
		///  NOTE: This implementation always return false, so all actions that need to handle node-to-node relationshipes
		///  must redefine it!
		public virtual bool CanAcceptSource(IActionContext objContext, Element objParticipant)
		{
			return false;
		}

		/// <summary>
		/// Determines if the action can accept the specific model element as a destination participant in appropriate
		/// operations. For instance we may need an ability to  add a specific model element to a certain diagram
		/// (it is the case for drag and drop operations). This implementation determines the conformance bases on registered
		/// diagram - registered metaclass of the model element.
		/// </summary>
		/// <param name="objContext">context which to be considered.</param>
		/// <param name="objParticipant">model element which participate in an action.</param>
		///  NOTE: This implementation always return false, so all actions that need to handle node-to-node relationshipes
		///  must redefine it!
		public virtual bool CanAcceptDestination(IActionContext objContext, Element objParticipant)
		{
			return false;
		}

		/// <summary>Adds new information about an action to set of applicable messages.</summary>
		/// <param name="actionInfo">
		/// <code>IActionInfo</code> instance containing information about additional restrictions applicable
		/// for the current action.
		/// </param>
		/// <returns>
		/// true if adding was successfully completed, false otherwise (in case of actionInfo has a different
		/// action id or the action already know the information).
		/// </returns>
		/// <seealso cref="IActionInfo" />
		public bool AddActionInfo(IActionInfo actionInfo)
		{
			// An action with a null Id throws here instead of returning false.
			if (actionInfo == null || !Id.Equals(actionInfo.ActionId))
			{
				return false;
			}
			// The Diagrams and Subjects arrays must not be null. ActionInfo always returns arrays,
			// which may be empty.
			for (int i = 0; i < actionInfo.Diagrams.Length; i++)
			{
				diagMetaclass[actionInfo.Diagrams[i]] = actionInfo.Diagrams[i];
			}
			for (int j = 0; j < actionInfo.Subjects.Length; j++)
			{
				// All subjects are registered under the language of this info.
				subjMetaclass.Add(actionInfo.Language, actionInfo.Subjects[j]);
			}

			IUIDescriptorInfo descrInfo = actionInfo.UIDescriptorInfo;
			if (descrInfo != null)
			{
				IActionUIDescriptorEx uiDescriptor = null;

				// An info of any other kind adds no descriptor. Only its subjects and diagrams are
				// merged.
				if (descrInfo.InfoType == DescriptorInfoType.Descriptor)
				{
					uiDescriptor = descrInfo.UIDescriptor;
				}
				else if (descrInfo.InfoType == DescriptorInfoType.PriorityOnly)
				{
					// The new descriptor clones the current per-area descriptor, or the default
					// one, and changes only the priority. With neither set, nothing is added.
					uiDescriptor = CreateDescriptorWithAnotherPriority(
						descrInfo.UseArea,
						descrInfo.Priority
						);
				}
				if (uiDescriptor != null)
				{
					Hashtable hashTable = langDescrCollection[descrInfo.UseArea] as Hashtable;
					if (hashTable == null)
					{
						hashTable = new Hashtable();
						langDescrCollection[descrInfo.UseArea] = hashTable;
					}
					// A null Metaclass cannot be a Hashtable key, so it throws here. The per-area
					// entry below also replaces any earlier per-area descriptor.
					hashTable[descrInfo.Metaclass] = uiDescriptor;
					autoDescrCollection[descrInfo.UseArea] = uiDescriptor;
				}
			}
			return true;
		}

		/// <summary>
		/// Performs action-specific initial initialization of the descriptor. This method is invoked once per action
		/// instance per descriptors - on the first time whenever the descriptor is needed to be shown.
		/// </summary>
		/// <param name="descriptor">descriptor to be initialized.</param>
		protected virtual void InitDescriptor(IActionUIDescriptorEx descriptor)
		{
		}

		/// <value>Determines whether the action can work with several subjects simultaniously.</value>
		public virtual bool CanProcessSeveralSubjects
		{
			get { return false; }
		}

		/// <summary>
		/// Determines whether an action is checked in the specified's action context. Checked actions are actions
		/// that are on, but do not determine any commands to be executed during application or if some resources
		/// allways shows a state.
		/// </summary>
		/// <param name="context">context which to be determined.</param>
		/// <returns>true if the action is checked in the specified context, false otherwise.</returns>
		protected virtual bool IsCheckedState(IActionContext context)
		{
			return false;
		}

		/// <summary>
		/// Determines whether an action is visible in the specified's action context. If not visible the action should
		/// set the visible flag in the specified context to false.
		/// </summary>
		/// <param name="context">context which to be determined.</param>
		/// <returns>true if the action is visible in the specified's context, false otherwise.</returns>
		protected virtual bool IsVisible(IActionContext context)
		{
			return true;
		}

		/// <summary>
		/// Determines if the action is applicable on the specified context. Together invokes this method whenever display
		/// an actions for the specified context and will try to call it for all actions handled in a plugin. Plugin could
		/// have a huge set of actions that are applicable (there could be a great amount of action provided to the third-party
		/// developers) so the method should be implemented carefully in due respect to the performance.
		/// This implementation is the default one, so you could add extra conditions using your's action pass-in-parameters.
		/// For instance let's suppose that we've defined an action which is applicable on ICommand after the creation
		/// of the instances has been finished. Then we could extend the diagram metaclasses:  e.g. if the action
		/// IAddICommandAfterSomething needs to be applicable then creation of instance of the ICommand in the DefaultClassDiagram
		/// is completed call call a suitable method that handled this modification (depending if metaclass were added all
		/// are ready, or metaclass is older and only new role needs to be added on the listener interface or a new operation
		/// needs to be added on listener interface. In both cases an usual restriction on appropriate diagram metaclass 
		/// would be set).
		/// </summary>
		/// <param name="context">context for which the determination should be done.</param>
		/// <returns>
		/// Returns true if the action is determined to affect the current selection and false otherwise.
		/// </returns>
		protected bool StandardIsApplicable(IActionContext context)
		{
			bool applicable = false;

			// The first check is that the context's use area overlaps the action's mask. With an
			// empty mask the action is never applicable.
			if ((UseAreas & (int)context.UseArea) == 0)
			{
				return false;
			}
			// Toolbar contexts must also name a diagram that was registered for this action.
			if ((context.UseArea & ActionUseArea.InDiagramToolBar) != 0)
			{
				if (context.DiagramRegistrationClass == null
					|| !diagMetaclass.ContainsKey(context.DiagramRegistrationClass))
				{
					return false;
				}
			}
			// With zero subjects, or several subjects when the action cannot process several, this
			// returns false.
			if (context.SubjectCount == 1 || (context.SubjectCount > 1 && CanProcessSeveralSubjects))
			{
				IElementEnumerator en = context.GetSubjects();
				while (en.MoveNext())
				{
					// Every subject must resolve to an entity whose registration class and
					// language match. The loop stops at the first mismatch.
					Entity entity = ModelSearchHelper.GetEntity(en.CurrentElement);
					if (entity != null)
					{
						string sRc = entity.getPropertyValue("$registrationClass");
						string sLang = entity.getPropertyValue("$language");
						applicable = subjMetaclass.Contains(sLang, sRc);
					}
					else
					{
						applicable = false;
					}
					if (!applicable)
					{
						break;
					}
				}
			}
			return applicable;
		}

		/// <returns>
		/// ID for the action. It is the same as returned by the <code>Id</code> property.
		/// </returns>
		public override String ToString()
		{
			// This returns null when the action was built without an id.
			return Id;
		}

		protected void Initialize(ActionInitializer initializer)
		{
			// Initialize adds to the existing tables and does not clear them, so calling it again
			// merges instead of replacing. Id, descriptor and kind are overwritten.
			m_id = initializer.Id;
			descriptor = initializer.UIDescriptor;

			IDictionaryEnumerator dictEnum = initializer.AuxGetDescriptorsForUseAreaEnumerator();
			while (dictEnum.MoveNext())
			{
				autoDescrCollection[dictEnum.Key] = dictEnum.Value;
			}

			for (int i = 0; i < initializer.UseAreas.Count; i++)
			{
				// Duplicate use areas collapse into a single key.
				useAreaCollection[initializer.UseAreas[i]] = initializer.UseAreas[i];
			}

			for (int j = 0; j < initializer.Diagrams.Count; j++)
			{
				diagMetaclass[initializer.Diagrams[j]] = initializer.Diagrams[j];
			}

			for (int k = 0; k < initializer.Subjects.Count; k++)
			{
				// A subject that is not a string becomes null here and HashContainer.Add ignores
				// it.
				subjMetaclass.Add(
					initializer.Language,
					initializer.Subjects[k] as String
					);
			}

			kind = initializer.Kind;
		}

		private IActionUIDescriptorEx CreateDescriptorWithAnotherPriority(ActionUseArea area, int priority)
		{
			IActionUIDescriptorEx retDescriptor = null;

			IActionUIDescriptorEx uiDescriptor = autoDescrCollection[area] as IActionUIDescriptorEx;
			if (uiDescriptor == null)
			{
				uiDescriptor = DefaultUIDescriptor;
			}
			if (uiDescriptor != null)
			{
				// The clone shares its resource table with the source descriptor. Only its
				// priority is changed here.
				retDescriptor = uiDescriptor.Clone();
				retDescriptor.SetPriority(priority);
			}
			return retDescriptor;
		}

		// Returns default UI descriptor if it was set.
		protected IActionUIDescriptorEx DefaultUIDescriptor
		{
			get { return descriptor; }
		}

		private ActionKind kind;
		private IActionUIDescriptorEx descriptor;
	}
}
