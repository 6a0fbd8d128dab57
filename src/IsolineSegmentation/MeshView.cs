/*
 * Draws one mesh record with OpenGL and lets the mouse either change the record's
 * CurrentTransformation or toggle vertex flags, depending on the mode. ModelViewMatrix is used
 * both for drawing and by PickVertex, so a click lands on the vertex shown under it. PixelsPerUnit
 * ties together the orthographic projection, the screen mapping in picking and how far a drag
 * moves. Paint draws the filled faces, then optional edges, optional vertices, flagged vertices in
 * red, and last the record's AlgorithmObjects. Each display setter calls Invalidate to repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MyGeometry;
using Tao.OpenGl;

namespace IsolineSegmentation
{
    /// <summary>
    /// The OpenGL view of one mesh record. The mesh is fitted into the unit sphere and then turned,
    /// moved and zoomed by the record's CurrentTransformation, so each record keeps its own view.
    /// </summary>
    public class MeshView : Tao.Platform.Windows.SimpleOpenGlControl
    {
        /// <summary>
        /// Viewing lets drags change the view; Picking makes a left click toggle the flag of the
        /// nearest vertex.
        /// </summary>
        public enum EnumOperationMode
        {
            Viewing,
            Picking
        }

        /// <summary>
        /// Something drawn over the mesh, in the mesh's own coordinates.
        /// </summary>
        public interface IMeshDisplay
        {
            void Display();
        }

        EnumOperationMode currentMode = EnumOperationMode.Viewing;
        MeshRecord meshRecord = null;
        bool showVertices = false;
        bool showHiddenLine = false;
        bool smoothShading = true;
        bool antialiasing = false;
        /// <summary>
        /// Updated on every press and move in either mode, so the first move of a drag measures
        /// from where the button went down.
        /// </summary>
        Point lastMousePosition;

        public EnumOperationMode CurrentMode
        {
            get { return currentMode; }
            // No repaint here, since nothing drawn depends on the mode.
            set { currentMode = value; }
        }

        public MeshRecord MeshRecord
        {
            get { return meshRecord; }
            // May be null; Paint then only clears the view and the mouse handlers do nothing.
            set { meshRecord = value; Invalidate(); }
        }

        public bool ShowVertices
        {
            get { return showVertices; }
            set { showVertices = value; Invalidate(); }
        }

        /// <summary>
        /// Draws the edges over the faces; edges behind the faces stay hidden.
        /// </summary>
        public bool ShowHiddenLine
        {
            get { return showHiddenLine; }
            set { showHiddenLine = value; Invalidate(); }
        }

        public bool SmoothShading
        {
            get { return smoothShading; }
            set { smoothShading = value; Invalidate(); }
        }

        public bool Antialiasing
        {
            get { return antialiasing; }
            set { antialiasing = value; Invalidate(); }
        }

        public MeshView()
        {
            // The GL context has to exist before the first Paint issues GL calls.
            InitializeContexts();
            Paint += new PaintEventHandler(MeshView_Paint);
        }

        /// <summary>
        /// The record's transformation after the one that fits the mesh's bounding box into the
        /// unit sphere round the origin.
        /// </summary>
        Matrix4d ModelViewMatrix()
        {
            double[] pos = meshRecord.Mesh.VertexPos;
            double[] min = new double[] { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] max = new double[] { double.MinValue, double.MinValue, double.MinValue };
            // pos holds x, y, z per vertex, so i % 3 picks the axis.
            for (int i = 0; i < pos.Length; i++)
            {
                min[i % 3] = Math.Min(min[i % 3], pos[i]);
                max[i % 3] = Math.Max(max[i % 3], pos[i]);
            }
            // Half the bounding box diagonal; for a box from (0,0,0) to (2,2,0) it is √8 / 2 ≈
            // 1.41.
            double radius = (new Vector3d(max, 0) - new Vector3d(min, 0)).Length() / 2;
            Matrix4d fit = Matrix4d.IdentityMatrix();
            for (int k = 0; k < 3; k++)
            {
                // Indices 0, 5 and 10 are the diagonal, 12 to 14 the translation. With x from 0 to
                // 2 and radius 1.41, x = 0 maps to −0.71 and x = 2 to 0.71.
                fit.Element[k * 5] = 1 / radius;
                fit.Element[12 + k] = -(min[k] + max[k]) / 2 / radius;
            }
            // The fit is applied first, then the record's transformation.
            return meshRecord.CurrentTransformation * fit;
        }

        /// <summary>
        /// The unit sphere fills the shorter side of the view.
        /// </summary>
        double PixelsPerUnit()
        {
            // For an 800 × 600 view this gives 300.
            return Math.Min(ClientSize.Width, ClientSize.Height) / 2.0;
        }

        /// <summary>
        /// The vertex nearest to (x, y) on the screen.
        /// </summary>
        int PickVertex(int x, int y)
        {
            Matrix4d modelView = ModelViewMatrix();
            double scale = PixelsPerUnit();
            Mesh m = meshRecord.Mesh;
            int nearest = -1;
            double nearestDistance = double.MaxValue;
            for (int i = 0; i < m.VertexCount; i++)
            {
                // q.z is not used; only the distance in the screen plane counts.
                Vector3d q = modelView * new Vector3d(m.VertexPos, i * 3);
                double dx = ClientSize.Width / 2.0 + q.x * scale - x;
                // Screen y grows downward, so the view's y is subtracted.
                double dy = ClientSize.Height / 2.0 - q.y * scale - y;
                // Squared distances compare the same way as distances. The result stays −1 only
                // for a mesh with no vertices.
                if (dx * dx + dy * dy < nearestDistance)
                {
                    nearestDistance = dx * dx + dy * dy;
                    nearest = i;
                }
            }
            return nearest;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            lastMousePosition = e.Location;
            if (meshRecord == null || currentMode != EnumOperationMode.Picking || e.Button != MouseButtons.Left)
                return;

            int v = PickVertex(e.X, e.Y);
            if (v < 0) return;
            byte[] flag = meshRecord.Mesh.Flag;
            // Toggles between 0 and 1; any other nonzero value becomes 0.
            flag[v] = (byte)(flag[v] == 0 ? 1 : 0);
            Invalidate();
        }

        /// <summary>
        /// Dragging with the left button turns the mesh about its centre, with the middle button
        /// moves it, and with the right button zooms (up is in).
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Deltas are in view units: a drag of PixelsPerUnit pixels is 1.
            double dx = (e.X - lastMousePosition.X) / PixelsPerUnit();
            double dy = (e.Y - lastMousePosition.Y) / PixelsPerUnit();
            lastMousePosition = e.Location;
            if (meshRecord == null || currentMode != EnumOperationMode.Viewing)
                return;

            Matrix4d m = meshRecord.CurrentTransformation;
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (e.Button == MouseButtons.Left && length > 0)
            {
                // The axis lies in the screen plane at right angles to the drag, so a drag to the
                // right turns about y. Dragging PixelsPerUnit pixels turns by 90°. Multiplying on
                // the left turns in view space.
                Matrix4d turned = Matrix4d.RotationMatrix(new Vector3d(dy / length, dx / length, 0), length * Math.PI / 2) * m;
                // The rotation also swings the translation about the origin; putting the old
                // translation back keeps the mesh's centre on the same spot.
                Array.Copy(m.Element, 12, turned.Element, 12, 3);
                meshRecord.CurrentTransformation = turned;
            }
            else if (e.Button == MouseButtons.Middle)
            {
                m.Element[12] += dx;
                // dy is subtracted because screen y points down while view y points up.
                m.Element[13] -= dy;
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Dragging up by PixelsPerUnit pixels (dy = −1) scales by e ≈ 2.72, and the same
                // drag down divides by it.
                double zoom = Math.Exp(-dy);
                // Scaling only the first three columns leaves the translation alone, so zoom keeps
                // the mesh's centre fixed on screen.
                for (int i = 0; i < 12; i++)
                    m.Element[i] *= zoom;
            }
            else return;
            // Reached only when one of the three buttons changed the transformation.
            Invalidate();
        }

        unsafe void MeshView_Paint(object sender, PaintEventArgs e)
        {
            int width = ClientSize.Width, height = ClientSize.Height;
            Gl.glViewport(0, 0, width, height);
            // The view is cleared even without a record.
            Gl.glClearColor(BackColor.R / 255f, BackColor.G / 255f, BackColor.B / 255f, 1);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);
            if (meshRecord == null) return;

            // Turning keeps the mesh's centre where it is, so it stays within its zoom of z = 0.
            double depth = 2 * new Vector3d(meshRecord.CurrentTransformation.Element, 0).Length();
            double scale = PixelsPerUnit();
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // The shorter side spans −1 to 1. At 800 × 600, x runs over ±1.33. An unzoomed
            // transformation has a first column of length 1, so near and far are ±2.
            Gl.glOrtho(-width / 2.0 / scale, width / 2.0 / scale, -height / 2.0 / scale, height / 2.0 / scale, -depth, depth);
            Gl.glMatrixMode(Gl.GL_MODELVIEW);
            Gl.glLoadIdentity();
            // Set while the modelview is the identity, so this directional light (w = 0) shines
            // along the view's z and stays put as the mesh turns.
            Gl.glLightfv(Gl.GL_LIGHT0, Gl.GL_POSITION, new float[] { 0, 0, 1, 0 });
            Gl.glLoadMatrixd(ModelViewMatrix().Element);

            // Later layers at the same depth paint over earlier ones.
            Gl.glEnable(Gl.GL_DEPTH_TEST);
            Gl.glDepthFunc(Gl.GL_LEQUAL);
            Gl.glEnable(Gl.GL_LIGHT0);
            // Zooming scales the modelview and with it the normals, which would change the
            // lighting without renormalising.
            Gl.glEnable(Gl.GL_NORMALIZE);
            // Lets the glColor3f calls below set the lit faces' colour.
            Gl.glEnable(Gl.GL_COLOR_MATERIAL);
            if (antialiasing)
            {
                Gl.glEnable(Gl.GL_LINE_SMOOTH);
                Gl.glEnable(Gl.GL_POINT_SMOOTH);
                Gl.glEnable(Gl.GL_BLEND);
                Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            }
            else
            {
                Gl.glDisable(Gl.GL_LINE_SMOOTH);
                Gl.glDisable(Gl.GL_POINT_SMOOTH);
                Gl.glDisable(Gl.GL_BLEND);
            }

            Mesh m = meshRecord.Mesh;
            Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
            Gl.glEnableClientState(Gl.GL_NORMAL_ARRAY);
            // Pinning keeps the arrays in place while GL reads them through these pointers, up to
            // glEnd.
            fixed (double* pV = m.VertexPos, pN = m.VertexNormal)
            {
                fixed (int* pF = m.FaceIndex)
                {
                    Gl.glVertexPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pV);
                    Gl.glNormalPointer(Gl.GL_DOUBLE, 0, (IntPtr)pN);

                    // The faces are pushed back a little, so edges and points on them pass the
                    // depth test while those behind them do not.
                    Gl.glShadeModel(smoothShading ? Gl.GL_SMOOTH : Gl.GL_FLAT);
                    Gl.glEnable(Gl.GL_LIGHTING);
                    Gl.glEnable(Gl.GL_POLYGON_OFFSET_FILL);
                    Gl.glPolygonOffset(1, 1);
                    Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
                    Gl.glColor3f(0.8f, 0.8f, 0.8f);
                    // Three indices per face, read from the int array as unsigned ints.
                    Gl.glDrawElements(Gl.GL_TRIANGLES, m.FaceCount * 3, Gl.GL_UNSIGNED_INT, (IntPtr)pF);
                    Gl.glDisable(Gl.GL_POLYGON_OFFSET_FILL);
                    Gl.glDisable(Gl.GL_LIGHTING);

                    if (showHiddenLine)
                    {
                        // Line mode draws each triangle's edges, so an edge shared by two faces is
                        // drawn twice.
                        Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_LINE);
                        Gl.glColor3f(0, 0, 0.5f);
                        Gl.glDrawElements(Gl.GL_TRIANGLES, m.FaceCount * 3, Gl.GL_UNSIGNED_INT, (IntPtr)pF);
                        Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
                    }
                    Gl.glDisableClientState(Gl.GL_NORMAL_ARRAY);

                    if (showVertices)
                    {
                        Gl.glPointSize(3);
                        Gl.glColor3f(0, 0, 0);
                        // All vertices are drawn, in black at 3 pixels.
                        Gl.glDrawArrays(Gl.GL_POINTS, 0, m.VertexCount);
                    }

                    Gl.glPointSize(8);
                    Gl.glColor3f(1, 0, 0);
                    // Flagged vertices are sent one by one from the pinned position array, larger
                    // and in red, so they show over the black points.
                    Gl.glBegin(Gl.GL_POINTS);
                    for (int i = 0; i < m.VertexCount; i++)
                        if (m.Flag[i] != 0)
                            Gl.glVertex3dv((IntPtr)(pV + i * 3));
                    Gl.glEnd();
                }
            }
            Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);

            // The mesh's modelview is still loaded, so each display draws in mesh coordinates with
            // the depth test still on.
            foreach (IMeshDisplay display in meshRecord.AlgorithmObjects)
                display.Display();
        }
    }
}
