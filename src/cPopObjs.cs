/*
 * Loads a three-file binary model set on a background worker and turns it into per-object face
 * lists in the shared Program.ObjectScratchpad cache. Import resets counters and arrays,
 * lowercases the path and starts the worker. DoWork reads the objs0 file, then the facs0 and pnts0
 * files named by replacing objs0 in that path, appending fixed-size records to Objs, Facs and
 * Pnts. It then copies each object's header, its run of faces and their resolved vertices into the
 * cache and drops the raw arrays. Progress steps 1, 3, 4 and 5 drive the main form's progress bar,
 * and the completion handler sets IsLoaded, fills the object list or shows the error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SharpGL;
using SharpGL.SceneGraph;
using SharpGL.Enumerations;
using SharpGL.SceneGraph.Assets;
using System.Collections.Generic;
using System.ComponentModel;

namespace MeshWorkshopGL
{
    class cPopObjs
    {



        /// <summary>
        /// One header record of the objs0 file, with fields in the order DoWork reads them: 54
        /// bytes in all, with ShapeIdx holding four signed bytes.
        /// </summary>
        public struct S_P3Objects
        {
            public ushort flags;
            public short NumFaces;
            public short NumPoints;
            public sbyte BucketOffSet;
            public sbyte SeqNum;
            public int EditorScale;
            public int Scale;
            public uint StartFace;
            public uint EndFace;
            public uint StartPoint;
            public uint EndPoint;
            public short ScaledMinsX;
            public short ScaledMinsY;
            public short ScaledMinsZ;
            public short ScaledMaxsX;
            public short ScaledMaxsY;
            public short ScaledMaxsZ;
            public sbyte[] ShapeIdx;
            public short ScaledOffSetsX;
            public short ScaledOffSetsY;
            public short ScaledOffSetsZ;

        }
        /// <summary>
        /// One record of the facs0 file, 60 bytes as read: four UV pairs of two Int32 each, four
        /// point offsets and four normal indexes, whatever NumPoints says.
        /// </summary>
        public struct S_P3Faces
        {
            public short CurrNormalIdx;
            public short TextureIDX;
            public ushort Flags;
            public byte NumPoints;
            public sbyte PolyDrawMode;
            public S_P3UVMap[] TMapSrcCoords;//[4];

            public Int16[] PointOffsets;//[4];
            public ushort[] BaseNormalIdxs;//[4];
            public byte UVCursorInfo;
            public byte General;
            public sbyte BucketAdj;
            public byte BldgConstructFlags;


        }
        public struct S_P3UVMap
        {
            public int X;
            public int Y;
        }
        /// <summary>
        /// One record of the pnts0 file: three Int16 coordinates, 6 bytes.
        /// </summary>
        public struct S_P3Verts
        {
            public Int16 Wx;
            public Int16 Wy;
            public Int16 Wz;
        }

        public struct S_Part_Face
        {
            public byte PtsCount;
            public S_Part_UV[] UV;
            public S_Vert[] Vertx;
        }
        public struct S_Part_UV
        {
            public float u;
            public float v;
        }
        public struct S_Vert
        {
            public float X;
            public float Y;
            public float Z;
        }


        /// <summary>
        /// Raw records, grown by one slot per record in DoWork and set to null once the cache is
        /// built, so after a load only the counts stay meaningful.
        /// </summary>
        public S_P3Objects[] Objs;
        public S_P3Faces[] Facs;
        public S_P3Verts[] Pnts;
        public int ObjsCount;
        public int FacsCount;
        public int PntsCount;
        /// <summary>
        /// Set only by the completion handler, and only when the worker ended without an exception.
        /// </summary>
        public bool IsLoaded;
        /// <summary>
        /// Lowercased path of the objs0 file; the facs0 and pnts0 paths are derived from it by text
        /// replacement.
        /// </summary>
        private string objsfile;
        private BackgroundWorker HeavyLifter = new BackgroundWorker();


        /// <summary>
        /// WorkerReportsProgress must be true, otherwise the ReportProgress calls in DoWork throw
        /// InvalidOperationException. The handlers are attached once, so every Import reuses this
        /// worker.
        /// </summary>
        public cPopObjs()
        {
            HeavyLifter.WorkerReportsProgress = true;
            HeavyLifter.DoWork += new DoWorkEventHandler(HeavyLifter_DoWork);
            HeavyLifter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HeavyLifter_RunWorkerCompleted);
            HeavyLifter.ProgressChanged += new ProgressChangedEventHandler(HeavyLifter_ProgressChanged);
        }

        /// <summary>
        /// Runs on the worker thread. An exception here, such as a missing file, ends the work and
        /// arrives in the completion handler as e.Error.
        /// </summary>
        protected void HeavyLifter_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;

            BinaryReader Finf;
            
            FileStream FPopObjs = new FileStream(objsfile, FileMode.Open);//open the file

            Finf = new BinaryReader(FPopObjs);
            // Reads whole records until the stream is used up. A trailing partial record makes a
            // read go past the end of the stream and throw.
            while (FPopObjs.Position < FPopObjs.Length)
            {

                // oc is the index of the slot just added, so ObjsCount stays equal to the array
                // length.
                int oc = ObjsCount;
                Array.Resize(ref Objs, oc + 1);
                ObjsCount++;
                Objs[oc].flags = Finf.ReadUInt16();
                Objs[oc].NumFaces = Finf.ReadInt16();
                Objs[oc].NumPoints = Finf.ReadInt16();
                Objs[oc].BucketOffSet = Finf.ReadSByte();
                Objs[oc].SeqNum = Finf.ReadSByte();
                Objs[oc].EditorScale = Finf.ReadInt32();
                Objs[oc].Scale = Finf.ReadInt32();
                Objs[oc].StartFace = Finf.ReadUInt32();
                Objs[oc].EndFace = Finf.ReadUInt32();
                Objs[oc].StartPoint = Finf.ReadUInt32();
                Objs[oc].EndPoint = Finf.ReadUInt32();
                Objs[oc].ScaledMinsX = Finf.ReadInt16();
                Objs[oc].ScaledMinsY = Finf.ReadInt16();
                Objs[oc].ScaledMinsZ = Finf.ReadInt16();
                Objs[oc].ScaledMaxsX = Finf.ReadInt16();
                Objs[oc].ScaledMaxsY = Finf.ReadInt16();
                Objs[oc].ScaledMaxsZ = Finf.ReadInt16();
                Objs[oc].ShapeIdx = new sbyte[4];
                for(int i=0;i<=3;i++)
                {
                    Objs[oc].ShapeIdx[i] = Finf.ReadSByte();
                }
                Objs[oc].ScaledOffSetsX = Finf.ReadInt16();
                Objs[oc].ScaledOffSetsY = Finf.ReadInt16();
                Objs[oc].ScaledOffSetsZ = Finf.ReadInt16();

            }
            // The bar moves through 1, 3, 4 and 5, matching the Maximum of 5 that Import sets.
            bw.ReportProgress(1);

            Finf.Close();
            FPopObjs.Close();

            // Because the path was lowercased in Import, the replacement also matches names typed
            // in upper case; for example model.objs0 becomes model.facs0.
            FPopObjs = new FileStream(objsfile.Replace("objs0","facs0"), FileMode.Open);//open the file

            Finf = new BinaryReader(FPopObjs);
            while (FPopObjs.Position < FPopObjs.Length)
            {

                int oc = FacsCount;
                Array.Resize(ref Facs, oc + 1);
                FacsCount++;
                Facs[oc].CurrNormalIdx = Finf.ReadInt16();
                Facs[oc].TextureIDX = Finf.ReadInt16();           
                Facs[oc].Flags = Finf.ReadUInt16();
                Facs[oc].NumPoints = Finf.ReadByte();
                Facs[oc].PolyDrawMode = Finf.ReadSByte();

                Facs[oc].TMapSrcCoords = new S_P3UVMap[4];
                for(int i=0;i<=3;i++)
                {
                    Facs[oc].TMapSrcCoords[i].X = Finf.ReadInt32();
                    Facs[oc].TMapSrcCoords[i].Y = Finf.ReadInt32();
                }

                Facs[oc].PointOffsets = new Int16[4];
                for(int i=0;i<=3;i++)
                {
                    Facs[oc].PointOffsets[i] = Finf.ReadInt16();
                }
                Facs[oc].BaseNormalIdxs = new ushort[4];
                for(int i=0;i<=3;i++)
                {
                    Facs[oc].BaseNormalIdxs[i] = Finf.ReadUInt16();
                }

                Facs[oc].UVCursorInfo = Finf.ReadByte();
                Facs[oc].General = Finf.ReadByte();
                Facs[oc].BucketAdj = Finf.ReadSByte();
                Facs[oc].BldgConstructFlags = Finf.ReadByte();

            }
            bw.ReportProgress(3);

            Finf.Close();
            FPopObjs.Close();

            // Same derivation as for facs0, giving for example model.pnts0.
            FPopObjs = new FileStream(objsfile.Replace("objs0", "pnts0"), FileMode.Open);//open the file

            Finf = new BinaryReader(FPopObjs);
            while (FPopObjs.Position < FPopObjs.Length)
            {

                int oc = PntsCount;
                Array.Resize(ref Pnts, oc + 1);
                PntsCount++;
                Pnts[oc].Wx = Finf.ReadInt16();
                Pnts[oc].Wy = Finf.ReadInt16();
                Pnts[oc].Wz = Finf.ReadInt16();


            }
            Finf.Close();
            FPopObjs.Close();
            bw.ReportProgress(4);

            // A new cache array replaces any earlier contents, one entry per object header read.
            Program.ObjectScratchpad.P3Objects = new cObjectCache.S_Object[ObjsCount];
            for (int o = 0; o < ObjsCount; o++)
            {
                Program.ObjectScratchpad.P3Objects[o].BucketOffSet = Objs[o].BucketOffSet;
                Program.ObjectScratchpad.P3Objects[o].EditorScale = Objs[o].EditorScale;
                Program.ObjectScratchpad.P3Objects[o].EndFace = Objs[o].EndFace;
                Program.ObjectScratchpad.P3Objects[o].EndPoint = Objs[o].EndPoint;
                Program.ObjectScratchpad.P3Objects[o].flags = Objs[o].flags;
                Program.ObjectScratchpad.P3Objects[o].NumFaces = Objs[o].NumFaces;
                // Starts at zero and is counted up from the faces' corner counts below, so it ends
                // as their sum instead of the file's value; faces of 4, 4 and 3 corners give 11.
                Program.ObjectScratchpad.P3Objects[o].NumPoints = 0;
                Program.ObjectScratchpad.P3Objects[o].Scale = Objs[o].Scale;
                Program.ObjectScratchpad.P3Objects[o].ScaledMaxsX = Objs[o].ScaledMaxsX;
                Program.ObjectScratchpad.P3Objects[o].ScaledMaxsY = Objs[o].ScaledMaxsY;
                Program.ObjectScratchpad.P3Objects[o].ScaledMaxsZ = Objs[o].ScaledMaxsZ;
                Program.ObjectScratchpad.P3Objects[o].ScaledMinsX = Objs[o].ScaledMinsX;
                Program.ObjectScratchpad.P3Objects[o].ScaledMinsY = Objs[o].ScaledMinsY;
                Program.ObjectScratchpad.P3Objects[o].ScaledMinsZ = Objs[o].ScaledMinsZ;
                Program.ObjectScratchpad.P3Objects[o].ScaledOffSetsX = Objs[o].ScaledOffSetsX;
                Program.ObjectScratchpad.P3Objects[o].ScaledOffSetsY = Objs[o].ScaledOffSetsY;
                Program.ObjectScratchpad.P3Objects[o].ScaledOffSetsZ = Objs[o].ScaledOffSetsZ;
                Program.ObjectScratchpad.P3Objects[o].SeqNum = Objs[o].SeqNum;
                Program.ObjectScratchpad.P3Objects[o].StartFace = Objs[o].StartFace;
                Program.ObjectScratchpad.P3Objects[o].StartPoint = Objs[o].StartPoint;
                Program.ObjectScratchpad.P3Objects[o].ShapeIdx = new sbyte[4];
               
                for(int g = 0;g<4;g++)
                {
                Program.ObjectScratchpad.P3Objects[o].ShapeIdx[g] = Objs[o].ShapeIdx[g];
                }
                Program.ObjectScratchpad.P3Objects[o].ObjFaces = new cObjectCache.S_Faces[Program.ObjectScratchpad.P3Objects[o].NumFaces];


                // Running corner index across all faces of this object, used to renumber
                // PointOffsets into the object's flattened vertex order.
                int pointnumber=0;
                for (int f = 0; f < Program.ObjectScratchpad.P3Objects[o].NumFaces; f++)
                {
                  
                    // StartFace is treated as a 1-based face number; with StartFace 5, face f 0
                    // reads Facs[4] and face f 2 reads Facs[6].
                    int popstridx = (Int32)Program.ObjectScratchpad.P3Objects[o].StartFace-1;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].BldgConstructFlags = Facs[popstridx + f].BldgConstructFlags;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].BucketAdj = Facs[popstridx + f].BucketAdj;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].CurrNormalIdx = Facs[popstridx + f].CurrNormalIdx;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].Flags = Facs[popstridx + f].Flags;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].General = Facs[popstridx + f].General;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].NumPoints = Facs[popstridx + f].NumPoints;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].PolyDrawMode = Facs[popstridx + f].PolyDrawMode;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].TextureIDX = Facs[popstridx + f].TextureIDX;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].UVCursorInfo = Facs[popstridx + f].UVCursorInfo;
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].BaseNormalIdxs = new ushort[4];
                    
                    for (int v = 0; v < 4; v++)
                    {
                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].BaseNormalIdxs[v] = Facs[popstridx + f].BaseNormalIdxs[v];

                    }
                    
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].PointOffsets = new Int16[4];
                    Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].TexUVMap = new cObjectCache.S_UVMap[4];
                    // Only the face's NumPoints corners are filled, so unused slots of
                    // PointOffsets and TexUVMap keep their zero values.
                    for (int v = 0; v < Facs[popstridx+f].NumPoints; v++)
                    {
                        // Vertices begins as null for each face; Array.Resize on null creates a
                        // one-element array, and each corner adds one more.
                        Array.Resize(ref Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].Vertices, v + 1);
                        Program.ObjectScratchpad.P3Objects[o].NumPoints++;
                        // StartPoint plus the file's point offset is a 1-based point number; with
                        // StartPoint 10 and offset 3 the corner takes Pnts[12].
                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].Vertices[v].Wx = Pnts[((Int32)Objs[o].StartPoint + Facs[popstridx+f].PointOffsets[v])-1].Wx;
                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].Vertices[v].Wy = Pnts[((Int32)Objs[o].StartPoint + Facs[popstridx+f].PointOffsets[v]) -1].Wy;
                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].Vertices[v].Wz = Pnts[((Int32)Objs[o].StartPoint + Facs[popstridx+f].PointOffsets[v]) - 1].Wz;

                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].TexUVMap[v].X = Facs[popstridx+f].TMapSrcCoords[v].X;
                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].TexUVMap[v].Y = Facs[popstridx+f].TMapSrcCoords[v].Y;
                        // Replaces the file's offset with the object-wide corner index, so two
                        // faces of 4 and 3 corners get 0 to 3 and 4 to 6.
                        Program.ObjectScratchpad.P3Objects[o].ObjFaces[f].PointOffsets[v] = (Int16)pointnumber;
                        pointnumber++;
                    }

                }
            }
            // The raw arrays are released once copied; ObjsCount is kept because the completion
            // handler uses it to fill the object list.
            Facs = null;
            Pnts = null;
            Objs = null;
            bw.ReportProgress(5);

            e.Result = "true";
        }
        /// <summary>
        /// Resets the progress bar and status text whether or not the load worked, then lists one
        /// entry per object or shows the error.
        /// </summary>
        protected void HeavyLifter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A load that threw is not marked loaded and lists no objects.
            IsLoaded = e.Error == null;

            // The same Maximum of 5 that Import sets; Value goes back to 0 for the next load.
            Program.FMain.fileactionprogress.Maximum = 5;
            Program.FMain.fileactionprogress.Visible = false;
            Program.FMain.fileactionprogress.Value = 0;


            Program.FMain.lstObjs.Items.Clear();
            Program.FMain.workingIndicator.Visible = false;

            // IsLoaded in the condition leaves the list empty after a failed load, even if some
            // headers were counted before the failure.
            for (int o = 0; IsLoaded && o < ObjsCount; o++)
            {
                Program.FMain.lstObjs.Items.Add("Object: " + o.ToString());
            }

            Program.FMain.l_progstatusindicator.Text = "Ready.";

            // The message carries the exception text so the user can see which file or read
            // failed.
            if (e.Error != null)
            {
                Program.FMain.MsgBox("Error when trying to load the objs0, facs0 and pnts0 files: " + e.Error.Message);
            }
        }
        protected void HeavyLifter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage here is the step number 1 to 5 from DoWork, which stays within
            // the bar's Maximum.
            Program.FMain.fileactionprogress.Value = e.ProgressPercentage;
        }
        /// <summary>
        /// Resets all counters and arrays before starting the worker, because DoWork appends to
        /// them. While the worker is still busy a second call does nothing, so the running load
        /// keeps its arrays.
        /// </summary>
        public void Import(string fn)
        {
            // Returns before any reset, so the running load keeps its path and arrays and the new
            // file name is dropped.
            if (HeavyLifter.IsBusy)
            {
                return;
            }
            IsLoaded = false;
            // Lowercasing lets the Replace calls in DoWork find objs0 whatever case the caller
            // used.
            objsfile = fn.ToLower();

            Objs = new S_P3Objects[0];
            Facs = new S_P3Faces[0];
            Pnts = new S_P3Verts[0];
            ObjsCount = 0;
            FacsCount = 0;
            PntsCount = 0;

            // The indicator and bar are hidden again in the completion handler, after success or
            // failure.
            Program.FMain.workingIndicator.Visible = true;
            // Export All may have left another Maximum; the steps below run up to 5.
            Program.FMain.fileactionprogress.Maximum = 5;
            Program.FMain.fileactionprogress.Visible = true;

            HeavyLifter.RunWorkerAsync();
            
        }
        public void DoTheMagic()
        {}

    }
}
