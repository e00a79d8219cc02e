// Stand-in for the host CAD program, not part of this project: the plug-in interface, CAD calls
// that print what they are given, and a Main that runs one method of a plug-in.
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Mrx.Plugin
{
    public interface IDrawMethod
    {
        (string[] methodNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod();
    }
}

namespace MainFormWithIterface
{
    public struct Point
    {
        double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
        public override string ToString() => $"{X} {Y} {Z}";
    }

    public static class CCreateObject
    {
        static ulong lastId;

        internal static ulong Log(string call, ulong id, params object[] given)
        {
            Console.WriteLine(string.Join(" ", new object[] { call, id }.Concat(given)));
            return id;
        }

        static unsafe object[] Items<T>(ref T first, int count) where T : unmanaged
        {
            var items = new object[count];
            fixed (T* p = &first) for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) => Log("CreatePline", ++lastId, Items(ref first, count).Prepend(closed).ToArray());
        public static ulong LoftSolid(ref ulong first, int count) => Log("LoftSolid", ++lastId, Items(ref first, count));
        public static void ObjectDelete(ulong id) => Log("ObjectDelete", id);
        public static void ObjectTransform_Z(ulong id, double angle) => Log("ObjectTransform_Z", id, angle);
        public static void ObjectMove(ulong id, Point from, Point to) => Log("ObjectMove", id, from, to);
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Log("AddXData", id, key + "=" + value);
        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Log("SetObjectColor", id, r, g, b);
    }

    static class Host
    {
        static void Main(string[] args)
        {
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var p in args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)))
                if (double.TryParse(p[1], out var n)) d[p[0]] = n; else s[p[0]] = p[1];
            foreach (var t in Assembly.LoadFrom(args[0]).GetTypes().Where(t => t.IsClass && typeof(IDrawMethod).IsAssignableFrom(t)))
            {
                var (names, method) = ((IDrawMethod)Activator.CreateInstance(t)).DrawMethod();
                if (names.Contains(args[1])) method(s, d, new List<ulong>());
            }
        }
    }
}
