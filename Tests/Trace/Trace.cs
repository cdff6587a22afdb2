// The program inside a test package: waits a moment, then leaves NAME.ran beside itself.
using System.IO;
using System.Reflection;
using System.Threading;

public static class Trace
{
    public static void Main(string[] args)
    {
        Thread.Sleep(500);
        File.WriteAllText(Assembly.GetEntryAssembly().Location + ".ran", string.Join(" ", args));
    }
}
