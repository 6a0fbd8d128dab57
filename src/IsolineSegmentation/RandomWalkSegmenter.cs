using System;
using System.Collections.Generic;

using MyGeometry;

namespace IsolineSegmentation
{
    /// <summary>
    /// Segments a mesh by random walks: each vertex gets the seed that a walk along the edges
    /// from it most probably reaches first. Walks seldom cross creases, concave ones least.
    /// </summary>
    public class RandomWalkSegmenter : MeshView.IMeshDisplay
    {
        public class Options
        {
            int numOfSeeds;

            /// <summary>
            /// How many parts.
            /// </summary>
            public int NumOfSeeds
            {
                get { return numOfSeeds; }
                set { numOfSeeds = value; }
            }

            public Options()
            {
                NumOfSeeds = 5;
            }
        }

        Mesh mesh;
        Options options;
        int[] seedVertices;
        int[] segmentation;

        public RandomWalkSegmenter(Mesh mesh, Options options)
        {
            this.mesh = mesh;
            this.options = options;

            seedVertices = FindSeedVertices();
            double[][] weights = ComputeEdgeWeights();
            segmentation = IsolineSegmenter.LabelByLargest(ComputeProbabilities(weights));
        }

        /// <summary>
        /// Farthest-point picking by straight-line distance: the first seed is the vertex farthest
        /// from the one farthest from vertex 0, and each next one is farthest from its nearest
        /// seed so far.
        /// </summary>
        int[] FindSeedVertices()
        {
            int vcount = mesh.VertexCount;
            double[] minimumDistance = new double[vcount];
            for (int i = 0; i < vcount; i++)
                minimumDistance[i] = Double.MaxValue;

            int sourceIndex = FindFarthestVertex(DistanceFrom(FindFarthestVertex(DistanceFrom(0))));
            List<int> ret = new List<int>();
            for (int i = 0; i < options.NumOfSeeds; i++)
            {
                ret.Add(sourceIndex);
                double[] distance = DistanceFrom(sourceIndex);
                for (int j = 0; j < vcount; j++)
                    minimumDistance[j] = Math.Min(minimumDistance[j], distance[j]);
                sourceIndex = FindFarthestVertex(minimumDistance);
            }
            return ret.ToArray();
        }

        double[] DistanceFrom(int sourceIndex)
        {
            Vector3d source = new Vector3d(mesh.VertexPos, sourceIndex * 3);
            double[] ret = new double[mesh.VertexCount];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = (new Vector3d(mesh.VertexPos, i * 3) - source).Length();
            return ret;
        }

        static int FindFarthestVertex(double[] distance)
        {
            int ret = 0;
            for (int i = 1; i < distance.Length; i++)
                if (distance[i] > distance[ret])
                    ret = i;
            return ret;
        }

        /// <summary>
        /// weights[v][j] belongs to the edge from v to mesh.AdjVV[v][j]. The difference d of the
        /// two normals is counted five times over where the edge is concave, that is, where the
        /// neighbour lies on the side that v's normal points to; the weight is exp(-d / mean d).
        /// </summary>
        double[][] ComputeEdgeWeights()
        {
            int vcount = mesh.VertexCount;
            double[][] ret = new double[vcount][];
            double sum = 0;
            int count = 0;
            for (int v = 0; v < vcount; v++)
            {
                Vector3d p = new Vector3d(mesh.VertexPos, v * 3);
                Vector3d n = new Vector3d(mesh.VertexNormal, v * 3);
                int[] adj = mesh.AdjVV[v];
                ret[v] = new double[adj.Length];
                for (int j = 0; j < adj.Length; j++)
                {
                    double d = (n - new Vector3d(mesh.VertexNormal, adj[j] * 3)).Length();
                    if ((new Vector3d(mesh.VertexPos, adj[j] * 3) - p).Dot(n) > 0)
                        d *= 5;
                    ret[v][j] = d;
                    sum += d;
                    count++;
                }
            }
            double mean = sum > 0 ? sum / count : 1;
            for (int v = 0; v < vcount; v++)
                for (int j = 0; j < ret[v].Length; j++)
                    ret[v][j] = Math.Exp(-ret[v][j] / mean);
            return ret;
        }

        /// <summary>
        /// probability[s][v] is the chance that a walk from v reaches seed s before any other:
        /// 1 at s, 0 at the other seeds, and elsewhere the weighted average over the neighbours,
        /// swept in place until no value moves by more than 10^-6.
        /// </summary>
        double[][] ComputeProbabilities(double[][] weights)
        {
            int vcount = mesh.VertexCount;
            bool[] isSeed = new bool[vcount];
            foreach (int seed in seedVertices)
                isSeed[seed] = true;

            double[][] ret = new double[seedVertices.Length][];
            for (int s = 0; s < seedVertices.Length; s++)
            {
                double[] x = ret[s] = new double[vcount];
                x[seedVertices[s]] = 1;
                double change = 1;
                while (change > 1e-6)
                {
                    change = 0;
                    for (int v = 0; v < vcount; v++)
                    {
                        if (isSeed[v]) continue;
                        int[] adj = mesh.AdjVV[v];
                        double sum = 0, weightSum = 0;
                        for (int j = 0; j < adj.Length; j++)
                        {
                            sum += weights[v][j] * x[adj[j]];
                            weightSum += weights[v][j];
                        }
                        // A vertex whose edges all weigh nothing keeps its value.
                        if (weightSum == 0) continue;
                        double value = sum / weightSum;
                        change = Math.Max(change, Math.Abs(value - x[v]));
                        x[v] = value;
                    }
                }
            }
            return ret;
        }

        public void Display()
        {
            IsolineSegmenter.DrawSegmentation(mesh, segmentation);
        }
    }
}
