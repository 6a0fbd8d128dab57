/*
 * Holds one loaded mesh with its file name, its current transform (identity at start), the display
 * objects attached to it and the two segmenters, for editing in a property grid. Browsable(false)
 * hides the mesh, the transform and the object list there, and ReadOnly keeps the file name from
 * being edited.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace IsolineSegmentation
{
    public class MeshRecord
    {
        MyGeometry.Mesh mesh;
        MyGeometry.Matrix4d currentTransformationMatrix;
        string filename;
        List<MeshView.IMeshDisplay> algorithmObjects;
        IsolineSegmenter isolineSegmenter;
        RandomWalkSegmenter randomWalkSegmenter;

        [Browsable(false)]
        public MyGeometry.Mesh Mesh
        {
            get { return mesh; }
            set { mesh = value; }
        }

        [Browsable(false)]
        public MyGeometry.Matrix4d CurrentTransformation
        {
            get { return currentTransformationMatrix; }
            set { currentTransformationMatrix = value; }
        }

        [ReadOnly(true)]
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        [Browsable(false)]
        public List<MeshView.IMeshDisplay> AlgorithmObjects
        {
            get { return algorithmObjects; }
            set { algorithmObjects = value; }
        }

        /// <summary>
        /// Both counts read straight through to Mesh, so they throw if Mesh has been set to null.
        /// </summary>
        public int VertexCount
        {
            get { return Mesh.VertexCount; }
        }

        public int FaceCount
        {
            get { return Mesh.FaceCount; }
        }

        public IsolineSegmenter IsolineSegmenter
        {
            get { return isolineSegmenter; }
            set { isolineSegmenter = value; }
        }

        public RandomWalkSegmenter RandomWalkSegmenter
        {
            get { return randomWalkSegmenter; }
            set { randomWalkSegmenter = value; }
        }

        /// <summary>
        /// The display list starts empty, and both segmenters stay null until they are assigned.
        /// </summary>
        public MeshRecord(MyGeometry.Mesh m)
        {
            this.Mesh = m;
            CurrentTransformation = MyGeometry.Matrix4d.IdentityMatrix();
            AlgorithmObjects = new List<MeshView.IMeshDisplay>();
        }
    }
}
