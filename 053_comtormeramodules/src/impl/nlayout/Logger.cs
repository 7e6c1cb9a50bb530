/*
 * Declares a logger with integer levels INFO, SEVERE, OFF and NULL and log overloads with optional
 * objects. The nested Creator builds a logger by name.
 */
namespace com.tormera.modules.impl.nlayout
{
    public interface Logger {
        public const int INFO = 0;
        public const int SEVERE = 1;
        public const int OFF = 2;
        public const int NULL = 4;

        void log(int level, string toBeLogged);
        void log(int level, string toBeLogged, object @object);
        void log(int level, string toBeLogged, object[] objects);
        void setLevel(int level);
        int getLevel();

        public interface Creator {
            Logger createLogger(string name);
        }
    }
}
