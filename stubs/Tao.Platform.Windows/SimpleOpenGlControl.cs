// Stand-in for Tao.Platform.Windows.SimpleOpenGlControl, the OpenGL control of the Tao framework.
// Tao's own control calls Windows' user32 and WGL, so it cannot run under Mono on Linux; this one
// hands the window and its GL context to OpenTK's GLControl. It has only the members that the
// project uses.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using Tao.OpenGl;

namespace Tao.Platform.Windows
{
    public class SimpleOpenGlControl : GLControl
    {
        byte accumBits = 0;
        byte colorBits = 32;
        byte depthBits = 16;
        byte stencilBits = 0;
        bool autoCheckErrors = false;
        bool autoFinish = false;
        bool autoMakeCurrent = true;
        bool autoSwapBuffers = true;

        public SimpleOpenGlControl()
            : base(GraphicsMode.Default)
        {
        }

        public byte AccumBits
        {
            get { return accumBits; }
            set { accumBits = value; }
        }

        public byte ColorBits
        {
            get { return colorBits; }
            set { colorBits = value; }
        }

        public byte DepthBits
        {
            get { return depthBits; }
            set { depthBits = value; }
        }

        public byte StencilBits
        {
            get { return stencilBits; }
            set { stencilBits = value; }
        }

        /// <summary>
        /// After painting, throws if OpenGL reports an error.
        /// </summary>
        public bool AutoCheckErrors
        {
            get { return autoCheckErrors; }
            set { autoCheckErrors = value; }
        }

        /// <summary>
        /// After painting, waits for OpenGL to finish.
        /// </summary>
        public bool AutoFinish
        {
            get { return autoFinish; }
            set { autoFinish = value; }
        }

        /// <summary>
        /// Before painting, makes this control's context current.
        /// </summary>
        public bool AutoMakeCurrent
        {
            get { return autoMakeCurrent; }
            set { autoMakeCurrent = value; }
        }

        /// <summary>
        /// After painting, shows what was drawn.
        /// </summary>
        public bool AutoSwapBuffers
        {
            get { return autoSwapBuffers; }
            set { autoSwapBuffers = value; }
        }

        /// <summary>
        /// Makes the context with the bits set now. GLControl takes its pixel format only when it
        /// is made, and makes the context with its window handle, so the format goes into it here
        /// and a window made before gets a new handle.
        /// </summary>
        public void InitializeContexts()
        {
            GraphicsMode mode = new GraphicsMode(colorBits, depthBits, stencilBits, 0, accumBits);
            typeof(GLControl).GetField("format", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, mode);
            if (IsHandleCreated)
                RecreateHandle();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (autoMakeCurrent)
                MakeCurrent();
            base.OnPaint(e);
            if (autoFinish)
                Gl.glFinish();
            if (autoCheckErrors)
            {
                int error = Gl.glGetError();
                if (error != Gl.GL_NO_ERROR)
                    throw new InvalidOperationException("OpenGL error " + error);
            }
            if (autoSwapBuffers)
                SwapBuffers();
        }
    }
}
