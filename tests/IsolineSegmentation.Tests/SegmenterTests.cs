using System;
using System.Linq;
using MyGeometry;
using Xunit;

namespace IsolineSegmentation.Tests
{
    public class SegmenterTests
    {
        /// <summary>
        /// The most common label among the vertices beyond |z| = 1.5 on the side of sign.
        /// </summary>
        static int EndLabel(Mesh mesh, int[] labels, int sign)
        {
            return Enumerable.Range(0, mesh.VertexCount).Where(v => sign * mesh.VertexPos[v * 3 + 2] > 1.5)
                .GroupBy(v => labels[v]).OrderByDescending(g => g.Count()).First().Key;
        }

        [Fact]
        public void IsolineSegmenterSeparatesTheEnds()
        {
            Mesh mesh = TestMeshes.Dumbbell();
            IsolineSegmenter segmenter = new IsolineSegmenter(mesh);

            int[] features = TestMeshes.Field<int[]>(segmenter, "featureVertices");
            double[][] fields = TestMeshes.Field<double[][]>(segmenter, "solution");
            Assert.Equal(5, features.Length);
            Assert.Equal(features.OrderBy(v => v), Enumerable.Range(0, mesh.VertexCount).Where(v => mesh.Flag[v] == 1));

            // Each field is held at 1 on its own feature and 0 on the others, so after scaling
            // to [0, 1] it is higher on its own feature and equal on all the others.
            for (int i = 0; i < features.Length; i++)
            {
                double[] others = features.Where((v, j) => j != i).Select(v => fields[i][v]).ToArray();
                Assert.True(fields[i][features[i]] > others.Max() + 0.1);
                Assert.True(others.Max() - others.Min() < 1e-6);
            }

            int[] labels = TestMeshes.Field<int[]>(segmenter, "segmentation");
            Assert.NotEqual(EndLabel(mesh, labels, -1), EndLabel(mesh, labels, 1));
        }

        [Fact]
        public void RandomWalkWithTwoSeedsSeparatesTheEnds()
        {
            Mesh mesh = TestMeshes.Dumbbell();
            RandomWalkSegmenter.Options options = new RandomWalkSegmenter.Options();
            options.NumOfSeeds = 2;
            RandomWalkSegmenter segmenter = new RandomWalkSegmenter(mesh, options);

            int[] labels = TestMeshes.Field<int[]>(segmenter, "segmentation");
            for (int v = 0; v < mesh.VertexCount; v++)
            {
                double z = mesh.VertexPos[v * 3 + 2];
                if (Math.Abs(z) > 0.5)
                    Assert.Equal(z < 0 ? labels[0] : labels[mesh.VertexCount - 1], labels[v]);
            }
            Assert.NotEqual(labels[0], labels[mesh.VertexCount - 1]);
        }
    }
}
