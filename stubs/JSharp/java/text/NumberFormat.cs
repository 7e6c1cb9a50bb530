// Stands in for the J# class library: java.text.NumberFormat, grouped number output in the
// current culture.
namespace java.text
{
    public class NumberFormat
    {
        public static NumberFormat getInstance() { return new NumberFormat(); }

        public string format(long number) { return number.ToString("N0"); }
    }
}
