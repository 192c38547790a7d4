// Stand-in for the CheckAppAutoRun.exe helper program: "CheckAppAutoRun <name> <program path>" exits
// with 1 when the current user's registry Run key starts that program at logon (the entry that
// RaisePrivilege.ApplicateRegister writes), else with 0.
using System;
using Microsoft.Win32;

namespace CheckAppAutoRun
{
    internal static class Program
    {
        private const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";

        private static int Main(string[] args)
        {
            if (args.Length < 2)
                return 0;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RUN_KEY))
            {
                string value = key == null ? null : key.GetValue(args[0]) as string;
                return value != null && value.Trim('"') == args[1] ? 1 : 0;
            }
        }
    }
}
