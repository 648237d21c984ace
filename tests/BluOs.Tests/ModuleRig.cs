using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BluOsPlayer;
using Crestron.Logos.SplusObjects;
using UserModule_BLUOS_DEVICE_PROCESSOR_V2_4_0;
using Xunit;

namespace BluOs.Tests
{
    /// <summary>The BluOS module as the processor stand-in loads it, against a player stand-in on a free loopback port.</summary>
    public sealed class ModuleRig : IDisposable
    {
        /// <summary>
        /// The port is chosen when the rig is built, before any player starts. A rig built without
        /// a player can therefore call StartPlayer later on the same port the module was given.
        /// </summary>
        public readonly int Port = FreePort();
        public readonly ControlProcessor Processor;
        public readonly ConcurrentQueue<KeyValuePair<string, string>> Changes = new ConcurrentQueue<KeyValuePair<string, string>>();
        /// <summary>
        /// The player's log callback gets "GET " plus each raw URL, so this queue fills with lines
        /// such as "GET /Status".
        /// </summary>
        public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
        public Player Player;

        public ModuleRig(bool withPlayer = true, string referenceName = "", string address = "127.0.0.1")
        {
            // With withPlayer false nothing listens on Port, for tests of a module that finds no
            // player, until StartPlayer is called.
            if (withPlayer) StartPlayer();
            Processor = new ControlProcessor((name, value) => Changes.Enqueue(new KeyValuePair<string, string>(name, value)));
            Processor.Load(typeof(UserModuleClass_BLUOS_DEVICE_PROCESSOR_V2_4_0), "Test1", referenceName,
                new Dictionary<string, string> { { "ADDRESS", address }, { "PORT", Port.ToString() } });
        }

        private static int FreePort()
        {
            // Port 0 lets the OS pick a free port, which is read back from the endpoint and then
            // released for the player to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void StartPlayer()
        {
            Player = new Player(Port, Requests.Enqueue);
            Player.Start();
        }

        /// <summary>INUSE high, then waits for the player's name and the home list.</summary>
        public void Connect()
        {
            Processor.SetDigital("INUSE", 0, true);
            WaitFor("PLAYERNAME", "Stand-in Player");
            WaitFor("MAINLISTITEMTEXT1[1]", "Library");
        }

        /// <summary>Connects, then enters the library's album list.</summary>
        public void OpenAlbums()
        {
            Connect();
            // The home list's first item is Library, and the library menu's first item is Albums,
            // so item 1 is pressed once on each list.
            Press("MAINLISTITEMSELECT", 1);
            WaitFor("MAINLISTTITLE", "Library");
            Press("MAINLISTITEMSELECT", 1);
            WaitFor("MAINLISTITEMTEXT1[1]", "Album 1");
        }

        public void Press(string name, uint index = 0)
        {
            Processor.Press(name, index);
        }

        /// <summary>Sends a request to the player as another controller, such as the BluOS app, would.</summary>
        public void SendFromApp(string path)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                // Wait blocks until the player has answered, so the player's state has changed
                // before the test goes on. A failed request surfaces as an AggregateException.
                client.GetStringAsync(Url(path)).Wait();
            }
        }

        public string Url(string path)
        {
            return "http://127.0.0.1:" + Port + path;
        }

        public int Count(string name, string value)
        {
            // Every reported change matching both name and value is counted, so a value reported
            // twice counts as 2, whatever the output holds now.
            return Changes.Count(c => c.Key == name && c.Value == value);
        }

        /// <summary>Waits until the output holds the value, and fails when it doesn't within the time.</summary>
        public void WaitFor(string name, string value, int timeoutMs = 8000)
        {
            var held = Within(timeoutMs, () => Processor.Output(name) == value);
            // Output is read again for the message, so it shows the value at failure time, which
            // may differ from the last value polled.
            Assert.True(held, "Timed out waiting for " + name + " = " + value + ", but it is " + Processor.Output(name));
        }

        public static void WaitUntil(Func<bool> condition, int timeoutMs, string what)
        {
            Assert.True(Within(timeoutMs, condition), "Timed out waiting for " + what);
        }

        private static bool Within(int timeoutMs, Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before the clock, so it gets one last check before false is
            // returned. With the default 8000 ms, that is at most about 400 checks at 20 ms apart.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            // INUSE goes low while the player can still answer. Player is null only when the rig
            // was built without one and StartPlayer was never called.
            Processor.SetDigital("INUSE", 0, false);
            if (Player != null) Player.Stop();
        }
    }
}
