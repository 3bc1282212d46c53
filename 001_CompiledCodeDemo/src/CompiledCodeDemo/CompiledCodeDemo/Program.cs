/*
 * Builds a Python script in a string, compiles it once with the IronPython engine, runs it, then
 * waits for input.
 */
using System;
using Microsoft.Scripting.Hosting;
using IronPython.Hosting;

namespace CompiledCodeDemo
{
    class Program
    {
        static void Main(string[] args)
        {
            PythonEngine pe = PythonEngine.CurrentEngine;

            // The "\n" breaks and two-space indent make return the body of sum, so the script
            // prints 42 and then 100.
            string code = "def sum(a, b):\n";
            code += "  return a + b\n";
            code += "first = 10\n";
            code += "second = 32\n";
            code += "print sum(first, second)\n";
            code += "print sum(first, 90)";

            //Pre compile code & execute
            ICompiledCode compiledcode = pe.CompileCode(code);          
            compiledcode.Execute();                     
            Console.Read();
        }
    }
}
