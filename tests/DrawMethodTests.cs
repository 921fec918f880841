/*
 * Runs the plug-in's draw action once with fixed dimensions, a position, an angle and a colour
 * name, then checks the in-memory drawing. There must be exactly one object, with eight points,
 * both arguments kept as extended data, and a colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;
using Xunit;

public class DrawMethodTests
{
    [Fact]
    public void LoftsTurnsMovesAndColoursTheCavity()
    {
        // Objects is static and shared, so it is cleared first for Assert.Single to hold.
        CCreateObject.Objects.Clear();
        MainFormWithIterface.IDrawMethod plugin = new DrawMethod_LBT_ZT_KJ_N.DrawMethod_LBT_ZT_KJ_N();
        var (names, action) = plugin.DrawMethod();
        Assert.Equal(new[] { "LBT_ZT_KJ_N" }, names);
        var d = new Dictionary<string, double> { ["KJH1"] = 1, ["KJH2"] = 2, ["KJL1"] = 1, ["KJL2"] = 3,
            ["KJW1"] = 1, ["KJW2"] = 2, ["a"] = 30, ["北偏角"] = 5 * Math.PI / 6, ["x"] = 10, ["y"] = 20, ["z"] = 5 };
        action(new Dictionary<string, string> { ["color"] = "Red" }, d, new List<UInt64>());

        var o = Assert.Single(CCreateObject.Objects).Value;
        Assert.Equal(new double[] { 12, 18, 4, 12, 22, 4, 9, 22, 4, 9, 18, 4, 12, 18, 2, 12, 22, 2, 9, 22, 2, 9, 18, 2 },
            o.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }).Select(v => Math.Round(v, 9)));
        // The double 30 comes back as the text "30".
        Assert.Equal("30", o.XData["a"]);
        Assert.Equal("Red", o.XData["color"]);
        // The colour name "Red" is expected as bytes 255, 0, 0.
        Assert.Equal(new byte[] { 255, 0, 0 }, o.Color);
    }
}
