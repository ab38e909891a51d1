using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MeshWorkshopGL
{
    /// <summary>
    /// Writes a cached object as an OBJ plus MTL file, and reads an edited OBJ/MTL pair back into
    /// the selected object.
    /// </summary>
    public class cWavefront
    {

        public bool hasmesh;
        public int ObjFaceCount;
        public int ObjPointCount;
        public enum E_MshImportState{
            E_IMPORT_SUCCESS,
            E_IMPORT_NOMTL,
            E_IMPORT_BAD_V_FORMAT,
            E_IMPORT_BAD_VT_FORMAT,
            E_IMPORT_BAD_MTL_LINE,
            E_IMPORT_BAD_F_FORMAT,
            E_IMPORT_NO_F_TEX_DATA,
            E_IMPORT_BADMTLFORMAT
        };
        public struct s_uv{
            public float u;
            public float v;
        };
        public struct s_vert{
            public float X;
            public float Y;
            public float Z;
        };
        public struct s_face{
            public int vertcount;
            public s_vert[] vert;
            public int[] ptoffset;
            public s_uv[] uvmap;
            public int texinfo;
        };
        
        public struct s_tmpfaceinfo{
            public int texindex;
            public int vertcount;
            public int[] vertindex;
            public int[] uvindex;
        }

        public s_face[] ObjFaceInfo;

        public Dictionary<string, string> Materials;

        /// <summary>
        /// The bar's Maximum is the object count. Each object goes to Exported\Object_i.obj under
        /// the program folder, with an .mtl file of the same name.
        /// </summary>
        public void ExportAll(){
             Program.FMain.fileactionprogress.Maximum = Program.ObjectScratchpad.P3Objects.Length;
             Program.FMain.workingIndicator.Visible = true;
             Program.FMain.l_progstatusindicator.Text = "Exporting all objects...";
             if (!Directory.Exists(Application.StartupPath + "\\Exported"))
             {
                 Directory.CreateDirectory(Application.StartupPath + "\\Exported");
             }

             for (int i = 0; i < Program.ObjectScratchpad.P3Objects.Length; i++){
                Program.FMain.fileactionprogress.Value = i;
                string fn = Application.StartupPath + "\\Exported\\Object_" + i.ToString() + ".obj";
                this.Export(fn,i,false);
                // Lets the form repaint and update the progress bar between objects, since this
                // loop runs on the UI thread.
                Application.DoEvents();
            }
            Program.FMain.l_progstatusindicator.Text = "Ready.";
            Program.FMain.workingIndicator.Visible = false;

        }

        /// <summary>
        /// Every face vertex is written as its own "v" and "vt" line, with no sharing. This lets
        /// the "f" lines simply count 1, 2, 3, ... and keeps position and texture indices equal.
        /// All three loops must walk the faces and points in the same order.
        /// </summary>
        public void Export(string fn,int oid,bool SingleObj)
        {
            StreamWriter SW = new StreamWriter(fn);

            int cim = fn.LastIndexOf('\\');
            string onlyfilename = fn.Substring(cim+1,fn.Length-(cim+1));

            // Does nothing unless a mesh is loaded for single export, or the object files are
            // loaded for export-all. If it does nothing, the empty .obj file is still created and
            // left open.
            if((Program.FMain.LoadedMsh && SingleObj) || (!SingleObj && Program.PopObjects.IsLoaded)){

                // Each object at its own scale, the value fMain gives ObjectScale when it is picked.
                float scale = Program.ObjectScratchpad.P3Objects[oid].Scale * 3.0f;

                SW.WriteLine("# This is a comment, why is it here? why shouldn't it be.");
                SW.WriteLine("mtllib " + onlyfilename.Replace(".obj", ".mtl"));
                SW.WriteLine(" ");

                for (int i = 0; i < Program.ObjectScratchpad.P3Objects[oid].NumFaces; i++)
                {
                    if (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints != 0)
                    {
                        for (int p = 0; p < Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints; p++)
                        {

                            // Positions are divided by the object's scale, and Import multiplies by
                            // ObjectScale again. For example, Wx 512 with scale 256 is written as 2.
                            SW.WriteLine("v " + (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].Vertices[p].Wx / scale).ToString(CultureInfo.InvariantCulture) + " " + (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].Vertices[p].Wy / scale).ToString(CultureInfo.InvariantCulture) + " " + (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].Vertices[p].Wz / scale).ToString(CultureInfo.InvariantCulture));

                        }
                    }
                }
                
                SW.WriteLine(" ");

                for (int i = 0; i < Program.ObjectScratchpad.P3Objects[oid].NumFaces; i++)
                {
                    if (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints != 0)
                    {

                        for (int p = 0; p < Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints; p++)
                        {
                            cPopObjs.S_Part_UV uvn = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].TexUVMap[p].X, Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].TexUVMap[p].Y);
                            // V is flipped here and flipped back in Import, so a round trip keeps
                            // the original value.
                            SW.WriteLine("vt " + uvn.u.ToString(CultureInfo.InvariantCulture) + " " + (1.0f - uvn.v).ToString(CultureInfo.InvariantCulture));
                        }

                    }
                }

                SW.WriteLine(" ");
                int curpt = 0;
                int prevtex = -1;

                for (int i = 0; i < Program.ObjectScratchpad.P3Objects[oid].NumFaces; i++)
                {
                    string fp = "f ";
                    for (int p = 0; p < Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints; p++)
                    {
                        curpt++;
                        // usemtl is only emitted when the texture index changes from the previous
                        // face, so runs of faces with the same texture share one line.
                        if (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].TextureIDX != prevtex)
                        {
                            prevtex = Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].TextureIDX;
                            SW.WriteLine("usemtl mat_" + prevtex.ToString());
                        }
                        // curpt is 1-based, because OBJ indices start at 1, and it is used for
                        // both the v and vt index.
                        fp = fp + curpt.ToString() + "/" + curpt.ToString() + " ";
                    }

                    // Only triangles and quads get an f line, as Import accepts; the vertices of
                    // other faces still count in curpt, as their v and vt lines are written.
                    if (Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints == 3 || Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].NumPoints == 4)
                    {
                        SW.WriteLine(fp);
                    }
                    fp = "";
                }

                SW.Close();


                SW = new StreamWriter(fn.Replace(".obj", ".mtl"));

                List<string> AllMats = new List<string>();
                for (int i = 0; i < Program.ObjectScratchpad.P3Objects[oid].NumFaces; i++)
                {
                    // Each distinct TextureIDX gets one material. "mat_N" maps to the bitmap
                    // "txN.bmp", the same naming that Import strips back to N.
                    string pc = "mat_" + Program.ObjectScratchpad.P3Objects[oid].ObjFaces[i].TextureIDX.ToString();
                    bool exists = false;
                    foreach (string s in AllMats)
                    {
                        if (s == pc) { exists = true; }
                    }
                    if (!exists)
                    {
                        AllMats.Add(pc);
                    }
                }
                foreach (string c in AllMats)
                {
                    SW.WriteLine("newmtl " + c);
                    SW.WriteLine("Ka 1.000 1.000 1.000");
                    SW.WriteLine("Kd 1.000 1.000 1.000");
                    SW.WriteLine("Ls 0.000 0.000 0.000");
                    SW.WriteLine("d 1.0");
                    SW.WriteLine("illum 2");
                    // Import reads only map_Kd from this file, so the texture index survives only
                    // through the "tx" prefix and ".bmp" suffix.
                    SW.WriteLine("map_Ka " + c.Replace("mat_", "tx") + ".bmp");
                    SW.WriteLine("map_Kd " + c.Replace("mat_", "tx") + ".bmp");
                    SW.WriteLine("map_Ks " + c.Replace("mat_", "tx") + ".bmp");
                    SW.WriteLine(" ");
                }
                AllMats.Clear();
                SW.Close();
            }
        }


        /// <summary>
        /// Replaces the selected object's faces with the OBJ mesh. A matching .mtl file is
        /// required. The first bad line returns an error before the cache is touched.
        /// </summary>
        public E_MshImportState Import(string fn)
        {
            hasmesh = false;

            fn = fn.ToLower();

            // The .mtl path is formed by replacing ".obj" in the lowercased name, so the material
            // file must share the OBJ's base name.
            if (File.Exists(fn.Replace(".obj", ".mtl")) == false)
            {
                return E_MshImportState.E_IMPORT_NOMTL ;
            }


            StreamReader SR = new StreamReader(fn.Replace(".obj", ".mtl"));
            Materials = new Dictionary<string, string>();
            string curmatkey = "";
            while (SR.Peek() != -1)
            {
                string curline = SR.ReadLine();
                curline = curline.Trim();
                string[] parts = curline.Split(' ');

                if (parts.Length > 0)
                {

                    if (parts[0] == "newmtl")
                    {
                        curmatkey = parts[1];
                    }
                    if (parts[0] == "map_Kd")
                    {
                        // Dictionary.Add throws ArgumentException when the same material name has
                        // two map_Kd lines. A map_Kd line before any newmtl is stored under the
                        // empty key.
                        Materials.Add(curmatkey, Program.FnFromString(parts[1]));
                    }
                }
            }
            SR.Close();


            s_vert[] verts = new s_vert[0];
            s_uv[] uvs = new s_uv[0];
            s_tmpfaceinfo[] tmpfaces = new s_tmpfaceinfo[0];
            SR = new StreamReader(fn);
            int vertcount = 0;
            int uvcount = 0;
            int facecount =0;
            // Texture index used for faces that come before any usemtl line, or whose material has
            // no usable "txN.bmp" name.
            string _curtexindex="252";
            while (SR.Peek() != -1)
            {
                string curline = SR.ReadLine();
                curline = curline.Trim();
                // Collapses double spaces so the Split below does not yield empty fields. Longer
                // runs of spaces are only partly collapsed.
                curline =  curline.Replace("  ", " ");
                string[] parts = curline.Split(' ');

                if (parts.Length > 0)
                {

                    if (parts[0] == "v")
                    {
                        
                        if (parts.Length != 4){
                            SR.Close();
                            return E_MshImportState.E_IMPORT_BAD_V_FORMAT;
                        }

                        Array.Resize(ref verts, vertcount + 1);
                        int curvert = vertcount;
                        vertcount++;
                        verts[curvert].X = Convert.ToSingle(parts[1], CultureInfo.InvariantCulture);
                        verts[curvert].Y = Convert.ToSingle(parts[2], CultureInfo.InvariantCulture);
                        verts[curvert].Z = Convert.ToSingle(parts[3], CultureInfo.InvariantCulture);

                        

                    }
                    if (parts[0] == "vt")
                    {

                        if (parts.Length < 3)
                        {
                            SR.Close();
                            return E_MshImportState.E_IMPORT_BAD_VT_FORMAT;
                        }

                        Array.Resize(ref uvs, uvcount + 1);
                        int curuv = uvcount;
                        uvcount++;
                        uvs[curuv].u = float.Parse(parts[1], CultureInfo.InvariantCulture);
                        // Undoes the V flip that Export applied.
                        uvs[curuv].v = 1f - float.Parse(parts[2], CultureInfo.InvariantCulture);


                    }
                    if (parts[0] == "usemtl")
                    {
                        if (parts.Length != 2)
                        {
                            SR.Close();
                            return E_MshImportState.E_IMPORT_BAD_MTL_LINE;
                        }
                        // TryGetValue sets the output to null for an unknown material, which the
                        // branch below turns back into the default.
                        Materials.TryGetValue(parts[1], out _curtexindex);
                        if (_curtexindex != null)
                        {
                            _curtexindex = _curtexindex.Replace("tx", "");
                            _curtexindex = _curtexindex.Replace(".bmp", "");
                        }
                        else
                        {
                            _curtexindex = "252";                        
                        }
                        // The stripped file name must be numeric, so a texture named differently
                        // from "txN.bmp" falls back to the default.
                        if (Program.IsNumeric(_curtexindex) == false)
                        {
                            _curtexindex = "252";
                        }


                    }
                    if (parts[0] == "f")
                    {
                        // Only triangles and quads are accepted, 3 or 4 vertices. This keeps faces
                        // within the four-slot PointOffsets and TexUVMap arrays filled later.
                        if (parts.Length != 4 && parts.Length != 5)
                        {
                            SR.Close();
                            return E_MshImportState.E_IMPORT_BAD_F_FORMAT;
                        }

                        Array.Resize(ref tmpfaces, facecount + 1);
                        int curface = facecount;
                        facecount++;
                        tmpfaces[curface].texindex =  Convert.ToInt32(_curtexindex);
                        int pointcount = 0;
                        for (int i = 1; i < parts.Length; i++)
                        {
                            string[] fparts = parts[i].Split('/');
                            // Every face vertex needs a texture index ("v/vt" or "v/vt/vn"),
                            // because UVs are rebuilt from it.
                            if (fparts.Length < 2)
                            {
                                SR.Close();
                                return E_MshImportState.E_IMPORT_NO_F_TEX_DATA;
                            }
                            if (Program.IsNumeric(fparts[1]) == false)
                            {
                                SR.Close();
                                return E_MshImportState.E_IMPORT_NO_F_TEX_DATA;
                            }

                            // OBJ indices are 1-based. Negative, relative indices are not
                            // converted; like any index past the v and vt lines read so far, they
                            // make a bad face.
                            int cvert = Convert.ToInt32(fparts[0]) - 1;
                            int cuv = Convert.ToInt32(fparts[1]) - 1;
                            if (cvert < 0 || cvert >= vertcount || cuv < 0 || cuv >= uvcount)
                            {
                                SR.Close();
                                return E_MshImportState.E_IMPORT_BAD_F_FORMAT;
                            }
                            // At the object's scale each coordinate must fit the short it is
                            // stored in, as Convert.ToInt16 rounds it below.
                            foreach (float c in new[] { verts[cvert].X, verts[cvert].Y, verts[cvert].Z })
                            {
                                double w = Math.Round(c * Program.FMain.ObjectScale);
                                if (!(w >= short.MinValue && w <= short.MaxValue))
                                {
                                    SR.Close();
                                    return E_MshImportState.E_IMPORT_BAD_V_FORMAT;
                                }
                            }

                            
                            Array.Resize(ref tmpfaces[curface].vertindex, pointcount + 1);
                            Array.Resize(ref tmpfaces[curface].uvindex, pointcount + 1);
                            tmpfaces[curface].vertindex[i - 1] = cvert;
                            tmpfaces[curface].uvindex[i - 1] = cuv;
                            // Ends equal to the number of vertex entries on the line, 3 or 4.
                            tmpfaces[curface].vertcount = i;
                            pointcount++;
                        }
                    }

                }

            }
            SR.Close();
            // From here on the selected object's faces are overwritten; nothing below returns an
            // error state.
            Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].NumFaces = (short)facecount;
            Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].NumPoints = (short)vertcount;

            Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces = new cObjectCache.S_Faces[facecount];
            Int16 pointnumber = 0;
            for (int i = 0; i < facecount;i++ )
            {
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].TextureIDX = (short)tmpfaces[i].texindex;
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].NumPoints = (byte)tmpfaces[i].vertcount;
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].Vertices = new cObjectCache.S_Vertex[tmpfaces[i].vertcount];
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].TexUVMap = new cObjectCache.S_UVMap[4];
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].BaseNormalIdxs = new ushort[4];
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].PointOffsets = new short[4];
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].BucketAdj = 0;
                // Imported faces get fixed defaults for draw mode, cursor info and flags, since an
                // OBJ does not carry these.
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].PolyDrawMode = 7;
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].UVCursorInfo = 1; //0x1
                Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].Flags = 1;

                for (int p = 0; p < tmpfaces[i].vertcount; p++)
                {
                    // Convert.ToInt16 rounds to the nearest value; the f lines above made sure
                    // the scaled coordinate falls inside the short range.
                    Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].Vertices[p].Wx = Convert.ToInt16(verts[tmpfaces[i].vertindex[p]].X * Program.FMain.ObjectScale);
                    Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].Vertices[p].Wy = Convert.ToInt16(verts[tmpfaces[i].vertindex[p]].Y * Program.FMain.ObjectScale);
                    Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].Vertices[p].Wz = Convert.ToInt16(verts[tmpfaces[i].vertindex[p]].Z * Program.FMain.ObjectScale);
                    // Same running per-vertex numbering that DoWork assigns on load, so imported
                    // and loaded objects export alike.
                    Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].PointOffsets[p] = pointnumber;

                    cPopObjs.S_Part_UV mUVn = Program.UnTransform_UVs(uvs[tmpfaces[i].uvindex[p]].u, uvs[tmpfaces[i].uvindex[p]].v);
                    // UnTransform_UVs undoes the mapping that Export applied with Transform_UVs,
                    // and the result is truncated to int.
                    Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].TexUVMap[p].X = (int)mUVn.u;
                    Program.ObjectScratchpad.P3Objects[Program.FMain.SelectedObject].ObjFaces[i].TexUVMap[p].Y = (int)mUVn.v;

                    pointnumber++;
                
                
                }
            }
            this.hasmesh = true;
            this.ObjFaceCount = facecount;
            this.ObjPointCount = vertcount;
            return E_MshImportState.E_IMPORT_SUCCESS;
        }
    }
}
