// Stand-ins: the host program's draw-method interface, and the CAD system's plug-in API
// as a drawing kept in memory. Neither can be had here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<UInt64>>) DrawMethod();
    }
}

namespace Calveren.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawingObject
    {
        public List<Point> Points = new List<Point>();
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<UInt64, DrawingObject> Objects = new Dictionary<UInt64, DrawingObject>();
        static UInt64 lastId;

        public static unsafe UInt64 CreatePline(ref Point first, int count, bool closed)
        {
            var o = new DrawingObject();
            fixed (Point* p = &first)
            {
                for (var i = 0; i < count; i++) o.Points.Add(p[i]);
            }
            Objects[++lastId] = o;
            return lastId;
        }

        public static unsafe UInt64 LoftSolid(ref UInt64 first, int count)
        {
            var o = new DrawingObject();
            fixed (UInt64* p = &first)
            {
                for (var i = 0; i < count; i++) o.Points.AddRange(Objects[p[i]].Points);
            }
            Objects[++lastId] = o;
            return lastId;
        }

        public static void ObjectDelete(UInt64 id) => Objects.Remove(id);

        // Anticlockwise about the Z axis through the origin
        public static void ObjectTransform_Z(UInt64 id, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Map(id, p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z));
        }

        public static void ObjectMove(UInt64 id, Point from, Point to) =>
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        static void Map(UInt64 id, Func<Point, Point> f) => Objects[id].Points = Objects[id].Points.Select(f).ToList();
    }

    public static class Tools
    {
        public static void AddXData(UInt64 id, string key, string value) => CCreateObject.Objects[id].XData[key] = value;

        public static void SetObjectColor(UInt64 id, byte r, byte g, byte b) => CCreateObject.Objects[id].Color = new[] { r, g, b };
    }
}
