/*
 * Checks that OBJ text is read into a Mesh with its faces, adjacency, flags and vertex normals,
 * and that PriorityQueue hands entries back in key order after some keys are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyGeometry;
using Xunit;

namespace IsolineSegmentation.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void ReadsObjWithQuadAndFullFaceItems()
        {
            // A unit square pyramid: the base quad faces down (-z), the sides up and out.
            Mesh mesh = TestMeshes.Read(
                "# pyramid\nv 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nv 0.5 0.5 1\nvt 0 0\nvn 0 0 1\n" +
                "f 1/1/1 4/1/1 3/1/1 2/1/1\nf 1//1 2//1 5//1\nf 2 3 5\nf 3/1 4/1 5/1\nf 4 1 5\n");

            Assert.Equal(5, mesh.VertexCount);
            Assert.Equal(6, mesh.FaceCount);
            // The quad 1 4 3 2 splits into (0,3,2) and (0,2,1) around its first corner, then face
            // 1 2 5 gives (0,1,4); indices become 0-based and any /vt/vn items are ignored.
            Assert.Equal(new[] { 0, 3, 2, 0, 2, 1, 0, 1, 4 }, mesh.FaceIndex.Take(9).ToArray());
            // Vertex 2 counts as a neighbour of 0 only through the quad's split diagonal.
            Assert.Equal(new[] { 1, 2, 3 }, mesh.AdjVV[0].Where(v => v != 4).OrderBy(v => v).ToArray());
            Assert.Equal(new[] { 0, 1, 2, 3 }, mesh.AdjVV[4].OrderBy(v => v).ToArray());
            Assert.Equal(new byte[5], mesh.Flag);

            // The apex normal points straight up; a base corner's leans down and outward.
            Assert.Equal(new[] { 0.0, 0.0, 1.0 }, mesh.VertexNormal.Skip(12).Select(x => Math.Round(x, 9)).ToArray());
            Vector3d corner = new Vector3d(mesh.VertexNormal, 0);
            Assert.Equal(1, corner.Length(), 9);
            Assert.True(corner.x < 0 && corner.y < 0 && corner.z < 0);
        }

        /// <summary>
        /// CompareTo casts the other element to Entry, so only Entries may share a queue.
        /// </summary>
        class Entry : PriorityQueueElement
        {
            public double Key;
            public int PQIndex { get; set; }
            public int CompareTo(PriorityQueueElement other) { return Key.CompareTo(((Entry)other).Key); }
        }

        [Fact]
        public void QueueHandsBackInOrderAfterUpdates()
        {
            Entry[] entries = new[] { 5.0, 3, 8, 1, 9, 7, 4 }.Select(k => new Entry { Key = k }).ToArray();
            PriorityQueue queue = new PriorityQueue(2);
            foreach (Entry e in entries)
                queue.Insert(e);
            // A key changed in place is not seen by the queue until Update is called for that
            // entry.
            entries[2].Key = 0;   // 8 becomes the least
            queue.Update(entries[2]);
            entries[4].Key = 2;   // 9 moves to the middle
            queue.Update(entries[4]);

            List<double> order = new List<double>();
            while (!queue.IsEmpty())
                order.Add(((Entry)queue.DeleteMin()).Key);
            // The original keys 5, 3, 1, 7 and 4 stay; 8 and 9 come back as 0 and 2.
            Assert.Equal(new[] { 0.0, 1, 2, 3, 4, 5, 7 }, order);
        }
    }
}
