/*
 * Reports every property as unreadable, unwritable and unsettable, and as absent unless a subclass
 * overrides Has.
 */
namespace Elrevia.SCI.Impl
{
	public class SourcePropertiesEmpty : SciProperties
	{
		public SourcePropertiesEmpty()
		{
		}

		protected virtual bool Has(SciProperty property)
		{
			return false;
		}
 
		bool SciProperties.this[SciProperty property]
		{
			get { return this.Has(property); }
			// Assignments are discarded; only Has decides what the getter returns.
			set { }
		}

		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			return false;
		}

		bool SciProperties.Writable(SciProperty property)
		{
			return false;
		}

		bool SciProperties.Readable(SciProperty property)
		{
			return false;
		}
	}
}
