// Stand-in for the Windows command shell cmd.exe, which the shutdown and restart plans
// (ControlComputer in ClassTimingDoPlane.cs) start and give "shutdown -s -t 0" or "shutdown -r -t 0"
// on its input. Nothing is run and nothing is shut down: each command line it reads is recorded with
// its time in the program's log folder, <My Documents>/GallaRex/Log/Cmd.txt.
using System;
using System.IO;

namespace Cmd
{
    internal static class Program
    {
        private static void Main()
        {
            string record = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "GallaRex", "Log", "Cmd.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(record));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                File.AppendAllText(record, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + Environment.NewLine);
            }
        }
    }
}
