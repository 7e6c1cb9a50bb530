/*
 * Holds the four strings create, read, update and delete that ObjectFlow's "@effect" property
 * accepts. Every member is a const, so the instance constructor does nothing.
 */
#pragma warning disable 1591

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Activities
{
	using System;
	
	public class ObjectFlowEffectKind
	{
		#region create

		public const String CREATE = "create";
		
		#endregion
		#region read

		public const String READ = "read";
		
		#endregion
		#region update

		public const String UPDATE = "update";
		
		#endregion
		#region delete

		public const String DELETE = "delete";
		
		#endregion

		public ObjectFlowEffectKind()
		{
		}
	}
}
