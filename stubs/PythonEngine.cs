// Stand-in for the IronPython 2.0 Alpha hosting API, which no registry serves:
// only the members this project calls, handing the work on to IronPython 3.4.2.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using IronPython.Runtime.Exceptions;
using IronPython.Runtime.Types;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace IronPython.Hosting
{
    public class EngineOptions
    {
        public bool ClrDebuggingEnabled, ShowClrExceptions, ExceptionDetail;
    }

    public class PythonEngine : IScriptEngine
    {
        static PythonEngine current;
        public static PythonEngine CurrentEngine { get { return current ?? (current = new PythonEngine()); } }

        public readonly EngineOptions Options = new EngineOptions();
        readonly ScriptModule defaultModule = new ScriptModule();
        string madeWith;

        // The default module of an IronPython 3 engine made with the current Options.
        internal ScriptModule DefaultModule
        {
            get
            {
                var options = new Dictionary<string, object> {
                    { "Debug", Options.ClrDebuggingEnabled },
                    { "ShowClrExceptions", Options.ShowClrExceptions },
                    { "ExceptionDetail", Options.ExceptionDetail } };
                string wanted = string.Join(",", options.Values);
                if (wanted != madeWith)
                {
                    var engine = Python.CreateEngine(options);
                    engine.GetBuiltinModule().SetVariable("StringException", DynamicHelpers.GetPythonTypeFromType(typeof(StringException)));
                    defaultModule.Scope = engine.CreateScope();
                    madeWith = wanted;
                }
                return defaultModule;
            }
        }

        // Python 2.5 input as the parts write it: print statements and raised strings.
        static string FromPython25(string code)
        {
            code = Regex.Replace(code, @"^([ \t]*)print\b(?![ \t]*\()[ \t]*([^\r\n]*)", "$1print($2)", RegexOptions.Multiline);
            return Regex.Replace(code, @"\braise[ \t]+(""[^""]*""|'[^']*')", "raise StringException($1)");
        }

        static ScriptSource Source(ScriptModule module, string code, string path = null)
        {
            return module.Scope.Engine.CreateScriptSourceFromString(FromPython25(code), path, SourceCodeKind.File);
        }

        public ICompiledCode CompileCode(string code)
        {
            var compiled = Source(DefaultModule, code).Compile();
            return new Compiled { Run = () => compiled.Execute(DefaultModule.Scope) };
        }

        public void Execute(string code)
        {
            Execute(code, DefaultModule);
        }

        public void Execute(string code, ScriptModule module)
        {
            Source(module, code).Execute(module.Scope);
        }

        public void Execute(string code, ScriptModule module, IDictionary<string, object> locals)
        {
            var engine = module.Scope.Engine;
            engine.Operations.Invoke(engine.GetBuiltinModule().GetVariable<object>("exec"),
                FromPython25(code), engine.Execute<object>("globals()", module.Scope), locals);
        }

        public ScriptModule CreateModule(string name, ModuleOptions options)
        {
            // The options argument is ignored here, so PublishModule never adds the module to
            // sys.modules as the real hosting API does.
            return new ScriptModule { Scope = Python.CreateModule(DefaultModule.Scope.Engine, name) };
        }

        public void ExecuteFile(string path)
        {
            Source(DefaultModule, File.ReadAllText(path), path).Execute(DefaultModule.Scope);
        }

        public string FormatException(System.Exception e)
        {
            return DefaultModule.Scope.Engine.GetService<ExceptionOperations>().FormatException(e);
        }

        public T EvaluateAs<T>(string expression)
        {
            return DefaultModule.Scope.Engine.Execute<T>(expression, DefaultModule.Scope);
        }

        class Compiled : ICompiledCode
        {
            internal System.Action Run;
            public void Execute() { Run(); }
        }
    }
}
