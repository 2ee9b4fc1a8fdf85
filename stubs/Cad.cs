// Stand-in for the CAD system's API: no CAD kernel, only a table of objects by id,
// each with its kind, its points, its XData pairs and its colour.
using System;
using System.Collections.Generic;
using System.Linq;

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

public class CadObject
{
    public string Kind;
    public List<Point> Points;
    public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
    public (int R, int G, int B)? Color;
}

public static class CCreateObject
{
    public static readonly SortedDictionary<ulong, CadObject> Objects = new SortedDictionary<ulong, CadObject>();
    static ulong lastId;

    static ulong Add(string kind, IEnumerable<Point> points)
    {
        Objects[++lastId] = new CadObject { Kind = kind, Points = points.ToList() };
        return lastId;
    }

    static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
    {
        var items = new T[count];
        fixed (T* p = &first)
        {
            for (int i = 0; i < count; i++)
            {
                items[i] = p[i];
            }
        }
        return items;
    }

    public static ulong CreatePline(ref Point first, int count, bool closed)
    {
        return Add(closed ? "closed polyline" : "polyline", Read(ref first, count));
    }

    public static ulong LoftSolid(ref ulong first, int count)
    {
        return Add("solid", Read(ref first, count).SelectMany(id => Objects[id].Points));
    }

    public static ulong BoolUnion(ref ulong first, int count)
    {
        var ids = Read(ref first, count);
        var union = Add("solid", ids.SelectMany(id => Objects[id].Points));
        foreach (var id in ids)
        {
            Objects.Remove(id);
        }
        return union;
    }

    public static void ObjectDelete(ulong id)
    {
        Objects.Remove(id);
    }

    public static void ObjectTransform_Z(ulong id, double angle)
    {
        double c = Math.Cos(angle * Math.PI / 180), s = Math.Sin(angle * Math.PI / 180);
        Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z)).ToList();
    }

    public static void ObjectMove(ulong id, Point from, Point to)
    {
        Objects[id].Points = Objects[id].Points.Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToList();
    }
}

namespace Mrx.Plugin
{
    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Objects[id].XData.Add(new KeyValuePair<string, string>(key, value));
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Objects[id].Color = (r, g, b);
        }
    }
}
