// Stand-in for the plug-in host program: its plug-in contract and its volume difference,
// which only records each option it is given.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }

    public static class VolumeDiff
    {
        public static readonly List<(IDrawMethod Method, ulong Id, double Station, string Kind, bool Flag)> Options =
            new List<(IDrawMethod, ulong, double, string, bool)>();

        public static void SetDiffOption(IDrawMethod method, ulong id, double station, string kind, bool flag)
        {
            Options.Add((method, id, station, kind, flag));
        }
    }
}
