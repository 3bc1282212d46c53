using System;
using System.Collections.Generic;

using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using System.Resources;



namespace EngineExecuteDemo
{
    /// <summary>
    /// Demonstrates the PythonEngine.Execute* APIs
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            PythonEngine engine = PythonEngine.CurrentEngine;

            string python =
"y = 24 + x\nprint 'y =', y";

            //
            // Execute in the default module
            //

            ScriptModule defaultModule = ScriptDomainManager.CurrentManager.Host.DefaultModule;
            defaultModule.SetVariable("x", 42);
            // With x at 42 this prints y = 66.
            engine.Execute(python);

            //
            // Execute in a new, named module
            //

            ScriptModule module1 = engine.CreateModule("module1", ModuleOptions.PublishModule);
            module1.SetVariable("x", 3033);
            // x is read from module1 rather than the default module, printing y = 3057.
            engine.Execute(python, module1);

            //
            // Execute in a new, named module with local variables
            //

            var locals = new Dictionary<string, object>();
            locals.Add("x", 17);

            // Names resolve in locals before module1, so x is 17 here and this prints y = 41.
            engine.Execute(python, module1, locals);

            // Waits for input so the output stays visible.
            Console.Read();
        }
    }
}
