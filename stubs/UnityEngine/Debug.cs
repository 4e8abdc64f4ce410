// Stand-in for Unity's UnityEngine.Debug: only the Log that TsvElement calls, written to the console.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
