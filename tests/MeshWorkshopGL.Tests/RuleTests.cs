/*
 * Checks rules beneath the user tasks. An OBJ import that breaks a rule must show its own message
 * box and leave the picked object's faces as they were. The UV conversion must map between raw
 * values and 0..1 as the worked numbers below show.
 */
using System;
using System.IO;
using Xunit;

namespace MeshWorkshopGL.Tests
{
    /// <summary>The rules and error paths the jobs rest on.</summary>
    public class RuleTests : IDisposable
    {
        public void Dispose() { Window.Close(); }

        [Fact]
        public void ImportErrors_ShowTheProgramsOwnMessages_AndLeaveTheObjectAlone()
        {
            string dir = Window.WriteTriple();
            Window.Start();
            Window.Open(Path.Combine(dir, "objs0-1.dat"));
            // No path is given, so the message must come before any file dialog would need
            // answering.
            Assert.Equal(new[] { "No object selected to replace!" }, Window.Answering(() => Window.Click("cImportObj")));

            Window.Form.lstObjs.SelectedIndex = 1;
            string mtl = "newmtl wood\nmap_Kd tx3.bmp\n";
            // Each row holds a file name, the OBJ text, the MTL text (or null for none) and the
            // single message expected.
            string[,] cases =
            {
                { "nomtl", "v 0 0 0\n", null, "Import error: no .MTL file found" },
                { "badv", "v 0 0\n", mtl, "Import error: bad vertex line, invalid coordinates" },
                { "badvt", "vt 0\n", mtl, "Import error: bad uv coordinate, invalid entry" },
                { "badmtl", "usemtl\n", mtl, "Import error: bad usemtl line in .obj file" },
                { "badf", "v 0 0 0\nvt 0 0\nf 1/1 1/1 1/1 1/1 1/1\n", mtl, "Import error: bad face format, poptb only supports meshes with triangles or quads." },
                { "notex", "v 0 0 0\nf 1 1 1\n", mtl, "Import error: face with no valid texture entry" },
                { "past", "v 0 0 0\nvt 0 0\nf 1/1 2/1 1/1\n", mtl, "Import error: bad face format, poptb only supports meshes with triangles or quads." },
                { "far", "v 0 9000 0\nvt 0 0\nf 1/1 1/1 1/1\n", mtl, "Import error: bad vertex line, invalid coordinates" },
            };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                string obj = Window.WriteObj(dir, cases[i, 0], cases[i, 1], cases[i, 2]);
                Assert.Equal(new[] { cases[i, 3] }, Window.Answering(() => Window.Click("cImportObj"), obj));
                // Object 1's six faces must survive each failed import.
                Assert.Equal(6, Program.ObjectScratchpad.P3Objects[1].NumFaces);
            }
        }

        [Fact]
        public void UVs_MapRawValuesOntoZeroToOne_AndBack_ClampingOnlyAboveOne()
        {
            // 1048575.5 is half of 2097151, so it maps to 0.5. Going back, 1.5 clamps to 1 and
            // gives 2097151, while -0.25 is kept and gives -0.25 × 2097151 = -524287.75.
            Assert.Equal(0.5f, Program.Transform_UVs(1048575.5f, 0).u, 6);
            cPopObjs.S_Part_UV raw = Program.UnTransform_UVs(1.5f, -0.25f);
            Assert.Equal(2097151f, raw.u);
            Assert.Equal(-524287.75f, raw.v, 1);
        }
    }
}
