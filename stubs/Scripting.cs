// Stand-in for the IronPython 2.0 Alpha hosting API, which no registry serves:
// only the members this project calls, handing the work on to IronPython 3.4.2.
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;

namespace Microsoft.Scripting.Hosting
{
    public interface IScriptEngine
    {
        ICompiledCode CompileCode(string code);
    }

    public interface ICompiledCode
    {
        void Execute();
    }
}

namespace Microsoft.Scripting
{
    public enum ModuleOptions { PublishModule = 1 }

    public class ScriptModule
    {
        internal ScriptScope Scope;

        public void SetVariable(string name, object value)
        {
            Scope.SetVariable(name, value);
        }
    }

    public class ScriptDomainManager
    {
        public static readonly ScriptDomainManager CurrentManager = new ScriptDomainManager();
        public readonly ScriptHost Host = new ScriptHost();
    }

    public class ScriptHost
    {
        public ScriptModule DefaultModule { get { return PythonEngine.CurrentEngine.DefaultModule; } }
    }

    public abstract class SourceUnit
    {
        readonly IScriptEngine engine;
        readonly string content;

        protected SourceUnit(IScriptEngine engine, string content)
        {
            this.engine = engine;
            this.content = content;
        }

        public ICompiledCode Compile()
        {
            return engine.CompileCode(content);
        }
    }

    public class SourceFileUnit : SourceUnit
    {
        /// <summary>
        /// Path and name are dropped in this stub, unlike the real file unit, which keeps its path
        /// for error reports.
        /// </summary>
        public SourceFileUnit(IScriptEngine engine, string path, string name, string content) : base(engine, content) { }
    }
}
