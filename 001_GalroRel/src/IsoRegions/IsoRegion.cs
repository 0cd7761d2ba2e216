/*
 * Builds the part of a triangulated 2D field that lies below or above an iso value, then traces
 * its outline. The constructor keeps triangles whose three nodal values all lie on the chosen
 * side. Triangles the iso line crosses are clipped by linear interpolation along their edges into
 * one or two smaller triangles. Cut points are shared between neighbours through a tolerance
 * search, then numbered after the largest input vertex index. GenerateIsoBoundary collects
 * triangle sides without a neighbour, and GenerateIsoLoops chains them into vertex loops by index,
 * optionally flagging holes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Entities;

namespace GalroRel.IsoRegions
{
    public class IsoRegion
    {
        /// <summary>
        /// Selects which side of IsoValue forms the region. The value itself counts as inside.
        /// </summary>
        public enum IsoRegionType { aboveIsoValue, belowIsovalue };

        /// <summary>
        /// NodalValues is indexed by Vertex.Index, so it must hold an entry for every index that
        /// appears in TriangleStak.
        /// </summary>
        public IsoRegion(Triangle[] TriangleStak, double[] NodalValues, double IsoValue, IsoRegionType Type = IsoRegionType.belowIsovalue)
        {
            _Triangles = new List<Triangle>();

            // Collects the cut points made for this region, so that an edge shared by two crossed
            // triangles yields a single Vertex object.
            List<Vertex> Vertices = new List<Vertex>();

            switch (Type)
            {
                case IsoRegionType.belowIsovalue:
                    foreach (Triangle p in TriangleStak)
                    {
                        // Inclusive test: a triangle that touches IsoValue at some nodes but is
                        // otherwise inside is kept whole here, and no later test matches it again.
                        // A triangle with two nodes at IsoValue and the third outside is added by
                        // no pass at all.
                        if (NodalValues[p.VertexA.Index] <= IsoValue && NodalValues[p.VertexB.Index] <= IsoValue && NodalValues[p.VertexC.Index] <= IsoValue)
                            _Triangles.Add(p);
                    }
                    break;
                case IsoRegionType.aboveIsoValue:
                    // Mirror of the first pass for the region at or above IsoValue.
                    foreach (Triangle p in TriangleStak)
                    {
                        if (NodalValues[p.VertexA.Index] >= IsoValue && NodalValues[p.VertexB.Index] >= IsoValue && NodalValues[p.VertexC.Index] >= IsoValue)
                            _Triangles.Add(p);
                    }
                    break;
            }

            // Cut triangles are handled here. A vertex exactly equal to IsoValue matches none of
            // the strict patterns, so a triangle that is partly inside but touches the threshold
            // at a node is clipped by AddNodeCutTriangle instead.
            switch (Type)
            {
                case IsoRegionType.belowIsovalue:
                    foreach (Triangle p in TriangleStak)
                    {
                        // Called for every triangle, but it adds a piece only when one node equals
                        // IsoValue exactly and the other two lie strictly on opposite sides. The
                        // strict tests below can never match that pattern.
                        AddNodeCutTriangle(p, NodalValues, IsoValue, Vertices, true);
                        Vertex Va = null;
                        Vertex Vb = null;
                        Vertex Vc = null;

                        double e, f;

                        bool MadeTriangle = false;

                        // Tries the rotations (A,B,C), (B,C,A) and (C,A,B) so that Va is the lone
                        // node on its side. At most one rotation can match.
                        for (int i = 0; i <= 2; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    Va = p.VertexA;
                                    Vb = p.VertexB;
                                    Vc = p.VertexC;
                                    break;
                                case 1:
                                    Va = p.VertexB;
                                    Vb = p.VertexC;
                                    Vc = p.VertexA;
                                    break;
                                case 2:
                                    Va = p.VertexC;
                                    Vb = p.VertexA;
                                    Vc = p.VertexB;
                                    break;

                            }

                            // One node strictly below and two strictly above: only the corner at
                            // Va belongs to the region.
                            if (NodalValues[Va.Index] < IsoValue && NodalValues[Vb.Index] > IsoValue && NodalValues[Vc.Index] > IsoValue)
                            {
                                // e is the fraction along Va→Vb where the linear field reaches
                                // IsoValue. The strict signs keep the denominator non-zero and e
                                // between 0 and 1. For example, 0 at Va and 10 at Vb with IsoValue
                                // 4 give e = 0.4, so Iab lies 40% of the way from Va to Vb.
                                e = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vb.Index] - NodalValues[Va.Index]);
                                // New cut points start with Index -1. Their real indices are given
                                // after all triangles are built.
                                Vertex Iab = new Vertex(-1, Va.X + e * (Vb.X - Va.X), Va.Y + e * (Vb.Y - Va.Y));
                                f = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vc.Index] - NodalValues[Va.Index]);
                                Vertex Iac = new Vertex(-1, Va.X + f * (Vc.X - Va.X), Va.Y + f * (Vc.Y - Va.Y));

                                bool v_exist = false, w_exist = false;

                                // Reuses an earlier cut point within SearchTolerance, so the
                                // neighbour across the same edge refers to the same Vertex. Each
                                // flag stops further matching once its point has been found.
                                foreach (Vertex v in Vertices)
                                {
                                    if (!v_exist)
                                        if (Iab.Distance(v) < SearchTolerance)
                                        {
                                            Iab = v;
                                            v_exist = true;
                                        }
                                    if (!w_exist)
                                        if (Iac.Distance(v) < SearchTolerance)
                                        {
                                            Iac = v;
                                            w_exist = true;
                                        }
                                }
                                if (v_exist == false)
                                    Vertices.Add(Iab);

                                if (w_exist == false)
                                    Vertices.Add(Iac);

                                // The corner triangle keeps Va first, with its cut points on the
                                // rotated edges AB and AC.
                                Triangle t = new Triangle();
                                t.VertexA = Va;
                                t.VertexB = Iab;
                                t.VertexC = Iac;
                                // Index is the triangle's position in _Triangles when it is added.
                                // Input triangles kept whole in the first pass keep their own
                                // Index.
                                t.Index = Triangles.Count;

                                _Triangles.Add(t);

                                MadeTriangle = true;

                                break;
                            }
                        }
                        // Tried only when the corner case failed. One node strictly above and two
                        // strictly below leave the quadrilateral Vb, Vc, Iac, Iab inside the
                        // region.
                        if (!MadeTriangle)
                        {
                            for (int i = 0; i <= 2; i++)
                            {
                                switch (i)
                                {
                                    case 0:
                                        Va = p.VertexA;
                                        Vb = p.VertexB;
                                        Vc = p.VertexC;
                                        break;
                                    case 1:
                                        Va = p.VertexB;
                                        Vb = p.VertexC;
                                        Vc = p.VertexA;
                                        break;
                                    case 2:
                                        Va = p.VertexC;
                                        Vb = p.VertexA;
                                        Vc = p.VertexB;
                                        break;

                                }

                                if (NodalValues[Va.Index] > IsoValue && NodalValues[Vb.Index] < IsoValue && NodalValues[Vc.Index] < IsoValue)
                                {
                                    // Same interpolation as the corner case. Both differences have
                                    // the same sign, so e and f stay between 0 and 1.
                                    e = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vb.Index] - NodalValues[Va.Index]);
                                    Vertex Iab = new Vertex(-1, Va.X + e * (Vb.X - Va.X), Va.Y + e * (Vb.Y - Va.Y));
                                    f = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vc.Index] - NodalValues[Va.Index]);
                                    Vertex Iac = new Vertex(-1, Va.X + f * (Vc.X - Va.X), Va.Y + f * (Vc.Y - Va.Y));

                                    bool v_exist = false, w_exist = false;

                                    foreach (Vertex v in Vertices)
                                    {
                                        if (!v_exist)
                                            if (Iab.Distance(v) < SearchTolerance)
                                            {
                                                Iab = v;
                                                v_exist = true;
                                            }
                                        if (!w_exist)
                                            if (Iac.Distance(v) < SearchTolerance)
                                            {
                                                Iac = v;
                                                w_exist = true;
                                            }
                                    }
                                    if (v_exist == false)
                                        Vertices.Add(Iab);
 
                                    if (w_exist == false)
                                        Vertices.Add(Iac);

                                    // The quadrilateral is split along the diagonal Vb–Iac.
                                    // t2.Index is read after t1 is added, so the two pieces get
                                    // consecutive positions.
                                    Triangle t1 = new Triangle();
                                    t1.VertexA = Vb;
                                    t1.VertexB = Iab;
                                    t1.VertexC = Iac;
                                    t1.Index = Triangles.Count;

                                    _Triangles.Add(t1);

                                    Triangle t2 = new Triangle();
                                    t2.VertexA = Vb;
                                    t2.VertexB = Vc;
                                    t2.VertexC = Iac;
                                    t2.Index = Triangles.Count;

                                    _Triangles.Add(t2);

                                    MadeTriangle = true;

                                    break;
                                }
                            }
                        }

                    }
                    break;
                case IsoRegionType.aboveIsoValue:
                    // Same two clipping steps with the inequalities reversed: the corner case
                    // keeps a lone node above IsoValue, and the quadrilateral case keeps two nodes
                    // above.
                    foreach (Triangle p in TriangleStak)
                    {
                        // Below is false here, so the node-cut piece is built on the side above
                        // IsoValue.
                        AddNodeCutTriangle(p, NodalValues, IsoValue, Vertices, false);
                        Vertex Va = null;
                        Vertex Vb = null;
                        Vertex Vc = null;

                        double e, f;

                        bool MadeTriangle = false;

                        for (int i = 0; i <= 2; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    Va = p.VertexA;
                                    Vb = p.VertexB;
                                    Vc = p.VertexC;
                                    break;
                                case 1:
                                    Va = p.VertexB;
                                    Vb = p.VertexC;
                                    Vc = p.VertexA;
                                    break;
                                case 2:
                                    Va = p.VertexC;
                                    Vb = p.VertexA;
                                    Vc = p.VertexB;
                                    break;

                            }

                            // Here Va is the only node strictly above IsoValue, so only its corner
                            // is inside the region.
                            if (NodalValues[Va.Index] > IsoValue && NodalValues[Vb.Index] < IsoValue && NodalValues[Vc.Index] < IsoValue)
                            {
                                e = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vb.Index] - NodalValues[Va.Index]);
                                Vertex Iab = new Vertex(-1, Va.X + e * (Vb.X - Va.X), Va.Y + e * (Vb.Y - Va.Y));
                                f = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vc.Index] - NodalValues[Va.Index]);
                                Vertex Iac = new Vertex(-1, Va.X + f * (Vc.X - Va.X), Va.Y + f * (Vc.Y - Va.Y));

                                bool v_exist = false, w_exist = false;

                                // Same shared-vertex search as in the below case, so cut points
                                // match across the two passes' neighbouring triangles.
                                foreach (Vertex v in Vertices)
                                {
                                    if (!v_exist)
                                        if (Iab.Distance(v) < SearchTolerance)
                                        {
                                            Iab = v;
                                        v_exist = true;
                                        }
                                    if (!w_exist)
                                        if (Iac.Distance(v) < SearchTolerance)
                                        {
                                            Iac = v;
                                            w_exist = true;
                                        }
                                }
                                if (v_exist == false)
                                    Vertices.Add(Iab);

                                if (w_exist == false)
                                    Vertices.Add(Iac);

                                Triangle t = new Triangle();
                                t.VertexA = Va;
                                t.VertexB = Iab;
                                t.VertexC = Iac;
                                t.Index = Triangles.Count;

                                _Triangles.Add(t);

                                MadeTriangle = true;

                                break;
                            }
                        }
                        // Quadrilateral case for the upper region: the lone node is strictly
                        // below, and the two nodes above plus their cut points are kept.
                        if (!MadeTriangle)
                        {
                            for (int i = 0; i <= 2; i++)
                            {
                                switch (i)
                                {
                                    case 0:
                                        Va = p.VertexA;
                                        Vb = p.VertexB;
                                        Vc = p.VertexC;
                                        break;
                                    case 1:
                                        Va = p.VertexB;
                                        Vb = p.VertexC;
                                        Vc = p.VertexA;
                                        break;
                                    case 2:
                                        Va = p.VertexC;
                                        Vb = p.VertexA;
                                        Vc = p.VertexB;
                                        break;

                                }

                                if (NodalValues[Va.Index] < IsoValue && NodalValues[Vb.Index] > IsoValue && NodalValues[Vc.Index] > IsoValue)
                                {
                                    e = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vb.Index] - NodalValues[Va.Index]);
                                    Vertex Iab = new Vertex(-1, Va.X + e * (Vb.X - Va.X), Va.Y + e * (Vb.Y - Va.Y));
                                    f = (IsoValue - NodalValues[Va.Index]) / (NodalValues[Vc.Index] - NodalValues[Va.Index]);
                                    Vertex Iac = new Vertex(-1, Va.X + f * (Vc.X - Va.X), Va.Y + f * (Vc.Y - Va.Y));

                                    bool v_exist = false, w_exist = false;

                                    foreach (Vertex v in Vertices)
                                    {
                                        if (!v_exist)
                                            if (Iab.Distance(v) < SearchTolerance)
                                            {
                                                Iab = v;
                                                v_exist = true;
                                            }
                                        if (!w_exist)
                                            if (Iac.Distance(v) < SearchTolerance)
                                            {
                                                Iac = v;
                                                w_exist = true;
                                            }
                                    }
                                    if (v_exist == false)
                                        Vertices.Add(Iab);

                                    if (w_exist == false)
                                        Vertices.Add(Iac);

                                    // Same split along Vb–Iac as in the below case, with
                                    // consecutive Index values.
                                    Triangle t1 = new Triangle();
                                    t1.VertexA = Vb;
                                    t1.VertexB = Iab;
                                    t1.VertexC = Iac;
                                    t1.Index = Triangles.Count;

                                    _Triangles.Add(t1);

                                    Triangle t2 = new Triangle();
                                    t2.VertexA = Vb;
                                    t2.VertexB = Vc;
                                    t2.VertexC = Iac;
                                    t2.Index = Triangles.Count;

                                    _Triangles.Add(t2);

                                    MadeTriangle = true;

                                    break;
                                }
                            }
                        }

                    }
                    break;
            }


            // Cut points are numbered after the largest vertex index in TriangleStak, in creation
            // order. For example, with a largest index of 99 and three cut points they become 100,
            // 101 and 102. GenerateIsoLoops tells vertices apart only by Index, so they cannot all
            // stay at -1.
            if (Vertices.Count > 0)
            {
                int i = 0;
                foreach (Triangle t in TriangleStak)
                {
                    i = Math.Max(t.VertexA.Index, i);
                    i = Math.Max(t.VertexB.Index, i);
                    i = Math.Max(t.VertexC.Index, i);
                }

                for (int j = 1; j <= Vertices.Count; j++)
                {
                    // The triangles hold these same Vertex objects, so they see the new numbers.
                    Vertices[j - 1].Index = i + j;
                }
            }             
        }

        /// <summary>
        /// Triangles kept whole come first, followed by the clipped pieces in order of creation.
        /// </summary>
        public List<Triangle> Triangles
        {
            get
            {
                return _Triangles;
            }
        }

        /// <summary>
        /// Null until GenerateIsoBoundary finds at least one free side.
        /// </summary>
        public List<Segment> Boundary
        {
            get
            {
                return _Boundary;
            }
        }

        /// <summary>
        /// For each triangle, scans every triangle of the region and marks the side of t1 reported
        /// in s1 as shared. Unmarked sides become segments whose Index is the count at the time
        /// they are added. The work grows with the square of the triangle count.
        /// </summary>
        public void GenerateIsoBoundary()
        {
            if (_Triangles != null)
            {
                foreach (Triangle t1 in _Triangles)
                {
                    if (t1 != null)
                    {
                        bool S1 = false, S2 = false, S3 = false;

                        foreach (Triangle t2 in _Triangles)
                        {
                            TriangleSide s1 = new TriangleSide();
                            TriangleSide s2 = new TriangleSide();

                            if (t1.IsAdjacent(t2, ref s1, ref s2))
                            {
                                if (s1 == TriangleSide.AB)
                                    S1 = true;
                                if (s1 == TriangleSide.BC)
                                    S2 = true;
                                if (s1 == TriangleSide.CA)
                                    S3 = true;
                            }

                            // Stops scanning as soon as all three sides have a neighbour.
                            if (S1 && S2 && S3)
                                break;
                        }

                        // The list is created only when some triangle has a free side. A region
                        // with no free side, or with no triangles, therefore leaves Boundary null.
                        if (_Boundary == null)
                            if (!(S1 && S2 && S3))
                                _Boundary = new List<Segment>();

                        // A free side keeps the triangle's vertex order, so side AB becomes
                        // segment (A, B).
                        if (!S1)
                            _Boundary.Add(new Segment(_Boundary.Count, t1.VertexA, t1.VertexB));

                        if (!S2)
                            _Boundary.Add(new Segment(_Boundary.Count, t1.VertexB, t1.VertexC));

                        if (!S3)
                            _Boundary.Add(new Segment(_Boundary.Count, t1.VertexC, t1.VertexA));

                    }
                }
            }
        }

        /// <summary>
        /// Each loop lists its vertices in walking order without repeating the first one at the
        /// end. Null until GenerateIsoLoops has built loops.
        /// </summary>
        public Vertex[][] IsoLoops
        {
            get
            {
                return _IsoLoops;
            }
        }

        /// <summary>
        /// Parallel to IsoLoops. Every entry is false unless holes were searched for.
        /// </summary>
        public bool[] IsHole
        {
            get
            {
                return _IsHole;
            }
        }

        /// <summary>
        /// Builds Boundary on first use. With two or fewer segments no loops are produced, and
        /// IsoLoops and IsHole keep their earlier values.
        /// </summary>
        public void GenerateIsoLoops(bool FindHoles = false)
        {
            if (Boundary == null)
                GenerateIsoBoundary();

            List<List<Segment>> Loops = null;
            List<List<Vertex>> Loops1 = null;


            if (Boundary != null)
            {
                if (Boundary.Count > 2)
                {
                    Loops = new List<List<Segment>>();
                    Loops1 = new List<List<Vertex>>();

                    bool SearchNew = true;

                    // The first walk starts at Boundary[0]. Later walks start at the first segment
                    // not yet in any loop.
                    Segment CurrSegment = Boundary[0];

                    while (SearchNew == true)
                    {
                        List<Segment> Loop = new List<Segment>();
                        Loop.Add(CurrSegment);

                        List<Vertex> Loop1 = new List<Vertex>();
                        Loop1.Add(CurrSegment.VertexA);

                        // in_cs_nr and in_ce_nr are the indices of the start and end of the
                        // segment just taken. The next segment must touch that end without leading
                        // back to that start.
                        int in_cs_nr = CurrSegment.VertexA.Index;
                        int in_ce_nr = CurrSegment.VertexB.Index;
                        bool CSFound = true;

                        bool SearchContinue = true;

                        while (CSFound && SearchContinue)
                        {

                            CSFound = false;

                            foreach (Segment pS in Boundary)
                            {
                                // A segment may be stored in either direction, and the endpoint
                                // that matches is the one appended. For example, (0,1), (1,2),
                                // (2,3), (3,0) starting at (0,1) give Loop1 = 0, 1, 2, 3.
                                if ((pS.VertexA.Index == in_ce_nr) && (pS.VertexB.Index != in_cs_nr))
                                {
                                    CSFound = true;
                                    in_cs_nr = pS.VertexA.Index;
                                    in_ce_nr = pS.VertexB.Index;
                                    Loop.Add(pS);
                                    Loop1.Add(pS.VertexA);

                                    break;
                                }
                                else if ((pS.VertexB.Index == in_ce_nr) && (pS.VertexA.Index != in_cs_nr))
                                {
                                    CSFound = true;
                                    in_cs_nr = pS.VertexB.Index;
                                    in_ce_nr = pS.VertexA.Index;
                                    Loop.Add(pS);
                                    Loop1.Add(pS.VertexB);

                                    break;
                                }
                            }

                            // The walk stops when it returns to the loop's first vertex, when the
                            // loop holds as many segments as Boundary, or when no segment
                            // continues it.
                            if ((in_ce_nr == Loop1[0].Index) || (Loop.Count == Boundary.Count))
                            {
                                SearchContinue = false;
                            }
                        }

                        Loops.Add(Loop);
                        Loops1.Add(Loop1);

                        // Looks for a segment in no loop yet, compared by endpoint indices in
                        // either direction. If one is found it seeds the next loop; otherwise the
                        // search ends.
                        SearchNew = false;
                        foreach (Segment pS in Boundary)
                        {
                            bool Found = false;
                            foreach (List<Segment> e in Loops)
                            {
                                foreach (Segment pX in e)
                                {
                                    if ((pS.VertexA.Index == pX.VertexA.Index && pS.VertexB.Index == pX.VertexB.Index) ||
                                       (pS.VertexB.Index == pX.VertexB.Index && pS.VertexA.Index == pX.VertexA.Index) ||
                                       (pS.VertexA.Index == pX.VertexB.Index && pS.VertexB.Index == pX.VertexA.Index) ||
                                       (pS.VertexB.Index == pX.VertexA.Index && pS.VertexA.Index == pX.VertexB.Index))
                                    {
                                        Found = true;
                                        break;
                                    }
                                }

                                if (Found)
                                    break;
                            }

                            if (!Found)
                            {
                                CurrSegment = pS;
                                SearchNew = true;
                                break;
                            }

                        }

                    }

                    if (Loops.Count > 0)
                    {
                        // Copies the vertex lists into the jagged array exposed by IsoLoops, one
                        // row per loop.
                        _IsoLoops = new Vertex[Loops1.Count][];
                        int i = 0;
                        foreach (List<Vertex> p_Loop in Loops1)
                        {
                            _IsoLoops[i] = new Vertex[p_Loop.Count];
                            int j = 0;
                            foreach (Vertex v in p_Loop)
                            {
                                _IsoLoops[i][j] = v;
                                j++;
                            }
                            i++;
                        }
                    }

                    // _IsHole always has the same length as IsoLoops.
                    _IsHole = new bool[IsoLoops.Length];


                    // A loop counts as a hole when no barycenter of the region's triangles lies
                    // inside the mesh built from that loop alone.
                    if (FindHoles)
                    {
                        for (int i = 0; i < IsoLoops.Length; i++)
                        {
                            // Each loop gets its own Mesher, whose triangles serve only for the
                            // point-in-loop test.
                            Mesher m = new Mesher();
                            m.PlanarGraph.MergingRadius = double.Epsilon;
                            m.PlanarGraph.AddPolygon(IsoLoops[i], inner: true);
                            m.GenerateCDT();

                            // A loop is assumed to be a hole until a region triangle's barycenter
                            // is found inside it. Both loops then stop early.
                            _IsHole[i] = true;
                            foreach (Triangle t1 in m.Triangulation)
                            {
                                foreach (Triangle t2 in _Triangles)
                                    if (t1.Contains(t2.GetBarycenter()))
                                    {
                                        _IsHole[i] = false;
                                        break;
                                    }
                                if (!_IsHole[i])
                                    break;
                            }
                        }
                    }
                }
            }
        }

        // One node exactly at IsoValue, one inside and one outside: the inside part is the
        // triangle from the iso node, the inside node and the cut point on the opposite edge.
        private void AddNodeCutTriangle(Triangle p, double[] NodalValues, double IsoValue, List<Vertex> Vertices, bool Below)
        {
            // Tries the three rotations. Va must equal IsoValue exactly, and b and c, the offsets
            // of the other nodes from IsoValue, must have strictly opposite signs.
            Vertex[] v3 = { p.VertexA, p.VertexB, p.VertexC };
            for (int i = 0; i <= 2; i++)
            {
                Vertex Va = v3[i], Vb = v3[(i + 1) % 3], Vc = v3[(i + 2) % 3];
                double b = NodalValues[Vb.Index] - IsoValue, c = NodalValues[Vc.Index] - IsoValue;
                if (NodalValues[Va.Index] != IsoValue || !((b < 0 && c > 0) || (b > 0 && c < 0)))
                    continue;
                // e locates the cut point on Vb→Vc. For example, 2 at Vb and 6 at Vc with IsoValue
                // 4 give e = 0.5, the midpoint. The opposite signs keep the denominator non-zero.
                double e = (IsoValue - NodalValues[Vb.Index]) / (NodalValues[Vc.Index] - NodalValues[Vb.Index]);
                Vertex Ibc = new Vertex(-1, Vb.X + e * (Vc.X - Vb.X), Vb.Y + e * (Vc.Y - Vb.Y));
                // Reuses a cut point already made by a neighbouring triangle within
                // SearchTolerance. Otherwise the new point is registered for later numbering.
                Vertex found = Vertices.FirstOrDefault(v => Ibc.Distance(v) < SearchTolerance);
                if (found != null)
                    Ibc = found;
                else
                    Vertices.Add(Ibc);
                Triangle t = new Triangle();
                t.VertexA = Va;
                // When Vb lies on the region's side, that is when (b < 0) equals Below, the piece
                // is Va, Vb, Ibc. Otherwise it is Va, Ibc, Vc.
                if ((b < 0) == Below) { t.VertexB = Vb; t.VertexC = Ibc; }
                else { t.VertexB = Ibc; t.VertexC = Vc; }
                t.Index = _Triangles.Count;
                _Triangles.Add(t);
                // Only one rotation can meet the pattern, so at most one triangle is added per
                // call.
                return;
            }
        }

        private List<Triangle> _Triangles;
        private List<Segment> _Boundary;

        private Vertex[][] _IsoLoops;
        private bool[] _IsHole;

        /// <summary>
        /// Absolute distance in mesh coordinates under which two cut points count as one vertex.
        /// </summary>
        private double SearchTolerance = 1e-8;        
   }
}
