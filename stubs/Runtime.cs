// Stand-in for the IronPython 2.0 Alpha hosting API, which no registry serves:
// only the members this project calls, handing the work on to IronPython 3.4.2.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IronPython.Hosting;

namespace IronPython.Runtime
{
    public class SystemState
    {
        public static readonly SystemState Instance = new SystemState();

        public ClrModule ClrModule { get { return new ClrModule(); } }

        public PythonFile stdin { set { SetStream("stdin", value); } }
        public PythonFile stdout { set { SetStream("stdout", value); } }
        public PythonFile stderr { set { SetStream("stderr", value); } }

        static void SetStream(string name, PythonFile file)
        {
            var sys = PythonEngine.CurrentEngine.DefaultModule.Scope.Engine.GetSysModule();
            sys.SetVariable(name, file);
            sys.SetVariable("__" + name + "__", file);
        }
    }

    public class ClrModule
    {
        public void AddReferenceByPartialName(string name)
        {
            var engine = PythonEngine.CurrentEngine.DefaultModule.Scope.Engine;
            engine.Operations.Invoke(engine.GetClrModule().GetVariable<object>("AddReferenceByPartialName"), name);
        }
    }

    // A stream in an encoding, as Python's sys.stdin, sys.stdout or sys.stderr.
    public class PythonFile
    {
        readonly Stream stream;
        readonly Encoding encoding;
        readonly string mode;

        /// <summary>
        /// The name argument is dropped in this stub, unlike a real Python file object, which keeps
        /// it as its name attribute.
        /// </summary>
        public PythonFile(Stream stream, Encoding encoding, string name, string mode)
        {
            this.stream = stream;
            this.encoding = encoding;
            this.mode = mode;
        }

        public string readline()
        {
            if (!mode.Contains("r") && !mode.Contains("+")) throw new IOException("File not open for reading");
            var line = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                line.Add((byte)b);
                if (b == '\n') break;
            }
            return encoding.GetString(line.ToArray());
        }

        public void write(string s)
        {
            byte[] bytes = encoding.GetBytes(s);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace IronPython.Runtime.Exceptions
{
    // The exception that Python 2.5's raise of a string raises.
    public class StringException : Exception
    {
        public StringException(string message) : base(message) { }
    }
}
