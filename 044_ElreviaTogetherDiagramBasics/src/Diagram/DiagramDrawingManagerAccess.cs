/*
 * Lazily looks up the diagram drawing manager through ServiceProvider.Instance on first access and
 * caches it in a static field for later reads.
 */
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/// <summary>
	/// Provide access static class to <see cref="IDiagramDrawingManager"/>
	/// </summary>
	public  class DiagramDrawingManagerAccess
	{
		#region Properties
		private static IDiagramDrawingManager s_manager;
		public  static IDiagramDrawingManager Manager
		{
			get
			{
				// A null lookup result is not cached, so the lookup repeats on the next access.
				if ( s_manager == null )
				{
					s_manager =( IDiagramDrawingManager)ServiceProvider.Instance.GetService( typeof( IDiagramDrawingManager ) );
				}
				return s_manager;
			}
		}
		#endregion
	}
}
