using System;

namespace MyGeometry
{
    /// <summary>
    /// A point or direction in space. Arrays of positions and normals hold three doubles per
    /// vertex, so a vector is read from index 3·v.
    /// </summary>
    public class Vector3d
    {
        public double x, y, z;

        public Vector3d()
        {
        }

        public Vector3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3d(double[] array, int index)
        {
            x = array[index];
            y = array[index + 1];
            z = array[index + 2];
        }

        public static Vector3d operator +(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public double Dot(Vector3d v)
        {
            return x * v.x + y * v.y + z * v.z;
        }

        public Vector3d Cross(Vector3d v)
        {
            return new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
        }

        public double Length()
        {
            return Math.Sqrt(Dot(this));
        }
    }
}
