// Stand-in for the part of a Crestron control processor that loads a SIMPL+ module: it names the module's
// signals after its fields, sets parameters and inputs by name and reports each output change by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Crestron.Logos.SplusObjects
{
    public class ControlProcessor
    {
        private readonly Dictionary<string, Signal> _signals = new Dictionary<string, Signal>();
        private readonly Action<string, string> _outputChanged;

        /// <param name="outputChanged">Called with the output's name ("NAME" or "NAME[i]") and its new value.</param>
        public ControlProcessor(Action<string, string> outputChanged)
        {
            _outputChanged = outputChanged;
        }

        public SplusObject Module { get; private set; }

        /// <summary>Loads the module and starts it as the processor does: initialize, set parameters, run FunctionMain.</summary>
        public SplusObject Load(Type moduleType, string instanceName, string referenceName, IDictionary<string, string> parameters)
        {
            Module = (SplusObject)Activator.CreateInstance(moduleType, instanceName, referenceName, CrestronStringEncoding.eEncodingASCII);
            Module.LogosSplusInitialize();
            foreach (var field in moduleType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                var value = field.GetValue(Module);
                var array = value as ISignalArray;
                if (value is Signal)
                {
                    Name((Signal)value, field.Name);
                }
                else if (array != null)
                {
                    for (uint i = 1; i <= array.Count; i++)
                    {
                        Name(array.Element(i), field.Name + "[" + i + "]");
                    }
                }
            }
            foreach (var parameter in parameters)
            {
                Find<StringParameter>(parameter.Key).Value = parameter.Value;
            }
            Module.LogosSimplSharpInitialize();
            Module.InitializationComplete.Set();
            Module.FunctionMain(null);
            return Module;
        }

        private void Name(Signal signal, string name)
        {
            _signals[name] = signal;
            signal.Report = text => _outputChanged(name, text);
        }

        private T Find<T>(string name) where T : Signal
        {
            Signal signal;
            if (!_signals.TryGetValue(name, out signal) || !(signal is T))
            {
                throw new ArgumentException("No " + typeof(T).Name + " named " + name);
            }
            return (T)signal;
        }

        private static string Key(string name, uint index)
        {
            return index == 0 ? name : name + "[" + index + "]";
        }

        public void SetDigital(string name, uint index, bool high)
        {
            Find<DigitalInput>(Key(name, index)).Value = (ushort)(high ? 1 : 0);
        }

        public void Press(string name, uint index)
        {
            SetDigital(name, index, true);
            SetDigital(name, index, false);
        }

        public void SetAnalog(string name, ushort value)
        {
            Find<AnalogInput>(name).UshortValue = value;
        }

        public void SetSerial(string name, string text)
        {
            Find<StringInput>(name).SetValue(text);
        }

        /// <summary>The value an output holds now.</summary>
        public string Output(string name)
        {
            var signal = Find<Signal>(name);
            var digital = signal as DigitalOutput;
            var analog = signal as AnalogOutput;
            if (digital != null) return digital.Value.ToString();
            if (analog != null) return analog.Value.ToString();
            return signal.ToString();
        }
    }
}
