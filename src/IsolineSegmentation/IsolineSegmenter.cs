/*
 * Segments a triangle mesh into parts around a few far-apart feature vertices and draws the
 * results with OpenGL. Construction runs the whole pipeline once: per-vertex angle-defect
 * curvature and concavity flags, farthest-point sampling of features (marked in the mesh's Flag
 * array), a weighted Laplacian with one constraint row per flagged vertex, a single Cholesky
 * factorization of AᵀA through the native taucs library, and one least-squares solve per feature.
 * Each field is rescaled to [0,1], and every vertex takes the label of its largest field. The Show
 * switches and FieldIndex only choose what Display draws from these stored arrays; nothing is
 * recomputed when they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using MyGeometry;
using Tao.OpenGl;

namespace IsolineSegmentation
{
    /// <summary>
    /// Lets a property grid expand the segmenter into its properties and show it as text through
    /// IsolineSegmenterConverter.
    /// </summary>
    [TypeConverter(typeof(IsolineSegmenterConverter))]
    public class IsolineSegmenter : MeshView.IMeshDisplay
    {
        /// <summary>
        /// Settings read by FindFeatureVertices; the defaults ask for five features, with distance
        /// measured as summed edge length along mesh edges.
        /// </summary>
        public class Options
        {
            int numOfFeatures;
            public int NumOfFeatures
            {
                get { return numOfFeatures; }
                set { numOfFeatures = value; }
            }

            bool useAngularDistance;
            public bool UseAngularDistance
            {
                get { return useAngularDistance; }
                set { useAngularDistance = value; }
            }

            public Options()
            {
                NumOfFeatures = 5;
                UseAngularDistance = false;
            }
        }

        /// <summary>
        /// Display checks these switches on every call; any mix of them may be on at once, and each
        /// draws from arrays the constructor filled.
        /// </summary>
        bool showConcaveVertices = false;
        bool showSegmentation = false;
        bool showGaussianCurvature = false;
        bool showHarmonicField = false;

        public bool ShowConcaveVertices
        {
            get { return showConcaveVertices; }
            set { showConcaveVertices = value; }
        }

        public bool ShowSegmentation
        {
            get { return showSegmentation; }
            set { showSegmentation = value; }
        }

        public bool ShowGaussianCurvature
        {
            get { return showGaussianCurvature; }
            set { showGaussianCurvature = value; }
        }

        public bool ShowHarmonicField
        {
            get { return showHarmonicField; }
            set { showHarmonicField = value; }
        }

        /// <summary>
        /// Picks which row of solution DrawHarmonicField colours by; it must lie between 0 and one
        /// less than the number of features, or the lookup throws.
        /// </summary>
        int fieldIndex = 0;
        public int FieldIndex
        {
            get { return fieldIndex; }
            set { fieldIndex = value; }
        }

        Mesh mesh;
        Options options;
        /// <summary>
        /// Per-vertex arrays indexed like the mesh vertices: absolute angle defect and concavity
        /// flag, plus the feature vertex indices in the order they were chosen.
        /// </summary>
        double[] gaussianCurvature;
        bool[] concaveVertices;
        int[] featureVertices;

        /// <summary>
        /// Weight of each constraint row in A; it must be set before BuildMatrixA runs, and the
        /// same value is placed in b so the fit pulls the solved field toward 1 at its feature.
        /// </summary>
        double constraintConstant;

        /// <summary>
        /// ccsA is the rectangular A (vertex rows, then constraint rows); ccsATA is AᵀA, the square
        /// system factorized once and reused for every right-hand side.
        /// </summary>
        CCSMatrix ccsA, ccsATA;

        /// <summary>
        /// Native sparse Cholesky entry points: build a factor from row, column and value arrays,
        /// solve with it, and release it.
        /// </summary>
        [DllImport("taucs.dll", EntryPoint = "CreaterCholeskySolver")]
        unsafe extern static void* CreaterCholeskySolver(int n, int nnz, int* rowIndex, int* colIndex, double* value);
        [DllImport("taucs.dll", EntryPoint = "Solve")]
        unsafe extern static int Solve(void* solver, double* x, double* b);
        [DllImport("taucs.dll", EntryPoint = "SolveEx")]
        unsafe extern static double SolveEx(void* solver, double* x, int xIndex, double* b, int bIndex);
        [DllImport("taucs.dll", EntryPoint = "FreeSolver")]
        unsafe extern static int FreeSolver(void* sp);

        /// <summary>
        /// Handle to the native factor; it is live only between Factorization and FreeSolver inside
        /// the constructor.
        /// </summary>
        unsafe void* solver = null;

        /// <summary>
        /// solution[i][v] is field i at vertex v after rescaling to [0,1]; segmentation[v] is the
        /// label given to vertex v.
        /// </summary>
        double[][] solution;
        int[] segmentation;

        /// <summary>
        /// Finds the feature vertices, solves one concavity-aware harmonic field per feature, and
        /// labels each vertex with the feature whose field is largest there.
        /// </summary>
        public unsafe IsolineSegmenter(Mesh mesh)
        {
            this.mesh = mesh;
            this.options = new Options();

            // The steps run in this order because each reads what the one before wrote:
            // BuildMatrixA needs the curvature, the concavity flags and the Flag marks that
            // FindFeatureVertices leaves on the mesh.
            gaussianCurvature = ComputeGaussianCurvature();
            concaveVertices = FindConcaveVertices();
            featureVertices = FindFeatureVertices();

            // The Laplacian rows weigh up to about 10^5; ten times that holds each field at 1 on
            // its own feature and at 0 on the others.
            constraintConstant = 1e6;

            Program.OutputText("Factorize...", true);
            int vcount = mesh.VertexCount;
            ccsA = new CCSMatrix(BuildMatrixA());
            // A has more rows than columns, so the least-squares x is found from AᵀA x = Aᵀb; the
            // Laplacian rows alone send constant vectors to zero, and the constraint rows are what
            // pin that constant down.
            ccsATA = ccsA.TransposeMultiplySelf();
            solver = Factorization(ccsATA);

            // BuildMatrixA adds the constraint rows in increasing vertex index.
            int[] constraintOrder = (int[])featureVertices.Clone();
            Array.Sort(constraintOrder);
            solution = new double[featureVertices.Length][];
            for (int i = 0; i < featureVertices.Length; i++)
            {
                Program.OutputText("Solve harmonic field " + i + "...", true);
                double[] b = new double[ccsA.RowSize];
                // b is zero except in the constraint row of feature i, so the fit aims for 1 there
                // and 0 at every other feature; e.g. with features {40, 7, 90}, feature 0 (vertex
                // 40) sorts to position 1 and sets b[vcount + 1].
                b[vcount + Array.IndexOf(constraintOrder, featureVertices[i])] = constraintConstant;
                double[] ATb = ccsA.TransposeMultiply(b);
                // Solve writes x through the pinned pointer; both arrays stay pinned only for the
                // length of the call.
                double[] x = new double[vcount];
                fixed (double* px = x, pATb = ATb)
                    Solve(solver, px, pATb);
                // Rescaling puts every field on the same [0,1] range for LabelByLargest and for
                // the colour ramp; e.g. 0.1, 0.3, 0.5 become 0, 0.5, 1.
                LinearNormalizeVector(x);
                solution[i] = x;
            }
            // The factor is released once all right-hand sides are solved, and the handle is
            // cleared afterwards.
            FreeSolver(solver);
            solver = null;

            segmentation = LabelByLargest(solution);
            Program.OutputText("Done.", true);
        }

        /// <summary>
        /// Labels each vertex with the index of the field that is largest there; ties go to the
        /// lower index.
        /// </summary>
        internal static int[] LabelByLargest(double[][] fields)
        {
            // ret starts all zero, so field 0 keeps a vertex unless a later field is strictly
            // larger; e.g. values 0.2, 0.7, 0.7 give label 1. At least one field is needed, and
            // every field must be as long as fields[0].
            int[] ret = new int[fields[0].Length];
            for (int v = 0; v < ret.Length; v++)
                for (int i = 1; i < fields.Length; i++)
                    if (fields[i][v] > fields[ret[v]][v])
                        ret[v] = i;
            return ret;
        }

        /// <summary>
        /// Each face adds its three corner angles to its corners, and each vertex then gets |sum -
        /// 2π|. An interior vertex with six equilateral triangles sums to 6·π/3 = 2π and gets 0; a
        /// cube-like corner with three right angles gets 2π - 3π/2 = π/2.
        /// </summary>
        double[] ComputeGaussianCurvature()
        {
            Program.OutputText("Compute Gaussian curvature...", true);
            int vcount = mesh.VertexCount;
            int fcount = mesh.FaceCount;

            double[] ret = new double[vcount];
            for (int i = 0; i < vcount; i++)
                ret[i] = 0;
            for (int i = 0; i < fcount; i++)
            {
                // FaceIndex holds three vertex indices per face and VertexPos three coordinates
                // per vertex, hence the offsets of three.
                int s = i * 3;
                int v1 = mesh.FaceIndex[s];
                int v2 = mesh.FaceIndex[s + 1];
                int v3 = mesh.FaceIndex[s + 2];

                Vector3d p1 = new Vector3d(mesh.VertexPos, v1 * 3);
                Vector3d p2 = new Vector3d(mesh.VertexPos, v2 * 3);
                Vector3d p3 = new Vector3d(mesh.VertexPos, v3 * 3);
                double edge1 = (p2 - p3).Length();
                double edge2 = (p3 - p1).Length();
                double edge3 = (p1 - p2).Length();
                double edge1squared = edge1 * edge1;
                double edge2squared = edge2 * edge2;
                double edge3squared = edge3 * edge3;

                // Law of cosines: each angle sits opposite the edge subtracted in its numerator,
                // e.g. theta1 at v1 lies opposite edge1 = |p2 - p3|.
                double theta1 = Math.Acos((edge2squared + edge3squared - edge1squared) / (2 * edge2 * edge3));
                double theta2 = Math.Acos((edge3squared + edge1squared - edge2squared) / (2 * edge3 * edge1));
                double theta3 = Math.Acos((edge1squared + edge2squared - edge3squared) / (2 * edge1 * edge2));

                // A zero-length edge makes a cosine 0/0, and rounding can push a cosine just
                // outside [-1, 1]; either case makes Math.Acos return NaN, and the whole
                // computation then stops with an exception.
                if (Double.IsNaN(theta1) || Double.IsNaN(theta2) || Double.IsNaN(theta3)) throw new System.Exception();
                ret[v1] += theta1;
                ret[v2] += theta2;
                ret[v3] += theta3;
            }

            double twoPi = Math.PI * 2;
            for (int i = 0; i < vcount; i++)
                ret[i] = Math.Abs(ret[i] - twoPi);

            return ret;
        }

        int[] FindFeatureVertices()
        {
            // Two farthest-vertex hops from vertex 0 reach a vertex near one end of the mesh's
            // longest extent, and that vertex seeds the sampling.
            int sourceIndex = FindFarthestVertexFrom(0);//find extremal point
            sourceIndex = FindFarthestVertexFrom(sourceIndex);//find extremal point

            Program.OutputText(sourceIndex.ToString(), true);

            int vcount = mesh.VertexCount;
            // minimumDistance[j] is the distance from j to the nearest feature chosen so far;
            // starting at MaxValue lets the first source overwrite every entry.
            double[] minimumDistance = new double[vcount];
            for (int i = 0; i < vcount; i++)
                minimumDistance[i] = Double.MaxValue;

            List<int> ret = new List<int>();
            // Farthest-point sampling: each round adds the current source, folds its distances
            // into minimumDistance, and takes as the next source the vertex whose nearest feature
            // is farthest away.
            for (int i = 0; i < options.NumOfFeatures; i++)
            {
                ret.Add(sourceIndex);

                double[] distance = null;
                if (options.UseAngularDistance)
                    distance = FindDistanceFrom_angular(sourceIndex);
                else
                    distance = FindDistanceFrom(sourceIndex);

                for (int j = 0; j < vcount; j++)
                    if (distance[j] < minimumDistance[j])
                        minimumDistance[j] = distance[j];

                double maxDistance = 0;
                int maxDistanceIndex = -1;
                for (int j = 0; j < vcount; j++)
                    if (minimumDistance[j] > maxDistance)
                    {
                        maxDistance = minimumDistance[j];
                        maxDistanceIndex = j;
                    }
                sourceIndex = maxDistanceIndex;

                Program.OutputText(maxDistance.ToString(), true);
            }

            // The Flag marks hand the features to BuildMatrixA, which adds a constraint row for
            // each flagged vertex; clearing first removes marks left by any earlier use of the
            // mesh.
            for (int i = 0; i < vcount; i++)
                mesh.Flag[i] = 0;
            for (int i = 0; i < ret.Count; i++)
                mesh.Flag[ret[i]] = 1;

            return ret.ToArray();
        }

        /// <summary>
        /// Dijkstra over mesh edges weighted by Euclidean edge length. All records enter the heap
        /// up front at MaxValue except the source at 0. Because weights are never negative, a
        /// record taken by DeleteMin never improves again, so Update only reaches records still in
        /// the heap. Vertices not connected to the source keep Double.MaxValue.
        /// </summary>
        double[] FindDistanceFrom(int sourceIndex)
        {
            int size = mesh.VertexCount;
            VertexRecord[] vertexRecords = new VertexRecord[size];
            PriorityQueue PQ = new PriorityQueue(size);
            for (int i = 0; i < size; i++)
                vertexRecords[i] = new VertexRecord(i);
            vertexRecords[sourceIndex].Distance = 0;
            for (int i = 0; i < size; i++)
                PQ.Insert(vertexRecords[i]);
            while (!PQ.IsEmpty())
            {
                VertexRecord cr = PQ.DeleteMin() as VertexRecord;

                Vector3d cPos = new Vector3d(mesh.VertexPos, cr.Index * 3);
                int[] adjVertex = mesh.AdjVV[cr.Index];
                for (int i = 0; i < adjVertex.Length; i++)
                {
                    int adjIndex = adjVertex[i];
                    Vector3d adjPos = new Vector3d(mesh.VertexPos, adjIndex * 3);
                    double newDistance = cr.Distance + (cPos - adjPos).Length();
                    if (newDistance < vertexRecords[adjIndex].Distance)
                    {
                        vertexRecords[adjIndex].Distance = newDistance;
                        PQ.Update(vertexRecords[adjIndex]);
                    }
                }
            }

            double[] ret = new double[size];
            for (int i = 0; i < size; i++)
                ret[i] = vertexRecords[i].Distance;
            return ret;
        }

        /// <summary>
        /// Same search as FindDistanceFrom, but an edge costs the length of the difference of its
        /// two vertex normals, so flat stretches cost little and creases cost most; parallel
        /// normals add 0, and unit normals at right angles add √2.
        /// </summary>
        double[] FindDistanceFrom_angular(int sourceIndex)
        {
            int size = mesh.VertexCount;
            VertexRecord[] vertexRecords = new VertexRecord[size];
            PriorityQueue PQ = new PriorityQueue(size);
            for (int i = 0; i < size; i++)
                vertexRecords[i] = new VertexRecord(i);
            vertexRecords[sourceIndex].Distance = 0;
            for (int i = 0; i < size; i++)
                PQ.Insert(vertexRecords[i]);
            while (!PQ.IsEmpty())
            {
                VertexRecord cr = PQ.DeleteMin() as VertexRecord;

                Vector3d cNormal = new Vector3d(mesh.VertexNormal, cr.Index * 3);
                int[] adjVertex = mesh.AdjVV[cr.Index];
                for (int i = 0; i < adjVertex.Length; i++)
                {
                    int adjIndex = adjVertex[i];
                    Vector3d adjNormal = new Vector3d(mesh.VertexNormal, adjIndex * 3);
                    double newDistance = cr.Distance + (cNormal - adjNormal).Length();
                    if (newDistance < vertexRecords[adjIndex].Distance)
                    {
                        vertexRecords[adjIndex].Distance = newDistance;
                        PQ.Update(vertexRecords[adjIndex]);
                    }
                }
            }

            double[] ret = new double[size];
            for (int i = 0; i < size; i++)
                ret[i] = vertexRecords[i].Distance;
            return ret;
        }

        /// <summary>
        /// Heap entry for one vertex: distance is its tentative Dijkstra distance, and pqIndex is
        /// the heap slot that the queue writes back on each move.
        /// </summary>
        class VertexRecord : PriorityQueueElement
        {
            int pqIndex = -1;
            int index = -1;
            double distance = Double.MaxValue;

            public VertexRecord(int index)
            {
                this.index = index;
            }

            public int Index
            {
                get { return index; }
            }

            public double Distance
            {
                get { return distance; }
                set { distance = value; }
            }

            #region PriorityQueueElement implementation

            public int PQIndex
            {
                get { return pqIndex; }
                set { pqIndex = value; }
            }

            /// <summary>
            /// Orders by distance alone; the cast expects the other element to be a VertexRecord as
            /// well.
            /// </summary>
            public int CompareTo(System.Collections.Generic.PriorityQueueElement other)
            {
                VertexRecord otherRecord = other as VertexRecord;
                if (this.distance < otherRecord.distance) return -1;
                else if (this.distance > otherRecord.distance) return 1;
                else return 0;
            }

            #endregion
        }

        /// <summary>
        /// Returns the vertex with the largest distance from sourceIndex, keeping the first one on
        /// ties; if no distance is above 0, as with a single vertex, it returns -1.
        /// </summary>
        int FindFarthestVertexFrom(int sourceIndex)
        {
            double[] distance = FindDistanceFrom(sourceIndex);
            double maxDistance = 0;
            int maxDistanceIndex = -1;

            for (int i = 0; i < distance.Length; i++)
                if (distance[i] > maxDistance)
                {
                    maxDistance = distance[i];
                    maxDistanceIndex = i;
                }

            return maxDistanceIndex;
        }

        /// <summary>
        /// A vertex counts as concave when d, the sum of the vectors to its neighbours (valence
        /// times the offset to their centroid), points along the normal: d·n &gt; 0.2|d|, which for
        /// a unit normal means an angle under about 78 degrees. When d is zero the test is 0 &gt;
        /// 0, so the vertex is not concave.
        /// </summary>
        bool[] FindConcaveVertices()
        {
            int vertexCount = mesh.VertexCount;
            bool[] returnValue = new bool[vertexCount];
            for (int i = 0; i < vertexCount; i++)
            {
                Vector3d p = new Vector3d(mesh.VertexPos, i * 3);
                Vector3d d = new Vector3d();
                Vector3d n = new Vector3d(mesh.VertexNormal, i * 3);
                int[] adjVertex = mesh.AdjVV[i];
                for (int j = 0; j < adjVertex.Length; j++)
                {
                    int idx = adjVertex[j];
                    Vector3d neighbor = new Vector3d(mesh.VertexPos, idx * 3);
                    d += neighbor - p;
                }
                double dlength = d.Length();
                returnValue[i] = (d.Dot(n) > dlength * 0.2);
            }

            return returnValue;
        }

        /// <summary>
        /// Row i is f times (mean of neighbours minus x_i): each neighbour gets f/valence and the
        /// diagonal gets -f, so every row sums to zero. f = 1/(K + 0.001), multiplied by 100 away
        /// from concave vertices; at K = 0 a convex vertex weighs 100000 and a concave one 1000.
        /// Smoothness is therefore weakest at concave vertices, and the field's steep change
        /// settles there.
        /// </summary>
        SparseMatrix BuildMatrixA()
        {
            int vertexCount = mesh.VertexCount;
            SparseMatrix ret = new SparseMatrix(vertexCount, vertexCount);
            for (int i = 0; i < vertexCount; i++)
            {
                double move = 1.0 / (mesh.AdjVV[i].Length);
                double f = 1;
                double dRow = 0;

                f = 1 / (gaussianCurvature[i] + 0.001);

                if (concaveVertices[i] == false)
                    f *= 100;

                for (int j = 0; j < mesh.AdjVV[i].Length; j++)
                {
                    dRow += move * f;
                    ret.AddElement(i, mesh.AdjVV[i][j], move * f);
                }
                ret.AddElement(i, i, -dRow);
            }

            // Adds one row per flagged vertex, with constraintConstant in that vertex's column, in
            // increasing vertex order; the constructor's right-hand side depends on this order.
            for (int i = 0; i < vertexCount; i++)
            {
                if (mesh.Flag[i] == 0) continue;
                ret.AddRow();
                ret.AddValueTo(ret.RowSize - 1, i, constraintConstant);
            }

            // Elements are sorted before the constructor builds a CCSMatrix from the result.
            ret.SortElement();
            return ret;
        }

        /// <summary>
        /// Passes AᵀA's index and value arrays to the native solver. They are pinned only for this
        /// call, and the caller owns the returned handle until FreeSolver.
        /// </summary>
        unsafe void* Factorization(CCSMatrix C)
        {
            fixed (int* pRowIndex = C.RowIndex)
            {
                fixed (int* pColIndex = C.ColIndex)
                {
                    fixed (double* pValue = C.Values)
                    {
                        return CreaterCholeskySolver(C.ColumnSize, C.NumNonZero, pRowIndex, pColIndex, pValue);
                    }
                }
            }
        }

        /// <summary>
        /// Rescales in place to [0,1] using the minimum and maximum; a constant vector has range 0,
        /// so it is left unchanged instead of being divided by zero.
        /// </summary>
        void LinearNormalizeVector(double[] values)
        {
            double vmax = double.MinValue;
            double vmin = double.MaxValue;
            int vcount = values.Length;

            for (int i = 0; i < vcount; i++)
            {
                if (values[i] < vmin) vmin = values[i];
                if (values[i] > vmax) vmax = values[i];
            }
            if (vmax - vmin > 0)
            {
                for (int i = 0; i < vcount; i++)
                {
                    values[i] = (values[i] - vmin) / (vmax - vmin);
                }
            }
        }

        /// <summary>
        /// Builds three colour components per vertex on a blue, cyan, green, yellow, red ramp after
        /// min-max rescaling; e.g. a rescaled 0.6 falls in the third band and gives r = 0.4, g = 1,
        /// b = 0.
        /// </summary>
        double[] ConvertColor(double[] values)
        {
            if (values == null) return null;

            int vcount = mesh.VertexCount;
            double vmin = Double.MaxValue;
            double vmax = Double.MinValue;
            double[] ret = new double[vcount * 3];
            for (int i = 0; i < vcount; i++)
            {
                if (values[i] < vmin) vmin = values[i];
                if (values[i] > vmax) vmax = values[i];
            }

            for (int i = 0; i < vcount; i++)
            {
                double value = (values[i] - vmin) / (vmax - vmin);

                double r = 1, g = 1, b = 1;
                if (value < 0.25)
                {
                    r = 0;
                    g = 4 * value;
                }
                else if (value < 0.5)
                {
                    r = 0;
                    b = 1 + 4 * (0.25 - value);
                }
                else if (value < 0.75)
                {
                    r = 4 * (value - 0.5);
                    b = 0;
                }
                else
                {
                    g = 1 + 4 * (0.75 - value);
                    b = 0;
                }
                int begin = i * 3;
                ret[begin] = r;
                ret[begin + 1] = g;
                ret[begin + 2] = b;
            }

            return ret;
        }

        /// <summary>
        /// Draws every face as filled, lit triangles with per-vertex colours; colorValue needs
        /// three doubles per vertex. The arrays are pinned while glDrawElements runs, and that is
        /// when OpenGL reads client arrays.
        /// </summary>
        unsafe void DrawColorValue(double[] colorValue)
        {
            if (colorValue == null) return;

            Gl.glShadeModel(Gl.GL_SMOOTH);
            Gl.glPolygonMode(Gl.GL_FRONT_AND_BACK, Gl.GL_FILL);
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_COLOR_MATERIAL);

            Mesh m = mesh;
            Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
            Gl.glEnableClientState(Gl.GL_NORMAL_ARRAY);
            Gl.glEnableClientState(Gl.GL_COLOR_ARRAY);
            fixed (double* pV = m.VertexPos)
            {
                fixed (double* pN = m.VertexNormal)
                {
                    fixed (double* pC = colorValue)
                    {
                        fixed (int* pF = m.FaceIndex)
                        {
                            Gl.glVertexPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pV);
                            Gl.glNormalPointer(Gl.GL_DOUBLE, 0, (IntPtr)pN);
                            Gl.glColorPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pC);
                            Gl.glDrawElements(Gl.GL_TRIANGLES, m.FaceCount * 3, Gl.GL_UNSIGNED_INT, (IntPtr)pF);
                        }
                    }
                }
            }
            Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
            Gl.glDisableClientState(Gl.GL_NORMAL_ARRAY);
            Gl.glDisableClientState(Gl.GL_COLOR_ARRAY);
            Gl.glDisable(Gl.GL_LIGHTING);
        }

        /// <summary>
        /// Draws the enabled layers in a fixed order, each one independent of the others.
        /// </summary>
        public void Display()
        {
            if (showSegmentation)
                DrawSegmentation();
            if (showConcaveVertices)
                DrawConcaveVertices();
            if (showGaussianCurvature)
                DrawGaussianCurvature();
            if (showHarmonicField)
                DrawHarmonicField();
        }

        /// <summary>
        /// Marks each concave vertex with a cyan point, reading its coordinates straight from the
        /// pinned position array.
        /// </summary>
        unsafe void DrawConcaveVertices()
        {
            if (concaveVertices == null) return;
            Mesh m = mesh;
            Gl.glColor3f(0, 1, 1);
            Gl.glPointSize(4);

            fixed (double* pV = m.VertexPos)
            {
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glVertexPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pV);
                Gl.glBegin(Gl.GL_POINTS);
                for (int i = 0; i < m.VertexCount; i++)
                {
                    if (concaveVertices[i] == false) continue;
                    Gl.glVertex3dv((IntPtr)(pV + i * 3));
                }
                Gl.glEnd();
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
            }
        }

        /// <summary>
        /// Draws nothing until the constructor has produced both the features and the labels.
        /// </summary>
        void DrawSegmentation()
        {
            if (featureVertices == null) return;
            if (segmentation == null) return;
            DrawSegmentation(mesh, segmentation);
        }

        /// <summary>
        /// Draws each vertex as a point coloured by its label.
        /// </summary>
        internal static unsafe void DrawSegmentation(Mesh m, int[] segmentation)
        {
            Gl.glColor3f(1, 0.4f, 0.4f);
            Gl.glPointSize(4);

            fixed (double* pV = m.VertexPos)
            {
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glVertexPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pV);
                Gl.glBegin(Gl.GL_POINTS);
                for (int i = 0; i < m.VertexCount; i++)
                {
                    int seg = segmentation[i];
                    switch (seg % 12)
                    {
                        case 0: Gl.glColor3f(1, 0, 1); break;
                        case 1: Gl.glColor3f(1, 0, 0); break;
                        case 2: Gl.glColor3f(0, 1, 0); break;
                        case 3: Gl.glColor3f(0, 0, 1); break;
                        case 4: Gl.glColor3f(1, 1, 0); break;
                        case 5: Gl.glColor3f(0, 1, 1); break;
                        case 6: Gl.glColor3f(0.5f, 0, 0); break;
                        case 7: Gl.glColor3f(0, 0.5f, 0); break;
                        case 8: Gl.glColor3f(0, 0, 0.5f); break;
                        case 9: Gl.glColor3f(0.5f, 0.5f, 0); break;
                        case 10: Gl.glColor3f(0, 0.5f, 0.5f); break;
                        case 11: Gl.glColor3f(0.5f, 0, 0.5f); break;
                    }
                    Gl.glVertex3dv((IntPtr)(pV + i * 3));
                }
                Gl.glEnd();
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
            }
        }

        /// <summary>
        /// Colours the raw curvature on the same ramp as ConvertColor without rescaling it: a
        /// defect of 0 is blue, and 0.6 gives r = 0.4, g = 1, b = 0.
        /// </summary>
        unsafe void DrawGaussianCurvature()
        {
            if (gaussianCurvature == null) return;
            Mesh m = mesh;
            Gl.glPointSize(4);

            fixed (double* pV = m.VertexPos)
            {
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glVertexPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pV);
                Gl.glBegin(Gl.GL_POINTS);
                for (int i = 0; i < m.VertexCount; i++)
                {
                    float value = (float)gaussianCurvature[i];
                    double r = 1, g = 1, b = 1;
                    if (value < 0.25)
                    {
                        r = 0;
                        g = 4 * value;
                    }
                    else if (value < 0.5)
                    {
                        r = 0;
                        b = 1 + 4 * (0.25 - value);
                    }
                    else if (value < 0.75)
                    {
                        r = 4 * (value - 0.5);
                        b = 0;
                    }
                    else
                    {
                        g = 1 + 4 * (0.75 - value);
                        b = 0;
                    }
                    Gl.glColor3d(r, g, b);
                    Gl.glVertex3dv((IntPtr)(pV + i * 3));
                }
                Gl.glEnd();
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
            }
        }

        /// <summary>
        /// Shows field FieldIndex on the same ramp; the fields are already in [0,1], so values near
        /// 1, around the field's own feature, show red and values near 0 show blue.
        /// </summary>
        unsafe void DrawHarmonicField()
        {
            if (gaussianCurvature == null) return;
            Mesh m = mesh;
            Gl.glPointSize(4);

            fixed (double* pV = m.VertexPos)
            {
                Gl.glEnableClientState(Gl.GL_VERTEX_ARRAY);
                Gl.glVertexPointer(3, Gl.GL_DOUBLE, 0, (IntPtr)pV);
                Gl.glBegin(Gl.GL_POINTS);
                for (int i = 0; i < m.VertexCount; i++)
                {
                    float value = (float)solution[fieldIndex][i];
                    double r = 1, g = 1, b = 1;
                    if (value < 0.25)
                    {
                        r = 0;
                        g = 4 * value;
                    }
                    else if (value < 0.5)
                    {
                        r = 0;
                        b = 1 + 4 * (0.25 - value);
                    }
                    else if (value < 0.75)
                    {
                        r = 4 * (value - 0.5);
                        b = 0;
                    }
                    else
                    {
                        g = 1 + 4 * (0.75 - value);
                        b = 0;
                    }
                    Gl.glColor3d(r, g, b);
                    Gl.glVertex3dv((IntPtr)(pV + i * 3));
                }
                Gl.glEnd();
                Gl.glDisableClientState(Gl.GL_VERTEX_ARRAY);
            }
        }

        public enum EnumDisplayMode
        {
            None,
            GaussianCurvature
        }
    }

    /// <summary>
    /// Lets a property grid expand a segmenter into its public properties and show it as text
    /// through its ToString.
    /// </summary>
    public class IsolineSegmenterConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(IsolineSegmenter))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is IsolineSegmenter)
            {
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
