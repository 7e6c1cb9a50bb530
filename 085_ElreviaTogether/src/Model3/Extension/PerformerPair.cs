/*
 * Holds a performer factory, the descriptor it was registered with and the id PerformerManager
 * draws from its counter, which keys the candidate while factories are scored.
 */
namespace Elrevia.Together.Model3.Extension
{
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

	internal class PerformerPair
	{
		private readonly PerformerFactory			factory;
		private readonly PerformerDescriptor		descriptor;
		private int			performerID	= 0;

		internal PerformerPair( PerformerFactory factory, PerformerDescriptor descriptor, int ppid )
		{
			this.descriptor	= descriptor;
			this.factory		= factory;
			this.performerID	= ppid;
		}

		public PerformerFactory Factory
		{
			get
			{
				return factory;
			}
		}

		public PerformerDescriptor Descriptor
		{
			get
			{
				return descriptor;
			}
		}

		public int Identificator
		{
			get
			{
				return performerID;
			}
		}
	}
}
