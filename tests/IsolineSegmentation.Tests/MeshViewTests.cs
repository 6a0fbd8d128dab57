using System;
using System.Drawing;
using System.Windows.Forms;
using MyGeometry;
using Xunit;

namespace IsolineSegmentation.Tests
{
    public class MeshViewTests
    {
        // An octahedron: its bounding box is centred on the origin, half a diagonal (√3) across.
        const string Octahedron = "v 1 0 0\nv -1 0 0\nv 0 1 0\nv 0 -1 0\nv 0 0 1\nv 0 0 -1\n" +
            "f 1 3 5\nf 3 2 5\nf 2 4 5\nf 4 1 5\nf 3 1 6\nf 2 3 6\nf 4 2 6\nf 1 4 6\n";

        static MeshView View(MeshRecord record, MeshView.EnumOperationMode mode)
        {
            MeshView view = new MeshView();
            view.Size = new Size(200, 200);
            view.CurrentMode = mode;
            view.MeshRecord = record;
            return view;
        }

        static void Mouse(MeshView view, string handler, MouseButtons button, int x, int y)
        {
            TestMeshes.Call(view, typeof(MeshView), handler, new MouseEventArgs(button, 1, x, y, 0));
        }

        [Fact]
        public void PickingTogglesTheVertexNearestTheCursor()
        {
            MeshRecord record = new MeshRecord(TestMeshes.Read(Octahedron));
            MeshView view = View(record, MeshView.EnumOperationMode.Picking);

            // The unit sphere fills 100 pixels each way from the centre, so the vertex at y = 1
            // shows 100 / √3 ≈ 58 pixels above it.
            Mouse(view, "OnMouseDown", MouseButtons.Left, 101, 45);
            Assert.Equal(new byte[] { 0, 0, 1, 0, 0, 0 }, record.Mesh.Flag);
            Mouse(view, "OnMouseDown", MouseButtons.Left, 101, 45);
            Assert.Equal(new byte[6], record.Mesh.Flag);
        }

        [Fact]
        public void TurningChangesOnlyTheShownRecordsTransformation()
        {
            MeshRecord shown = new MeshRecord(TestMeshes.Read(Octahedron));
            MeshRecord other = new MeshRecord(TestMeshes.Read(Octahedron));
            MeshView view = View(other, MeshView.EnumOperationMode.Viewing);
            view.MeshRecord = shown;

            Mouse(view, "OnMouseDown", MouseButtons.Left, 100, 100);
            Mouse(view, "OnMouseMove", MouseButtons.Left, 150, 100);

            // A drag to the right turns about the vertical axis: x leans into z, y stays.
            double[] e = shown.CurrentTransformation.Element;
            Assert.True(e[0] < 0.99 && e[2] < -0.1);
            Assert.Equal(1, e[5], 9);
            Assert.Equal(Matrix4d.IdentityMatrix().Element, other.CurrentTransformation.Element);
        }
    }
}
