using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MyGeometry
{
    /// <summary>
    /// A triangle mesh read from a Wavefront OBJ file. Positions and normals hold x, y, z per
    /// vertex; FaceIndex holds three 0-based vertex indices per face.
    /// </summary>
    public class Mesh
    {
        int vertexCount;
        int faceCount;
        double[] vertexPos;
        double[] vertexNormal;
        int[] faceIndex;
        int[][] adjVV;
        byte[] flag;

        public int VertexCount
        {
            get { return vertexCount; }
        }

        public int FaceCount
        {
            get { return faceCount; }
        }

        public double[] VertexPos
        {
            get { return vertexPos; }
        }

        /// <summary>
        /// Unit length, pointing outward where the faces around the vertex are counter-clockwise.
        /// </summary>
        public double[] VertexNormal
        {
            get { return vertexNormal; }
        }

        public int[] FaceIndex
        {
            get { return faceIndex; }
        }

        /// <summary>
        /// For each vertex, the distinct vertices that share an edge with it.
        /// </summary>
        public int[][] AdjVV
        {
            get { return adjVV; }
        }

        /// <summary>
        /// One byte per vertex, 0 after loading. Segmenters and the pick tool mark vertices here.
        /// </summary>
        public byte[] Flag
        {
            get { return flag; }
        }

        /// <summary>
        /// Reads "v x y z" and "f" lines; a face item is i, i/t, i//n or i/t/n with a 1-based i,
        /// and a face of more than three vertices is split into triangles around its first
        /// vertex. Other lines are skipped.
        /// </summary>
        public Mesh(StreamReader sr)
        {
            List<double> positions = new List<double>();
            List<int> faces = new List<int>();
            char[] separators = new char[] { ' ', '\t' };
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                string[] tokens = line.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) continue;
                if (tokens[0] == "v")
                {
                    for (int i = 1; i <= 3; i++)
                        positions.Add(double.Parse(tokens[i], CultureInfo.InvariantCulture));
                }
                else if (tokens[0] == "f")
                {
                    int[] items = new int[tokens.Length - 1];
                    for (int i = 0; i < items.Length; i++)
                        items[i] = int.Parse(tokens[i + 1].Split('/')[0]) - 1;
                    for (int i = 2; i < items.Length; i++)
                    {
                        faces.Add(items[0]);
                        faces.Add(items[i - 1]);
                        faces.Add(items[i]);
                    }
                }
            }

            vertexPos = positions.ToArray();
            faceIndex = faces.ToArray();
            vertexCount = vertexPos.Length / 3;
            faceCount = faceIndex.Length / 3;
            flag = new byte[vertexCount];
            ComputeVertexNormal();
            ComputeAdjVV();
        }

        /// <summary>
        /// The cross product of two edges of a face is twice its area long, so summing them weighs
        /// each face by its area.
        /// </summary>
        void ComputeVertexNormal()
        {
            vertexNormal = new double[vertexCount * 3];
            for (int f = 0; f < faceCount; f++)
            {
                Vector3d p1 = new Vector3d(vertexPos, faceIndex[f * 3] * 3);
                Vector3d p2 = new Vector3d(vertexPos, faceIndex[f * 3 + 1] * 3);
                Vector3d p3 = new Vector3d(vertexPos, faceIndex[f * 3 + 2] * 3);
                Vector3d n = (p2 - p1).Cross(p3 - p1);
                for (int k = 0; k < 3; k++)
                {
                    int b = faceIndex[f * 3 + k] * 3;
                    vertexNormal[b] += n.x;
                    vertexNormal[b + 1] += n.y;
                    vertexNormal[b + 2] += n.z;
                }
            }
            for (int i = 0; i < vertexCount; i++)
            {
                double length = new Vector3d(vertexNormal, i * 3).Length();
                if (length == 0) continue;
                for (int k = 0; k < 3; k++)
                    vertexNormal[i * 3 + k] /= length;
            }
        }

        void ComputeAdjVV()
        {
            Set<int>[] adjacent = new Set<int>[vertexCount];
            for (int i = 0; i < vertexCount; i++)
                adjacent[i] = new Set<int>();
            for (int f = 0; f < faceCount; f++)
            {
                for (int k = 0; k < 3; k++)
                {
                    int a = faceIndex[f * 3 + k];
                    int b = faceIndex[f * 3 + (k + 1) % 3];
                    adjacent[a].Add(b);
                    adjacent[b].Add(a);
                }
            }
            adjVV = new int[vertexCount][];
            for (int i = 0; i < vertexCount; i++)
                adjVV[i] = adjacent[i].ToArray();
        }
    }
}
