// Stands in for SharpGL's OpenGL class, which drives Windows' OpenGL. No OpenGL is called here:
// it draws no textures or shading, and records the triangles, quads and line strips issued
// between Begin and End, moved by the current matrix, for OpenGLControl to outline.
using System;
using System.Collections.Generic;
using SharpGL.Enumerations;
using SharpGL.SceneGraph.Assets;

namespace SharpGL
{
    public class OpenGL
    {
        public const uint GL_TEXTURE_2D = 0x0DE1;
        public const uint GL_TEXTURE_MIN_FILTER = 0x2801;
        public const uint GL_TEXTURE_MAG_FILTER = 0x2800;
        public const uint GL_LINEAR = 0x2601;
        public const uint GL_COLOR_BUFFER_BIT = 0x4000;
        public const uint GL_DEPTH_BUFFER_BIT = 0x0100;
        public const uint GL_SMOOTH = 0x1D01;
        public const uint GL_TRIANGLES = 0x0004;
        public const uint GL_QUADS = 0x0007;
        public const uint GL_LINE_STRIP = 0x0003;

        internal class Primitive
        {
            public BeginMode Mode;
            public float Width;
            public List<double[]> Points = new List<double[]>();
        }

        // What the last Flush handed over, in eye space.
        internal List<Primitive> Frame = new List<Primitive>();
        internal Texture BoundTexture;

        readonly List<Primitive> primitives = new List<Primitive>();
        double[] matrix = Identity();
        Primitive current;
        float lineWidth = 1;

        static double[] Identity()
        {
            return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        }

        // Column-major, as OpenGL keeps it: the new matrix is applied to vertices first.
        void Multiply(double[] m)
        {
            double[] r = new double[16];
            for (int c = 0; c < 4; c++)
                for (int row = 0; row < 4; row++)
                    for (int k = 0; k < 4; k++)
                        r[c * 4 + row] += matrix[k * 4 + row] * m[c * 4 + k];
            matrix = r;
        }

        // Texturing and shading have nothing to act on in an outline.
        public void Enable(uint cap) { }

        public void TexParameter(uint target, uint pname, uint param) { }

        public void Clear(uint mask)
        {
            if ((mask & GL_COLOR_BUFFER_BIT) != 0)
                primitives.Clear();
        }

        public void LoadIdentity() { matrix = Identity(); }

        public void Translate(float x, float y, float z)
        {
            Multiply(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1 });
        }

        public void Rotate(float angle, float x, float y, float z)
        {
            double len = Math.Sqrt(x * x + y * y + z * z);
            if (len == 0)
                return;
            double a = angle * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            double ux = x / len, uy = y / len, uz = z / len;
            Multiply(new double[] {
                ux * ux * (1 - c) + c, uy * ux * (1 - c) + uz * s, ux * uz * (1 - c) - uy * s, 0,
                ux * uy * (1 - c) - uz * s, uy * uy * (1 - c) + c, uy * uz * (1 - c) + ux * s, 0,
                ux * uz * (1 - c) + uy * s, uy * uz * (1 - c) - ux * s, uz * uz * (1 - c) + c, 0,
                0, 0, 0, 1 });
        }

        public void LineWidth(float width) { lineWidth = width; }

        public void ShadeModel(uint mode) { }

        public void Begin(uint mode)
        {
            current = new Primitive { Mode = (BeginMode)mode, Width = lineWidth };
        }

        public void TexCoord(float s, float t) { }

        public void Vertex(float x, float y, float z)
        {
            if (current == null)
                return;
            double[] m = matrix;
            current.Points.Add(new double[] {
                m[0] * x + m[4] * y + m[8] * z + m[12],
                m[1] * x + m[5] * y + m[9] * z + m[13],
                m[2] * x + m[6] * y + m[10] * z + m[14] });
        }

        public void End()
        {
            if (current != null)
                primitives.Add(current);
            current = null;
        }

        public void Flush() { Frame = new List<Primitive>(primitives); }
    }
}
