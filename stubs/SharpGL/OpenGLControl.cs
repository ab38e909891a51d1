// Stands in for SharpGL's OpenGLControl. With no OpenGL to draw through, it raises
// OpenGLInitialized once and OpenGLDraw on a timer at FrameRate, then paints the outlines of what
// the handler issued through a simple perspective: faces against the background, line strips in
// orange.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SharpGL.Enumerations;

namespace SharpGL
{
    public delegate void RenderEventHandler(object sender, RenderEventArgs args);

    public class RenderEventArgs : EventArgs { }

    /// <summary>
    /// Only the value the program sets is declared here, while SharpGL's enumeration also has
    /// NativeWindow, HiddenWindow and FBO.
    /// </summary>
    public enum RenderContextType { DIBSection }

    public enum RenderTrigger { TimerBased }

    public class OpenGLControl : Control, ISupportInitialize
    {
        readonly Timer timer = new Timer();

        public OpenGLControl()
        {
            OpenGL = new OpenGL();
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            timer.Tick += (sender, e) => Invalidate();
        }

        public OpenGL OpenGL { get; private set; }
        /// <summary>
        /// This stub stores the flag and draws no readout, while SharpGL's control draws its draw
        /// time and frames per second in a corner when the flag is true.
        /// </summary>
        public bool DrawFPS { get; set; }
        public int FrameRate { get; set; }
        /// <summary>
        /// This stub stores these values and never reads them, while SharpGL builds its render
        /// context from them.
        /// </summary>
        public Version.OpenGLVersion OpenGLVersion { get; set; }
        public RenderContextType RenderContextType { get; set; }
        public RenderTrigger RenderTrigger { get; set; }

        public event EventHandler OpenGLInitialized;
        public event RenderEventHandler OpenGLDraw;

        public void BeginInit() { timer.Stop(); }

        public void EndInit()
        {
            if (OpenGLInitialized != null)
                OpenGLInitialized(this, EventArgs.Empty);
            timer.Interval = 1000 / Math.Max(FrameRate, 1);
            timer.Start();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (OpenGLDraw != null)
                OpenGLDraw(this, new RenderEventArgs());

            // A 45 degree field of view, as a usual perspective set-up gives.
            float scale = Height / 2f / (float)Math.Tan(Math.PI / 8);
            Color faces = Color.FromArgb(255 - BackColor.R, 255 - BackColor.G, 255 - BackColor.B);
            foreach (OpenGL.Primitive p in OpenGL.Frame)
            {
                int size = p.Mode == BeginMode.Triangles ? 3 : p.Mode == BeginMode.Quads ? 4 : p.Points.Count;
                using (Pen pen = new Pen(p.Mode == BeginMode.LineStrip ? Color.OrangeRed : faces, p.Width))
                {
                    for (int first = 0; size > 1 && first + size <= p.Points.Count; first += size)
                    {
                        PointF[] shape = new PointF[size];
                        bool seen = true;
                        for (int i = 0; i < size; i++)
                        {
                            double[] v = p.Points[first + i];
                            seen &= v[2] < -0.001;
                            shape[i] = new PointF((float)(Width / 2f + v[0] / -v[2] * scale), (float)(Height / 2f - v[1] / -v[2] * scale));
                        }
                        if (!seen)
                            continue;
                        if (p.Mode == BeginMode.LineStrip)
                            e.Graphics.DrawLines(pen, shape);
                        else
                            e.Graphics.DrawPolygon(pen, shape);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace SharpGL.Version
{
    public enum OpenGLVersion { OpenGL2_1 }
}

namespace SharpGL.Enumerations
{
    public enum BeginMode : uint { LineStrip = 0x0003, Triangles = 0x0004, Quads = 0x0007 }
}
