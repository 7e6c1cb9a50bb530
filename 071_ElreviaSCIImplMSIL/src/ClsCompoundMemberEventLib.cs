/*
 * Represents a reflected CLR event as a read-only SCI compound member. The constructor captures
 * everything once from the EventInfo: a properties view, the display and qualified names, the
 * handler type as a ClsTypeLib, and one accessor object each for the add and remove methods that
 * exist. Those accessors are owned here, so RestoreSite passes a new site down to them before the
 * base class. All editing members refuse or ignore changes.
 */
namespace Elrevia.SCI.Impl.MSIL
{
    using System;
    using System.Reflection;
    using Elrevia.SCI;
    using System.Collections;

    [Serializable]
    internal class ClsCompoundMemberEventLib : ClsCompoundMemberLib, SciElement
    {
        private ArrayList _accessors;
        readonly SciProperties prop;
        readonly string name;
        readonly string qualifiedName;
        readonly SciType type;

        public ClsCompoundMemberEventLib (ClsObjectLibSite site, SciClass owner, EventInfo ei)
            : base(site, owner)
        {
            prop = new ClsPropertyPropertiesLib(this, ei);
            name = ei.Name.Replace("+", ".");
            // Uses the raw event name, so a '+' in it stays in the qualified name while the
            // display name shows '.'.
            qualifiedName = ((SciElement) _owner).QualifiedName + "." + ei.Name;
            type = new ClsTypeLib(Site, this, ei.EventHandlerType);
            // Must run after the fields above, because each ClsAccessorLib built there reads this
            // member's QualifiedName in its own constructor.
            _accessors = createAccessors(ei);
        }

        internal override void RestoreSite(ClsObjectLibSite site)
        {
            // The accessors live only in this list, so their site is restored here before
            // base.RestoreSite.
            foreach (ClsObjectLib o in _accessors)
                o.RestoreSite(site);
            base.RestoreSite(site);
        }

        /// <summary>
        /// Adds the add accessor first, then the remove accessor. The true argument also returns
        /// non-public methods. A missing method is skipped, so the list holds zero, one or two
        /// entries.
        /// </summary>
        ArrayList createAccessors(EventInfo ei)
        {
            ArrayList result = new ArrayList();

			MethodInfo mi = ei.GetAddMethod(true);
			if (mi != null)
			{
				ClsAccessorLib acc = new ClsAccessorLib(Site, this, SciElementKind.Event_Add, mi);
				result.Add(acc);
			}
			mi = ei.GetRemoveMethod(true);
			if (mi != null)
			{
				ClsAccessorLib acc = new ClsAccessorLib(Site, this, SciElementKind.Event_Remove, mi);
				result.Add(acc);
			}

            return result;
        }

        internal override MethodInfo GetAccessorToReadProps(object o)
		{
			// Modifier-style properties of the event are read from its add method.
			MethodInfo mi = ((EventInfo) o).GetAddMethod(true);
            return mi;
		}

		internal override bool IsDefault(object o)
		{
			return false;
		}

        public override System.Collections.IEnumerable Accessors
        {
            get 
            {
                // Returns a copy, so callers cannot change the member's own accessor list.
                ArrayList a = new ArrayList(_accessors);
                return a; 
            }
        }

		public override SciType Type
		{
            get { return type; }
			set {}
		}

		public override string Name
		{
			get 
            { 
                return name;
            }
            set { }
        }

		public override SciElementKind Kind
		{
			get 
			{	
				return SciElementKind.Event;
			}
        }

        #region SciElement Members

        SciProperties SciElement.SciProperties
        {
            get { return prop; }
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

		public override string GetQualifiedName()
		{
			return qualifiedName;
        }
    }
}
