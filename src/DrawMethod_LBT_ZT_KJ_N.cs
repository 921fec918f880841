/*
 * Registers a draw routine under the key "LBT_ZT_KJ_N". The routine lofts a box-shaped solid
 * between two closed rectangles, rotates it about Z, moves it to a given point, and tags it with
 * every input value and a color. Sizes and placement come from the numeric dictionary, and the
 * color comes from the string dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using Calveren.Plugin;
using Point = Calveren.Plugin.Point;


namespace DrawMethod_LBT_ZT_KJ_N
{
    public class DrawMethod_LBT_ZT_KJ_N : MainFormWithIterface.IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<UInt64>>) DrawMethod()
        {
            return (new string[] { "LBT_ZT_KJ_N" }, (s, d, tempIds) => {
                double KJH1 = d["KJH1"], KJH2 = d["KJH2"], KJL1 = d["KJL1"], KJL2 = d["KJL2"], KJW1 = d["KJW1"], KJW2 = d["KJW2"];
                // "a" arrives in degrees and is converted to radians. With a at 90 degrees, angle
                // equals 北偏角 alone.
                double a = d["a"] * Math.PI / 180;
                double angle = d["北偏角"] + a - Math.PI / 2;

                // Dividing by sin(a) widens the section along X for skewed angles. At 90 degrees,
                // L1 equals KJW1.
                var L1 = KJW1 / Math.Sin(a);
                var L2 = KJW2 / Math.Sin(a);

                //创建宽高腔截面
                Point[] pts1 = new Point[] {
                    new Point(-L1, -(KJL2 - KJL1), -KJH1),
                    new Point(L2 - L1, -(KJL2 - KJL1), -KJH1),
                    new Point(L2 - L1, KJL1, -KJH1),
                    new Point(-L1, KJL1, -KJH1),
                };
                // This is the first rectangle lowered by KJH2, so the solid spans Z from -KJH1
                // down to -KJH1-KJH2.
                Point[] pts2 = new Point[] {
                    new Point(-L1, -(KJL2 - KJL1), -KJH1-KJH2),
                    new Point(L2 - L1, -(KJL2 - KJL1), -KJH1-KJH2),
                    new Point(L2 - L1, KJL1, -KJH1-KJH2),
                    new Point(-L1, KJL1, -KJH1-KJH2),
                };
                UInt64 id1 = CCreateObject.CreatePline(ref pts1[0], pts1.Length, true);
                UInt64 id2 = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);
                var tempEntis = new[] { id1, id2 };
                var PipeId = CCreateObject.LoftSolid(ref tempEntis[0], tempEntis.Length);
                // The profile polylines are deleted so only the lofted solid remains.
                foreach (var ent in tempEntis)
                {
                    CCreateObject.ObjectDelete(ent);
                }

                // Rotating before moving makes the solid pivot about the origin.
                CCreateObject.ObjectTransform_Z(PipeId, angle);
                CCreateObject.ObjectMove(PipeId, new Point(), new Point(d["x"], d["y"], d["z"]));
                //添加扩展数据
                foreach (var kv in s)
                {
                    Calveren.Plugin.Tools.AddXData(PipeId, kv.Key, kv.Value);
                }
                foreach (var kv in d)
                {
                    Calveren.Plugin.Tools.AddXData(PipeId, kv.Key, kv.Value.ToString());
                }
                var clrConverter = new WebColorConverter();
                // s must hold a "color" key readable as a web color, such as a name or #RRGGBB.
                var c = (Color)clrConverter.ConvertFromString(s["color"]);
                Calveren.Plugin.Tools.SetObjectColor(PipeId, c.R, c.G, c.B);
            });
        }
    }
}
