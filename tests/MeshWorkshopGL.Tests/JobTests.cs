/*
 * Drives the program's main window through the Window helper, with one test for each user task:
 * starting, checking for an update, opening the objs0/facs0/pnts0 triple, picking objects and
 * faces, editing a face, exporting and importing OBJ files, saving the triple and opening help.
 * Most tests begin with OpenTriple, which writes the generated triple and loads it, so each
 * expected text can be traced back to the numbers Window.WriteTriple puts in the records. Program
 * state lives in statics that Window.Start rebuilds. Dispose closes the open windows and puts the
 * thread's culture back, so one test's picks and culture do not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MeshWorkshopGL.Tests
{
    /// <summary>One test a job of JOBS.md, each used from the window.</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit creates the class anew for each test, so this holds the culture from before the
        /// test, and Dispose can undo UseCommaCulture.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            Window.Close();
        }

        // Where the decimal separator is a comma, OBJ files still carry dots.
        static void UseCommaCulture() { CultureInfo.CurrentCulture = new CultureInfo("de-DE"); }

        /// <summary>
        /// ImportingAnObj expects the 0.5 here to come back as x 6 under de-DE, which shows the dot
        /// was read as a decimal point.
        /// </summary>
        const string TwoFaces = "v 0 0 0\nv 0.5 0 0\nv 1 1 0\nv 0 1 0\nvt 0 0\nvt 1 0\nvt 1 1\nvt 0 1\n"
            + "f 1/1 2/2 3/3\nusemtl wood\nf 1/1 2/2 3/3 4/4\n";
        /// <summary>
        /// The number in its map_Kd file name, 12, is the texture index the wood face is expected
        /// to show after import.
        /// </summary>
        const string Wood = "newmtl wood\nmap_Kd C:\\maps\\tx12.bmp\n";

        /// <summary>
        /// Looks the control up by field name on the main form, so it serves labels and text boxes
        /// alike.
        /// </summary>
        static string Text(string control) { return ((Control)Window.Field(Window.Form, control)).Text; }

        static string[] Texts(TreeNodeCollection nodes) { return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }

        /// <summary>
        /// Writes a fresh triple in a new temp folder, starts the window and loads objs0-1.dat
        /// through the Open menu. It returns the folder so a test can write further files beside
        /// the triple.
        /// </summary>
        static string OpenTriple()
        {
            string dir = Window.WriteTriple();
            Window.Start();
            Window.Open(Path.Combine(dir, "objs0-1.dat"));
            return dir;
        }

        /// <summary>
        /// With object 0 picked, node 0 is Face 1, because the face of no points gets no node.
        /// </summary>
        static void PickFace(int node)
        {
            Window.Form.t_objsparams.SelectedNode = Window.Form.t_objsparams.Nodes[node];
        }

        // The bounds of what the preview drew on its background.
        static Rectangle Drawn(Bitmap frame, Func<Color, bool> wanted = null)
        {
            // Pixels that are fully transparent or equal to the preview's background colour count
            // as not drawn. The optional wanted test narrows the rest, for example to the
            // orange-red of line strips.
            Color back = ((Control)Window.Field(Window.Form, "openGLControl1")).BackColor;
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int x = 0; x < frame.Width; x++)
                for (int y = 0; y < frame.Height; y++)
                {
                    Color c = frame.GetPixel(x, y);
                    if (c.A != 0 && c.ToArgb() != back.ToArgb() && (wanted == null || wanted(c)))
                    {
                        left = Math.Min(left, x); top = Math.Min(top, y);
                        right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                    }
                }
            // right stays -1 when no pixel matched. Otherwise the bounds are exclusive, so a
            // single pixel at (3,4) gives a 1 by 1 rectangle at (3,4).
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        [Fact]
        public void Start_OpensTheMainWindowWithItsMenus_AndNamesAMissingTexFolder()
        {
            Assert.Empty(Window.Answering(() => Window.Start()));
            Assert.Equal("Mesh Workshop - Sample Studio", Window.Form.Text);
            ToolStripItemCollection menus = ((MenuStrip)Window.Field(Window.Form, "menuStrip1")).Items;
            Assert.Equal(new[] { "File", "Help" }, menus.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Open Objs0", "Save Objs0", "Export", "Export All" },
                ((ToolStripMenuItem)menus[0]).DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text));
            Assert.Equal("Huh?", ((ToolStripMenuItem)menus[1]).DropDownItems[0].Text);
            // After a normal start, all entries of Program.glTexts must hold a texture.
            Assert.All(Program.glTexts, t => Assert.NotNull(t.gltex));

            string tex = Path.Combine(Application.StartupPath, "tex");
            // The folder is renamed rather than deleted, so the finally block can put it back for
            // later tests even when the assertion fails.
            Directory.Move(tex, tex + "-away");
            try
            {
                Assert.Contains("tex folder missing", Window.Answering(() => Window.Start()).Single());
            }
            finally
            {
                Directory.Move(tex + "-away", tex);
            }
        }

        /// <summary>
        /// Answers on the host and port of the UpdateUrl app setting and runs the update check with
        /// message boxes answered. BeginGetContext is called once, so one request is served.
        /// Disposing the listener stops it before the next call binds the same prefix.
        /// </summary>
        static List<string> CheckServing(string answer)
        {
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(new Uri(ConfigurationManager.AppSettings["UpdateUrl"]).GetLeftPart(UriPartial.Authority) + "/");
                server.Start();
                server.BeginGetContext(r =>
                {
                    HttpListenerContext asked = server.EndGetContext(r);
                    byte[] body = Encoding.ASCII.GetBytes(answer);
                    asked.Response.OutputStream.Write(body, 0, body.Length);
                    asked.Response.Close();
                }, null);
                return Window.Answering(Program.Updater.CheckIfUpdate);
            }
        }

        [Fact]
        public void UpdateCheck_TellsOnlyOfAHigherVersion()
        {
            Window.Start();
            Version running = typeof(fMain).Assembly.GetName().Version;
            Assert.Equal(new[] { "Version 9.1.0.0 is out, you have version " + running + "." }, CheckServing("9.1.0.0"));
            Assert.Empty(CheckServing(running.ToString()));
            Assert.Empty(CheckServing("0.9"));
            Assert.Empty(CheckServing("not a version"));
            // With the listener gone the check cannot connect, and still no message box may
            // appear.
            Assert.Empty(Window.Answering(Program.Updater.CheckIfUpdate));
        }

        [Fact]
        public void OpenObjs0_ListsEachObject_AlsoAfterExportAll()
        {
            string dir = OpenTriple();
            // One entry per objs0 record, in file order.
            Assert.Equal(new[] { "Object: 0", "Object: 1" }, Window.Form.lstObjs.Items.Cast<string>());
            Assert.Equal("Ready.", Window.Form.l_progstatusindicator.Text);

            // Export All leaves the bar's Maximum at the object count, below the load's steps.
            // Mono drops what the program's ProgressChanged throws, but a handler after it then
            // does not run. A face stays picked, as a user leaves it.
            Window.Form.lstObjs.SelectedIndex = 0;
            PickFace(0);
            Window.Click("exportAllToolStripMenuItem");
            // The same file picked again while the load runs, as a user may from the menu (the
            // dialog's FileOk, without a dialog's own message loop, so the load is still running).
            string objs = Path.Combine(dir, "objs0-1.dat");
            // Collects the percentages the worker reports. On the first report the same file is
            // picked again through OFD_FileOk, which is private and so is invoked by reflection.
            List<int> steps = new List<int>();
            ((BackgroundWorker)Window.Field(Program.PopObjects, "HeavyLifter")).ProgressChanged += (sender, e) =>
            {
                steps.Add(e.ProgressPercentage);
                if (steps.Count == 1)
                {
                    FileDialog dialog = (FileDialog)Window.Field(Window.Form, "OFD");
                    dialog.FileName = objs;
                    typeof(fMain).GetMethod("OFD_FileOk", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(Window.Form, new object[] { dialog, new CancelEventArgs() });
                }
            };
            Window.Open(objs);
            Assert.Empty(Window.Errors);
            // Four reports and no thread exception show the load ran through both the re-pick and
            // the smaller Maximum left by Export All.
            Assert.Equal(new[] { 1, 3, 4, 5 }, steps);
            Assert.Equal(2, Window.Form.lstObjs.Items.Count);

            // A load that fails says so and lists nothing.
            File.Delete(Path.Combine(dir, "pnts0-1.dat"));
            // Without pnts0-1.dat the load fails. The wait sits inside Answering so the timer
            // keeps closing the error box until the status returns to Ready.
            List<string> shown = Window.Answering(() =>
            {
                Window.Click("openObjs0ToolStripMenuItem");
                Window.Pump(() => Window.Form.l_progstatusindicator.Text == "Ready.");
            }, objs);
            Assert.StartsWith("Error when trying to load the objs0, facs0 and pnts0 files: ", shown.Single());
            Assert.False(Program.PopObjects.IsLoaded);
            Assert.Empty(Window.Form.lstObjs.Items);
        }

        [Fact]
        public void PickingAnObject_ShowsItsSpecs_AndEachFaceWithItsOwnFields()
        {
            OpenTriple();
            Window.Form.lstObjs.SelectedIndex = 0;
            // Object 0 holds facs records 0 to 2, with 0, 4 and 3 points, giving 3 faces and 7
            // points. They are numbered from 1 as the objs0 record stores them: faces 1 to 3,
            // points 1 to 7.
            Assert.Equal(new[] { "Face Count: 3", "Vertex Count: 7", "Start Face: 1", "End Face: 3", "Start Point: 1", "End Point: 7" },
                new[] { "l_facs", "l_pnts", "l_startface", "l_EndFace", "l_startpoint", "l_endpoint" }.Select(Text));

            TreeNodeCollection faces = Window.Form.t_objsparams.Nodes;
            // Record 0, the face of no points, is left out of the tree.
            Assert.Equal(new[] { "Face 1", "Face 2" }, Texts(faces));
            // Face 1 is facs record 1: texture index 1+1, flags 10+1, construction flag 30+1,
            // bucket adjust 1 and draw mode 7, as WriteTriple writes them.
            Assert.Equal(new[] { "Texture IDX: 2", "Flags: 11", "Construction Flag: 31", "Bucket Adj: 1", "Poly Draw Mode: 7", "Vertices", "BaseNormalIDX" },
                Texts(faces[0].Nodes));
            // Four nodes per corner (position, UV, raw UV, offset) times 4 corners.
            Assert.Equal(16, faces[0].Nodes[5].Nodes.Count);
            // For the second corner, corners[1] is (30,-30) and z is 6 × 1. The raw UV is 500001
            // and 1597151, shown scaled as 500001/2097151 ≈ 0.2384191 and 1597151/2097151 ≈
            // 0.7615809. Offset 1 is its place among the object's points.
            Assert.Equal(new[] { "x: 30 y: -30 z: 6", "u: 0.2384191 v: 0.7615809", "ou: 500001 ov: 1597151", "offset: 1" },
                Texts(faces[0].Nodes[5].Nodes).Skip(4).Take(4));
            // Base normal indices are face × 4 + i, so 4 to 7 here and 8 to 11 for the triangle of
            // record 2, which has 3 corners and so 12 nodes.
            Assert.Equal(new[] { "4", "5", "6", "7" }, Texts(faces[0].Nodes[6].Nodes));
            Assert.Equal(12, faces[1].Nodes[5].Nodes.Count);
            Assert.Equal(new[] { "8", "9", "10", "11" }, Texts(faces[1].Nodes[6].Nodes));
        }

        [Fact]
        public void Preview_DrawsThePickedObjectSpinning_AndTheWheelResizesIt()
        {
            OpenTriple();
            // Nothing may be drawn before an object is picked.
            Assert.Equal(Rectangle.Empty, Drawn(Window.Preview()));

            Window.Form.lstObjs.SelectedIndex = 1;
            Rectangle first = Drawn(Window.Preview());
            // Half a second of pumping lets the preview's timer redraw, and the spinning object
            // must then cover a different box.
            Window.Pump(() => false, 500);
            Rectangle turned = Drawn(Window.Preview());
            Assert.NotEqual(Rectangle.Empty, first);
            Assert.NotEqual(first, turned);

            Control preview = (Control)Window.Field(Window.Form, "openGLControl1");
            // OnMouseWheel is protected, so it is called by reflection with one notch (delta 120).
            // The object must then come out more than a fifth shorter.
            typeof(Control).GetMethod("OnMouseWheel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(preview, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120) });
            Assert.True(Drawn(Window.Preview()).Height < turned.Height * 0.8);
            Assert.Empty(Window.Errors);
        }

        [Fact]
        public void PickingAFace_ShowsItsPropertiesAndOutlinesIt()
        {
            OpenTriple();
            Window.Form.lstObjs.SelectedIndex = 0;
            // Matches the OrangeRed the preview stub gives line strips, while faces are drawn in
            // the inverse of the background.
            Func<Color, bool> orange = c => c.R > 200 && c.G < 120 && c.B < 60;
            // With no face picked, no line strip appears.
            Assert.Equal(Rectangle.Empty, Drawn(Window.Preview(), orange));

            // Node 1 is facs record 2: construction flag 30+2, draw mode 7, flags 10+2, general
            // 20+2 and bucket adjust 2.
            PickFace(1);
            Assert.Equal("Face Properties: 2", Text("grpfacs"));
            Assert.Equal(new[] { "32", "7", "12", "22", "2" },
                new[] { "t_faceconstructflag", "t_facedrawmod", "t_faceflags", "t_facegeneral", "t_facebucketadj" }.Select(Text));
            // Picking the face adds its orange outline.
            Assert.NotEqual(Rectangle.Empty, Drawn(Window.Preview(), orange));
        }

        [Fact]
        public void UpdatingAFace_KeepsTheNewValues()
        {
            OpenTriple();
            Window.Form.lstObjs.SelectedIndex = 0;
            PickFace(0);
            Window.Type("t_faceconstructflag", "40");
            Window.Type("t_facedrawmod", "5");
            Window.Type("t_faceflags", "99");
            Window.Type("t_facegeneral", "41");
            Window.Type("t_facebucketadj", "-3");
            Window.Click("c_updateface");

            // Picking another object and back rebuilds the tree, so the new values must come from
            // the stored faces and not from the old nodes.
            Window.Form.lstObjs.SelectedIndex = 1;
            Window.Form.lstObjs.SelectedIndex = 0;
            Assert.Equal(new[] { "Texture IDX: 2", "Flags: 99", "Construction Flag: 40", "Bucket Adj: -3", "Poly Draw Mode: 5" },
                Texts(Window.Form.t_objsparams.Nodes[0].Nodes).Take(5));
            // General has no tree node, so it is checked in its box after picking the face again.
            PickFace(0);
            Assert.Equal("41", Text("t_facegeneral"));

            // A field out of its range changes none of them.
            Window.Type("t_faceflags", "12");
            // WriteTriple stores General in one byte, which cannot hold 300. With that value the
            // valid flags of 12 must not be applied either.
            Window.Type("t_facegeneral", "300");
            Assert.Equal(new[] { "Update error: a face field is empty, not a whole number or out of range" }, Window.Answering(() => Window.Click("c_updateface")));
            // ObjFaces keeps the empty face at index 0, so tree node 0 is ObjFaces[1], still at
            // 99.
            Assert.Equal(99, Program.ObjectScratchpad.P3Objects[0].ObjFaces[1].Flags);
        }

        [Fact]
        public void ExportingAnObject_WritesObjAndMtl_ThatImportBrings_Back()
        {
            string dir = OpenTriple();
            // Set after loading, so only the export and import run under the comma culture. The vt
            // line with dots shows numbers are written without it.
            UseCommaCulture();
            Window.Form.lstObjs.SelectedIndex = 0;
            string obj = Path.Combine(dir, "zero.obj");
            Assert.Empty(Window.Answering(() => Window.Click("c_ExportObj"), obj));

            string[] lines = File.ReadAllLines(obj);
            // The name is cut at the last backslash only, so under Mono the line keeps the whole path.
            Assert.Contains(lines, l => l.StartsWith("mtllib ") && l.EndsWith("zero.mtl"));
            // One v and one vt line per point of the quad and the triangle: 4 + 3.
            Assert.Equal(7, lines.Count(l => l.StartsWith("v ")));
            Assert.Equal(7, lines.Count(l => l.StartsWith("vt ")));
            Assert.Contains("vt 0.2384192 0.2384187", lines);
            // Corner (30,-30) of face 1, stored at z 6, comes out divided by 6.
            Assert.Contains("v 5 -5 1", lines);
            // A usemtl per face, named by texture index 2 and 3. The face of no points writes no
            // usemtl and no f line, yet the MTL also lists mat_1, that empty face's texture index.
            Assert.Equal(new[] { "usemtl mat_2", "usemtl mat_3" }, lines.Where(l => l.StartsWith("usemtl")));
            // Each face line ends in a space after its last vertex.
            Assert.Equal(new[] { "f 1/1 2/2 3/3 4/4 ", "f 5/5 6/6 7/7 " }, lines.Where(l => l.StartsWith("f")));
            string[] mtl = File.ReadAllLines(Path.Combine(dir, "zero.mtl"));
            Assert.Equal(new[] { "newmtl mat_1", "newmtl mat_2", "newmtl mat_3" }, mtl.Where(l => l.StartsWith("newmtl")));
            // The texture is named by its index, so mat_2 maps to tx2.bmp.
            Assert.Contains("map_Kd tx2.bmp", mtl);

            // Importing the file back into object 0 drops the empty face, so after[f] lines up
            // with before[f + 1].
            cObjectCache.S_Faces[] before = Program.ObjectScratchpad.P3Objects[0].ObjFaces;
            Assert.Empty(Window.Answering(() => Window.Click("cImportObj"), obj));
            cObjectCache.S_Faces[] after = Program.ObjectScratchpad.P3Objects[0].ObjFaces;
            Assert.Equal(2, after.Length);
            for (int f = 0; f < 2; f++)
            {
                Assert.Equal(before[f + 1].TextureIDX, after[f].TextureIDX);
                Assert.Equal(before[f + 1].Vertices, after[f].Vertices);
                for (int p = 0; p < after[f].NumPoints; p++)
                {
                    // UVs may drift by up to one raw unit after scaling to 0..1 and back.
                    Assert.InRange(after[f].TexUVMap[p].X - before[f + 1].TexUVMap[p].X, -1, 1);
                    Assert.InRange(after[f].TexUVMap[p].Y - before[f + 1].TexUVMap[p].Y, -1, 1);
                }
            }
        }

        [Fact]
        public void ExportAll_WritesEachObjectAtItsOwnScale()
        {
            OpenTriple();
            Window.Click("exportAllToolStripMenuItem");
            string exported = Path.Combine(Application.StartupPath, "Exported");
            // Export All writes Object_i.obj and Object_i.mtl into an Exported folder beside the
            // program, numbered by list position.
            string[] first = File.ReadAllLines(Path.Combine(exported, "Object_0.obj"));
            string[] second = File.ReadAllLines(Path.Combine(exported, "Object_1.obj"));
            // Object 0 is divided by 6 and object 1 by 12, their two objs0 scale ints being 2 and
            // 4. Record 3's corner (-30,-30) at z 18 gives -2.5 -2.5 1.5.
            Assert.Contains("v 5 -5 1", first);
            Assert.Contains("v -2.5 -2.5 1.5", second);
            // No exported coordinate may parse as infinite or NaN.
            Assert.All(first.Concat(second).Where(l => l.StartsWith("v ")).SelectMany(l => l.Split(' ').Skip(1)),
                n => Assert.False(float.IsInfinity(float.Parse(n)) || float.IsNaN(float.Parse(n))));
            Assert.True(File.Exists(Path.Combine(exported, "Object_1.mtl")));
        }

        [Fact]
        public void ImportingAnObj_ReplacesThePickedObjectsFaces()
        {
            string dir = OpenTriple();
            UseCommaCulture();
            Window.Form.lstObjs.SelectedIndex = 1;
            // Leaves node 4 picked while object 1 is replaced by two faces, so the window must
            // cope with a pick past the new face count.
            PickFace(4);
            string obj = Window.WriteObj(dir, "two", TwoFaces, Wood);
            Assert.Empty(Window.Answering(() => Window.Click("cImportObj"), obj));

            Assert.Equal("Face Count: 2", Text("l_facs"));
            TreeNodeCollection faces = Window.Form.t_objsparams.Nodes;
            Assert.Equal(new[] { "Face 0", "Face 1" }, Texts(faces));
            // The triangle ahead of any usemtl shows 252, and the wood face shows 12.
            Assert.Equal("Texture IDX: 252", faces[0].Nodes[0].Text);
            Assert.Equal("Texture IDX: 12", faces[1].Nodes[0].Text);
            // The second vertex of face 0 is 0.5 0 0 in the OBJ and is stored as 6, the reverse of
            // the division by 12 that object 1 gets on export.
            Assert.Equal("x: 6 y: 0 z: 0", faces[0].Nodes[5].Nodes[4].Text);
            // A redraw and 200 ms of timer ticks must raise no thread exception.
            Window.Preview();
            Window.Pump(() => false, 200);
            Assert.Empty(Window.Errors);
        }

        /// <summary>
        /// Flattens the object, face and point fields listed here into text, one line each and only
        /// up to NumPoints per face, so that two loads compare as one string.
        /// </summary>
        static string Describe(cObjectCache cache)
        {
            StringBuilder all = new StringBuilder();
            foreach (cObjectCache.S_Object o in cache.P3Objects)
            {
                all.AppendLine(string.Join(" ", o.flags, o.NumFaces, o.BucketOffSet, o.SeqNum, o.EditorScale, o.Scale, string.Join(",", o.ShapeIdx)));
                foreach (cObjectCache.S_Faces f in o.ObjFaces)
                {
                    all.AppendLine(string.Join(" ", f.CurrNormalIdx, f.TextureIDX, f.Flags, f.NumPoints, f.PolyDrawMode, f.UVCursorInfo,
                        f.General, f.BucketAdj, f.BldgConstructFlags, string.Join(",", f.BaseNormalIdxs)));
                    for (int p = 0; p < f.NumPoints; p++)
                        all.AppendLine(string.Join(" ", f.Vertices[p].Wx, f.Vertices[p].Wy, f.Vertices[p].Wz, f.TexUVMap[p].X, f.TexUVMap[p].Y));
                }
            }
            return all.ToString();
        }

        [Fact]
        public void SaveObjs0_WritesATripleThatOpensToTheSameObjects_EditsAndImportsIncluded()
        {
            string dir = OpenTriple();
            Window.Form.lstObjs.SelectedIndex = 0;
            PickFace(0);
            Window.Type("t_faceflags", "77");
            Window.Click("c_updateface");
            Window.Form.lstObjs.SelectedIndex = 1;
            Assert.Empty(Window.Answering(() => Window.Click("cImportObj"), Window.WriteObj(dir, "two", TwoFaces, Wood)));
            // Taken after both the edit and the import, so the saved triple must carry both.
            string before = Describe(Program.ObjectScratchpad);
            // The edited flags appear as 77 between spaces in the face's line.
            Assert.Contains(" 77 ", before);

            string saved = Path.Combine(dir, "saved");
            Directory.CreateDirectory(saved);
            // Saved into a subfolder as objs0-2.dat, where the reopen must find the whole triple.
            Assert.Empty(Window.Answering(() => Window.Click("saveObjs0ToolStripMenuItem"), Path.Combine(saved, "objs0-2.dat")));
            Window.Open(Path.Combine(saved, "objs0-2.dat"));
            // Reopening must give the same text, field for field.
            Assert.Equal(before, Describe(Program.ObjectScratchpad));
        }

        [Fact]
        public void Help_ShowsTheHelpWindow()
        {
            Window.Start();
            Window.Click("huhToolStripMenuItem");
            // Found by its title among the open forms. Its first control must mention the Open
            // Objs0 menu.
            Form help = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Help");
            Assert.True(help.Visible);
            Assert.Contains("Open Objs0", help.Controls[0].Text);
        }
    }
}
