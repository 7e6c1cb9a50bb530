using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// The ElreviaDesignSurfaceManager is responsible for creating designer instances.
	/// It also manages multiple design surfaces by keeping track of the active one.  The primary
	/// function for this class is to create Elrevia.Studio.Host.ElreviaDesignSurface instances.
	/// </summary>
	public class ElreviaDesignSurfaceManager : DesignSurfaceManager {
		#region constructor
		public ElreviaDesignSurfaceManager(IServiceProvider parentProvider ) : base( parentProvider )  {}

		/// <summary>
		/// Every surface this manager creates is a ElreviaDesignSurface.
		/// </summary>
		protected override DesignSurface CreateDesignSurfaceCore(IServiceProvider parentProvider) 
		{
			return new ElreviaDesignSurface(parentProvider );
		} 
		#endregion
	}
}
