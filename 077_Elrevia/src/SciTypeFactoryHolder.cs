/// <summary>
/// Creates one DefaultSciTypeFactory on the first Instance call and returns that same object on
/// later calls.
/// </summary>
internal class SciTypeFactoryHolder {
    private static DefaultSciTypeFactory sciTypeFactory;
    internal static com.elrevia.sci.csharp.SciTypeFactory Instance() {
        if (sciTypeFactory == null) {
            sciTypeFactory = new DefaultSciTypeFactory();
        }
        return sciTypeFactory;
    }
}
