// Stand-in for Crestron's SimplSharp SDK: only the members that BluOs and the module call, handed on to .NET.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII,
        eEncodingUTF8,
    }

    public class SimplSharpString
    {
        private readonly string _value;

        public SimplSharpString(string value)
        {
            _value = value ?? string.Empty;
            StringEncoding = CrestronStringEncoding.eEncodingASCII;
        }

        public CrestronStringEncoding StringEncoding { get; set; }

        public static implicit operator SimplSharpString(string value)
        {
            return new SimplSharpString(value);
        }

        public override string ToString()
        {
            return _value;
        }
    }

    public class CMutex
    {
        private readonly object _lock = new object();

        public bool WaitForMutex()
        {
            Monitor.Enter(_lock);
            return true;
        }

        public bool WaitForMutex(int timeoutInMs)
        {
            return Monitor.TryEnter(_lock, timeoutInMs);
        }

        public void ReleaseMutex()
        {
            Monitor.Exit(_lock);
        }

        public void Close()
        {
        }
    }

    public class CEvent : IDisposable
    {
        private readonly EventWaitHandle _event;

        public CEvent() : this(true, false)
        {
        }

        public CEvent(bool autoReset, bool initialState)
        {
            _event = new EventWaitHandle(initialState, autoReset ? EventResetMode.AutoReset : EventResetMode.ManualReset);
        }

        public bool Set()
        {
            return _event.Set();
        }

        public bool Reset()
        {
            return _event.Reset();
        }

        public bool Wait(int timeoutInMs)
        {
            return _event.WaitOne(timeoutInMs);
        }

        public void Close()
        {
            _event.Close();
        }

        public void Dispose()
        {
            _event.Dispose();
        }
    }

    /// <summary>
    /// In this stub the class is empty, unlike Crestron's, which provides Enter and Leave for
    /// mutual exclusion.
    /// </summary>
    public class CCriticalSection
    {
    }

    /// <summary>Calls back after dueTime, then every repeatPeriod, on a thread of its own, until stopped.</summary>
    public class CTimer : IDisposable
    {
        private readonly ManualResetEvent _stopped = new ManualResetEvent(false);

        public CTimer(Action<object> callback, object userObject, long dueTime, long repeatPeriod)
        {
            var thread = new Thread(() =>
            {
                var wait = dueTime;
                while (!_stopped.WaitOne((int)wait))
                {
                    callback(userObject);
                    wait = repeatPeriod;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _stopped.Set();
        }

        public void Dispose()
        {
            _stopped.Set();
        }
    }

    public static class CrestronEnvironment
    {
        public static void Sleep(int timeInMs)
        {
            Thread.Sleep(timeInMs);
        }
    }

    public static class CrestronConsole
    {
        public static void PrintLine(string message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// In this stub, messages go to standard error with an Error or Notice prefix. On a processor,
    /// Crestron's ErrorLog writes them to the control system's error log.
    /// </summary>
    public static class ErrorLog
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void Notice(string message)
        {
            Console.Error.WriteLine("Notice: " + message);
        }
    }

    /// <summary>Runs a callback on a thread of its own; as on a processor, an exception there is logged, not fatal.</summary>
    public static class CrestronInvoke
    {
        public static void BeginInvoke(Action<object> callback)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    callback(null);
                }
                catch (Exception e)
                {
                    ErrorLog.Error("CrestronInvoke: " + e);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }

    public static class Interlocked
    {
        public static int Increment(ref int location)
        {
            return System.Threading.Interlocked.Increment(ref location);
        }

        public static int Exchange(ref int location, int value)
        {
            return System.Threading.Interlocked.Exchange(ref location, value);
        }
    }
}
