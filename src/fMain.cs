/*
 * Runs the main editor window: an object list backed by Program.ObjectScratchpad, a tree of the
 * picked object's faces, a face property editor and a spinning OpenGL preview. Picking an object
 * in lstObjs builds the tree and sets SelectedObject and LoadedMsh. Picking a "Face N" node sets
 * selfaceindex and fills the text boxes. The draw handler reads these three fields on every tick
 * to render the object and outline the picked face. OFD and SFD are shared between actions, so
 * OpenMode or SaveMode must be set before ShowDialog; the FileOk handlers use them to choose the
 * import or export.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharpGL.SceneGraph.Assets;
using SharpGL;

namespace MeshWorkshopGL
{
    public partial class fMain : Form
    {
        /// <summary>
        /// Preview spin angle in degrees about the y axis; the draw handler adds one after each
        /// frame and never wraps it.
        /// </summary>
        float rtri;
        /// <summary>
        /// Zoom part of the preview divisor. It starts at 3 and moves in steps of 12.2 with the
        /// mouse wheel.
        /// </summary>
        float fwscale = 3.0f;
        /// <summary>
        /// True only after lstObjs_SelectedIndexChanged has shown a picked object; while false, the
        /// draw handler, the Update button and both single-object exports do nothing.
        /// </summary>
        public bool LoadedMsh = false;        
        public bool PreviewMsh = false;
    
       

        
        /// <summary>
        /// Object part of the preview divisor, three times the shown object's Scale. It stays 0
        /// until an object with a triangle or quad is shown, and it keeps its last value when an
        /// object has none.
        /// </summary>
        public float ObjectScale = 0.0f;

        /// <summary>
        /// Tells the shared FileOk handlers which format the pending dialog is for.
        /// </summary>
        enum E_FileOperationModes
        {
            Pop3Obj,
            Wavefront
        };

        /// <summary>
        /// Set by the menu item or button that opens OFD and read in OFD_FileOk.
        /// </summary>
        E_FileOperationModes OpenMode;
        /// <summary>
        /// Set by the button or menu item that opens SFD and read in SFD_FileOk.
        /// </summary>
        E_FileOperationModes SaveMode;

        /// <summary>
        /// Index into P3Objects of the shown object, or -1 when none is shown; at -1 the draw
        /// handler renders nothing.
        /// </summary>
        public int SelectedObject = -1;
        /// <summary>
        /// Array index into the shown object's ObjFaces of the picked face, or -1. It is parsed
        /// from a tree label, so it holds only for the object whose tree is on screen.
        /// </summary>
        public int selfaceindex = -1;

        /// <summary>
        /// InitializeComponent does not hook MouseWheel on the preview, so the constructor wires it
        /// by hand before loading the textures.
        /// </summary>
        public fMain()
        {
            InitializeComponent();           
            
            //Inject the mouse wheel event

            this.openGLControl1.MouseWheel += new MouseEventHandler(openGLControl1_MouseWheel);            
            

            //Build the texture library
            GenTextures();           
            
        }

        /// <summary>
        /// Sets up OFD for a PopTB objects file; the import itself runs in OFD_FileOk once a file
        /// is accepted.
        /// </summary>
        private void openObjs0ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            OpenMode = E_FileOperationModes.Pop3Obj;
            OFD.Filter = "Objs Files|objs0*.dat";            
            OFD.ShowDialog();

            
        }

        /// <summary>
        /// Rebuilds the labels and face tree for the object picked in lstObjs. OFD_FileOk also
        /// calls it directly after a Wavefront import so that the new faces appear.
        /// </summary>
        private void lstObjs_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The old face index may not exist in the newly picked object, so the pick is dropped
            // first.
            selfaceindex = -1;

            LoadedMsh = false; //Meshes cleared, time to reload

            // Mono's TreeView picks a neighbour as the picked node is cleared away, and AfterSelect
            // would then read a face of the old list; drop the pick first.
            t_objsparams.SelectedNode = null;
            t_objsparams.Nodes.Clear();

            // SelectedIndex is -1 after the list is cleared. The tree then stays empty, the labels
            // keep their old text and LoadedMsh stays false.
            int opi = lstObjs.SelectedIndex;

            if (opi != -1)
            {
                SelectedObject = opi;

                grpobjs.Text = "Object Specs: " + SelectedObject.ToString();
                l_facs.Text = "Face Count: " + Program.ObjectScratchpad.P3Objects[opi].NumFaces;
                l_pnts.Text = "Vertex Count: " + Program.ObjectScratchpad.P3Objects[opi].NumPoints;
                l_startface.Text = "Start Face: " + Program.ObjectScratchpad.P3Objects[opi].StartFace;
                l_EndFace.Text = "End Face: " + Program.ObjectScratchpad.P3Objects[opi].EndFace;
                l_startpoint.Text = "Start Point: " + Program.ObjectScratchpad.P3Objects[opi].StartPoint;
                l_endpoint.Text = "End Point: " + Program.ObjectScratchpad.P3Objects[opi].EndPoint;           

                // Last valid face index. For NumFaces 0 it is -1, and the loop below runs zero
                // times.
                int NumFaces = Program.ObjectScratchpad.P3Objects[opi].NumFaces - 1;

                //Cycle all faces contained within this object

                for (int i = 0; i <= NumFaces; i++)
                {
                    // Only faces with 3 or 4 points get a tree node. The "Face N" label carries the
                    // array index i, so a skipped face leaves a gap in the numbers.
                    if (Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].NumPoints == 3 || Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].NumPoints == 4)
                    {

                        TreeNode Tn = new TreeNode("Face " + i);

                        t_objsparams.Nodes.Add(Tn);

                        // Written again for every drawable face with the same value; the draw
                        // handler and the wheel both read it.
                        ObjectScale = Program.ObjectScratchpad.P3Objects[opi].Scale * 3.0f;

                        Tn.Nodes.Add("Texture IDX: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].TextureIDX);
                        Tn.Nodes.Add("Flags: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].Flags);
                        Tn.Nodes.Add("Construction Flag: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].BldgConstructFlags);
                        Tn.Nodes.Add("Bucket Adj: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].BucketAdj);
                        Tn.Nodes.Add("Poly Draw Mode: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].PolyDrawMode);

                        TreeNode tn2 = new TreeNode("Vertices");
                        Tn.Nodes.Add(tn2);

                        // Each vertex adds four child nodes: world position, scaled UV, raw UV and
                        // point offset.
                        for (int j = 0; j < Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].NumPoints; j++)
                        {
                            tn2.Nodes.Add("x: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].Vertices[j].Wx + " y: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].Vertices[j].Wy + " z: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].Vertices[j].Wz);                                                                                 
                            // Raw map values are divided by 0x200000 for display only, so a raw X
                            // of 0x100000 shows as u: 0.5.
                            tn2.Nodes.Add("u: " + ((float)Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].TexUVMap[j].X / 0x200000) + " v: " + ((float)Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].TexUVMap[j].Y / 0x200000));
                            tn2.Nodes.Add("ou: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].TexUVMap[j].X + " ov: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].TexUVMap[j].Y);
                            tn2.Nodes.Add("offset: " + Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].PointOffsets[j]);
                            
                        }

                        TreeNode tn3 = new TreeNode("BaseNormalIDX");

                        Tn.Nodes.Add(tn3);

                        // Four BaseNormalIdxs entries are listed even for a triangle face.
                        for (int j = 0; j < 4; j++)
                        {
                            tn3.Nodes.Add(Program.ObjectScratchpad.P3Objects[opi].ObjFaces[i].BaseNormalIdxs[j].ToString());
                        }

                    }
                    
                }
                // Set even when the object had no triangle or quad faces, in which case the
                // preview draws nothing.
                LoadedMsh = true;    //Let program know we have a mesh and it's safe to initiate a render
            }

        }

        /// <summary>
        /// Fills the 256 shared Program.glTexts slots from the tex folder beside the executable;
        /// for i of 7 the file is tex\tx7.bmp. Any exception ends the loop with one message box, so
        /// slots after the failing one keep their earlier contents.
        /// </summary>
        public void GenTextures()
        {

            try
            {
                OpenGL gl = openGLControl1.OpenGL;

                for (int i = 0; i < 256; i++)
                {

                    Program.glTexts[i].gltex = new Texture();
                    Program.glTexts[i].gltex.Destroy(gl);

                    // The draw handler binds these slots by a face's TextureIDX, and by slot 253
                    // for the picked face.
                    Program.glTexts[i].gltex.Create(gl, Application.StartupPath + "\\tex\\tx" + i + ".bmp");                   
                }
            }
            catch (Exception)
            {
                MsgBox("Error when trying to load texture maps, is the tex folder missing from the executable folder??");
            }
        }

        /// <summary>
        /// Runs when the control's GL context is set up and turns on 2D texturing for the faces
        /// drawn in the draw handler.
        /// </summary>
        private void openGLControl1_OpenGLInitialized(object sender, EventArgs e)
        {
            OpenGL gl = openGLControl1.OpenGL;            
            //Enable Texture Mapping           
            gl.Enable(OpenGL.GL_TEXTURE_2D);
            gl.TexParameter(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MIN_FILTER, OpenGL.GL_LINEAR);
            gl.TexParameter(OpenGL.GL_TEXTURE_2D, OpenGL.GL_TEXTURE_MAG_FILTER, OpenGL.GL_LINEAR);
        }

        /// <summary>
        /// Called on each render timer tick, since the control is TimerBased with FrameRate 28. It
        /// redraws the shown object from scratch, each face as its own textured triangle or quad,
        /// then outlines the picked face.
        /// </summary>
        private void openGLControl1_OpenGLDraw(object sender, RenderEventArgs args)
        {

            OpenGL gl = openGLControl1.OpenGL;
            
            gl.Clear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            gl.LoadIdentity();
            // Camera sits 6 units back, and the model turns rtri degrees about the y axis.
            gl.Translate(0.0f, 0.0f, -6.0f);
            gl.Rotate(rtri, 0.0f, 1.0f, 0.0f);            

            cPopObjs.S_Part_UV UVT;
            // Vertices are divided by this value, so the wheel zoom and the object's scale both
            // shrink the preview. With fwscale 3 and an object Scale of 2, ObjectScale is 6, div
            // is 9, and a vertex x of 90 draws at 10. The wheel keeps this above zero for the
            // picked object.
            float div = fwscale + ObjectScale;

            gl.LineWidth(2);

            // Both checks are needed: LoadedMsh is false while the tree is rebuilt, and
            // SelectedObject is -1 before any pick or after a PopTB import.
            if ((LoadedMsh == true) && SelectedObject != -1)
            {

                // Faces are indexed by array position, as the tree labels them, so selfaceindex
                // is compared with i.
                for (int i = 0; i < Program.ObjectScratchpad.P3Objects[SelectedObject].NumFaces; i++)
                {
                    gl.ShadeModel(OpenGL.GL_SMOOTH);
                    if (Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].NumPoints == 3)
                    {

                        // TextureIDX -1 falls back to slot 0. Any other value indexes glTexts
                        // directly, so it must lie in 0 to 255.
                        int texid = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TextureIDX;

                        if (texid == -1)
                            texid = 0;

                        // Bind comes before gl.Begin because OpenGL allows no texture binding
                        // between Begin and End; the picked face binds slot 253 in place of its
                        // own texture.
                        if (i != selfaceindex)
                        {
                            Program.glTexts[texid].gltex.Bind(gl);
                        }
                        else
                        {
                            Program.glTexts[253].gltex.Bind(gl);
                        }


                        gl.Begin(OpenGL.GL_TRIANGLES);

                        // Each vertex sets its TexCoord first, because Vertex takes the current
                        // texture coordinate; Transform_UVs converts the raw map values to u and
                        // v.
                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[0].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[0].Y);
                         gl.TexCoord(UVT.u, UVT.v);
                       

                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[0].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[0].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[0].Wz / div);

                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[1].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[1].Y);
                        gl.TexCoord(UVT.u, UVT.v);                        

                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[1].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[1].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[1].Wz / div);


                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[2].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[2].Y);
                        gl.TexCoord(UVT.u, UVT.v);                        
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[2].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[2].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[2].Wz / div);




                        gl.End();

                    }
                    else if (Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].NumPoints == 4)
                    {
                        // Same texture choice as the triangle branch: -1 maps to slot 0 and the
                        // picked face uses slot 253.
                        int texid = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TextureIDX;

                        if (texid == -1)
                            texid = 0;

                        if (i != selfaceindex)
                        {
                            Program.glTexts[texid].gltex.Bind(gl);
                        }
                        else
                        {
                            Program.glTexts[253].gltex.Bind(gl);
                        }



                        // Vertices 0 to 3 are sent in stored order as one quad, so their order
                        // sets its shape.
                        gl.Begin(OpenGL.GL_QUADS);


                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[0].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[0].Y);
                        gl.TexCoord(UVT.u, UVT.v);                        
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[0].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[0].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[0].Wz / div);

                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[1].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[1].Y);
                       
                        
                        gl.TexCoord(UVT.u, UVT.v);
                       

                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[1].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[1].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[1].Wz / div);

                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[2].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[2].Y);
                      

                        gl.TexCoord(UVT.u, UVT.v);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[2].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[2].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[2].Wz / div);

                        UVT = Program.Transform_UVs(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[3].X, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].TexUVMap[3].Y);
                        gl.TexCoord(UVT.u, UVT.v);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[3].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[3].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[i].Vertices[3].Wz / div);

                        gl.End();
                    }

                }

                //Draw the wireframe of the selected face, if any...if it's not = -1

                if (selfaceindex != -1)
                {
                    
                    gl.LineWidth(2);                    

                    // Indexes ObjFaces directly, so it must come from the current object's tree,
                    // which lstObjs_SelectedIndexChanged ensures by resetting it.
                    int fd = selfaceindex;

                    // The strip returns to vertex 0 to close the outline: four points for a
                    // triangle, five for a quad. Any other point count leaves the strip empty.
                    gl.Begin(OpenGL.GL_LINE_STRIP);

                    if (Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].NumPoints == 3)
                    {
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[1].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[1].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[1].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[2].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[2].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[2].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wz / div);
                    }
                    else if (Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].NumPoints == 4)
                    {
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[1].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[1].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[1].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[2].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[2].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[2].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[3].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[3].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[3].Wz / div);
                        gl.Vertex(Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wx / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wy / div, Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[fd].Vertices[0].Wz / div);
                    }


                    gl.End();            
                }
               
            }
            

            gl.Flush();            
            // Advances the spin by one degree per drawn frame.
            rtri++;
            
        }
       

        /// <summary>
        /// Runs when the user accepts OFD. A Pop3Obj open clears the list, tree and picks before
        /// importing. The Wavefront open is armed only by cImportObj_Click, so an object is picked
        /// when it runs.
        /// </summary>
        private void OFD_FileOk(object sender, CancelEventArgs e)
        {
            if (OFD.FileName != "")
            {

                if (OpenMode == E_FileOperationModes.Pop3Obj)
                {
                    // Picks and tree are reset before the import so no handler reads indexes from
                    // the old data.
                    selfaceindex = -1;
                    SelectedObject = -1;

                    lstObjs.Items.Clear();
                    t_objsparams.SelectedNode = null;
                    t_objsparams.Nodes.Clear();

                    l_progstatusindicator.Text = "Starting import of PopTB Objs";

                    // This handler does not refill lstObjs itself; the list stays empty here.
                    Program.PopObjects.Import(OFD.FileName);
                    
                }
                else if (OpenMode == E_FileOperationModes.Wavefront)
                {
                    //Import a wavefront mesh
                    cWavefront.E_MshImportState result = Program.WaveObj.Import(OFD.FileName);


                    //Produce our error messages here
                    switch (result)
                    {
                        // Results with no case here show no message and leave the view as it was.
                        case cWavefront.E_MshImportState.E_IMPORT_BAD_F_FORMAT:
                            MsgBox("Import error: bad face format, poptb only supports meshes with triangles or quads.");
                            break;
                        case cWavefront.E_MshImportState.E_IMPORT_BAD_MTL_LINE:
                            MsgBox("Import error: bad usemtl line in .obj file");
                            break;
                        case cWavefront.E_MshImportState.E_IMPORT_BAD_V_FORMAT:
                            MsgBox("Import error: bad vertex line, invalid coordinates");
                            break;
                        case cWavefront.E_MshImportState.E_IMPORT_BAD_VT_FORMAT:
                            MsgBox("Import error: bad uv coordinate, invalid entry");
                            break;
                        case cWavefront.E_MshImportState.E_IMPORT_NO_F_TEX_DATA:
                            MsgBox("Import error: face with no valid texture entry");
                            break;
                        case cWavefront.E_MshImportState.E_IMPORT_NOMTL:
                            MsgBox("Import error: no .MTL file found");
                            break;
                        case cWavefront.E_MshImportState.E_IMPORT_SUCCESS:
                            // Show the object again, as picking it does, so no stale face pick
                            // outlives the old faces.
                            lstObjs_SelectedIndexChanged(lstObjs, EventArgs.Empty);
                            break;
                    }

                   
                }
            }
        }

        /// <summary>
        /// Wheel up adds 12.2 to fwscale, which raises the divisor and shrinks the preview.
        /// Example: fwscale 3 with ObjectScale 6 gives 9, so wheel down is refused; after one wheel
        /// up, 21.2 allows one step back to 9.
        /// </summary>
        private void openGLControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            //Zoom in zoom out
            if (e.Delta > 0)
            {
                fwscale = fwscale + 12.2f;
            }
            else if (fwscale + ObjectScale > 12.2f)
            {
                // A step that would bring the draw handler's divisor to zero or below is not taken.
                fwscale = fwscale - 12.2f;
            }
        }

        /// <summary>
        /// Works only while an object is shown. SFD_FileOk then writes SelectedObject as Wavefront.
        /// </summary>
        private void c_ExportObj_Click(object sender, EventArgs e)
        {
            if (LoadedMsh == true)
            {
                SaveMode = E_FileOperationModes.Wavefront;
                SFD.Filter = "Wavefront OBJ|*.obj";
                SFD.ShowDialog();
            }

        }

        /// <summary>
        /// Wavefront mode writes only SelectedObject, while Pop3Obj mode hands the whole scratchpad
        /// to ObjectScratchpad.Export.
        /// </summary>
        private void SFD_FileOk(object sender, CancelEventArgs e)
        {
            if (SFD.FileName != "")
            {
                if (SaveMode == E_FileOperationModes.Wavefront)
                {
                    Program.WaveObj.Export(SFD.FileName,SelectedObject,true);

                }
                else if (SaveMode == E_FileOperationModes.Pop3Obj)
                {
                    Program.ObjectScratchpad.Export(SFD.FileName);
                }
            }
        }

        /// <summary>
        /// Refuses to start unless an object is picked, then sets up OFD for a Wavefront file
        /// handled in OFD_FileOk.
        /// </summary>
        private void cImportObj_Click(object sender, EventArgs e)
        {
            if (lstObjs.SelectedIndex == -1)
            {
                MsgBox("No object selected to replace!");
                return;
            }

            OpenMode = E_FileOperationModes.Wavefront;
            OFD.Filter = "Wavefront OBJ|*.obj";
            OFD.ShowDialog();
        }

        /// <summary>
        /// Shows msg in a plain message box with no caption or icon.
        /// </summary>
        public void MsgBox(string msg)
        {
            MessageBox.Show(msg);
        }

        /// <summary>
        /// Only nodes whose text holds "Face " set a pick. The label is split on spaces and the
        /// second part parsed as the array index, so "Face 12" picks ObjFaces[12]. Child nodes such
        /// as "Texture IDX: 3" or "Vertices" leave the pick unchanged.
        /// </summary>
        private void t_objsparams_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (t_objsparams.SelectedNode != null)
            {
                string x = t_objsparams.SelectedNode.Text;
                
                if (x != "")
                {
                    if (x.Contains("Face "))
                    {
                        string[] P = x.Split(' ');
                        
                        if (P.Length > 1)
                        {
                            selfaceindex = int.Parse(P[1]);

                            grpfacs.Text = "Face Properties: " + selfaceindex.ToString();

                            // Loads the face's five editable fields into the text boxes, where
                            // c_updateface_Click reads them back.
                            t_faceconstructflag.Text = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].BldgConstructFlags.ToString();
                            t_facebucketadj.Text = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].BucketAdj.ToString();
                            t_faceflags.Text = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].Flags.ToString();
                            t_facegeneral.Text = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].General.ToString();
                            t_facedrawmod.Text = Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].PolyDrawMode.ToString();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets up SFD to write the whole scratchpad back as a PopTB objects file.
        /// </summary>
        private void saveObjs0ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveMode = E_FileOperationModes.Pop3Obj;
            SFD.Filter = "PopTB Objs file|Objs0-*.dat";
            SFD.ShowDialog();
        }

        /// <summary>
        /// Writes the five text boxes into the picked face of the shown object, only when both
        /// exist. The tree is not rebuilt, so its labels show the old values until the object is
        /// picked again.
        /// </summary>
        private void c_updateface_Click(object sender, EventArgs e)
        {
            if (LoadedMsh == true)
            {
                if (selfaceindex != -1)
                {

                    // Empty, non-numeric or out-of-range text, for example 300 for a byte or 200
                    // for an sbyte, fails to parse; then no field is changed.
                    byte construct, general;
                    sbyte bucket, drawmode;
                    ushort flags;
                    // All five parses finish before any write, so one bad field leaves the whole
                    // face unchanged. Accepted ranges are 0 to 255 for the byte fields, -128 to
                    // 127 for the sbyte fields and 0 to 65535 for flags.
                    if (!byte.TryParse(t_faceconstructflag.Text, out construct) || !sbyte.TryParse(t_facebucketadj.Text, out bucket) || !ushort.TryParse(t_faceflags.Text, out flags) || !byte.TryParse(t_facegeneral.Text, out general) || !sbyte.TryParse(t_facedrawmod.Text, out drawmode))
                    {
                        MsgBox("Update error: a face field is empty, not a whole number or out of range");
                        return;
                    }
                    // The preview reads the same object, so changes show up on the next frame
                    // wherever drawing depends on them.
                    Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].BldgConstructFlags = construct;
                    Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].BucketAdj = bucket;
                    Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].Flags = flags;
                    Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].General = general;
                    Program.ObjectScratchpad.P3Objects[SelectedObject].ObjFaces[selfaceindex].PolyDrawMode = drawmode;

                }
            }
        }

        /// <summary>
        /// Centres the working panel over the preview. With the control at left 6 and width 386 and
        /// a panel 200 wide, Left is 6 + 193 - 100 = 99.
        /// </summary>
        private void fMain_Resize(object sender, EventArgs e)
        {
            //Put it in the middle bro
            workingIndicator.Left = openGLControl1.Left + (openGLControl1.Width / 2) - (workingIndicator.Width / 2);
            // With top 19, height 373 and a panel 100 high, integer division gives 19 + 186 - 50 =
            // 155.
            workingIndicator.Top = openGLControl1.Top + (openGLControl1.Height / 2) - (workingIndicator.Height / 2);
        }

        private void huhToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new modeless help window opens on every click, and earlier ones stay open.
            helpfrm HELPM = new helpfrm();
            HELPM.Show();
        }

        private void exportAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only once Program.PopObjects reports a loaded file; no dialog is shown here,
            // and ExportAll chooses its own output.
            if (Program.PopObjects.IsLoaded == true)
            {
                Program.WaveObj.ExportAll();
            }
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Export individual
            if (LoadedMsh == true)
            {
                // Same path as the Export button: Wavefront mode, then SFD_FileOk writes
                // SelectedObject.
                SaveMode = E_FileOperationModes.Wavefront;
                SFD.Filter = "Wavefront OBJ|*.obj";
                SFD.ShowDialog();
            }
        }

        

    }
}
