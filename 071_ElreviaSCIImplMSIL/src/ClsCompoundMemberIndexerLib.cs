/*
 * Represents a reflected CLR indexer property as a read-only SCI property that also implements the
 * function interfaces, so that its index parameters and return type can be queried. Each
 * constructor sets the name, then builds the parameter list and its signature, then the qualified
 * name. That order matters because CreateQN reads both Name and the parameter signature. The
 * return type is the property's type, and body, throw list and multi-change support are all empty
 * or inert.
 */
namespace Elrevia.SCI.Impl.MSIL
{
	using System;
	using System.Reflection;
	using Elrevia.SCI;

	[Serializable]
	internal class ClsCompoundMemberIndexerLib : ClsCompoundMemberPropertyLib, Elrevia.SCI.SciFunction, com.elrevia.tg.sci.SciFunction
	{
		/// <summary>
		/// The public constructor takes the name from the PropertyInfo. The private overload below
		/// takes an explicit name instead.
		/// </summary>
		public ClsCompoundMemberIndexerLib(ClsObjectLibSite site, SciClass owner, PropertyInfo propi)
			: base(site, owner, propi)
		{
			_name           = GetIndexerName(propi);
			_parameters     = createParameters(propi);
            // The signature must exist before CreateQN reads _parameters.Sig.
            _parameters.CreateSignature();
            qualifiedName = CreateQN(propi);
		}

        ClsCompoundMemberIndexerLib(ClsObjectLibSite site, SciClass owner, PropertyInfo propi, string name)
            : base(site, owner, propi)
        {
            _name = name;
            _parameters = createParameters(propi);
            _parameters.CreateSignature();
            qualifiedName = CreateQN(propi);
        }

        /// <summary>
        /// The parameter objects are owned here, so their site is restored before the base class's.
        /// </summary>
        internal override void RestoreSite(ClsObjectLibSite site)
        {
            foreach (ClsObjectLib o in _parameters.Params)
                o.RestoreSite(site);
            base.RestoreSite(site);
        }

        /// <summary>
        /// Appends the signature in brackets so that overloads with different index types get
        /// distinct names. For example, with owner "N.C", name "Item" and Sig "int", the result is
        /// "N.C.Item[int]".
        /// </summary>
        string CreateQN(PropertyInfo propi)
        {
            return ((SciElement) _owner).QualifiedName + "." + Name + "[" + _parameters.Sig + "]";
        }

		private ClsIndexerParameterListLib createParameters(PropertyInfo pi)
		{
			return new ClsIndexerParameterListLib(Site, this, pi);
        }


		/// <summary>
		/// Returns the reflected property name unchanged.
		/// </summary>
		internal String GetIndexerName(PropertyInfo mi)
		{
            return mi.Name;
		}

		public override string Name
		{
			get 
			{
				// If the name is null, "this" is shown in its place.
				if (_name == null)
					return INDEXER_NAME;

				return _name;
			}

			set { }
		}

		public override SciElementKind Kind 
		{ 
			get 
			{ 
				// Reported as a plain property kind, even though the class also acts as a
				// function.
				return SciElementKind.Property;
			}
        }

        public const string INDEXER_NAME = "this";
        ClsIndexerParameterListLib _parameters;
        string _name;
		public override string GetQualifiedName()
		{
			return qualifiedName;
		}

        readonly string qualifiedName;
        #region SciFunction Members

        SciType SciFunction.ReturnType
        {
            // The indexer's return type is the property's type.
            get { return Type; }
            set { }
        }

        SciParameterList SciFunction.ParameterList
        {
            get { return _parameters; }
        }

        #endregion

        #region SciRoutine Members

        SciCodeBlock SciRoutine.Body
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

#region SciFunction Members
private Elrevia.SCI.SciFunction AsSciFunction
{
    get
    {
        return this;
    }
}
com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType()
{
	return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
}
void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type)
{
	AsSciFunction.ReturnType = (Elrevia.SCI.SciType)type;
}
bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type)
{
	return AsSciFunction.CanSetReturnType((Elrevia.SCI.SciType)type);
}
com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList()
{
	return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList;
}
/// <summary>
/// There is no throw list; the multi-change calls below do nothing, and isMultiChangeStarted is
/// always false.
/// </summary>
com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList()
{
	// This is not a real function, of course :)
	return null;
}
void com.elrevia.tg.sci.SciFunction.startMultiChange()
{
}
void com.elrevia.tg.sci.SciFunction.finishMultiChange()
{
}
bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted()
{
	return false;
}
bool com.elrevia.tg.sci.SciFunction.isStateCorrect()
{
    return AsSciFunction.StateCorrect;
}
#endregion
#region SciRoutine Members
com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
{
	// Casts through SciRoutine to reach the explicit body members, which return null and ignore
	// assignment.
	return (com.elrevia.tg.sci.SciCodeBlock)((Elrevia.SCI.SciRoutine) AsSciFunction).Body;
}
void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
{
	((Elrevia.SCI.SciRoutine) AsSciFunction).Body = (Elrevia.SCI.SciCodeBlock)body;
}
bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body)
{
	return ((Elrevia.SCI.SciRoutine) AsSciFunction).CanSetBody((Elrevia.SCI.SciCodeBlock)body);
}
#endregion
    }
}
