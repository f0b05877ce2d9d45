// Stand-in for the Android native plugin's singleton base: the plugin's name for what the
// project's MonoSingleton<T> already is.
namespace SA.Common.Pattern
{
    public abstract class Singleton<T> : MonoSingleton<T> where T : MonoSingleton<T> { }
}
