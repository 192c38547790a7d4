// Stand-in for the Win32 process calls of the Nova assistant library (kernel32 TerminateProcess).
// There is no Win32 here: the process of this machine whose handle is given is ended.
using Nova.Runtime.InteropServices;

namespace Nova.Assistant
{
    public static class FunctionAPI
    {
        /// <summary>
        /// Ends the process whose handle is given; false when no process has that handle.
        /// </summary>
        public static bool TerminateProcess(int hProcess, int uExitCode)
        {
            return APISystem.TerminateProcess(hProcess, (uint)uExitCode);
        }
    }
}
