/*
 * Runs the program's main form on the test thread and works it as a user would, using reflection
 * to reach private controls. Start rebuilds the Program statics and shows a new fMain, and Click,
 * Type and Pump drive it. Answering runs an action while a timer answers file dialogs and message
 * boxes, and Open combines these to load a triple. WriteTriple and WriteObj write the input files.
 * Errors gathers UI-thread exceptions until the next Start clears it, and the shared static state
 * is why the tests are not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeshWorkshopGL.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does and uses its window as a user would: menus and
    /// buttons are clicked, file dialogs get a path typed in, and message boxes are read and closed.
    /// </summary>
    static class Window
    {
        public static readonly List<Exception> Errors = new List<Exception>();

        static Window()
        {
            // Exceptions thrown in UI-thread event handlers land here instead of ending the run,
            // and tests assert the list is empty.
            Application.ThreadException += (sender, e) => Errors.Add(e.Exception);
        }

        public static fMain Form { get { return Program.FMain; } }

        // Disposed here, not left to Mono's finalizers, which can fail as the test domain unloads.
        public static void Close()
        {
            // ToArray, because disposing a form removes it from OpenForms during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                open.Dispose();
            Application.DoEvents();
        }

        public static fMain Start()
        {
            Close();
            // BackgroundWorker takes the current context when it starts. With this context, its
            // progress and completion events are posted back to this thread and run during Pump.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Errors.Clear();

            // Fresh statics for each start, so no objects, textures or form from an earlier test
            // remain.
            Program.PopObjects = new cPopObjs();
            Program.WaveObj = new cWavefront();
            Program.glTexts = new Program.previewtex[256];
            Program.ObjectScratchpad = new cObjectCache();
            Program.Updater = new cUpdater();
            Program.FMain = new fMain();
            Program.FMain.Show();
            // Pumps messages for 200 ms so the shown form can finish its startup work.
            Pump(() => false, 200);
            return Program.FMain;
        }

        public static object Field(object owner, string name)
        {
            // GetField with NonPublic does not return private fields declared on a base type, so
            // each type up the chain is searched.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                    return f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Click(string name)
        {
            object item = Field(Form, name);
            // Anything that is not a ToolStripItem must be a Button, or the cast throws.
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        public static void Type(string box, string text) { ((TextBox)Field(Form, box)).Text = text; }

        public static void Pump(Func<bool> until, int ms = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Returns on the condition or on timeout without failing, so callers assert afterwards
            // what they waited for.
            while (!until() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs act and answers what it opens: each file dialog gets the next path, each message
        /// box is read and closed. Returns the messages shown.
        /// </summary>
        public static List<string> Answering(Action act, params string[] paths)
        {
            List<string> shown = new List<string>();
            Queue<string> next = new Queue<string>(paths);
            // Set while a typed path's click is posted, so a later tick cannot type the next path
            // into the same dialog before that click has run.
            bool posted = false;
            // A Forms timer ticks on this thread, also inside the modal loop a message box or file
            // dialog runs, which is how it reaches them while act is blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Mono's message box form keeps its text in the private field msgbox_text.
                    if (open.GetType().Name == "MessageBoxForm" && open.Visible)
                    {
                        shown.Add((string)Field(open, "msgbox_text"));
                        open.Close();
                    }
                }
                foreach (string name in new[] { "OFD", "SFD" })
                {
                    // The form's OFD and SFD dialogs each keep their window in a private form
                    // field, and a visible one gets the next queued path.
                    object dialog = Field(Form, name);
                    Form box = (Form)Field(dialog, "form");
                    if (box.Visible && next.Count > 0 && !posted)
                    {
                        ((ComboBox)Field(dialog, "fileNameComboBox")).Text = next.Dequeue();
                        posted = true;
                        // Posted, so this tick ends before the dialog's FileOk work starts.
                        box.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                ((Button)Field(dialog, "openSaveButton")).PerformClick();
                            }
                            catch (Exception failed)
                            {
                                // Mono would drop it and leave the dialog open.
                                Errors.Add(failed);
                                ((Button)Field(dialog, "cancelButton")).PerformClick();
                            }
                            posted = false;
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                act();
                // 100 ms more lets boxes raised by work that act set going be answered too.
                Pump(() => false, 100);
            }
            finally
            {
                // Disposed so it cannot answer dialogs of a later call.
                timer.Dispose();
            }
            return shown;
        }

        public static void Open(string objs)
        {
            Assert.Empty(Answering(() =>
            {
                Click("openObjs0ToolStripMenuItem");
                // Waits up to 10 s for the load, and the assertion after it fails if the load
                // never finished.
                Pump(() => Program.PopObjects.IsLoaded);
            }, objs));
            Assert.True(Program.PopObjects.IsLoaded);
        }

        public static Bitmap Preview()
        {
            Control preview = (Control)Field(Form, "openGLControl1");
            Bitmap frame = new Bitmap(preview.Width, preview.Height);
            // Renders the preview at its own size into a new bitmap, for Drawn to measure.
            preview.DrawToBitmap(frame, new Rectangle(Point.Empty, preview.Size));
            return frame;
        }

        /// <summary>
        /// A lowercase temp folder holding objs0-1.dat, facs0-1.dat and pnts0-1.dat: object 0 has
        /// a face of no points ahead of a quad and a triangle, object 1 six faces. Each face's
        /// fields and UVs carry its place in facs0, so a face read from the wrong index shows.
        /// </summary>
        public static string WriteTriple()
        {
            // A new folder per call under the temp path. The "n" format gives 32 lowercase hex
            // digits with no dashes.
            string dir = Path.Combine(Path.GetTempPath(), "meshworkshoptests", Guid.NewGuid().ToString("n"));
            Directory.CreateDirectory(dir);
            // Points per face in facs order: object 0 has records 0 to 2, object 1 records 3 to 8.
            int[][] objects = { new[] { 0, 4, 3 }, new[] { 3, 4, 3, 3, 4, 3 } };
            short[,] corners = { { -30, -30 }, { 30, -30 }, { 30, 30 }, { -30, 30 } };
            using (BinaryWriter objs = new BinaryWriter(File.Create(Path.Combine(dir, "objs0-1.dat"))))
            using (BinaryWriter facs = new BinaryWriter(File.Create(Path.Combine(dir, "facs0-1.dat"))))
            using (BinaryWriter pnts = new BinaryWriter(File.Create(Path.Combine(dir, "pnts0-1.dat"))))
            {
                // face and point run across both objects, as record numbers in facs0 and pnts0.
                int face = 0, point = 0;
                for (int o = 0; o < objects.Length; o++)
                {
                    int firstFace = face, firstPoint = point;
                    foreach (int n in objects[o])
                    {
                        // Each facs record is 60 bytes: 8 of header, 32 of raw UVs, 8 of point
                        // offsets, 8 of normal indices and 4 single bytes.
                        facs.Write((short)face); facs.Write((short)(face + 1)); facs.Write((ushort)(10 + face));
                        facs.Write((byte)n); facs.Write((sbyte)7);
                        // u is i × 500000 + face and v is 2097151 − i × 500000, with zero in
                        // unused slots. For example, record 1, corner 1 is (500001, 1597151).
                        for (int i = 0; i < 4; i++) { facs.Write(i < n ? i * 500000 + face : 0); facs.Write(i < n ? 2097151 - i * 500000 : 0); }
                        // Offsets count from the object's first point, not from the start of
                        // pnts0.
                        for (int i = 0; i < 4; i++) facs.Write((short)(i < n ? point - firstPoint + i : 0));
                        for (int i = 0; i < 4; i++) facs.Write((ushort)(face * 4 + i));
                        facs.Write((byte)1); facs.Write((byte)(20 + face)); facs.Write((sbyte)face); facs.Write((byte)(30 + face));
                        // Each point is three shorts: a corner of the ±30 square, and z = 6 ×
                        // face.
                        for (int i = 0; i < n; i++) { pnts.Write(corners[i, 0]); pnts.Write(corners[i, 1]); pnts.Write((short)(6 * face)); }
                        face++;
                        point += n;
                    }
                    // Each objs record is 54 bytes ending in 22 zero bytes. Object 1 gets 6 faces,
                    // 20 points, 4 in both scale ints, faces 4 to 9 and points 8 to 27, numbered
                    // from 1 and inclusive.
                    objs.Write((ushort)0); objs.Write((short)objects[o].Length); objs.Write((short)(point - firstPoint));
                    objs.Write((sbyte)0); objs.Write((sbyte)o); objs.Write(2 + 2 * o); objs.Write(2 + 2 * o);
                    objs.Write((uint)firstFace + 1); objs.Write((uint)face); objs.Write((uint)firstPoint + 1); objs.Write((uint)point);
                    objs.Write(new byte[22]);
                }
            }
            return dir;
        }

        public static string WriteObj(string dir, string name, string obj, string mtl)
        {
            // A null mtl writes no MTL file, for the import that must find none.
            if (mtl != null)
                File.WriteAllText(Path.Combine(dir, name + ".mtl"), mtl);
            File.WriteAllText(Path.Combine(dir, name + ".obj"), obj);
            return Path.Combine(dir, name + ".obj");
        }
    }
}
