/*
 * Writes a Python script whose constructor raises a string exception, then runs it four times
 * through the IronPython engine under different debugging and exception-display options. Each run
 * sets the options, executes the file and prints the engine's formatted form of the caught
 * exception.
 */
using System;
using System.Linq;
using IronPython.Hosting;
using IronPython.Runtime.Exceptions;
using Microsoft.Scripting;

namespace InitEngineDemo
{
    class Program
    {
        /// <summary>
        /// Assigned before execution so the catch block formats the exception with the engine whose
        /// options were just set.
        /// </summary>
        static PythonEngine debuggableEngine;

        static void Main(string[] args)
        {
            string[] lines = { 
                                 "x = 1",
                                 "class C(object):",
                                 "    def __init__(self):",
                                 "        self.attr = 1",
                                 "        raise \"Exception from py\"",
                                 "c = C()",
                                 "# The following statement should not be executed.",
                                 "y = 1"
                             };
            // Must precede every RunScript call, which reads the file back by this relative name.
            System.IO.File.WriteAllLines("raise.py", lines);

            // Combinations: all on, detail off, show off, then only show on.
            RunScript(true, true, true);
            RunScript(true, true, false);
            RunScript(true, false, false);
            RunScript(false, true, false);

            Console.Read();
        }

        private static void RunScript(bool enabled, bool show, bool detail)
        {
            try
            {
                Console.WriteLine("\nClrDebuggingEnabled = {0}, ShowClrExceptions = {1}, ExceptionDetail = {2}\n",
                                                                                                enabled, show, detail);
                debuggableEngine = PythonEngine.CurrentEngine;
                debuggableEngine.Options.ClrDebuggingEnabled = enabled;
                debuggableEngine.Options.ShowClrExceptions = show;
                debuggableEngine.Options.ExceptionDetail = detail;
                debuggableEngine.ExecuteFile("raise.py");
            }
            catch(StringException se)
            {
                // Only StringException is caught here; any other exception leaves RunScript.
                Console.Write(debuggableEngine.FormatException(se));
            }
        }
    }
}
