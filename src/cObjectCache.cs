using System;
using System.IO;

namespace MeshWorkshopGL
{
    /// <summary>
    /// The objects of the loaded triple, each holding its own faces and their vertices. cPopObjs
    /// fills it, fMain and cWavefront read and edit it, and Export writes it back out.
    /// </summary>
    public class cObjectCache
    {
        public struct S_Object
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
            public S_Faces[] ObjFaces;
        }
        public struct S_Faces
        {
            public short CurrNormalIdx;
            public short TextureIDX;
            public ushort Flags;
            public byte NumPoints;
            public sbyte PolyDrawMode;
            public S_UVMap[] TexUVMap;//[4]
            public short[] PointOffsets;//[4]
            public ushort[] BaseNormalIdxs;//[4]
            public byte UVCursorInfo;
            public byte General;
            public sbyte BucketAdj;
            public byte BldgConstructFlags;
            public S_Vertex[] Vertices;
        }
        public struct S_UVMap
        {
            public int X;
            public int Y;
        }
        public struct S_Vertex
        {
            public short Wx;
            public short Wy;
            public short Wz;
        }

        public S_Object[] P3Objects;

        /// <summary>
        /// Writes the objs0 file and, beside it, the facs0 and pnts0 files, in the record layouts
        /// cPopObjs reads. Every face vertex becomes its own point, numbered from the object's
        /// first point, so StartFace/StartPoint and the ranges are worked out anew.
        /// </summary>
        public void Export(string fn)
        {
            // Named as cPopObjs finds them: the lowercased path with "objs0" swapped.
            fn = fn.ToLower();
            BinaryWriter objs = new BinaryWriter(new FileStream(fn, FileMode.Create));
            BinaryWriter facs = new BinaryWriter(new FileStream(fn.Replace("objs0", "facs0"), FileMode.Create));
            BinaryWriter pnts = new BinaryWriter(new FileStream(fn.Replace("objs0", "pnts0"), FileMode.Create));

            uint facepos = 1;
            uint pointpos = 1;
            for (int o = 0; o < P3Objects.Length; o++)
            {
                uint firstpoint = pointpos;
                short pt = 0;
                for (int f = 0; f < P3Objects[o].NumFaces; f++)
                {
                    S_Faces face = P3Objects[o].ObjFaces[f];
                    facs.Write(face.CurrNormalIdx);
                    facs.Write(face.TextureIDX);
                    facs.Write(face.Flags);
                    facs.Write(face.NumPoints);
                    facs.Write(face.PolyDrawMode);
                    for (int i = 0; i <= 3; i++)
                    {
                        facs.Write(face.TexUVMap[i].X);
                        facs.Write(face.TexUVMap[i].Y);
                    }
                    for (int i = 0; i <= 3; i++)
                    {
                        facs.Write((short)(i < face.NumPoints ? pt + i : 0));
                    }
                    for (int i = 0; i <= 3; i++)
                    {
                        facs.Write(face.BaseNormalIdxs[i]);
                    }
                    facs.Write(face.UVCursorInfo);
                    facs.Write(face.General);
                    facs.Write(face.BucketAdj);
                    facs.Write(face.BldgConstructFlags);

                    for (int v = 0; v < face.NumPoints; v++)
                    {
                        pnts.Write(face.Vertices[v].Wx);
                        pnts.Write(face.Vertices[v].Wy);
                        pnts.Write(face.Vertices[v].Wz);
                    }
                    pt += face.NumPoints;
                    pointpos += face.NumPoints;
                }

                objs.Write(P3Objects[o].flags);
                objs.Write(P3Objects[o].NumFaces);
                objs.Write(pt);
                objs.Write(P3Objects[o].BucketOffSet);
                objs.Write(P3Objects[o].SeqNum);
                objs.Write(P3Objects[o].EditorScale);
                objs.Write(P3Objects[o].Scale);
                objs.Write(facepos);
                objs.Write(facepos + (uint)P3Objects[o].NumFaces - 1);
                objs.Write(firstpoint);
                objs.Write(pointpos - 1);
                objs.Write(P3Objects[o].ScaledMinsX);
                objs.Write(P3Objects[o].ScaledMinsY);
                objs.Write(P3Objects[o].ScaledMinsZ);
                objs.Write(P3Objects[o].ScaledMaxsX);
                objs.Write(P3Objects[o].ScaledMaxsY);
                objs.Write(P3Objects[o].ScaledMaxsZ);
                for (int i = 0; i <= 3; i++)
                {
                    objs.Write(P3Objects[o].ShapeIdx[i]);
                }
                objs.Write(P3Objects[o].ScaledOffSetsX);
                objs.Write(P3Objects[o].ScaledOffSetsY);
                objs.Write(P3Objects[o].ScaledOffSetsZ);

                facepos += (uint)P3Objects[o].NumFaces;
            }
            objs.Close();
            facs.Close();
            pnts.Close();
        }
    }
}
