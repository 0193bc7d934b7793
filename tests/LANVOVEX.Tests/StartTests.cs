/*
 * Runs Global's Application_Start through a subclass that exposes it, then reads the tests' log
 * file for the startup line.
 */
using System;
using System.IO;
using Xunit;

namespace LANVOVEX.Tests
{
    public class StartTests
    {
        class StartedGlobal : Global
        {
            public void Start() { Application_Start(this, EventArgs.Empty); }
        }

        [Fact]
        public void ApplicationStartWritesItsLineThroughLog()
        {
            new StartedGlobal().Start();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "tests.log");
            // FileShare.ReadWrite lets the file open while the logger still holds it for writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains("INFO  File - --- Application Started ---", reader.ReadToEnd());
        }
    }
}
