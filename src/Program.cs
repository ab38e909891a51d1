/*
 * Sets up and runs the Windows Forms application: Main assigns the shared static objects,
 * including a 256-slot texture table, then creates the main form, runs the update check and enters
 * the message loop. Helper methods scale UVs to and from the 0 to 1 range by 2097151, test for
 * numbers and strip directories from paths.
 */
using System;
using System.Windows.Forms;
using SharpGL;
using SharpGL.SceneGraph;
using SharpGL.SceneGraph.Assets;

namespace MeshWorkshopGL
{
    internal static class Program
    {
        // List of all textures and their GL texture IDs
        public static previewtex[] glTexts;

        public static cPopObjs PopObjects;
        public static cWavefront WaveObj;
        public static cObjectCache ObjectScratchpad;
        public static fMain FMain;
        public static cUpdater Updater;

        // Used by GL Preview to store texture IDs
        public struct previewtex
        {
            public Texture gltex;
            public string texpath;
        }

        // Used by GL Preview to contain faceinfo
        public struct S_faceinf
        {
            public int FaceTex;
            public int FaceVertCount;
        } ;

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            PopObjects = new cPopObjs();
            WaveObj = new cWavefront();
            glTexts = new previewtex[256];
            ObjectScratchpad = new cObjectCache();
            Updater = new cUpdater();

            FMain = new fMain();
            Updater.CheckIfUpdate();
            Application.Run(FMain);
        }

        // Simple helper functions
        #region Simple HelperFunctions
        public static cPopObjs.S_Part_UV Transform_UVs(float u, float v)
        {
            cPopObjs.S_Part_UV OutUV;
            // Maps a stored value into the 0 to 1 range, e.g. u = 2097151 gives 1.0 and u =
            // 1048575.5 gives 0.5.
            OutUV.u = u / 2097151;
            OutUV.v = v / 2097151;
            return OutUV;
        }

        public static cPopObjs.S_Part_UV UnTransform_UVs(float u, float v)
        {
            cPopObjs.S_Part_UV OutUV;

            // Only values above 1 are clamped; negatives pass through, so u = 1.5 gives 2097151
            // while u = -0.5 gives -1048575.5.
            if (u > 1) { u = 1; }
            OutUV.u = u * 2097151;
            if (v > 1) { v = 1; }
            OutUV.v = v * 2097151;
            return OutUV;
        }

        public static bool IsNumeric(string s)
        {
            float output;
            // Only success is reported; the parsed value is discarded.
            return float.TryParse(s, out output);
        }

        public static string FnFromString(string fn)
        {
            // Splits only on backslashes, so "C:\a\b.png" gives "b.png", a string without one is
            // returned unchanged, and a trailing backslash yields an empty string.
            int loc = fn.LastIndexOf('\\');
            if (loc != -1)
            {
                return fn.Substring(loc + 1, fn.Length - (loc + 1));
            }
            return fn;
        }
        #endregion
    }
}
