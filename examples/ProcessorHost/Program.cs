// Loads the BluOS module as a control processor does, prints each output change and sets inputs from
// standard input: press NAME [i], high NAME [i], low NAME [i], analog NAME VALUE, serial NAME TEXT, quit.
using System;
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_BLUOS_DEVICE_PROCESSOR_V2_4_0;

namespace ProcessorHost
{
    public static class Program
    {
        /// <summary>
        /// Main returns 2 when ADDRESS or PORT is missing. Otherwise it returns 0, either at end of
        /// input or at a line whose first word is quit; each other line is handed to Run.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: ProcessorHost ADDRESS PORT [--debug]");
                return 2;
            }
            // Only a third argument of exactly --debug sets the reference name to DEBUG. Any other
            // or missing third argument leaves it empty.
            var referenceName = args.Length > 2 && args[2] == "--debug" ? "DEBUG" : string.Empty;
            // Each output change is printed as NAME = value, so a string output shows its text
            // after the equals sign.
            var processor = new ControlProcessor((name, value) => Console.WriteLine(name + " = " + value));
            // The address and port go to the module as text, unchecked. A bad port shows up only
            // in what the module does with it.
            var parameters = new Dictionary<string, string> { { "ADDRESS", args[0] }, { "PORT", args[1] } };
            processor.Load(typeof(UserModuleClass_BLUOS_DEVICE_PROCESSOR_V2_4_0), "BluOS1", referenceName, parameters);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splitting into at most three words keeps spaces inside serial text: "serial NAME
                // hello world" gives serial, NAME and "hello world".
                var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "quit") break;
                // Only argument, format and overflow errors are printed, and the loop goes on; any
                // other exception ends the program.
                try
                {
                    Run(processor, words);
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            return 0;
        }

        private static void Run(ControlProcessor processor, string[] words)
        {
            if (words.Length < 2) throw new ArgumentException("usage: press|high|low NAME [i], analog NAME VALUE, serial NAME TEXT, quit");
            // The third word is an index only for press, high and low, so "press NAME 2" gives 2
            // and "press NAME" gives 0. A non-numeric index throws FormatException, and a negative
            // one throws OverflowException.
            var index = words.Length > 2 && words[0] != "analog" && words[0] != "serial" ? uint.Parse(words[2]) : 0;
            switch (words[0])
            {
                case "press":
                    processor.Press(words[1], index);
                    break;
                case "high":
                    processor.SetDigital(words[1], index, true);
                    break;
                case "low":
                    processor.SetDigital(words[1], index, false);
                    break;
                case "analog":
                    // A missing value parses the empty string and throws FormatException. A value
                    // above 65535, such as 70000, throws OverflowException.
                    processor.SetAnalog(words[1], ushort.Parse(words.Length > 2 ? words[2] : string.Empty));
                    break;
                case "serial":
                    // Without a third word the input is set to the empty string.
                    processor.SetSerial(words[1], words.Length > 2 ? words[2] : string.Empty);
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
    }
}
