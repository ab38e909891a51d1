// Stands in for SharpGL's Texture: it reads the bitmap into memory instead of handing it to
// OpenGL, and throws as the real one does when the file cannot be read.
using System.Drawing;
using System.IO;

namespace SharpGL.SceneGraph.Assets
{
    public class Texture
    {
        Bitmap image;

        public bool Create(OpenGL gl, string path)
        {
            // A FileStream, because Mono's path mapping does not reach new Bitmap(path).
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (Bitmap read = new Bitmap(stream))
            {
                image = new Bitmap(read);
            }
            return true;
        }

        public void Destroy(OpenGL gl)
        {
            if (gl.BoundTexture == this)
                gl.BoundTexture = null;
            if (image != null)
                image.Dispose();
            image = null;
        }

        public void Bind(OpenGL gl) { gl.BoundTexture = this; }
    }
}
