using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;


	#region compound member

	///////////////////
	// SciMember
	///////////////////
	internal abstract class CompoundMemberBase : SciElementBase, SciCompoundMember, SciMember, SciElement, SciObject, SciContainer, com.tormera.openapi.sci.SciCompoundMember, com.tormera.openapi.sci.SciMember, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject, com.tormera.openapi.sci.SciContainer
	{
		/// <summary>
		/// The owner is fixed when the member is built. ContainingClass, ContainingScope and
		/// QualifiedName all read it.
		/// </summary>
		protected SciClass OwningClass;

		public CompoundMemberBase(ILibraryLookup site, SciClass owner) : base(site)
		{
			OwningClass = owner;
		}

		#region SciCompoundMember Members

        /// <summary>
        /// Members built from compiled code are read-only, so their type can never be changed. Type
        /// setters in subclasses ignore the value.
        /// </summary>
        bool SciCompoundMember.CanSetType(SciType type)
        {
            return false;
        }

		/// <summary>
		/// Gives the method whose attributes stand for the whole member. It may be null.
		/// </summary>
		internal abstract MethodInfo GetAccessorToReadProps();

		public abstract IEnumerable Accessors
		{
			get;
		}

		public abstract SciType Type
		{
			get;
			set;
		}
		#endregion

		#region SciMember Members

		SciClass SciMember.ContainingClass
		{
			get { return OwningClass;}
		}

		string SciMember.Signature
		{
			// The signature is just the element name, with no parameter types.
			get { return ((SciElement)this).Name; }
		}

		SciMemberDefinition SciMember.Definition
		{
			get { return null; }
		}
		#endregion

		#region SciContainer Members

		IEnumerable SciContainer.Objects
		{
			// The accessors are the only children of this container, and nothing can be pasted
			// into it.
			get { return this.Accessors; }
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
		#endregion

		#region SciObject Members

		SciScope SciObject.ContainingScope
		{
			get { return ((SciMember)this).ContainingClass; }
		}
		#endregion

		#region SciElement Members

		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) 
		{
			return false;
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) 
		{
			return null;
		}
		#endregion

		#region SciCompoundMember Members

		/// <summary>
		/// The Java-facing members below pass through to the native ones and cast between the two
		/// interface sets. Each object therefore has to implement both sets.
		/// </summary>
		com.tormera.openapi.sci.@enum.SciAccessorEnumeration com.tormera.openapi.sci.SciCompoundMember.accessors()
		{
			return new Elrevia.SCI.VS.SciAccessorEnumerationAdapter(this.Accessors);
		}

        com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciCompoundMember.getType()
        {
            return (com.tormera.openapi.sci.SciType)this.Type;
        }

		void com.tormera.openapi.sci.SciCompoundMember.setType(com.tormera.openapi.sci.SciType type)
		{
			this.Type = (SciType)type;
		}

        bool com.tormera.openapi.sci.SciCompoundMember.canSetType(com.tormera.openapi.sci.SciType type)
        {
            return ((SciCompoundMember)this).CanSetType((SciType)type);
        }
		#endregion

		#region SciMember Members

		string com.tormera.openapi.sci.SciMember.getSignature()
		{
			return ((SciMember)this).Signature;
		}

		com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciMember.getDefinition()
		{
			return (com.tormera.openapi.sci.SciMemberDefinition)((SciMember)this).Definition;
		}

		com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciMember.getContainingClass()
		{
			return (com.tormera.openapi.sci.SciClass)((SciMember)this).ContainingClass;
		}
		#endregion

		#region SciContainer Members

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return (com.tormera.openapi.sci.SciObject)((SciContainer)this).Paste((SciObject)@object, (SciObject)anchor, before);
		}

		bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return ((SciContainer)this).CanPaste((SciObject)@object, (SciObject)anchor, before);
		}

		com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(((SciContainer)this).Objects);
		}
		#endregion
	}
	#endregion
	#region field/property


	///////////////////
	// Property
	///////////////////
	internal class PropertyMember : CompoundMemberBase, SciElement, SciObject
	{
		private PropertyInfo propi;
		private System.Collections.ArrayList _accessors;

		public PropertyMember(ILibraryLookup site, SciClass owner, PropertyInfo propi) : base(site, owner)
		{
			this.propi = propi;
			_accessors = this.MakeAccessors();
		}

		/// <summary>
		/// Returns the getter when there is one, otherwise the setter, including non-public ones.
		/// Exceptions from reflection are swallowed, so the result is null if neither can be read.
		/// </summary>
		internal static MethodInfo FindAccessor(PropertyInfo a_info)
		{
			MethodInfo mi_toRead = null;

			try
			{
				  mi_toRead = a_info.GetGetMethod(true);
			}
			catch (Exception e)
			{
			}

			try
			{
				if (null == mi_toRead)
				{
					mi_toRead = a_info.GetSetMethod(true);
				}				
			}
			catch (Exception e)
			{
			}

			return mi_toRead;
		}

		public static bool HasIndexParameters(PropertyInfo a_info)
		{
			MethodInfo mi = FindAccessor(a_info);
			// A property with neither accessor found counts as not indexed.
			if (null == mi)
				return false;

			// A setter takes the value as its last parameter, so one parameter is taken off when
			// the accessor returns void. Example: for a plain property, set_X(value) has 1
			// parameter, which leaves 0, so it is not an indexer. For this[int], set_Item(int,
			// value) has 2 parameters, which leaves 1, so it is an indexer. The getter
			// get_Item(int) also gives 1.
			int paramCount = mi.GetParameters().Length;
			if (mi.ReturnType == typeof(void))
			{
				--paramCount;
			}
			return paramCount > 0;
		}

		System.Collections.ArrayList MakeAccessors ()
		{			
			System.Collections.ArrayList accessors = new System.Collections.ArrayList();
			// The indexer test runs first so that both accessors get the indexed reader or writer
			// kinds. The order in the list is always reader first, then writer.
			bool isIndexer = HasIndexParameters(this.propi);

			MethodInfo mi;
			// Each accessor is looked up on its own. A failure on the getter still lets the setter
			// be added.
			try
			{
				mi = propi.GetGetMethod(true);				
				if (null != mi)
					accessors.Add(new AccessorMember(this.GetSite(), this, isIndexer?SciElementKind.Indexer_Get:SciElementKind.Property_Get, mi));
			}
			catch (Exception e)
			{}

			try
			{
				mi = propi.GetSetMethod(true);
				if (null != mi)
					accessors.Add(new AccessorMember(this.GetSite(), this, isIndexer?SciElementKind.Indexer_Set:SciElementKind.Property_Set, mi));
			}
			catch (Exception e)
			{}

			return accessors;
		}

		internal override MethodInfo GetAccessorToReadProps()
		{
			return FindAccessor(this.propi);
		}

		#region SciCompoundMember Members

		public override IEnumerable Accessors
		{
			get {
				// Hands out a copy, so callers that change the list cannot change the cached
				// accessors.
				ArrayList accessors2 = new ArrayList(this._accessors); 
				return accessors2;
			}
		}
		#endregion

		#region SciVariable methods

		public override SciType Type 
		{ 
			get 
			{ 
				return new SystemTypeReference(this.GetSite(), this, propi.PropertyType);
			}
			set
			{
			}
		}

		public PropertyInfo GetPropertyInfo()
		{
			return propi;
		}

		#endregion

		#region SciElement Members

		public override string Name
		{
			get 
			{ 
				// A '+' in a name is shown as '.', so nested names use dot notation like the rest
				// of the model.
				return propi.Name.Replace('+', '.');
			}
			set
			{
			}
		}

		public override SciElementKind Kind 
		{ 
			get { return SciElementKind.Property;}
		}

		SciProperties SciElement.SciProperties 
		{ 
			get { return new AccessorSciProperties(this); }
		}
		#endregion
        public override string QualifiedName
        {
            get
            {
                return this.OwningClass.QualifiedName + "." + this.Name;
            }
        }

	}

    ///////////////////
    // Indexer
    ///////////////////
	internal class IndexerMember : PropertyMember, SciFunction, SciRoutine, SciElement, SciObject
	{
		private PropertyParameterList _parameterList;

		public IndexerMember(ILibraryLookup site, SciClass owner, PropertyInfo propi) : base(site, owner, propi)
		{
		}

        PropertyParameterList MakeParameterList()
        {
			return new PropertyParameterList(this.GetSite(), this);
        }

		#region SciElement Members
		public override string Name
		{
			get 
			{ 
				// Every indexer is named "this", whatever name the property has in metadata.
				return "this";
			}
			set
			{
			}
		}

		public override SciElementKind Kind 
		{ 
			get { return SciElementKind.Indexer;}
		}
        public override string QualifiedName
        {
            get
            {
                // The qualified name carries the parameter signature in brackets, so overloaded
                // indexers on one class get different names. QualifiedNamePair.StripBrackets
                // removes that part again.
                return this.OwningClass.QualifiedName + "." + this.Name + "[" + ((PropertyParameterList)((SciFunction)this).ParameterList).Signature + "]";
            }
        }
		#endregion

		#region SciFunction Members
		SciType SciFunction.ReturnType
		{
			get {return Type;}
            set { }
		}

		SciParameterList SciFunction.ParameterList 
		{
			// The parameter list is built on first use and then reused. It is not built in the
			// constructor.
			get {if (_parameterList == null) _parameterList=this.MakeParameterList();return _parameterList;}
		}
		#endregion

		#region SciRoutine Members

		SciCodeBlock Elrevia.SCI.SciRoutine.Body
		{
			get { return null; }
			set { }
		}

		bool SciFunction.StateCorrect
		{
			get { return true; }
		}

		bool SciFunction.CanSetReturnType(SciType value)
		{
			return false;
		}

		bool SciRoutine.CanSetBody(SciCodeBlock value)
		{
			return false;
		}
		#endregion
	}
	#endregion
	#region event

	///////////////////
	// Event
	///////////////////
	internal class EventMember : CompoundMemberBase, SciElement, SciObject
	{
		private EventInfo eventinfo;
		private System.Collections.ArrayList _accessors;

		public EventMember(ILibraryLookup site, SciClass owner, EventInfo ei) : base(site, owner)        
		{
			this.eventinfo = ei;
			this._accessors = MakeAccessors();
		}

		System.Collections.ArrayList MakeAccessors ()
		{			
			System.Collections.ArrayList accessors = new System.Collections.ArrayList();
			MethodInfo mi;

			// The adder always comes before the remover. A missing accessor is left out, so the
			// list can hold fewer than two entries.
			mi = eventinfo.GetAddMethod(true);
			if (null != mi)
				accessors.Add(new AccessorMember(this.GetSite(), this, SciElementKind.Event_Add, mi));
			mi = eventinfo.GetRemoveMethod(true);
			if (null != mi)
				accessors.Add(new AccessorMember(this.GetSite(), this, SciElementKind.Event_Remove, mi));
			return accessors;
		}

		/// <summary>
		/// The add method stands in for the whole event when properties are read. It can be null.
		/// </summary>
		internal override MethodInfo GetAccessorToReadProps()
		{
			MethodInfo mi = eventinfo.GetAddMethod(true);
			return mi;
		}

		#region SciCompoundMember Members
		public override IEnumerable Accessors
		{
			get { 
                // Hands out a copy, so the cached adder and remover list stays as built.
                ArrayList accessors2 = new ArrayList(this._accessors); 
                return accessors2;
			}
		}
		#endregion

		#region SciVariable methods

		public override SciType Type 
		{ 
			get 
			{ 
				return new SystemTypeReference(this.GetSite(), this, this.eventinfo.EventHandlerType);
			}
			set
			{
			}
		}

		#endregion
		#region SciElement Members

		public override string Name
		{
			get 
			{ 
				return eventinfo.Name.Replace('+', '.');
			}
			set
			{
			}
		}

		public override SciElementKind Kind 
		{ 
			get { return SciElementKind.Event;}
		}

		SciProperties SciElement.SciProperties 
		{ 
			get { return new AccessorSciProperties(this); }
		}

		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before) 
		{
			return false;
		}

		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before) 
		{
			return null;
		}
		#endregion
        public override string QualifiedName
        {
            get
            {
                // Uses the raw event name, so a '+' is kept here, unlike in Name.
                return this.OwningClass.QualifiedName + "." + this.eventinfo.Name;
            }
        }
	}
	#endregion
	#region Accessor
	///////////////////
	// Accessor
	///////////////////
	internal class AccessorMember : SciElementBase, SciAccessor, SciRoutine, SciElement, SciObject, com.tormera.openapi.sci.SciAccessor, com.tormera.openapi.sci.SciRoutine, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
		private SciElementKind kind;
		private SciCompoundMember containingMember;
		private MethodInfo propertyAccessor;

		public AccessorMember(ILibraryLookup site, SciCompoundMember containingMember, SciElementKind kind, MethodInfo mi) : base(site)
		{
			this.containingMember = containingMember;
			this.kind = kind;
			this.propertyAccessor = mi;
		}

        /// <summary>
        /// Hides the base GetSite and returns this element typed as an accessor, so the Java-facing
        /// methods below read the native members.
        /// </summary>
        protected new SciAccessor GetSite() { return this; }
        protected SciRoutine AsRoutine() { return this; }
		#region SciAccessor Members
		SciParameter SciAccessor.Parameter
		{
			get {return null;}
		}

		SciCompoundMember SciAccessor.ContainingMember
		{
			get {return containingMember;}
		}

		#endregion
        #region SciRoutine Members

        bool SciRoutine.CanSetBody(SciCodeBlock value)
        {
            return false;
        }

        SciCodeBlock SciRoutine.Body
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion

        #region SciObject Members

        SciScope SciObject.ContainingScope
        {
            get
            {
                // An accessor without a containing member has no scope.
                if (null == containingMember)
                    return null;
                return containingMember.ContainingScope;
            }
        }
        #endregion

		#region SciElement Members
		public override string Name
		{
			get 
			{ 
				return this.propertyAccessor.Name.Replace('+', '.');
			}
			set
			{
			}
		}

		public override SciElementKind Kind 
		{ 
			get { return kind;}
		}
		#endregion
        public override string QualifiedName
        {
            get
            {
                // Built from the raw method name, so a '+' is kept here too.
                return this.containingMember.QualifiedName + "." + this.propertyAccessor.Name;
            }
        }

		#region SciAccessor Members

		com.tormera.openapi.sci.SciCompoundMember com.tormera.openapi.sci.SciAccessor.getContainingMember()
		{
			return (com.tormera.openapi.sci.SciCompoundMember)this.GetSite().ContainingMember;
		}

		com.tormera.openapi.sci.SciParameter com.tormera.openapi.sci.SciAccessor.getParameter()
		{
			return (com.tormera.openapi.sci.SciParameter)this.GetSite().Parameter;
		}
		#endregion

		#region SciRoutine Members

		com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciRoutine.getBody()
		{
			return (com.tormera.openapi.sci.SciCodeBlock)this.AsRoutine().Body;
		}

		void com.tormera.openapi.sci.SciRoutine.setBody(com.tormera.openapi.sci.SciCodeBlock body)
		{
			this.AsRoutine().Body = (SciCodeBlock)body;
		}

        bool com.tormera.openapi.sci.SciRoutine.canSetBody(com.tormera.openapi.sci.SciCodeBlock block)
        {
            return this.AsRoutine().CanSetBody((SciCodeBlock)block);
        }

		#endregion
	}
	#endregion
	#region non static member definition

	// denotes a delegate
	internal class DelegateClass : SciClassElement, SciDelegate, SciClass, SciScope, SciContainer, SciElement, SciObject, com.tormera.openapi.sci.SciDelegate, com.tormera.openapi.sci.SciClass, com.tormera.openapi.sci.SciScope, com.tormera.openapi.sci.SciContainer, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
		MethodInfo invoke;
		internal DelegateClass(ILibraryLookup site, Type t,SciClassElement outerClass) : base(site, t, outerClass)
		{
			// Looks up the delegate's Invoke method by name. Its parameters and return type give
			// the delegate's parameter list and return type.
			invoke = t.GetMethod("Invoke");
		}

		#region SciDelegate Members

		SciParameterList SciDelegate.ParameterList
		{
			get { return new InvokeParameterList(base.GetSite(), this, invoke);} 
		}

		SciType SciDelegate.ReturnType
		{
			get {return new SystemTypeReference(base.GetSite(), this, invoke.ReturnType);}
			set { throw new NotSupportedException(); }
		}

		// a reflected delegate is read-only
		bool SciDelegate.CanSetReturnType(SciType type)
		{
			return false;
		}
		#endregion

		SciDelegate AsDelegate { get { return this; } }

		#region SciDelegate Members

		com.tormera.openapi.sci.SciParameterList com.tormera.openapi.sci.SciDelegate.getParameterList()
		{
			return (com.tormera.openapi.sci.SciParameterList)this.AsDelegate.ParameterList;
		}

		com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciDelegate.getReturnType()
		{
			return (com.tormera.openapi.sci.SciType)this.AsDelegate.ReturnType;
		}
		#endregion
	}
	#endregion
	#region FieldBase

	internal class QualifiedNamePair
	{
		public QualifiedNamePair(string sciQn, string nativeQn) 
		{
			this.sciQn = sciQn;
			this.nativeQn = nativeQn;
		}
		string sciQn;
		string nativeQn;

		public string SciQualifiedName() {return this.sciQn;}
		public string NativeQualifiedName() {return this.nativeQn;}
		/// <summary>
		/// Prefers the native name and falls back to the model name only when the native one is
		/// null.
		/// </summary>
		public string PreferredQualifiedName() 
		{
			if (this.nativeQn==null) return this.sciQn;
			return this.nativeQn;
		}
		/// <summary>
		/// Cuts each name at its first '[', so "N.C.this[int]" becomes "N.C.this". A null name
		/// stays null.
		/// </summary>
		public QualifiedNamePair StripBrackets () 
		{
			string qn = this.SciQualifiedName();
			string qn2 = this.NativeQualifiedName();
			if (qn != null) {int s = qn.IndexOf('['); if (-1 != s) qn = qn.Substring(0, s);}
			if (qn2 != null) {int s = qn2.IndexOf('['); if (-1 != s) qn2 = qn2.Substring(0, s);}
			return new QualifiedNamePair(qn, qn2);
		}
	}

	///////////////////
	// Field
	///////////////////
	internal class FieldMember : SciElementBase, SciField, SciMember, SciVariable, SciElement, SciObject, com.tormera.openapi.sci.SciAttribute, com.tormera.openapi.sci.SciMember, com.tormera.openapi.sci.SciVariable, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
		private FieldInfo fi;
		private SciClassElement owner;

		public FieldMember(ILibraryLookup site, SciClassElement owner, FieldInfo fi) : base(site)
		{
			this.owner = owner;
			this.fi =fi;
		}

		SciElement SciVariable_Elem { get{return this;} }
		SciMember SciMember_Elem { get{return this;} }
		SciVariable SciVariable_Var { get{return this;} }

		public FieldInfo GetFieldInfo()
		{
			return fi;
		}

		#region SciMember Members

		SciClass SciMember.ContainingClass
		{
			get { return this.owner; }
		}

		string SciMember.Signature
		{
			get { return this.SciVariable_Elem.Name; }
		}

		SciMemberDefinition SciMember.Definition
		{
			get { return null; }
		}
		#endregion
		#region SciVariable Members

		SciType SciVariable.Type
		{
			get 
			{ 
				return new SystemTypeReference(base.GetSite(), this, fi.FieldType);
			}
			set
			{
			}
		}

		bool SciVariable.CanSetType(SciType type)
		{
			return false;
		}

		SciExpression SciVariable.InitialValue
		{
			get 
			{
				// Only static fields are read, because GetValue(null) needs no instance. Instance
				// fields have no initial value here and give null.
				if (SciVariable_Elem.SciProperties[SciProperty.STATIC])
				{
					object val = this.fi.GetValue(null);
					// A static field that holds null also gives null, not an expression.
					if(null != val)
					{
						if (SciElementKind.Enum == this.SciMember_Elem.ContainingClass.Kind)
						{
							// Unboxing an enum value as its underlying integral type, then boxing
							// it again, turns the value into a plain number. For an enum over int,
							// the value becomes a boxed int, which getValue then recognises with
							// "is int". Without this step no "is" test matches and Java callers
							// get null.
							switch (((System.Enum)val).GetTypeCode())
							{
								case System.TypeCode.Byte:
									val = (byte)val;break;
								case System.TypeCode.SByte:
									val = (sbyte)val;break;
								case System.TypeCode.Int16:
									val = (short)val;break;
								case System.TypeCode.UInt16:
									val = (ushort)val;break;
								case System.TypeCode.Int32:
									val = (int)val;break;
								case System.TypeCode.UInt32:									
									val = (uint)val;break;
								case System.TypeCode.Int64:
									val = (long)val;break;
								case System.TypeCode.UInt64:
									val = (ulong)val;break;	
								// Any other type code leaves val boxed as the enum type.
								default:
									break;	
							}
						}
						return new FieldValueExpression(base.GetSite(), this, val);
					}
				}
				return null;
			}
			set
			{
			}
		}

		bool SciVariable.CanSetInitialValue(SciExpression expression)
		{
			return false;
		}
		#endregion
		#region SciElement Members
		public override string Name
		{
			get 
			{ 
					return this.fi.Name.Replace('+', '.');
			}
			set
			{
			}
		}

		public override SciElementKind Kind 
		{ 
			get { return SciElementKind.Field;}
		}

		SciProperties SciElement.SciProperties 
		{ 
			get { return new FieldSciProperties(this); }
		}
		#endregion
		#region SciObject Members

		SciScope SciObject.ContainingScope
		{
			get 
			{ 
				return this.owner; 
			}
		}
		#endregion
        public override string QualifiedName
        {
            get
            {
                return this.owner.QualifiedName + "." + this.SciVariable_Elem.Name;
            }
        }

		#region SciMember
		string com.tormera.openapi.sci.SciMember.getSignature()
		{
			return this.SciMember_Elem.Signature;
		}

		com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciMember.getDefinition()
		{
			return (com.tormera.openapi.sci.SciMemberDefinition)this.SciMember_Elem.Definition;
		}

		com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciMember.getContainingClass()
		{
			return (com.tormera.openapi.sci.SciClass)this.SciMember_Elem.ContainingClass;
		}

		#endregion
		#region SciVariable Members

		com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType()
		{
			return (com.tormera.openapi.sci.SciType)this.SciVariable_Var.Type;
		}

		void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type)
		{
			this.SciVariable_Var.Type = (SciType)type;
		}

		bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type)
		{
			return this.SciVariable_Var.CanSetType((SciType)type);
		}

		com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue()
		{
			return (com.tormera.openapi.sci.SciExpression)this.SciVariable_Var.InitialValue;
		}

		void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr)
		{
			this.SciVariable_Var.InitialValue = (SciExpression)expr;
		}

		bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr)
		{
			return this.SciVariable_Var.CanSetInitialValue((SciExpression)expr);
		}
		#endregion

		private class FieldValueExpression : SciObjectBase, SciConstantExpression, SciExpression, SciObject, com.tormera.openapi.sci.SciConstantExpression, com.tormera.openapi.sci.SciExpression, com.tormera.openapi.sci.SciObject
		{
			object constValue;
			FieldMember owningField;

            internal FieldValueExpression(ILibraryLookup site, FieldMember field, object fieldValue)  : base(site)
            {
                this.owningField = field;
				this.constValue = fieldValue;
            }

			#region SciExpression Members
            /// <summary>
            /// These properties give this object through one interface, so explicit members can be
            /// called.
            /// </summary>
            SciConstantExpression SciConstantExpr_CstExpr { get { return this; } }
            SciExpression SciExpression_Expr { get { return this; } }
			private System.Collections.IEnumerable _operands;

            private System.Collections.IEnumerable MakeOperands()
            {
                System.Collections.ArrayList coll = new System.Collections.ArrayList();
                return coll;
            }

			#region SciObject Members
			SciScope SciObject.ContainingScope
			{
				get {return ((SciObject)this.owningField).ContainingScope;}
			}

			string SciObject.GetText()
			{
				// Throws if the value is null. The field code creates this expression only for
				// values that are not null.
				return this.constValue.ToString();
			}

			#endregion

			System.Collections.IEnumerable SciExpression.Operands
			{
				get 
				{ 
					// The operands are made once and always stay empty, because a constant has
					// none.
					if (this._operands == null)
						this._operands = this.MakeOperands();
					return _operands;
				}
			}
			SciObject SciExpression.Owner
			{
				get {return this.owningField;}
			}

			SciExpression SciExpression.Parent
			{
				get {return null;}
			}

            SciExpressionKind SciExpression.Kind
            {
                get { return SciExpressionKind.EXPR_CONSTANT; }
            }

			public SciType Type
			{
				get 
				{
					// The type comes from the runtime value. After the enum step above, an enum
					// field reports its underlying type, not the enum type.
					return new SystemTypeReference(base.GetSite(), this, constValue.GetType());
				}
			}

			object SciExpression.Accept(SciExpressionVisitor visitor)
			{
				return null;
			}

			void SciExpression.VisitReferences(SciReferenceVisitor visitor)
			{
			}
			
			void SciExpression.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
			{
			}

			#endregion

			object SciConstantExpression.Value
			{
				get {return (null == this.constValue) ? null : constValue;}
			}

			#region SciConstantExpression Members

			/// <summary>
			/// Boxes the constant as a Java wrapper for the Java-based interfaces. Values of types
			/// not tested here, including decimal, byte, short and enum values, give null.
			/// </summary>
			object com.tormera.openapi.sci.SciConstantExpression.getValue()
			{
				object obj = this.SciConstantExpr_CstExpr.Value;
				if (obj is bool)
					return new java.lang.Boolean((bool)obj);
				if (obj is int)
					return new java.lang.Integer((int)obj);
				// A uint can exceed int.MaxValue, so it goes into a Java Long: 4294967295 stays
				// 4294967295 instead of turning negative.
				if (obj is uint)
					return new java.lang.Long((uint)obj); // int unsigned -> Java long
				if (obj is long)
					return new java.lang.Long((long)obj);
				// A ulong keeps its 64 bits but is read as signed, so values above long.MaxValue
				// come out negative: 18446744073709551615 becomes -1.
				if (obj is ulong)
					return new java.lang.Long((long)(ulong)obj);
				if (obj is float)
					return new java.lang.Float((float)obj);
				if (obj is double)
					return new java.lang.Double((double)obj);
				// decimal has no matching Java wrapper here, so it gives null.
				if (obj is decimal)
					return null;
				if (obj is char)
					return new java.lang.Character((char)obj);
				if (obj is string)
					return (string) obj;
				return null;
			}
			#endregion

			#region SciExpression Members

			int com.tormera.openapi.sci.SciExpression.getKind()
			{
				return (int)this.SciExpression_Expr.Kind;
			}

			com.tormera.openapi.sci.@enum.SciExpressionEnumeration com.tormera.openapi.sci.SciExpression.operands()
			{
				return new Elrevia.SCI.VS.SciExpressionEnumerationAdapter(this.SciExpression_Expr.Operands);
			}

			com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciExpression.getParent()
			{
				return (com.tormera.openapi.sci.SciExpression)this.SciExpression_Expr.Parent;
			}

			com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciExpression.getOwner()
			{
				return (com.tormera.openapi.sci.SciObject)this.SciExpression_Expr.Owner;
			}

			com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciExpression.getType()
			{
				return (com.tormera.openapi.sci.SciType)this.SciExpression_Expr.Type;
			}

			object com.tormera.openapi.sci.SciExpression.accept(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
			{
				return null;
			}

			void com.tormera.openapi.sci.SciExpression.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
			{
			}

			void com.tormera.openapi.sci.SciExpression.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
			{
			}
			#endregion
		}
	}
    #endregion
