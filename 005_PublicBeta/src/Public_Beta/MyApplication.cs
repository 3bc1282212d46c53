/*
 * Hosts an IronPython engine in a console program and runs several short Python scripts against
 * it. Main calls Initialize before Run, because Run and Test use the engine and clr fields that
 * Initialize sets. Initialize also puts this object into the default module as the variable my, so
 * scripts can call back into the host.
 */
using System;
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using IronPython.Runtime;
using System.IO;

namespace MyApplicationHost
{
    public class MyApplication
    {
        PythonEngine engine;
        ClrModule clr;
        ScriptModule defaultModule;

        void Initialize()
        {
            engine = PythonEngine.CurrentEngine;
            // Imports clr into the default module before any script runs.
            engine.Execute("import clr", ScriptDomainManager.CurrentManager.Host.DefaultModule);
            clr = SystemState.Instance.ClrModule;
            defaultModule = ScriptDomainManager.CurrentManager.Host.DefaultModule;
            // Lets the first script in Run call Greeting through my.
            defaultModule.SetVariable("my", this);
        }

        static void Main(string[] args)
        {
            MyApplication my = new MyApplication();
            my.Initialize();
            my.Run();
            // Blocks until a character is read.
            System.Console.Read();
        }

        void Run()
        {
            // execute IronPython code
            Console.WriteLine("IronPython code accesses the host API:") ;
            string code = "x = 'Hello'\nmy.Greeting(x)\n";
            SourceUnit source;
            using (StringWriter sw = new StringWriter())
            {
                // WriteLine adds a line ending after the code, which already ends in a newline.
                sw.WriteLine(code);
                source = new SourceFileUnit(engine, "", "", sw.ToString());
            }
            source.Compile().Execute();

            // use clr object
            Console.WriteLine("\nHost code accesses ClrModule:") ;
            // Loads the Windows Forms assembly so the script's import below can find it.
            clr.AddReferenceByPartialName("System.Windows.Forms");
            code = "from System.Windows.Forms import *\n" +
                   "result = MessageBox.Show('Click a button', 'Hello from IronPython', MessageBoxButtons.YesNoCancel)\n" +
                   "print 'You clicked:', result";
            engine.Execute(code);

            // execute IronPython code that accesses clr
            Console.WriteLine("\nIronPython code accesses clr:");
            code = "for s in clr.References:\n" +
                   "  print s";
            // Prints each assembly reference, including the one added above.
            engine.Execute(code);
            Test();
        }

        // method for IronPython code to call
        public void Greeting(string message)
        {
            Console.WriteLine("{0} from the host!", message);
        }

        public  void Test(){
                // The later calls use sys, so this import runs first.
                engine.Execute("import sys"); 
                engine.Execute("print"); 
                engine.Execute("print 'sys.prefix=',sys.prefix");
                engine.Execute("print 'sys.argv=', sys.argv");
                engine.Execute("print 'sys.path=',sys.path");
                engine.Execute("print"); 
        }

    }
}
