/*
 * Splits the command line into a draw-method name and key=value settings, runs that method from
 * the table Register builds, then prints every object left in the CAD table and every recorded
 * volume-difference option. Text settings and numeric settings go into separate dictionaries
 * before the call, so each draw method reads numbers already parsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;

namespace Example
{
    /// <summary>
    /// Does the host's part: loads the draw methods, registers them by name and runs one.
    /// </summary>
    public class Program
    {
        public static Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>> Register()
        {
            var methods = new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();
            // Every type in the assembly holding DrawMethod_MSYk that can be assigned to
            // IDrawMethod is created through its parameterless constructor and asked for its names
            // and action.
            foreach (var type in typeof(DrawMethod_MSYk.DrawMethod_MSYk).Assembly.GetTypes().Where(t => typeof(IDrawMethod).IsAssignableFrom(t)))
            {
                var (names, action) = ((IDrawMethod)Activator.CreateInstance(type)).DrawMethod();
                foreach (var name in names)
                {
                    // When two types give the same name, the type scanned later replaces the
                    // earlier one.
                    methods[name] = action;
                }
            }
            return methods;
        }

        public static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            // args[0] is the method name. Splitting with a limit of 2 keeps any later '=' in the
            // value, so "a=b=c" gives key "a" and value "b=c".
            foreach (var pair in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
            {
                // Invariant culture makes "0.5" parse the same in any locale, so "H=1" becomes
                // d["H"] = 1 and "color=Red" becomes s["color"] = "Red".
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    d[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }
            // A name that is not registered throws KeyNotFoundException.
            Register()[args[0]](s, d, new List<ulong>());

            foreach (var o in CCreateObject.Objects)
            {
                Console.WriteLine($"object {o.Key}: {o.Value.Kind}, colour {o.Value.Color}");
                Console.WriteLine("  points " + string.Join(" ", o.Value.Points.Select(p => FormattableString.Invariant($"({Math.Round(p.X, 3)}, {Math.Round(p.Y, 3)}, {Math.Round(p.Z, 3)})"))));
                Console.WriteLine("  xdata " + string.Join(" ", o.Value.XData.Select(x => x.Key + "=" + x.Value)));
            }
            foreach (var option in VolumeDiff.Options)
            {
                Console.WriteLine($"volume difference: object {option.Id} at {option.Station.ToString(CultureInfo.InvariantCulture)}, {option.Kind}, {option.Flag}");
            }
        }
    }
}
