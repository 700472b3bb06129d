using System;
using System.Collections.Generic;

namespace Platform
{
    public static class LANVENO_IO
    {
        static public void Write_O(string msg)
        {
            Test(() =>
            {
                System.Console.Write("Test();\r\n");
            });
        }
        static void Test(System.Action a) { a(); }
        static public List<string> List_I = new List<string>();
    }

    /// <summary>
    /// This LANVENO class only writes a fixed failure line to the console. It does not read either
    /// argument.
    /// </summary>
    public static class LANVENO
    {
        public static void ForceSystemState(SystemState systemState, LanvenoState lanvenoState)
        {
            System.Console.WriteLine("[Platform] => LANVENO:Main:SystemStateParser => Failed to force system state.");
        }
    }

    public enum SystemState
    {
    }

    public enum LanvenoState
    {
    }
}
