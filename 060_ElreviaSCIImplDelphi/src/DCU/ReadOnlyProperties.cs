// Written from its caller (DcuParameter: a compiled unit's parameter passing mode): no file held
// it.
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
	/// <summary>
	/// The properties of an element read from a compiled unit: set ones are given as flags, the
	/// properties it tells of as a group of flags; none can be changed.
	/// </summary>
	internal class ReadOnlyProperties : Elrevia.SCI.SciProperties
	{
		private SciPropertiesAsFlags set;
		private SciPropertiesAsFlags known;

		internal ReadOnlyProperties(SciPropertiesAsFlags set, SciPropertiesAsFlags known)
		{
			this.set = set;
			this.known = known;
		}

		public bool this[Elrevia.SCI.SciProperty property]
		{
			get { return SourceElement.HaveProperty(set, property); }
			set { }
		}

		public bool CanSet(Elrevia.SCI.SciProperty property, bool value)
		{
			return false;
		}

		public bool Readable(Elrevia.SCI.SciProperty property)
		{
			return SourceElement.HaveProperty(known, property);
		}

		public bool Writable(Elrevia.SCI.SciProperty property)
		{
			return false;
		}
	}
}
