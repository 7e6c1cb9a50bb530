/*
 * Presents an instantiated delegate template through both the SciDelegate interface and the
 * com.elrevia.tg.sci one, with each Java-style getter going through AsSciDelegate to the explicit
 * SciDelegate member. The return type and parameter list are rebuilt from the template on each
 * read, and the return type is read-only.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	public class DelegateInstantiation : ClassInstantiation, SciDelegate, com.elrevia.tg.sci.SciDelegate
	{
		public DelegateInstantiation( SciElement owner, SciDelegate template, System.Collections.IEnumerable params_ ) : base( owner, (SciTemplate)template, params_ )
		{
		}

		private SciDelegate Template{ get{ return (SciDelegate)template; } }

		SciParameterList SciDelegate.ParameterList
		{
			get
			{
				return  new ParameterList( this );
			}
		}

		SciType SciDelegate.ReturnType
		{
			get
			{
				// Each read makes a new wrapper by passing the template's return type to
				// InstantiationType.Create, with this instantiation as its context.
				return InstantiationType.Create( this, Template.ReturnType );
			}
			set
			{}
		}

		bool SciDelegate.CanSetReturnType(SciType type)
		{
			return false;
		}

		#region SciDelegate Members

		private SciDelegate AsSciDelegate { get { return this; } }

		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciDelegate.getParameterList()
		{
			return  (com.elrevia.tg.sci.SciParameterList)(AsSciDelegate.ParameterList);
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciDelegate.getReturnType()
		{
			return  (com.elrevia.tg.sci.SciType)(AsSciDelegate.ReturnType);
		}

		#endregion
	}
}
