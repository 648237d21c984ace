using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Crestron.Logos.SplusObjects;
using UserModule_BLUOS_DEVICE_PROCESSOR_V2_4_0;
using Xunit;

namespace BluOs.Tests
{
    /// <summary>The BluOS module as the processor stand-in loads it, with every output change kept.</summary>
    public sealed class ModuleRig : IDisposable
    {
        public readonly ControlProcessor Processor;
        public readonly ConcurrentQueue<KeyValuePair<string, string>> Changes = new ConcurrentQueue<KeyValuePair<string, string>>();

        public ModuleRig(string address, int port, string referenceName = "")
        {
            Processor = new ControlProcessor((name, value) => Changes.Enqueue(new KeyValuePair<string, string>(name, value)));
            Processor.Load(typeof(UserModuleClass_BLUOS_DEVICE_PROCESSOR_V2_4_0), "Test1", referenceName,
                new Dictionary<string, string> { { "ADDRESS", address }, { "PORT", port.ToString() } });
        }

        public int Count(string name, string value)
        {
            return Changes.Count(c => c.Key == name && c.Value == value);
        }

        /// <summary>Waits until the output holds the value, and fails when it doesn't within the time.</summary>
        public void WaitFor(string name, string value, int timeoutMs = 8000)
        {
            WaitUntil(() => Processor.Output(name) == value, timeoutMs, name + " = " + value + ", but it is " + Processor.Output(name));
        }

        public static void WaitUntil(Func<bool> condition, int timeoutMs, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "Timed out waiting for " + what);
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            Processor.SetDigital("INUSE", 0, false);
        }
    }
}
