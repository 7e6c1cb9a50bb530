/*
 * Immutable record that names an aggregated metaclass by string and carries an optional
 * aggregation name; the metaclass holder classes subclass it and keep one instance each as a
 * static constant.
 */
namespace Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions
{
    public class ProviderAggregationData
    {
        /// <summary>
        /// This form leaves the aggregation name null.
        /// </summary>
        public ProviderAggregationData(string aggregatedMetaclass) : this(aggregatedMetaclass, null)
        {
        }

        public ProviderAggregationData(string aggregatedMetaclass, string aggregationName)
        {
            myAggregatedMetaclass = aggregatedMetaclass;
            myAggregationName = aggregationName;
        }

        public string getAggregatedMetaclass()
        {
            return myAggregatedMetaclass;
        }

        public string getAggregationName()
        {
            return myAggregationName;
        }

        private readonly string myAggregatedMetaclass;
        private readonly string myAggregationName;
    }
}
