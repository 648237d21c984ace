// Stand-in for Crestron's SIMPL+ runtime: the base class, signals and library functions that a module
// compiled by the SIMPL+ compiler derives from and calls. Handlers run on the thread that sets the input;
// an output reports each change of its value, in the order of the changes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII,
        eEncodingUTF8,
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs
    {
        public readonly uint ArrayIndex;

        public SignalEventArgs(uint arrayIndex)
        {
            ArrayIndex = arrayIndex;
        }
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> _handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool isThreadSafe)
        {
            _handler = handler;
        }

        internal static void Fire(List<InputChangeHandlerWrapper> handlers, uint arrayIndex)
        {
            foreach (var wrapper in handlers)
            {
                wrapper._handler(new SignalEventArgs(arrayIndex));
            }
        }
    }

    /// <summary>A signal of the module; the processor names it and hears its changes.</summary>
    public abstract class Signal
    {
        internal Action<string> Report;
        protected readonly uint ArrayIndex;
        protected readonly object Sync = new object();

        protected Signal(uint arrayIndex)
        {
            ArrayIndex = arrayIndex;
        }
    }

    public class DigitalInput : Signal
    {
        private ushort _value;
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint number, SplusObject owner) : base(0)
        {
        }

        public DigitalInput(uint number, uint arrayBase, SplusObject owner) : base(number - arrayBase + 1)
        {
        }

        public ushort Value
        {
            get { return _value; }
            internal set
            {
                var state = (ushort)(value > 0 ? 1 : 0);
                if (_value == state) return;
                _value = state;
                InputChangeHandlerWrapper.Fire(state == 1 ? OnDigitalPush : OnDigitalRelease, ArrayIndex);
            }
        }
    }

    public class AnalogInput : Signal
    {
        private ushort _value;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput(uint number, SplusObject owner) : base(0)
        {
        }

        public ushort UshortValue
        {
            get { return _value; }
            internal set
            {
                if (_value == value) return;
                _value = value;
                InputChangeHandlerWrapper.Fire(OnAnalogChange, ArrayIndex);
            }
        }
    }

    public class StringInput : Signal
    {
        private readonly int _maxLength;
        private string _value = string.Empty;
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public StringInput(uint number, int maxLength, SplusObject owner) : base(0)
        {
            _maxLength = maxLength;
        }

        internal void SetValue(string value)
        {
            if (value.Length > _maxLength) value = value.Substring(0, _maxLength);
            // An unchanged string raises no change event in this stub. On a processor, a serial
            // signal is propagated again even when the same text is sent.
            if (_value == value) return;
            _value = value;
            InputChangeHandlerWrapper.Fire(OnSerialChange, ArrayIndex);
        }

        public override string ToString()
        {
            return _value;
        }
    }

    public class DigitalOutput : Signal
    {
        private ushort _value;

        public DigitalOutput(uint number, SplusObject owner) : base(0)
        {
        }

        public ushort Value
        {
            get { return _value; }
            set
            {
                var state = (ushort)(value > 0 ? 1 : 0);
                lock (Sync)
                {
                    if (_value == state) return;
                    _value = state;
                    if (Report != null) Report(state.ToString());
                }
            }
        }
    }

    public class AnalogOutput : Signal
    {
        private ushort _value;

        public AnalogOutput(uint number, SplusObject owner) : base(0)
        {
        }

        public ushort Value
        {
            get { return _value; }
            set
            {
                lock (Sync)
                {
                    if (_value == value) return;
                    _value = value;
                    if (Report != null) Report(value.ToString());
                }
            }
        }
    }

    public class StringOutput : Signal
    {
        private string _value = string.Empty;

        public StringOutput(uint number, SplusObject owner) : base(0)
        {
        }

        public void UpdateValue(string value)
        {
            lock (Sync)
            {
                // An unchanged string is dropped here and never reported. On a processor,
                // assigning a serial output sends it again even when the text is the same.
                if (_value == value) return;
                _value = value;
                if (Report != null) Report(value);
            }
        }

        public override string ToString()
        {
            return _value;
        }
    }

    public class StringParameter : Signal
    {
        internal string Value = string.Empty;

        public StringParameter(uint number, SplusObject owner) : base(0)
        {
        }

        public override string ToString()
        {
            return Value;
        }
    }

    internal interface ISignalArray
    {
        int Count { get; }

        Signal Element(uint index);
    }

    /// <summary>A 1-based array of signals.</summary>
    public class InOutArray<T> : ISignalArray where T : Signal
    {
        private readonly T[] _signals;

        public InOutArray(int size, SplusObject owner)
        {
            _signals = new T[size + 1];
        }

        public T this[uint index]
        {
            get { return _signals[index]; }
            set { _signals[index] = value; }
        }

        public int Count
        {
            get { return _signals.Length - 1; }
        }

        public Signal Element(uint index)
        {
            return _signals[index];
        }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isVolatile)
        {
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller)
        {
        }

        public void PopulateCustomAttributeList(bool isTopLevel)
        {
        }
    }

    public class SocketInfo
    {
        public SocketInfo(int id, SplusObject owner)
        {
        }

        public string ResolveHostName(string hostName)
        {
            return Dns.GetHostAddresses(hostName)[0].ToString();
        }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName;
    }

    /// <summary>The base of a module compiled by the SIMPL+ compiler.</summary>
    public abstract class SplusObject
    {
        protected readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected readonly Dictionary<uint, StringParameter> m_ParameterList = new Dictionary<uint, StringParameter>();
        /// <summary>
        /// Nothing in this stub saves or restores NVRAM structures, so values the module keeps
        /// there last only for one run. On a processor, SIMPL+ nonvolatile variables survive a
        /// restart.
        /// </summary>
        protected SplusStructureBase NVRAM;
        private readonly string _instanceName;
        private readonly string _referenceName;
        internal readonly ManualResetEvent InitializationComplete = new ManualResetEvent(false);

        protected SplusObject(string instanceName, string referenceName, CrestronStringEncoding encodingType)
        {
            _instanceName = instanceName;
            _referenceName = referenceName;
        }

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        public abstract object FunctionMain(object obj);

        public string GetSymbolInstanceName()
        {
            return _instanceName;
        }

        public string GetSymbolReferenceName()
        {
            return _referenceName;
        }

        protected void WaitForInitializationComplete()
        {
            InitializationComplete.WaitOne();
        }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args)
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode()
        {
            return new SplusExecutionContext();
        }

        protected void ObjectCatchHandler(Exception e)
        {
            ErrorLog.Error(_instanceName + ": " + e);
        }

        protected void ObjectFinallyHandler()
        {
        }

        protected void ObjectFinallyHandler(SignalEventArgs args)
        {
        }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    using Crestron.Logos.SplusObjects;

    public static class Functions
    {
        public static bool TestForTrue(int value)
        {
            return value != 0;
        }

        public static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        public static string Left(object source, int count)
        {
            var text = source.ToString();
            return text.Length > count ? text.Substring(0, count) : text;
        }

        public static int GetLastModifiedArrayIndex(SignalEventArgs args)
        {
            return (int)args.ArrayIndex;
        }
    }
}
