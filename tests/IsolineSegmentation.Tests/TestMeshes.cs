using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using MyGeometry;
using Xunit;

// Windows Forms under Mono is driven from one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IsolineSegmentation.Tests
{
    static class TestMeshes
    {
        /// <summary>
        /// Reads OBJ text the way the program reads a file.
        /// </summary>
        public static Mesh Read(string obj)
        {
            return new Mesh(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(obj))));
        }

        /// <summary>
        /// A closed surface of revolution about z: round ends of radius 1 at z = ±1.5 joined by a
        /// neck of radius 0.3, poles at z = ±2.5 (vertex 0 and the last one), faces outward.
        /// </summary>
        public static Mesh Dumbbell()
        {
            const int rings = 16, segments = 12;
            StringBuilder obj = new StringBuilder("v 0 0 -2.5\n");
            for (int k = 1; k <= rings; k++)
            {
                double z = -2.5 + 5.0 * k / (rings + 1);
                double r = Math.Max(0.3, Math.Sqrt(Math.Max(0, 1 - Math.Pow(Math.Abs(z) - 1.5, 2))));
                for (int s = 0; s < segments; s++)
                {
                    double a = 2 * Math.PI * s / segments;
                    obj.AppendFormat(CultureInfo.InvariantCulture, "v {0} {1} {2}\n", r * Math.Cos(a), r * Math.Sin(a), z);
                }
            }
            obj.Append("v 0 0 2.5\n");
            int top = rings * segments + 2;
            for (int s = 0; s < segments; s++)
            {
                int next = (s + 1) % segments;
                obj.AppendFormat("f 1 {0} {1}\n", 2 + next, 2 + s);
                obj.AppendFormat("f {0} {1} {2}\n", top, top - segments + s - 1, top - segments + next - 1);
                for (int k = 0; k + 1 < rings; k++)
                    obj.AppendFormat("f {0} {1} {2} {3}\n", 2 + k * segments + s, 2 + k * segments + next,
                        2 + (k + 1) * segments + next, 2 + (k + 1) * segments + s);
            }
            return Read(obj.ToString());
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, Type type, string name, params object[] args)
        {
            return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
