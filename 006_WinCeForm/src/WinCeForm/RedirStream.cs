namespace StreamDemo {
    using System;
    using System.IO;
    using System.Text;
    using IronPython.Hosting;
    using IronPython.Runtime;

    public class RedirStream {
        public void ScenarioStreamRedirect() {
            try {
                MemoryStream stdout = new MemoryStream();
                MemoryStream stdin = new MemoryStream();
                MemoryStream stderr = new MemoryStream();

                ASCIIEncoding ascEncoder = new ASCIIEncoding();
                byte[] buf = new byte[15];
                PythonEngine engine = PythonEngine.CurrentEngine;

                // Set the standard streams
                SystemState.Instance.stdout = new PythonFile(stdout, Encoding.Default, "<stdout>", "w");
                SystemState.Instance.stdin = new PythonFile(stdin, Encoding.Default, "<stdin>", "r");
                SystemState.Instance.stderr = new PythonFile(stderr, Encoding.Default, "<stderr>", "w");

                // Later scripts use sys and output without defining them, so they rely on the
                // engine keeping names between Execute calls.
                engine.Execute("import sys");

                // Pass a short text to standard input
                stdin.Write(ascEncoder.GetBytes("This is stdout"), 0, 14);
                // reset the position
                stdin.Position = 0;

                // Get the short text from standard input, and then send it to standard out
                engine.Execute("output = sys.__stdin__.readline()");
                // Keeps only the first 14 bytes, so anything readline returns after the written
                // text does not fail the check.
                AreEqual("This is stdout", CutStr(engine.EvaluateAs<string>("output"), 14));
                engine.Execute("sys.__stdout__.write(output)");

                // Reset the position
                stdout.Position = 0;
                // Get the original data of stdout
                int nRead = stdout.Read(buf, 0, 14);
                // Read is capped at 14, so this checks that at least 14 bytes arrived.
                AreEqual(14, nRead);
                AreEqual("This is stdout", ascEncoder.GetString(buf, 0, nRead));

                // Write "This is stderr" to standard err
                engine.Execute("sys.__stderr__.write(\"This is stderr\")");
                // flush
                stderr.Flush();
                // Reset the position
                stderr.Position = 0;
                // Get data out from standard error
                nRead = stderr.Read(buf, 0, 14);
                AreEqual(14, nRead);
                AreEqual("This is stderr", ascEncoder.GetString(buf, 0, nRead));
            } catch (Exception ex) {
                // Any failed check or engine error ends here. Only the message is printed, and the
                // method returns normally.
                Console.WriteLine(ex.Message);
            }
        }

        static void AreEqual<T>(T expected, T actual) {
            if (expected == null && actual == null) return;
            if (!expected.Equals(actual)) {
                Console.WriteLine(string.Format("{0} {1}", expected, actual));
                throw new Exception();
            }
        }

        private static string CutStr(string sInString, int iCutLength) {
            // Null, empty or a non-positive length all give "".
            if (sInString == null || sInString.Length == 0 || iCutLength <= 0) return "";

            // Counts bytes in code page 936, where a character can take more than one byte. The
            // string is cut so its byte count never exceeds iCutLength, and a character is never
            // split. With a limit of 14, if one character would take the total from 13 to 15, it
            // is dropped and 13 bytes' worth are kept.
            if (Encoding.GetEncoding(936).GetByteCount(sInString) > iCutLength) {
                int nTotalBytes = 0;
                for (int i = 0; i < sInString.Length; i++) {
                    int iCurBytes = Encoding.GetEncoding(936).GetByteCount(new char[] { sInString[i] });
                    nTotalBytes += iCurBytes;     //'Call GetByte function of static type to get how many bytes is in current char. 
                    if (nTotalBytes == iCutLength) {
                        sInString = sInString.Substring(0, i + 1); //'Fetch
                        break;
                    } else if (nTotalBytes > iCutLength) {
                        // Overshoot, so character i is excluded.
                        sInString = sInString.Substring(0, i);
                        break;
                    }
                }
            }
            return sInString;
        }

        static void Main(string[] args) {
            RedirStream io = new RedirStream();
            io.ScenarioStreamRedirect();
        }
    }
}
