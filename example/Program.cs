// Does the host program's part and no more: draws with the plug-in from name=value
// arguments and prints the stand-in drawing.
using System;
using System.Collections.Generic;
using Calveren.Plugin;

class Program
{
    static void Main(string[] args)
    {
        // The plug-in is reached only through the host interface, whose DrawMethod hands back its
        // names and the action that draws.
        MainFormWithIterface.IDrawMethod plugin = new DrawMethod_LBT_ZT_KJ_N.DrawMethod_LBT_ZT_KJ_N();
        var (names, action) = plugin.DrawMethod();
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // A limit of two parts keeps any later '=' inside the value, so "k=a=b" gives key "k"
            // and value "a=b".
            var kv = arg.Split(new[] { '=' }, 2);
            // Values that parse as numbers go to the numeric dictionary and the rest stay text, so
            // "a=30" lands in d and "color=Red" in s.
            if (double.TryParse(kv[1], out var v)) d[kv[0]] = v;
            else s[kv[0]] = kv[1];
        }
        action(s, d, new List<UInt64>());
        Console.WriteLine(names[0]);
        // The action leaves its output in the shared static store, which this loop reads back.
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"{o.Key}: colour {string.Join(",", o.Value.Color)}");
            foreach (var p in o.Value.Points) Console.WriteLine($"  {p.X:0.###} {p.Y:0.###} {p.Z:0.###}");
            foreach (var x in o.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
        }
    }
}
