/*
 * Immutable pair of an aggregated metaclass and an aggregation name, set once in the constructor
 * and read back through the two getters.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo
{
    public class AggregationData
    {
        private readonly Metaclass aggregatedMetaclass;
        private readonly string aggregationName;

        /// <summary>
        /// The first argument becomes the aggregated metaclass; neither argument is checked for
        /// null.
        /// </summary>
        public AggregationData(Metaclass aggregationMetaclass, string aggregationName)
        {
            this.aggregatedMetaclass = aggregationMetaclass;
            this.aggregationName = aggregationName;
        }

        public Metaclass getAggregatedMetaclass()
        {
            return aggregatedMetaclass;
        }

        public string getAggregationName()
        {
            return aggregationName;
        }
    }
}
