using System;

namespace MyGeometry
{
    /// <summary>
    /// A 4×4 transform. Element is column-major, e[column * 4 + row], the order glMultMatrixd
    /// reads; elements 12 to 14 are the translation.
    /// </summary>
    public class Matrix4d
    {
        double[] e = new double[16];

        public double[] Element
        {
            get { return e; }
        }

        public static Matrix4d IdentityMatrix()
        {
            Matrix4d m = new Matrix4d();
            m.e[0] = m.e[5] = m.e[10] = m.e[15] = 1;
            return m;
        }

        /// <summary>
        /// Turns by angle (radians, counter-clockwise looking down the axis) about the unit axis
        /// through the origin.
        /// </summary>
        public static Matrix4d RotationMatrix(Vector3d axis, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double x = axis.x, y = axis.y, z = axis.z;
            Matrix4d m = IdentityMatrix();
            m.e[0] = t * x * x + c; m.e[4] = t * x * y - s * z; m.e[8] = t * x * z + s * y;
            m.e[1] = t * x * y + s * z; m.e[5] = t * y * y + c; m.e[9] = t * y * z - s * x;
            m.e[2] = t * x * z - s * y; m.e[6] = t * y * z + s * x; m.e[10] = t * z * z + c;
            return m;
        }

        public static Matrix4d operator *(Matrix4d a, Matrix4d b)
        {
            Matrix4d m = new Matrix4d();
            for (int col = 0; col < 4; col++)
                for (int row = 0; row < 4; row++)
                    for (int k = 0; k < 4; k++)
                        m.e[col * 4 + row] += a.e[k * 4 + row] * b.e[col * 4 + k];
            return m;
        }

        /// <summary>
        /// Transforms a point (w = 1).
        /// </summary>
        public static Vector3d operator *(Matrix4d m, Vector3d p)
        {
            double[] e = m.e;
            return new Vector3d(e[0] * p.x + e[4] * p.y + e[8] * p.z + e[12],
                                e[1] * p.x + e[5] * p.y + e[9] * p.z + e[13],
                                e[2] * p.x + e[6] * p.y + e[10] * p.z + e[14]);
        }
    }
}
