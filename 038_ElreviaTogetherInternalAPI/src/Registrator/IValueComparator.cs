namespace Elrevia.Together.InternalAPI.Registrator
{
    using System;

    /// <summary>
    /// Rates how well an input value matches a registered value (0 is no match, MaxValue the best);
    /// the registrators rank registered items by the sum of these ratings.
    /// </summary>
    public interface IValueComparator
    {
        int compare(Object regValue, Object inputValue);
        int getMaxValue(Object regValue);
        String Type { get; }
        int MaxValue { get; }
        void reset(Object inputValue);
    }
}
