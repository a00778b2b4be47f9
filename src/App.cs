/*
 * Starts the program by building the jump list through JumpListManager.Init.
 */
namespace DemoApp
{
    public static class App
    {
        public static string ExecutablePath { get { return typeof(App).Assembly.Location; } }

        public static void Main() {
            JumpListManager.Init();
        }
    }
}
