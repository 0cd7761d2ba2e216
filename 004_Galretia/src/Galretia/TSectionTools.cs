/*
 * Turns cross-section definitions into geometry: 2D outline and opening polygons, taken from a
 * section's cache or computed through Sections, are mapped into 3D by Transform. Transform builds
 * a coordinate system from a reference point and three axes, and the begin and end rings of an
 * element are then joined into segments by ConnectOutlines or into triangle strips by
 * GetElement3D. Meshes come either from the section cache or from a Mesher fed by GetPlanarGraph,
 * which itself reads the cached outlines. GetExtremeDimensions measures minimum and maximum widths
 * and heights by cutting the polygons at every vertex level through FindFunctionValue, FindWidth,
 * FindAngle and LineLineIntersect, and the material helpers walk nested section trees to find or
 * rewrite material IDs. All members are static and share no state; ThrowIfNotFinite turns a NaN or
 * infinite intermediate into an OverflowException that callers either catch or let propagate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using GalreTia;
using GalreTia.Math.Mesh;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Components;
using GalreTia.Math.Mesh.Entities;
using GalreTia.GARNONIX.Physical;
using SectionQuality = GalreTia.GARNONIX.Tools.Sections.SectionQuality;
using Result = GalreTia.GARNONIX.Tools.Sections.Result;
using Sections = GalreTia.GARNONIX.Tools.Sections;

namespace Galretia
{
  /// <summary>
  /// Every member shown is static, so each call depends only on its arguments and on the sections
  /// it reads.
  /// </summary>
  public class TSectionTools
  {
    ///<summary>The section, created from two polygons on two locations resp.</summary>
    internal static ArrayList ConnectOutlines(ArrayList poly1, ArrayList poly2)
    {
      int i = 0;
      int j = 0;

      // Holds T2DoubleXYZ segments, each a pair of 3D points; it stays empty when the two polygon
      // sets do not pair up.
      ArrayList result = new ArrayList();
      int jPlusOne;
      // curQuad is a struct reused for every segment; each ArrayList.Add boxes a copy, so
      // overwriting its fields afterwards leaves entries already added unchanged.
      T2DoubleXYZ curQuad = default(T2DoubleXYZ);

      // Both sets must pair up ring by ring: the same number of rings and, for each index, the
      // same point count. The loop exits at the first mismatch with polyEqualLen false.
      var polyEqualLen = (poly1.Count == poly2.Count);
      for (; i < poly1.Count && polyEqualLen; i++)
        polyEqualLen = (poly1[i] as ArrayList).Count == (poly2[i] as ArrayList).Count;

      if (polyEqualLen)
      {//only then can we make a section out of this.
        for (i = 0; i < poly1.Count; i++)
        {
          for (j = 0; j < (poly1[i] as ArrayList).Count; j++)
          {
            // Each point j yields three segments: the edge from point j of the poly1 ring to the
            // matching point of the poly2 ring, then edge j to j+1 on poly1 and the same edge on
            // poly2. A pair of 4-point rings thus gives 12 segments.
            curQuad.P1 = (doublexyz)(poly1[i] as ArrayList)[j];
            curQuad.P2 = (doublexyz)(poly2[i] as ArrayList)[j];
            result.Add(curQuad);

            // The successor of the last point wraps to index 0 so each ring closes; with 4 points,
            // j = 3 gives jPlusOne = 0.
            jPlusOne = Borland.Vcl.Units.Math.IfThen(j == (poly1[i] as ArrayList).Count - 1, 0, j + 1);

            curQuad.P1 = (doublexyz)(poly1[i] as ArrayList)[j];
            curQuad.P2 = (doublexyz)(poly1[i] as ArrayList)[jPlusOne];
            result.Add(curQuad);
            
            curQuad.P1 = (doublexyz)(poly2[i] as ArrayList)[j];
            curQuad.P2 = (doublexyz)(poly2[i] as ArrayList)[jPlusOne];
            result.Add(curQuad);
            
          }
        }
      }

      return result;
    }
    
    /// <summary>
    /// Flattens a section tree depth-first, parent before children. selfIncluded only controls the
    /// top item; every recursive call passes true, so every nested item appears in the list. Items
    /// that are neither custom nor variable sections end the recursion.
    /// </summary>
    public static ArrayList GetInnerSections(IDatabaseItem item, bool selfIncluded)
    {
      int nC = 0;

      ArrayList res = new ArrayList();

      if (selfIncluded)
      {
        res.Add(item);
      }

      if (item is GalreTia.TCustomSection)
      {
        // Children are read through the custom section's indexer and cast to IDatabaseItem for the
        // recursive call.
        for (nC = 0; nC <= (item as GalreTia.TCustomSection).Count - 1; nC++)
        {
          res.AddRange(GetInnerSections((IDatabaseItem)(item as GalreTia.TCustomSection)[nC], true));
        }
      }
      else if (item is GalreTia.TVariableSection)
      {
        // A variable section contributes the whole tree of its begin section, then the whole tree
        // of its end section.
        res.AddRange(GetInnerSections((IDatabaseItem)((item as GalreTia.TVariableSection).BeginSection), true));
        res.AddRange(GetInnerSections((IDatabaseItem)((item as GalreTia.TVariableSection).EndSection), true));
      }

      return res;
    }

    /// <summary>
    /// Collects the Definition objects of every nested child: a custom child is recorded before its
    /// own children are visited, parametric children are leaves, and other child types are ignored.
    /// The Definition of c itself is not added. The lists are only appended to, so the callers
    /// shown pass fresh lists.
    /// </summary>
    public static void GetInnerSections(GalreTia.TCustomSection c, ref List<ParametricSection> parametric, ref List<CustomSection> custom)
    {
      int nC = 0;

      for (nC = 0; nC <= c.Count - 1; nC++)
      {
        if (c[nC] is GalreTia.TCustomSection)
        {
          custom.Add((c[nC] as GalreTia.TCustomSection).Definition);
          GetInnerSections(c[nC] as GalreTia.TCustomSection, ref parametric, ref custom);
        }
        else if (c[nC] is GalreTia.TParametricSection)
        {
          parametric.Add((c[nC] as GalreTia.TParametricSection).Definition);
        }
      }
    }

    public static void GetOutlines(TSection value, ref List<Polygon<Vector2>> outlines, ref List<Polygon<Vector2>> openings, SectionQuality quality, bool useCache, bool geo = true)
    {
      // Both out lists are replaced by new instances, so lists the caller passed in are never
      // filled. With useCache the section's own polygon lists are copied; otherwise the polygons
      // are computed through Sections, and a section that is neither parametric nor custom yields
      // two empty lists.
      outlines = new List<Polygon<Vector2>>();
      openings = new List<Polygon<Vector2>>();

      int cont = 0;

      ArrayList boundary;
      ArrayList openingsArray;

      if (useCache)
      {
        boundary = value.GetOutlines(quality, false, true);
        for (cont = 0; cont <= boundary.Count - 1; cont++)
          outlines.Add(boundary[cont] as Polygon<Vector2>);

        openingsArray = value.GetOpenings(quality, false, true);
        for (cont = 0; cont <= openingsArray.Count - 1; cont++)
          openings.Add(openingsArray[cont] as Polygon<Vector2>);
      }
      else
      {
        List<KeyValuePair<Guid, Polygon2D>> requestedFilter = new();
        List<Polygon2D> openingsList = new();
        List<Polygon2D> outlinesList = new();

        // default(Result) is the value that goes unlogged; any other result from the Sections call
        // is written to the debug output together with the section's DefaultName.
        Result calculation = default(Result);

        if (value is TParametricSection) {
          // A parametric definition returns its outlines directly as a list; requestedFilter stays
          // empty in this branch.
          Sections.TryGetOutlinesAndOpeningsAtGravityCenter((value as TParametricSection).Definition, out calculation, out outlinesList, out openingsList, quality);
        }
        else if (value is TCustomSection) {
          List<ParametricSection> parametric = new List<ParametricSection>();
          List<CustomSection> custom = new List<CustomSection>();
        
          // The custom calls need the definitions of every nested parametric and custom section,
          // so the tree is flattened first.
          GetInnerSections((TCustomSection)value, ref parametric, ref custom);
          if(geo){
            // geo chooses placement at the geometric center or at the gravity center. Custom
            // outlines come back keyed by Guid in requestedFilter, not in outlinesList.
            Sections.TryGetOutlinesAndOpeningsAtGeometricCenter((value as TCustomSection).Definition, parametric, custom, out calculation, out requestedFilter, out openingsList, new List<Guid>(), quality);  
          }
          else{
            Sections.TryGetOutlinesAndOpeningsAtGravityCenter((value as TCustomSection).Definition, parametric, custom, out calculation, out requestedFilter, out openingsList, quality);  
          }
        }

        if (calculation != default(Result))
          Debug.WriteLine(Borland.Vcl.Units.SysUtils.Format("Outlines for %s: %s", new object[] { value.DefaultName, Enum.GetName(typeof(Result), calculation) }));
        // Each result list is read only when non-null, and every polygon has OrderClockwise
        // applied before it is added.
        if (requestedFilter is not null)
            for (cont = 0; cont <= requestedFilter.Count - 1; cont++)
            {
                KeyValuePair<Guid, Polygon2D> pair = requestedFilter[cont];
                pair.Value.OrderClockwise();
                // The Polygon2D is cast to Polygon<Vector2>; outlines from requestedFilter come
                // before any from outlinesList.
                outlines.Add((Polygon<Vector2>)requestedFilter[cont].Value);
            }
        
        if (outlinesList is not null)
            for (cont = 0; cont <= outlinesList.Count - 1; cont++)
            {
            outlinesList[cont].OrderClockwise();
            outlines.Add((Polygon<Vector2>)outlinesList[cont]);
            }
        
        if (openingsList is not null)
            for (cont = 0; cont <= openingsList.Count - 1; cont++)
            {
            openingsList[cont].OrderClockwise();
            openings.Add((Polygon<Vector2>)openingsList[cont]);
            }
      }
    }

    public static void GetOutlines(TSection value, ref ArrayList outlines, ref ArrayList openings, doublexyz @ref, doublexyz X, doublexyz Y, doublexyz Z, SectionQuality quality)
    {
      // Always reads the section's cached polygons, then maps both lists into 3D with the same
      // reference point and axes; each result is an ArrayList of rings, each ring an ArrayList of
      // doublexyz.
      List<Polygon<Vector2>> outlines0 = null;
      List<Polygon<Vector2>> openings0 = null;

      // outlines0 and openings0 can start null because GetOutlines replaces them.
      GetOutlines(value, ref outlines0, ref openings0, quality, true);

      outlines = Transform(outlines0, @ref, X, Y, Z);
      openings = Transform(openings0, @ref, X, Y, Z);
    }

    public static void GetOutlines(TSection sBegin, TSection sEnd, doublexyz refB,
     doublexyz refE, doublexyz X, doublexyz Y, doublexyz Z, SectionQuality quality,
     ref ArrayList outlines, ref ArrayList openings)
    {
      // Joins an element's begin and end sections into wireframe segments. Different section
      // types, or ring sets that do not pair up, give empty lists. Begin and end use their own
      // reference points refB and refE but share the axes X, Y, Z.
      outlines = new ArrayList();
      openings = new ArrayList();
      
      if (sBegin.SectionType == sEnd.SectionType)
      {
        ArrayList oB, oE, opB, opE;

        List<Polygon<Vector2>> pB = null, pE = null, fB = null, fE = null;

        GetOutlines(sBegin, ref pB, ref fB, quality, true);

        oB = Transform(pB, refB, X, Y, Z);
        opB = Transform(fB, refB, X, Y, Z);

        GetOutlines(sEnd, ref pE, ref fE, quality, true);

        oE = Transform(pE, refE, X, Y, Z);
        opE = Transform(fE, refE, X, Y, Z);

        // Outlines and openings are connected separately, each through the ring-count check in
        // ConnectOutlines.
        outlines = ConnectOutlines(oB, oE);
        openings = ConnectOutlines(opB, opE);

      }
    }

    public static void GetOutlinesDisplacement(TSection value, ref GalreTia.GARNONIX.Math.Vector2 disp,
      ref List<Polygon<Vector2>> outlines, ref List<Polygon<Vector2>> openings, SectionQuality quality, bool useCache, bool geo = true)
    {
      // The displacement of the section center is returned through disp, which the Sections calls
      // write as an out argument; for a section that is neither parametric nor custom, disp keeps
      // the caller's value.
      outlines = new List<Polygon<Vector2>>();
      openings = new List<Polygon<Vector2>>();

      List<Guid> materialID = null;
      List<KeyValuePair<Guid, Polygon2D>> boundary = new List<KeyValuePair<Guid, Polygon2D>>();
      List<Polygon2D> openingsArray = new List<Polygon2D>();
      List<Polygon2D> outlinesArray = new List<Polygon2D>();

      Result calculation;

      if (value is TParametricSection) {
        Sections.TryGetOutlinesAndOpeningsAtGravityCenterDisplacement((value as TParametricSection).Definition, out disp, out calculation, out outlinesArray, out openingsArray, quality);
      }
      else if (value is TCustomSection) {
        List<ParametricSection> parametric = new List<ParametricSection>();
        List<CustomSection> custom = new List<CustomSection>();

        GetInnerSections((TCustomSection)value, ref parametric, ref custom);
        if(geo){
          // geo chooses the geometric-center or the gravity-center displacement; the geometric
          // call receives a null material ID list.
          Sections.TryGetOutlinesAndOpeningsAtGeometricCenterDisplacement((value as TCustomSection).Definition, parametric, custom, out disp, out calculation, out boundary, out openingsArray, materialID, quality);  
        }
        else{
          Sections.TryGetOutlinesAndOpeningsAtGravityCenterDisplacement((value as TCustomSection).Definition, parametric, custom, out disp, out calculation, out boundary, out openingsArray, quality);
        }
      }

    }

    /// <summary>
    /// Obtains an outline and openings structure that can be used to evaluate stresses. Those stresses are given in the center of the element, for gravity.
    /// </summary>
    public static void GetStructuralOutlines(TSection value, ref List<Polygon<Vector2>> outlines, ref List<Polygon<Vector2>> openings, SectionQuality quality, bool geo = true)
    {
      // Follows the same steps as the uncached path of GetOutlines, except that the
      // geometric-center call gets a one-entry material ID list instead of an empty one. Both out
      // lists are replaced, and a section that is neither parametric nor custom yields two empty
      // lists.
      outlines = new List<Polygon<Vector2>>();
      openings = new List<Polygon<Vector2>>();

      int cont = 0;

      List<KeyValuePair<Guid, Polygon2D>> boundary = new List<KeyValuePair<Guid, Polygon2D>>();
      List<Polygon2D> openingsArray = new List<Polygon2D>();
      List<Polygon2D> outlinesArray = new List<Polygon2D>();
      List<Guid> materialID = new List<Guid>();
      // This fixed ID is the single entry handed to the geometric-center call in the custom
      // branch.
      materialID.Add(new("E7CF2CB1-4690-4CDB-8114-6E97B999CC5C"));      

      Result calculation = default(Result);

      if (value is TParametricSection) {
        Sections.TryGetOutlinesAndOpeningsAtGravityCenter((value as TParametricSection).Definition, out calculation, out outlinesArray, out openingsArray, quality);
      }
      else if (value is TCustomSection) {
        List<ParametricSection> parametric = new List<ParametricSection>();
        List<CustomSection> custom = new List<CustomSection>();
        GetInnerSections((TCustomSection)value, ref parametric, ref custom);
        if(geo){
          Sections.TryGetOutlinesAndOpeningsAtGeometricCenter((value as TCustomSection).Definition, parametric, custom, out calculation, out boundary, out openingsArray, materialID, quality);  
        }
        else{
          Sections.TryGetOutlinesAndOpeningsAtGravityCenter((value as TCustomSection).Definition, parametric, custom, out calculation, out boundary, out openingsArray, quality);
        }
      }

      if (calculation != default(Result))
        Debug.WriteLine(Borland.Vcl.Units.SysUtils.Format("Outlines for %s: %s", new object[] { value.DefaultName, Enum.GetName(typeof(Result), calculation) }));
      // Boundaries keyed by Guid come first, then plain outlines; each polygon gets OrderClockwise
      // before it is added, and openings go to their own list.
      if (boundary is not null)
        for (cont = 0; cont <= boundary.Count - 1; cont++)
        {
          KeyValuePair<Guid, Polygon2D> pair = boundary[cont];
          pair.Value.OrderClockwise();
          outlines.Add((Polygon<Vector2>)boundary[cont].Value);
        }
      if (outlinesArray is not null)
        for (cont = 0; cont <= outlinesArray.Count - 1; cont++)
        {
          outlinesArray[cont].OrderClockwise();
          outlines.Add((Polygon<Vector2>)outlinesArray[cont]);
        }
      if (openingsArray is not null)
        for (cont = 0; cont <= openingsArray.Count - 1; cont++)
        {
          openingsArray[cont].OrderClockwise();
          openings.Add((Polygon<Vector2>)openingsArray[cont]);
        }

    }

    /// <summary>
    /// Maps 2D section polygons into 3D: a polygon point (x, y) is lifted to (x, y, 0), multiplied
    /// by the coordinate system's TransformMatrix and then offset by ref. For an identity matrix,
    /// ref = (1, 2, 3) and point (0.1, 0.2) give (1.1, 2.2, 3). Rings keep their input order and
    /// point order.
    /// </summary>
    public static ArrayList Transform(List<Polygon<Vector2>> p,
      doublexyz @ref, doublexyz X, doublexyz Y, doublexyz Z)
    {
      Declarations2.Math.CoordinateSystem csStruct = new Declarations2.Math.CoordinateSystem(
        new Vector3(@ref.x, @ref.y, @ref.z), new Vector3(X.x, X.y, X.z),
               new Vector3(Y.x, Y.y, Y.z), new Vector3(Z.x, Z.y, Z.z), -1);
      GalreTia.Math.LinAlg.DenseMatrix matR = csStruct.TransformMatrix;

      var result = new ArrayList();
      for (int i = 0; i < p.Count; ++i)
      {
        var row = new ArrayList();
        for (int j = 0; j < p[i].PointsCount; j++)
        {
          Vector v = matR * (Vector)(new Vector3(p[i].GetPoint(j).X, p[i].GetPoint(j).Y, 0d));
          // A NaN or infinite coordinate raises OverflowException from ThrowIfNotFinite and aborts
          // the whole transform, so no partial list is returned.
          row.Add(new doublexyz(ThrowIfNotFinite(v[0] + @ref.x), ThrowIfNotFinite(v[1] + @ref.y), ThrowIfNotFinite(v[2] + @ref.z)));
        }

        result.Add(row);
      }
      return result;
    }

    /// <summary>
    /// Builds the side surface of an element as triangles between matching begin and end outline
    /// rings; openings are not meshed. The result is empty when the section types differ or the
    /// rings do not pair up. quality defaults to Low.
    /// </summary>
    public static List<TTriangle> GetElement3D(TSection sBegin, TSection sEnd, doublexyz refB,
      doublexyz refE, doublexyz X, doublexyz Y, doublexyz Z, SectionQuality quality = SectionQuality.Low)
    {
      var result = new List<TTriangle>();

      if (sBegin.SectionType == sEnd.SectionType)
      {
        ArrayList oB = null;
        ArrayList oE = null;
        ArrayList opB = null;

        // Both ends use the cached outlines, each placed with its own reference point and the
        // shared axes.
        GetOutlines(sBegin, ref oB, ref opB, refB, X, Y, Z, quality);

        GetOutlines(sEnd, ref oE, ref opB, refE, X, Y, Z, quality);

        // Same pairing check as in ConnectOutlines: the same ring count, then the same point count
        // per ring.
        bool b = oB.Count == oE.Count;

        for (var i = 0; i < oB.Count && b; i++)
          b = (oB[i] as ArrayList).Count == (oE[i] as ArrayList).Count;

        if (b)
        {
          for (var i = 0; i < oB.Count; i++)
          {
            for (var j = 0; j < (oB[i] as ArrayList).Count; j++)
            {
              TTriangle triangle;

              // Each edge j to j+1 of a ring forms a quad with the matching end edge, split into
              // two triangles (B[j], B[j+1], E[j]) and (E[j], E[j+1], B[j+1]). A 4-point ring
              // gives 8 triangles.
              triangle.S1 = (doublexyz)(oB[i] as ArrayList)[j];
              // For the last point the next index wraps to 0, closing the ring.
              if (j == (oB[i] as ArrayList).Count - 1)
                triangle.S2 = (doublexyz)(oB[i] as ArrayList)[0];//first point
              else
                triangle.S2 = (doublexyz)(oB[i] as ArrayList)[j + 1];
              triangle.S3 = (doublexyz)(oE[i] as ArrayList)[j];//at origin

              // TTriangle is a struct, so Add stores a copy and the same local can be overwritten
              // for the second triangle.
              result.Add(triangle);

              triangle.S1 = (doublexyz)(oE[i] as ArrayList)[j];
              if (j == (oB[i] as ArrayList).Count - 1)
              {
                triangle.S2 = (doublexyz)(oE[i] as ArrayList)[0];
                triangle.S3 = (doublexyz)(oB[i] as ArrayList)[0];
              }
              else
              {
                triangle.S2 = (doublexyz)(oE[i] as ArrayList)[j + 1];//first point
                triangle.S3 = (doublexyz)(oB[i] as ArrayList)[j + 1];
              }

              result.Add(triangle);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Places the section's cached 2D mesh in 3D: each vertex (x, y) becomes matR times (x, y, 0)
    /// plus ref, the same mapping as Transform. Triangle order and vertex order are kept.
    /// </summary>
    public static List<TTriangle> GetMesh(TSection value, doublexyz @ref, doublexyz X, doublexyz Y, doublexyz Z,
      SectionQuality quality)
    {
      var result = new List<TTriangle>();

      // Always uses the cached mesh in default units; an empty cache gives an empty result.
      var mesh = GetMesh(value, quality, true);
      TTriangle result0 = default;
      Declarations2.Math.CoordinateSystem csStruct = new Declarations2.Math.CoordinateSystem(
        new Vector3(@ref.x, @ref.y, @ref.z), new Vector3(X.x, X.y, X.z),
               new Vector3(Y.x, Y.y, Y.z), new Vector3(Z.x, Z.y, Z.z), -1);
      GalreTia.Math.LinAlg.DenseMatrix matR = csStruct.TransformMatrix;
      Vector v0;

      for (int i = 0; i <= mesh.Count - 1; i++)
      {
        v0 = matR * (Vector)(new Vector3(mesh[i].S1.x, mesh[i].S1.y, 0d));
        result0.S1 = new doublexyz(v0[0], v0[1], v0[2]);
        result0.S1 = result0.S1 + @ref;
        v0 = matR * (Vector)(new Vector3(mesh[i].S2.x, mesh[i].S2.y, 0d));
        result0.S2 = new doublexyz(v0[0], v0[1], v0[2]);
        result0.S2 = result0.S2 + @ref;
        v0 = matR * (Vector)(new Vector3(mesh[i].S3.x, mesh[i].S3.y, 0d));
        result0.S3 = new doublexyz(v0[0], v0[1], v0[2]);
        result0.S3 = result0.S3 + @ref;

        result.Add(result0);
      }

      return result;
    }

    /// <summary>
    /// Returns the 2D mesh of a section. With useCache it copies the section's cached mesh.
    /// Otherwise a parametric section is meshed through Sections.TryGetMeshTriangles, and when that
    /// fails, or for any other section type, a Mesher triangulates the planar graph built from the
    /// outline polygons.
    /// </summary>
    public static List<TTriangle2D> GetMesh(TSection value, SectionQuality quality, bool useCache = true, EUnitType unitType = EUnitType.uDimension)
    {
      List<TTriangle2D> result;
      if (useCache)
      {
        result = new List<TTriangle2D>(value.get_Mesh(quality));
      }
      else
      {
        result = new List<TTriangle2D>();

        // b stays true until a triangle source has succeeded, and so selects the Mesher fallback.
        bool b = true;
        if (value is TParametricSection && Sections.TryGetMeshTriangles((value as TParametricSection).Definition, out List<Triangle2D> sectionMesh, quality))
        {
          for (int i = 0; i <= sectionMesh.Count - 1; i++)
          {
            TTriangle2D triangle = new TTriangle2D();
            triangle.S1 = new doublexy(sectionMesh[i].Point1.X, sectionMesh[i].Point1.Y);
            triangle.S2 = new doublexy(sectionMesh[i].Point2.X, sectionMesh[i].Point2.Y);
            triangle.S3 = new doublexy(sectionMesh[i].Point3.X, sectionMesh[i].Point3.Y);
            result.Add(triangle);
          }
          b = false;
        }

        if (b)
        {
          Mesher mesher = new Mesher();
          // The graph is always built in uDimension, so the scale by 1000 below is applied once
          // whatever unitType is.
          mesher.PlanarGraph = GetPlanarGraph(value, quality, EUnitType.uDimension);
          mesher.GenerateCDT(true);
          mesher.OrderClockwise();

          for (int i = 0; i <= mesher.Triangulation.Count - 1; i++)
          {
            TTriangle2D triangle = new TTriangle2D();
            triangle.S1 = new doublexy(mesher.Triangulation[i].VertexA.X, mesher.Triangulation[i].VertexA.Y);
            triangle.S2 = new doublexy(mesher.Triangulation[i].VertexB.X, mesher.Triangulation[i].VertexB.Y);
            triangle.S3 = new doublexy(mesher.Triangulation[i].VertexC.X, mesher.Triangulation[i].VertexC.Y);
            result.Add(triangle);
          }
        }
      }
      // Scaling happens after the mesh is obtained, on a copy in the cached case, so the
      // section's own mesh keeps its units.
      if (unitType == EUnitType.uSectionDimension)
      {
        // uSectionDimension multiplies every vertex by 1000, so (0.15, 0.3) becomes (150, 300).
        // Each entry is replaced by a new triangle.
        for (int i = 0; i <= result.Count - 1; i++)
        {
          TTriangle2D triangle = new TTriangle2D();
          triangle.S1 = 1000.0 * result[i].S1;
          triangle.S2 = 1000.0 * result[i].S2;
          triangle.S3 = 1000.0 * result[i].S3;
          result[i] = triangle;
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the mesh and its bounding box. The cache is tried first, and an empty cached mesh
    /// triggers a fresh computation; if both are empty the minima come back as positive infinity
    /// and the maxima as negative infinity.
    /// </summary>
    public static List<TTriangle2D> GetMesh(TSection value, ref double xMin, ref double xMax,
  ref double yMin, ref double yMax, SectionQuality quality, EUnitType unitType = EUnitType.uDimension)
    {
      var result = GetMesh(value, quality, true, unitType);

      if (result.Count == 0)
        result = GetMesh(value, quality, false, unitType);

      // Bounds are taken after scaling, so they are in the same units as the returned mesh.
      GetOutlineMax(result, ref xMin, ref xMax, ref yMin, ref yMax);

      return result;
    }

    /// <summary>
    /// Builds a planar graph from the cached outlines as regions and the openings as holes. NaN
    /// points are dropped, infinite scaled points raise OverflowException, and rings whose
    /// consecutive points all coincide are skipped. An exception from AddRegion clears the graph
    /// and ends the build, so the caller receives an empty graph.
    /// </summary>
    public static PlanarGraph GetPlanarGraph(TSection value, SectionQuality quality, EUnitType unitType = EUnitType.uDimension)
    {
      const double varRadius = 0.00001; // m

      // p is the tolerance for deciding that two consecutive vertices coincide in the degeneracy
      // check below.
      const double p = 0.000001;

      var result = new PlanarGraph();
      result.MergingRadius = varRadius;

      result.Clear();

      List<Polygon<Vector2>> pL = null;
      List<Polygon<Vector2>> fL = null;
      GetOutlines(value, ref pL, ref fL, quality, true);

      for (int i = 0; i <= pL.Count - 1; i++)
      {
        List<Vertex> verts = new();
        for (int j = 0; j <= pL[i].PointsCount - 1; j++)
        {
          Vector2 point = pL[i].GetPoint(j);
          // A point with a NaN coordinate is left out; the remaining points keep their order.
          if (!Borland.Vcl.Units.Math.IsNan(point.X) && !Borland.Vcl.Units.Math.IsNan(point.Y))
          {
            // Coordinates are scaled by 1000 for uSectionDimension and by 1 otherwise; an infinite
            // result throws outside the try block, so it propagates to the caller.
            verts.Add(new Vertex(-1, ThrowIfNotFinite(point.X * Borland.Vcl.Units.Math.IfThen(unitType == EUnitType.uSectionDimension, 1000d, 1d)), ThrowIfNotFinite(point.Y * Borland.Vcl.Units.Math.IfThen(unitType == EUnitType.uSectionDimension, 1000d, 1d))));
          }
        }

        // b becomes true at the first pair of consecutive vertices that differ by more than p in x
        // or y. Rings with no such pair, such as a single vertex or [(0,0), (0,0)], are not added.
        bool b = false;
        for (int j = 1; j < verts.Count && !b; j++)
          b = !(Galretia.Units.GeneralTools.CompareReal(verts[j].X, verts[j - 1].X, p) && Galretia.Units.GeneralTools.CompareReal(verts[j].Y, verts[j - 1].Y, p));

        try
        {
          if (verts.Count > 0 & b)
            result.AddRegion(verts, false);
        }
        catch (Exception)
        {
          // An outline that AddRegion rejects clears the graph and returns at once, so no openings
          // are added.
          result.Clear();
          return result;
        }
      }

      for (int i = 0; i <= fL.Count - 1; i++)
      {
        List<Vertex> verts = new();
        for (int j = 0; j <= fL[i].PointsCount - 1; j++)
        {
          Vector2 point = fL[i].GetPoint(j);
          if (!Borland.Vcl.Units.Math.IsNan(point.X) && !Borland.Vcl.Units.Math.IsNan(point.Y))
          {
            verts.Add(new Vertex(-1, ThrowIfNotFinite(point.X * Borland.Vcl.Units.Math.IfThen(unitType == EUnitType.uSectionDimension, 1000d, 1d)), ThrowIfNotFinite(point.Y * Borland.Vcl.Units.Math.IfThen(unitType == EUnitType.uSectionDimension, 1000d, 1d))));
          }
        }

        bool b = false;
        for (int j = 1; j < verts.Count && !b; j++)
          b = !(Galretia.Units.GeneralTools.CompareReal(verts[j].X, verts[j - 1].X, p) && Galretia.Units.GeneralTools.CompareReal(verts[j].Y, verts[j - 1].Y, p));

        try
        {
          // Openings are added with the second AddRegion argument set to true, after all outlines.
          if (verts.Count > 0 & b)
            result.AddRegion(verts, true);
        }
        catch (Exception)
        {
          // As with outlines, a rejected opening empties the graph, and break leads straight to
          // the return.
          result.Clear();
          break;
        }
      }

      return result;
    }

    public static void GetOutlineMax(TSection value, ref double xMin, ref double xMax,
      ref double yMin, ref double yMax, SectionQuality quality, EUnitType unitType = EUnitType.uDimension)
    {
      // GetMesh runs only for its bounding-box side effect; the mesh it returns is discarded.
      GetMesh(value, ref xMin, ref xMax, ref yMin, ref yMax, quality, unitType);
    }

    public static void GetOutlineMax(List<TTriangle2D> mesh, ref double xMin, ref double xMax,
      ref double yMin, ref double yMax)
    {

      // Bounds start at positive and negative infinity so the first vertex sets them; an empty
      // mesh leaves them at those values.
      xMin = double.PositiveInfinity;
      yMin = xMin;
      xMax = double.NegativeInfinity;
      yMax = xMax;

      for (int i = 0; i <= mesh.Count - 1; i++)
      {
        xMin = Borland.Vcl.Units.Math.Min(xMin, mesh[i].S1.x);
        xMin = Borland.Vcl.Units.Math.Min(xMin, mesh[i].S2.x);
        xMin = Borland.Vcl.Units.Math.Min(xMin, mesh[i].S3.x);

        yMin = Borland.Vcl.Units.Math.Min(yMin, mesh[i].S1.y);
        yMin = Borland.Vcl.Units.Math.Min(yMin, mesh[i].S2.y);
        yMin = Borland.Vcl.Units.Math.Min(yMin, mesh[i].S3.y);

        xMax = Borland.Vcl.Units.Math.Max(xMax, mesh[i].S1.x);
        xMax = Borland.Vcl.Units.Math.Max(xMax, mesh[i].S2.x);
        xMax = Borland.Vcl.Units.Math.Max(xMax, mesh[i].S3.x);

        yMax = Borland.Vcl.Units.Math.Max(yMax, mesh[i].S1.y);
        yMax = Borland.Vcl.Units.Math.Max(yMax, mesh[i].S2.y);
        yMax = Borland.Vcl.Units.Math.Max(yMax, mesh[i].S3.y);
      }
    }

    /// <summary>
    /// Returns a new list in input order, with each vertex of each triangle passed through
    /// doublexy.Rotate with angle alpha.
    /// </summary>
    public static List<TTriangle2D> Rotate(List<TTriangle2D> mesh, double alpha)
    {
      List<TTriangle2D> result = new();
      for (int i = 0; i <= mesh.Count - 1; i++)
      {
        TTriangle2D mem = mesh[i];

        mem.S1.Rotate(alpha);
        mem.S2.Rotate(alpha);
        mem.S3.Rotate(alpha);

        result.Add(mem);
      }

      return result;
    }

    /// <summary>
    /// Returns two triangles covering the section's bounding rectangle, placed in 3D as in GetMesh.
    /// The corners come from get_BoundaryMin(quality) and from the section indexed by quality,
    /// which the code uses as the opposite corner. Invalid geometry gives an empty list.
    /// </summary>
    public static List<TTriangle> GetMeshBoundary(TSection value, doublexyz @ref, doublexyz X, doublexyz Y, doublexyz Z, SectionQuality quality = default(SectionQuality))
    {
      List<TTriangle> result = new();

      if (value.ValidGeometry(quality))
      {
        ArrayList mesh = new();
        // point and triangle are reused; the ArrayList boxes a copy and the List stores a copy, so
        // overwriting them leaves stored entries unchanged.
        TTriangle2D point = default;
        TTriangle triangle = default;

        // First triangle: (minX, minY), (minX, maxY), (maxX, maxY), where max means the indexer
        // corner.
        point.S1.x = value.get_BoundaryMin(quality).x;
        point.S1.y = value.get_BoundaryMin(quality).y;
        point.S2.x = value.get_BoundaryMin(quality).x;
        point.S2.y = value[quality].y;
        point.S3.x = value[quality].x;
        point.S3.y = value[quality].y;

        mesh.Add(point);

        // Second triangle: (minX, minY), (maxX, minY), (maxX, maxY); the two share the diagonal
        // from min to max. For min (-0.1, -0.2) and max (0.1, 0.2) they cover the 0.2 by 0.4
        // rectangle.
        point.S1.x = value.get_BoundaryMin(quality).x;
        point.S1.y = value.get_BoundaryMin(quality).y;
        point.S2.x = value[quality].x;
        point.S2.y = value.get_BoundaryMin(quality).y;
        point.S3.x = value[quality].x;
        point.S3.y = value[quality].y;

        mesh.Add(point);
        Declarations2.Math.CoordinateSystem csStruct = new Declarations2.Math.CoordinateSystem(
                new Vector3(@ref.x, @ref.y, @ref.z), new Vector3(X.x, X.y, X.z),
               new Vector3(Y.x, Y.y, Y.z), new Vector3(Z.x, Z.y, Z.z), -1);
        GalreTia.Math.LinAlg.DenseMatrix matR = csStruct.TransformMatrix;

        for (int i = 0; i <= mesh.Count - 1; i++)
        {
          Vector p = matR * (Vector)new Vector3(((TTriangle2D)mesh[i]).S1.x, ((TTriangle2D)mesh[i]).S1.y, 0d);
          triangle.S1 = new doublexyz(p[0], p[1], p[2]);
          triangle.S1 = triangle.S1 + @ref;
          p = matR * (Vector)new Vector3(((TTriangle2D)mesh[i]).S2.x, ((TTriangle2D)mesh[i]).S2.y, 0d);
          triangle.S2 = new doublexyz(p[0], p[1], p[2]);
          triangle.S2 = triangle.S2 + @ref;
          p = matR * (Vector)new Vector3(((TTriangle2D)mesh[i]).S3.x, ((TTriangle2D)mesh[i]).S3.y, 0d);
          triangle.S3 = new doublexyz(p[0], p[1], p[2]);
          triangle.S3 = triangle.S3 + @ref;

          result.Add(triangle);
        }

      }

      return result;
    }

    /// <summary>
    /// The four corners of the bounding rectangle, in the order (minX, minY), (minX, maxY), (maxX,
    /// maxY), (maxX, minY), are mapped into 3D with the same formula and finite-value check as
    /// Transform. Invalid geometry gives an empty list.
    /// </summary>
    public static ArrayList GetOutlineBoundary(TSection value, doublexyz @ref, doublexyz X, doublexyz Y, doublexyz Z, 
      SectionQuality quality = default(SectionQuality))
    {
      var result = new ArrayList();
      if (value.ValidGeometry(quality))
      {
        Declarations2.Math.CoordinateSystem csStruct = new Declarations2.Math.CoordinateSystem(
          new Vector3(@ref.x, @ref.y, @ref.z), new Vector3(X.x, X.y, X.z),
                 new Vector3(Y.x, Y.y, Y.z), new Vector3(Z.x, Z.y, Z.z), -1);
        GalreTia.Math.LinAlg.DenseMatrix matR = csStruct.TransformMatrix;

        ArrayList pBoundary = new();
        pBoundary.Add(new doublexy(value.get_BoundaryMin(quality).x, value.get_BoundaryMin(quality).y));
        pBoundary.Add(new doublexy(value.get_BoundaryMin(quality).x, value[quality].y));
        pBoundary.Add(new doublexy(value[quality].x, value[quality].y));
        pBoundary.Add(new doublexy(value[quality].x, value.get_BoundaryMin(quality).y));

        for (int i = 0; i <= pBoundary.Count - 1; i++)
        {
          Vector p = matR * (Vector)new Vector3(((doublexy)pBoundary[i]).x, ((doublexy)pBoundary[i]).y, 0d);
          result.Add(new doublexyz(ThrowIfNotFinite(p[0] + @ref.x), ThrowIfNotFinite(p[1] + @ref.y), ThrowIfNotFinite(p[2] + @ref.z)));
        }
      }

      return result;


    }

    /// <summary>
    /// Wireframe of the box between the begin and end rectangles: for each corner i, the segment
    /// from begin corner to end corner, then the rectangle edge i to i+1 at each end. Four corners
    /// give 12 segments. Differing types or corner counts give an empty list; the counts differ
    /// when only one section has valid geometry.
    /// </summary>
    public static ArrayList GetOutlineBoundary(TSection sBegin, TSection sEnd, doublexyz refB,
      doublexyz refE, doublexyz X, doublexyz Y, doublexyz Z, SectionQuality quality = default(SectionQuality))
    {
      var result = new ArrayList();
      if (sBegin.SectionType == sEnd.SectionType)
      {
        ArrayList pB = GetOutlineBoundary(sBegin, refB, X, Y, Z, quality);
        ArrayList pE = GetOutlineBoundary(sEnd, refE, X, Y, Z, quality);

        if (pB.Count == pE.Count)
        {
          for (int i = 0; i <= pB.Count - 1; i++)
          {
            T2DoubleXYZ pl;

            pl.P1 = (doublexyz)pB[i];
            pl.P2 = (doublexyz)pE[i];

            result.Add(pl);

            // The successor of corner 3 wraps to 0, closing the rectangle.
            var next = Borland.Vcl.Units.Math.IfThen(i == pB.Count - 1, 0, i + 1);

            pl.P1 = (doublexyz)pB[i];
            pl.P2 = (doublexyz)pB[next];

            result.Add(pl);

            pl.P1 = (doublexyz)pE[i];
            pl.P2 = (doublexyz)pE[next];

            result.Add(pl);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Closed box surface between the begin and end rectangles: each rectangle side becomes two
    /// triangles as in GetElement3D, so four sides give 8 triangles. Differing types or corner
    /// counts give an empty list.
    /// </summary>
    public static List<TTriangle> GetElementBoundary3D(TSection sBegin, TSection sEnd, doublexyz refB,
      doublexyz refE, doublexyz X, doublexyz Y, doublexyz Z, SectionQuality quality = default(SectionQuality))
    {
      var result = new List<TTriangle>();

      if (sBegin.SectionType == sEnd.SectionType)
      {

        var oB = GetOutlineBoundary(sBegin, refB, X, Y, Z, quality);

        var oE = GetOutlineBoundary(sEnd, refE, X, Y, Z, quality);

        if (oB.Count == oE.Count)
        {
          for (int i = 0; i <= oB.Count - 1; i++)
          {
            TTriangle triangle;

            triangle.S1 = (doublexyz)oB[i];
            if (i == oB.Count - 1)
              triangle.S2 = (doublexyz)oB[0];//first point
            else
              triangle.S2 = (doublexyz)oB[i + 1];
            triangle.S3 = (doublexyz)oE[i];//at origin

            result.Add(triangle);

            triangle.S1 = (doublexyz)oE[i];
            if (i == oB.Count - 1)
            {
              triangle.S2 = (doublexyz)oE[0];
              triangle.S3 = (doublexyz)oB[0];
            }
            else
            {
              triangle.S2 = (doublexyz)oE[i + 1];//first point
              triangle.S3 = (doublexyz)oB[i + 1];
            }

            result.Add(triangle);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Retrieves the value for a property of a section, in user given units. 
    /// Important NOTE: using this function she user still needs to read the reference data to be able to interpolate the result.
    ///    In the case of Tabulated and Table Un-factored sections, the GetValue() does not return a value, it is instead necessary to read the reference data to find the value corresponding to 'This' element.
    /// </summary>
    public static string GetPropertyInUserUnits(TSection section,
      string prop, GalreTia.GARNONIX.General.Standards standard, Guid materialID,
      TGalretiaParameters units, bool WithAllDecimals = false)
    {
      // The runtime type of the returned object picks the formatting: strings pass through, ints
      // go through IntToStr, and doubles are converted by the units object using the property's
      // unit type and WithAllDecimals. Any other type, or null, leaves the result null.
      object value = section.GetValue(standard, materialID, prop, true, true);

      string result = null;

      if(value is string)
      result = value as string;
      else if (value is int)
      result = Borland.Vcl.Units.SysUtils.IntToStr((int)value);
      else if (value is double)
      { result = units.BDGetUserUnit(ESectionProperties.GetUnitType(prop), (double)value, WithAllDecimals); }

      return result;
    }

    /// <summary>
    /// Retrieves the units for a property of a section, in user given units. 
    /// </summary>
    public static string GetPropertyUnits(string prop, TGalretiaParameters units,
      bool ForRTF = false)
    {
      // The unit type is derived from the property name, then the units object supplies its label;
      // ForRTF is passed through.
      var tp = ESectionProperties.GetUnitType(prop);
      var result = units.BDGetUnits(tp, ForRTF);
      return result;
    }

    /// <summary>
    /// Returns its argument unchanged when finite; NaN or either infinity raises OverflowException.
    /// This keeps non-finite values out of output coordinates, and in GetExtremeDimensions it sends
    /// the computation to its fallback branch.
    /// </summary>
    private static System.Double ThrowIfNotFinite(System.Double result)
    {
      if (double.IsNaN(result) || double.IsInfinity(result))
        throw new OverflowException();
      return result;
    }
    
    /// <summary>
    /// Measures a custom section's extreme widths and heights. It sums polygon areas, finds the
    /// scaled bounding box, then cuts the shape with horizontal lines at every vertex y and
    /// vertical lines at every vertex x. The longest cut gives the maximum, and the smallest local
    /// minimum, capped by area over span, gives the minimum. An exception in the cut analysis
    /// switches to bounding-box values, and at the end each minimum is replaced by area over the
    /// other maximum.
    /// </summary>
    public static void GetExtremeDimensions(TCustomSection section, ref double hMin, ref double hMax,
     ref double wMin, ref double wMax, SectionQuality quality = SectionQuality.Low)
    {
      int i = 0;
      int j = 0;
      int n = 0;
      int ind = 0;
      Polygon<Vector2> points;

      double l = 100000;
      double r = -100000;
      double t;
      double b = 100000;
      double u = -100000;

      doublexy A;
      doublexy B;

      double cx = 0;
      double cy = 0;
      double gx = 0;
      double gy = 0;
      double area = 0.0;
      var area_ = 0.0;

      var XArray = new double[0];
      var WaardenVector = new double[0];

      // z runs over outlines first and then openings; indices at or above the outline count
      // address openings. The polygon lists are fetched from the section on every access, so their
      // counts must stay the same during the call.
      for (var z = 0; z <= section.GetOutlines(quality, false, true).Count + section.GetOpenings(quality, false, true).Count - 1; z++)
      {
        bool pol_true = z >= section.GetOutlines(quality, false, true).Count;

        if (pol_true)
          points = (Polygon<Vector2>)section.GetOpenings(quality, false, true)[z - section.GetOutlines(quality, false, true).Count];
        else
          points = (Polygon<Vector2>)section.GetOutlines(quality, false, true)[z];

        cx = 0.0;
        cy = 0.0;
        area_ = 0;

        // Shoelace sums over each edge A to B, with the last point joined to the first: area_ is
        // half the sum of cross products, and cx and cy are the first moments. A counter-clockwise
        // unit square starting at (0,0) gives area_ = 1.
        for (i = 0; i <= points.PointsCount - 1; i++)
        {
          A.x = points.GetPoint(i).X;
          A.y = points.GetPoint(i).Y;

          if( i < points.PointsCount-1 ){
          B.x = points.GetPoint(i+1).X;
          B.y = points.GetPoint(i+1).Y;
        }else{//LAST ONE
          B.x = points.GetPoint(0).X;
          B.y = points.GetPoint(0).Y;
        }

          var dirActual = ThrowIfNotFinite(A.x * B.y - B.x * A.y);
          // equation from http://demonstrations.wolfram.com/FindTheAreaOfAnArbitraryPolygon/
          // possible values are divided by two

          area_ = ThrowIfNotFinite(area_ + (dirActual / 2));
          // each triangle with negative value, rendering one time as clockwise, will be positive and render counter-clockwise clockwise

          cy = ThrowIfNotFinite(cy + dirActual * (A.y + B.y) / 6);
          cx = ThrowIfNotFinite(cx + dirActual * (A.x + B.x) / 6);
        }

        // Openings subtract their absolute area and moments while outlines add theirs, so the
        // winding of each polygon does not change the totals.
        if (pol_true)
        {
          area = ThrowIfNotFinite(area - ThrowIfNotFinite(System.Math.Abs(area_)));
          gy = ThrowIfNotFinite(gy - ThrowIfNotFinite(System.Math.Abs(cy)));
          gx = ThrowIfNotFinite(gx - ThrowIfNotFinite(System.Math.Abs(cx)));
        }
        else
        {
          area = ThrowIfNotFinite(area + ThrowIfNotFinite(System.Math.Abs(area_)));
          gy = ThrowIfNotFinite(gy + ThrowIfNotFinite(System.Math.Abs(cy)));
          gx = ThrowIfNotFinite(gx + ThrowIfNotFinite(System.Math.Abs(cx)));
        }

      }

      if (ThrowIfNotFinite(System.Math.Abs(area)) > 0.00001)
      {
        gy = ThrowIfNotFinite(gy / area);
        gx = ThrowIfNotFinite(gx / area);
      }
      gy = 0;
      gx = 0;


      // area is scaled by 1000 twice to match coordinates scaled by 1000 below; an area of 0.08
      // becomes 80000.
      area = ThrowIfNotFinite(area * 1000.0 * 1000.0);

      for (var z = 0; z <= section.GetOutlines(quality, false, true).Count + section.GetOpenings(quality, false, true).Count - 1; z++)
      {
        bool pol_true = z >= section.GetOutlines(quality, false, true).Count;

        if (pol_true)
          points = (Polygon<Vector2>)section.GetOpenings(quality, false, true)[z - section.GetOutlines(quality, false, true).Count];
        else
          points = (Polygon<Vector2>)section.GetOutlines(quality, false, true)[z];

        // l and r collect the smallest and largest scaled x, b and u the smallest and largest
        // scaled y, over outlines and openings alike.
        for (i = 0; i <= points.PointsCount - 1; i++)
        {
          A.x = ThrowIfNotFinite((points.GetPoint(i).X - gx) * 1000);
          A.y = ThrowIfNotFinite((points.GetPoint(i).Y - gy) * 1000);

          l = Borland.Vcl.Units.Math.Min(l, A.x);
          r = Borland.Vcl.Units.Math.Max(r, A.x);
          b = Borland.Vcl.Units.Math.Min(b, A.y);
          u = Borland.Vcl.Units.Math.Max(u, A.y);
        }

      }

      // Every exception in the cut analysis, including OverflowException when a span is zero and
      // area over span is not finite, is caught and replaced by the bounding-box fallback.
      try
      {
        // Y = 0
        n = 0;
        // n counts all vertices of outlines and openings; one cut level is taken per vertex,
        // duplicates included.
        for (var z = 0; z <= section.GetOutlines(quality, false, true).Count - 1; z++)
          n += (section.GetOutlines(quality, false, true)[z] as Polygon<Vector2>).PointsCount;

        for (var z = 0; z <= section.GetOpenings(quality, false, true).Count - 1; z++)
          n += (section.GetOpenings(quality, false, true)[z] as Polygon<Vector2>).PointsCount;

        Array.Resize(ref WaardenVector, n);

        ind = 0;
        for (var z = 0; z <= section.GetOutlines(quality, false, true).Count + section.GetOpenings(quality, false, true).Count - 1; z++)
        {
          bool pol_true = z >= section.GetOutlines(quality, false, true).Count;

          if (pol_true)
            points = (Polygon<Vector2>)section.GetOpenings(quality, false, true)[z - section.GetOutlines(quality, false, true).Count];
          else
            points = (Polygon<Vector2>)section.GetOutlines(quality, false, true)[z];

          for (i = 0; i <= points.PointsCount - 1; i++)
          {
            WaardenVector[ind] = points.GetPoint(i).Y;
            ind++;
          }

        }

        // Bubble sort of the y levels in ascending order, so XArray below follows the cut position
        // from bottom to top.
        for (i = 0; i <= WaardenVector.Length - 1; i++)
          for (j = 0; j <= WaardenVector.Length - 2; j++)
          {
            if (WaardenVector[j] > WaardenVector[j + 1])
            {
              t = WaardenVector[j];
              WaardenVector[j] = WaardenVector[j + 1];
              WaardenVector[j + 1] = t;
            }
          }

        Array.Resize(ref XArray, WaardenVector.Length);

        // XArray bepalen
        // A cut on a vertex level can run along edges, where FindWidth counts the crossings wrongly,
        // so the cut is taken 0.02 mm to either side of the level (beyond the tolerance of
        // CompareReal) and the larger width kept.
        for (i = 0; i <= n - 1; i++)
        {
          XArray[i] = Borland.Vcl.Units.Math.Max(FindFunctionValue(section.GetOutlines(quality, false, true), section.GetOpenings(quality, false, true), WaardenVector[i] - 2e-5, false),
            FindFunctionValue(section.GetOutlines(quality, false, true), section.GetOpenings(quality, false, true), WaardenVector[i] + 2e-5, false));
        }

        // cx starts at 1e30 so that, with no interior local minimum, area/(u - b) wins below; cy
        // collects the largest width. Only indices 1 to n - 2 are examined, and levels with zero
        // width are skipped.
        cx = 1e30;
        cy = 0.0;
        for (i = 1; i <= n - 2; i++)
        {
          if (XArray[i] > 0)
          {

            if (XArray[i] <= XArray[i - 1] && XArray[i] <= XArray[i + 1])
              cx = Borland.Vcl.Units.Math.Min(cx, XArray[i]);
            cy = Borland.Vcl.Units.Math.Max(cy, XArray[i]);
          }
        }

        // wMin is the smaller of the narrowest local width and the average width area/(u - b),
        // both scaled. For a 0.2 by 0.4 rectangle every cut gives 0.2, so cx = 200, area/(u - b) =
        // 80000/400 = 200, and wMin = wMax = 200.
        cx = Borland.Vcl.Units.Math.Min(ThrowIfNotFinite(cx * 1000), ThrowIfNotFinite(area / (u - b)));
        cy = ThrowIfNotFinite(cy * 1000);  // mm

        wMin = cx;
        wMax = cy;

        // X = 0
        Array.Resize(ref WaardenVector, n);

        ind = 0;
        for (var z = 0; z <= section.GetOutlines(quality, false, true).Count + section.GetOpenings(quality, false, true).Count - 1; z++)
        {
          bool pol_true = z >= section.GetOutlines(quality, false, true).Count;

          if (pol_true)
            points = (Polygon<Vector2>)section.GetOpenings(quality, false, true)[z - section.GetOutlines(quality, false, true).Count];
          else
            points = (Polygon<Vector2>)section.GetOutlines(quality, false, true)[z];

          for (i = 0; i <= points.PointsCount - 1; i++)
          {
            WaardenVector[ind] = points.GetPoint(i).X;
            ind++;
          }

        }

        for (i = 0; i <= WaardenVector.Length - 1; i++)
          for (j = 0; j <= WaardenVector.Length - 2; j++)
          {
            if (WaardenVector[j] > WaardenVector[j + 1])
            {
              t = WaardenVector[j];
              WaardenVector[j] = WaardenVector[j + 1];
              WaardenVector[j + 1] = t;
            }
          }

        Array.Resize(ref XArray, WaardenVector.Length);

        // XArray bepalen
        // Beside the vertex level on both sides, as for the widths above.
        for (i = 0; i <= n - 1; i++)
        {
          // forHeight true makes each cut a vertical line x = level, so the value is the total
          // height of material at that x.
          XArray[i] = Borland.Vcl.Units.Math.Max(FindFunctionValue(section.GetOutlines(quality, false, true), section.GetOpenings(quality, false, true), WaardenVector[i] - 2e-5, true),
            FindFunctionValue(section.GetOutlines(quality, false, true), section.GetOpenings(quality, false, true), WaardenVector[i] + 2e-5, true));
        }

        cx = 1e30;
        cy = 0.0;
        for (i = 1; i <= n - 2; i++)
        {
          if (XArray[i] > 0)
          {

            if (XArray[i] <= XArray[i - 1] && XArray[i] <= XArray[i + 1])
              cx = Borland.Vcl.Units.Math.Min(cx, XArray[i]);
            cy = Borland.Vcl.Units.Math.Max(cy, XArray[i]);
          }
        }

        // hMin is capped by the average height area/(r - l); for the rectangle the cuts give 0.4,
        // so hMin = min(400, 80000/200) = 400.
        cx = Borland.Vcl.Units.Math.Min(ThrowIfNotFinite(cx * 1000), ThrowIfNotFinite(area / (r - l)));
        cy = ThrowIfNotFinite(cy * 1000);  // mm
        // The maximum is raised to the minimum when smaller, so hMax is never below hMin.
        if (cy < cx)
          cy = cx;

        hMin = cx;
        hMax = cy;

      }
      catch (Exception)
      {
          // Fallback: the spans of the scaled bounding box stand in for the maxima, and area over
          // a span for the minima, with 0 when the span is 0.001 or less so that no division by a
          // near-zero span happens.
          wMax = ThrowIfNotFinite(u - b);
          if ((ThrowIfNotFinite(u - b) > 0.001))
          wMin = ThrowIfNotFinite(area / (u - b));
          else
          wMin = 0;

        hMax = ThrowIfNotFinite(r - l);

        if ((ThrowIfNotFinite(r - l) > 0.001))
          hMin = ThrowIfNotFinite(area / (r - l));
        else
          hMin = 0;

      }

      // Both minima are overwritten from the maxima when these are positive: wMin = area/hMax and
      // hMin = area/wMax. For the rectangle, 80000/400 = 200 and 80000/200 = 400, the same values
      // the cuts gave.
      if (hMax > 0.00000001)
        wMin = ThrowIfNotFinite(area / hMax);
      if (wMax > 0.00000001)
        hMin = ThrowIfNotFinite(area / wMax);

    }

    /// <summary>
    /// Intersects the two infinite lines through (xa1, ya1)-(xe1, ye1) and (xa2, ya2)-(xe2, ye2),
    /// using slopes dy/dx with 10000 standing for a vertical line; equal slopes return false with
    /// (0, 0). For (0,0)-(2,2) and (0,2)-(2,0): a = 1, d = 0, b = -1, c = 2, so xs = (0 - 2)/(-1 -
    /// 1) = 1 and ys = 1.
    /// </summary>
    private static bool LineLineIntersect(double xa1, double ya1, double xe1,
      double ye1, double xa2, double ya2, double xe2, double ye2,
      ref double xs, ref double ys)
    {
      double a, b; // richtingscoefficient lijn1 && lijn2

      if (ThrowIfNotFinite(System.Math.Abs(ThrowIfNotFinite(xa1 - xe1))) < 1e-100 || ThrowIfNotFinite(System.Math.Abs(ThrowIfNotFinite(xa1 - xe1))) > 1e+100)
        a = 10000.0;
      else
        a = ThrowIfNotFinite((ye1 - ya1) / (xe1 - xa1));

      if (ThrowIfNotFinite(System.Math.Abs(ThrowIfNotFinite(xa2 - xe2))) < 1e-100 || ThrowIfNotFinite(System.Math.Abs(ThrowIfNotFinite(xa1 - xe1))) > 1e+100)
        b = 10000.0;
      else
        b = ThrowIfNotFinite((ye2 - ya2) / (xe2 - xa2));

      // For a vertical line the intercept variable holds its x position instead of a y intercept.
      double c, d;
      if (a == 10000)
        d = xa1;
      else
        d = ThrowIfNotFinite(ya1 - a * xa1);

      if (b == 10000)
        c = xa2;
      else
        c = ThrowIfNotFinite(ya2 - b * xa2);

      if (ThrowIfNotFinite(a - b) == 0)
      {
        xs = 0;
        ys = 0;
        return false;
      }

      // rekent het snijpunt uit
      if (a == 10000)
      {
        // Vertical first line: xs is its x, and ys comes from the second line at that x, or from
        // its constant y when it is horizontal.
        xs = xa1;
        if (b == 0)
          ys = ya2;
        else
          ys = ThrowIfNotFinite(xs * b + c);
      }
      else if (a == 0)
      {
        // Horizontal first line: ys is its y, and xs comes from inverting the second line, or from
        // its x when it is vertical.
        ys = ya1;
        if (b == 10000)
          xs = xa2;
        else
          xs = ThrowIfNotFinite((ys - c) / b);
      }
      else if (b == 0)
      {
        ys = ya2;
        xs = ThrowIfNotFinite((ys - d) / a);
      }
      else if (b == 10000)
      {
        xs = xa2;
        ys = ThrowIfNotFinite(xs * a + d);
      }
      else
      {
        // General case: equating a·x + d with b·x + c gives x = (d - c)/(b - a).
        xs = ThrowIfNotFinite((d - c) / (b - a));
        ys = ThrowIfNotFinite(a * xs + d);
      }

      return true;
    }

    /// <summary>
    /// Returns true when x lies in the closed range between a and b, in either order: NotBetween(3,
    /// 1, 2) and NotBetween(1, 3, 3) are both true.
    /// </summary>
    private static bool NotBetween(double a, double b, double x)
    {
      bool result;
      if (a >= b)
      {
        if (x >= b && x <= a)
          result = true;
        else
          result = false;
      }
      else
      {
        if (x >= a && x <= b)
          result = true;
        else
          result = false;
      }

      return result;
    }

    /// <summary>
    /// Works like LineLineIntersect but reports a point only when it falls within both segments'
    /// coordinate ranges; otherwise xs and ys keep their values and the result is false.
    /// </summary>
    private static bool LineLineIntersectEnd(double xa1, double ya1, double xe1, double ye1,
      double xa2, double ya2, double xe2, double ye2, ref double xs, ref double ys)
    {
      double x = 0;
      double y = 0;

      bool result = false;
      if (LineLineIntersect(xa1, ya1, xe1, ye1, xa2, ya2, xe2, ye2, ref x, ref y))
        if (NotBetween(xa1, xe1, x) && NotBetween(xa2, xe2, x) &&
           NotBetween(ya1, ye1, y) && NotBetween(ya2, ye2, y))
        {
          xs = x;
          ys = y;
          result = true;
        }

      return result;
    }

    /// <summary>
    /// Angle in degrees in [0, 360), turned counter-clockwise from direction B to A to direction B
    /// to C, with 1-based vertex indices a, b, c. Index 0 in place of a or c stands for the +x
    /// direction and -1 for +y. Example: a = 0 with B to C = (0, 1) gives angle1 = 0, angle2 = 90
    /// degrees, result 90.
    /// </summary>
    private static double FindAngle(PolygonPoint[] polygoon, int a, int b, int c)
    {
      double xA, xB, yA, yB;
      double[] waarde = new double[2];
      double[] waarde2 = new double[2];
      double angle1 = default, angle2 = default, result_;

      waarde[0] = 0;
      waarde[1] = 0;
      waarde2[0] = 0;
      waarde2[1] = 0;
      xA = 0;
      xB = 0;
      yA = 0;
      yB = 0;
      // Indices are 1-based, hence the -1 when reading the array; the sentinels 0 and -1 skip the
      // lookup.
      if (a != 0 && a != -1)
      {
        xA = ThrowIfNotFinite((ThrowIfNotFinite(polygoon[a - 1].x) - ThrowIfNotFinite(polygoon[b - 1].x)));
        yA = ThrowIfNotFinite(ThrowIfNotFinite(polygoon[a - 1].y) - ThrowIfNotFinite(polygoon[b - 1].y));
      }
      if (c != 0 && c != -1)
      {
        xB = ThrowIfNotFinite(ThrowIfNotFinite(polygoon[c - 1].x) - ThrowIfNotFinite(polygoon[b - 1].x));
        yB = ThrowIfNotFinite(ThrowIfNotFinite(polygoon[c - 1].y) - ThrowIfNotFinite(polygoon[b - 1].y));
      }
      if (a == 0)
        xA = 10;
      if (a == -1)
        yA = 10;
      if (c == 0)
        xB = 10;
      if (c == -1)
        yB = 10;
      waarde[0] = xA;
      waarde[1] = yA;
      waarde2[0] = xB;
      waarde2[1] = yB;


      // Vectors with a zero component are handled apart from ArcTan2: a zero vector yields angle
      // 0, and (-x, 0) yields pi.
      if (waarde[0] != 0 && waarde[1] != 0)
        angle1 = Borland.Vcl.Units.Math.ArcTan2(waarde[1], waarde[0]);
      else if (waarde[0] == 0)
      {
        if (waarde[1] > 0)
          angle1 = 1.5707963267948966;
        if (waarde[1] == 0)
          angle1 = 0;
        if (waarde[1] < 0)
          angle1 = -1.5707963267948966;
      }
      else
      { //waarde[2]=0
        if (waarde[0] > 0)
          angle1 = 0;
        if (waarde[0] < 0)
          angle1 = 3.141592653589793;
      }


      if (waarde2[0] != 0 && waarde2[1] != 0)
        angle2 = Borland.Vcl.Units.Math.ArcTan2(waarde2[1], waarde2[0]);
      else if (waarde2[0] == 0)
      {
        if (waarde2[1] > 0)
          angle2 = 1.5707963267948966;
        if (waarde2[1] == 0)
          angle2 = 0;
        if (waarde2[1] < 0)
          angle2 = -1.5707963267948966;
      }
      else
      { //waarde[2]=0
        if (waarde2[0] > 0)
          angle2 = 0;
        if (waarde2[0] < 0)
          angle2 = 3.141592653589793;
      }

      result_ = ThrowIfNotFinite(angle2 - angle1);
      // A negative difference is shifted by 2 pi so the result is always measured
      // counter-clockwise.
      if (result_ < 0)
        result_ = ThrowIfNotFinite(result_ + 6.283185307179586);

      result_ = ThrowIfNotFinite(result_ * 180 / 3.141592653589793);
      return result_;
    }

    /// <summary>
    /// Absolute tolerance of 0.00001 for all the comparisons below: CompareReal(1, 1.000005) is
    /// true.
    /// </summary>
    private static bool CompareReal(double a, double b)
    {
      bool result = (System.Math.Abs(ThrowIfNotFinite((a - b))) < 0.00001);
      return result;
    }

    /// <summary>
    /// Strictly greater and not within tolerance: MoreThan(1.000005, 1) is false.
    /// </summary>
    private static bool MoreThan(double a, double b)
    {
      bool result;
      result = (a > b) && !CompareReal(a, b);
      return result;
    }

    /// <summary>
    /// Greater or within tolerance: MoreOrEqualTo(0.999995, 1) is true.
    /// </summary>
    private static bool MoreOrEqualTo(double a, double b)
    {
      bool result;
      result = (a > b) || CompareReal(a, b);
      return result;
    }

    /// <summary>
    /// Strictly smaller and not within tolerance: SmallerThan(0.999995, 1) is false.
    /// </summary>
    private static bool SmallerThan(double a, double b)
    {
      bool result;
      result = (a < b) && !CompareReal(a, b);
      return result;
    }

    /// <summary>
    /// Smaller or within tolerance: SmallerOrEqualTo(1.000005, 1) is true.
    /// </summary>
    private static bool SmallerOrEqualTo(double a, double b)
    {
      bool result;
      result = (a < b) || CompareReal(a, b);
      return result;
    }

    /// <summary>
    /// Total length of the crossings of a polygon with the line x = AsWaarde (VoorX) or y = AsWaarde.
    /// </summary>
    private static double FindWidth(PolygonPoint[] Polygoon, double AsWaarde, bool VoorX)
    {
      // Crossed edges are collected in crossings, then their intersection coordinates with the cut
      // line are summed with alternating signs. For the rectangle (-0.1,-0.2), (0.1,-0.2),
      // (0.1,0.2), (-0.1,0.2) cut at y = -0.19998, edges 2 and 4 cross at x = 0.1 and x = -0.1,
      // giving |0.1 - (-0.1)| = 0.2.
      int b, c, h;
      PolygonPoint pA, pB;
      bool n;
      double xs = 0;
      double ys = 0;
      double result = 0;
      var crossings = new List<int>();
      // A null polygon has no edges, so its width is 0.
      int count = Polygoon == null ? 0 : Polygoon.Length;
      // The reference direction passed to FindAngle is +y (sentinel -1) for vertical cuts and +x
      // (sentinel 0) for horizontal ones.
      int reference = VoorX ? -1 : 0;

      for (b = 1; b <= count; b++)
      {
        // c is the next vertex and h the one after it, both wrapping to vertex 1; indices are
        // 1-based as in FindAngle.
        c = b == count ? 1 : b + 1;
        h = c == count ? 1 : c + 1;

        double vb = VoorX ? Polygoon[b - 1].x : Polygoon[b - 1].y;
        double vc = VoorX ? Polygoon[c - 1].x : Polygoon[c - 1].y;

        // An edge is a candidate when its ends lie on opposite sides of the cut or touch it within
        // CompareReal tolerance; an edge lying on the line also passes.
        if (MoreOrEqualTo(vb, AsWaarde) && SmallerOrEqualTo(vc, AsWaarde) || SmallerOrEqualTo(vb, AsWaarde) && MoreOrEqualTo(vc, AsWaarde))
        {
          n = true;
          // When only the end vertex c touches the line, the angle of edge b to c against the
          // reference direction and the angle at c towards the next edge c to h decide whether n
          // is cleared, so such a touching vertex may add no crossing.
          if (CompareReal(vc, AsWaarde) && !CompareReal(vb, AsWaarde))
          {
            if (SmallerThan(FindAngle(Polygoon, reference, b, c), 180))
            {
              if (MoreThan(FindAngle(Polygoon, b, c, h), ThrowIfNotFinite(360 - FindAngle(Polygoon, reference, b, c))))
                n = false;
              if (SmallerOrEqualTo(FindAngle(Polygoon, b, c, h), ThrowIfNotFinite(180 - FindAngle(Polygoon, reference, b, c)))
                || System.Math.Abs(ThrowIfNotFinite(FindAngle(Polygoon, b, c, h) - 180 + FindAngle(Polygoon, reference, b, c))) < 1e-10)
                n = false;
            }
            if (MoreOrEqualTo(FindAngle(Polygoon, reference, b, c), 180))
            {
              if (SmallerOrEqualTo(FindAngle(Polygoon, b, c, h), ThrowIfNotFinite(360 - FindAngle(Polygoon, reference, b, c)))
                || System.Math.Abs(ThrowIfNotFinite(FindAngle(Polygoon, b, c, h) - 360 + FindAngle(Polygoon, reference, b, c))) < 1e-10)
                n = false;
            }
          }
          // An edge that only starts on the line is never counted, so a crossing through a vertex
          // is counted at most once, through the edge arriving at it.
          if (!CompareReal(vc, AsWaarde) && CompareReal(vb, AsWaarde))
            n = false;
          if (n)
            crossings.Add(b);
        }
      }

      // With a single crossing the result is the extent of that edge across the cut direction (its
      // x extent for a horizontal cut), and the list is cleared so the summation below adds
      // nothing.
      if (crossings.Count == 1)
      {
        b = crossings[0];
        c = b == count ? 1 : b + 1;
        pA = Polygoon[b - 1];
        pB = Polygoon[c - 1];
        if (!VoorX)
          result = System.Math.Abs(ThrowIfNotFinite(pA.x - pB.x));
        else
          result = System.Math.Abs(ThrowIfNotFinite(pA.y - pB.y));
        crossings.Clear();
      }

      double[] values = new double[crossings.Count];
      for (int i = 1; i <= crossings.Count; i++)
      {
        b = crossings[i - 1];
        c = b == count ? 1 : b + 1;
        pA = Polygoon[b - 1];
        pB = Polygoon[c - 1];
        if (VoorX)
        {
          // The cut is given as a segment from -10000 to 10000 along the axis, which
          // LineLineIntersect treats as an infinite line; for parallel lines the end point of the
          // edge is used instead.
          if (LineLineIntersect(pA.x, pA.y, pB.x, pB.y, AsWaarde, -10000, AsWaarde, 10000, ref xs, ref ys))
            values[i - 1] = ys;
          else
            values[i - 1] = pB.y;
        }
        else
        {
          if (LineLineIntersect(pA.x, pA.y, pB.x, pB.y, -10000, AsWaarde, 10000, AsWaarde, ref xs, ref ys))
            values[i - 1] = xs;
          else
            values[i - 1] = pB.x;
        }
      }

      // Alternating signs turn each pair of consecutive crossings into the distance between them;
      // the absolute value of the sum is returned.
      int sign = 1;
      for (int i = 1; i <= values.Length; i++)
      {
        result = ThrowIfNotFinite(result + sign * values[i - 1]);
        sign = -sign;
      }

      return System.Math.Abs(result);
    }

    /// <summary>
    /// Net cut length at Location: the widths of all outlines are added and those of all openings
    /// subtracted. forHeight is passed as VoorX, so true cuts along x = Location and measures in y.
    /// </summary>
    private static double FindFunctionValue(ArrayList outlines, ArrayList openings, double Location, bool forHeight)
    {
      int i;
      Polygon<Vector2> points;
      double result;

      result = 0;

      PolygonPoint[] polygon = null;

      for (int z = 0; z <= outlines.Count - 1; z++)
      {
        points = (Polygon<Vector2>)outlines[z];
        // One PolygonPoint buffer is resized for each polygon and fully rewritten, so no points
        // carry over from the previous polygon.
        Array.Resize(ref polygon, points.PointsCount);
        for (i = 0; i <= polygon.Length - 1; i++)
        {
          polygon[i].x = points.GetPoint(i).X;
          polygon[i].y = points.GetPoint(i).Y;
        }
        result = ThrowIfNotFinite(result + FindWidth(polygon, Location, forHeight));

      } // outlines
      for (int z = 0; z <= openings.Count - 1; z++)
      {
        points = (Polygon<Vector2>)openings[z];
        Array.Resize(ref polygon, points.PointsCount);
        for (i = 0; i <= polygon.Length - 1; i++)
        {
          polygon[i].x = points.GetPoint(i).X;
          polygon[i].y = points.GetPoint(i).Y;
        }
        result = ThrowIfNotFinite(result - FindWidth(polygon, Location, forHeight));
      }

      return result;

    }

    /// <summary>
    /// Removes all materials that are the same in content.
    /// </summary>
    public static void RemoveDuplicateMaterials(ref ArrayList materials, ref ArrayList sections)
    {
      // Walks materials from last to first; for each, the search covers only earlier indices and
      // stops at the first one with equal content, which is the lowest such index. Every section
      // is redirected from the duplicate's ID to that earlier ID and the duplicate is removed,
      // which leaves the indices still to visit unchanged. For [A, B, A2] with A2 equal to A,
      // sections using A2 move to A and the list becomes [A, B].
      int i;

      for (i = materials.Count - 1; i >= 0; i--)//for each material in materials, from last to first.
      {
        int j = 0;
        int idx = -1;
        // The idx == -1 condition ends the search at the first match.
        for (; j < i && idx == -1; j++)
        {
          if ((materials[i] as TMaterial).MaterialItem.HasEqualContent((materials[j] as TMaterial).MaterialItem))
          {//it's necessary to check only the materials in the spots before this one
            idx = j; // can only be changed in here, since not all materials above this one
                     // must be analyzed
          }
        }

        if (idx > -1)
        {
          for (j = 0; j <= sections.Count - 1; j++)
          {
            // Each entry of sections goes through ChangeMaterial, which walks its whole tree.
            ChangeMaterial(sections[j], (materials[i] as TMaterial).ID, (materials[idx] as TMaterial).ID);
          }
          materials.RemoveAt(i);

        }
      }
    }

    /// <summary>
    /// Substitutes the replaced material with the new one.
    /// </summary>
    public static void ChangeMaterial(object value, Guid old, Guid @new)
    {
      // Dispatches on the runtime type of value and recurses through the section tree, replacing
      // every material reference equal to old with @new. A TCustomSection is handled through its
      // Definition and then each child, a CustomSection through its surfaces, sections, points and
      // lines. Objects of any other type are left untouched.
      int nC;
      if (value is TParametricSection)
      {
        if ((value as TParametricSection).Definition.MaterialID == old)
          (value as TParametricSection).Definition.MaterialID = @new;
      }
      else if (value is TCustomSection)
      {
        ChangeMaterial((value as TCustomSection).Definition, old, @new);
        for (nC = 0; nC <= (value as TCustomSection).Count - 1; nC++)
        {
          ChangeMaterial((value as TCustomSection)[nC], old, @new);
        }
      }
      else if (value is CustomSection)
      {
        for (nC = 0; nC <= (value as CustomSection).Surfaces.Count - 1; nC++)
        {
          ChangeMaterial((value as CustomSection).Surfaces[nC], old, @new);
        }

        for (nC = 0; nC <= (value as CustomSection).Sections.Count - 1; nC++)
        {
          ChangeMaterial((value as CustomSection).Sections[nC], old, @new);
        }

        for (nC = 0; nC <= (value as CustomSection).Points.Count - 1; nC++)
        {
          ChangeMaterial((value as CustomSection).Points[nC], old, @new);
        }

        for (nC = 0; nC <= (value as CustomSection).Lines.Count - 1; nC++)
        {
          ChangeMaterial((value as CustomSection).Lines[nC], old, @new);
        }

      }
      else if (value is SurfaceRegion)
      {
        if ((value as SurfaceRegion).MaterialID == old)
          (value as SurfaceRegion).MaterialID = @new;
      }
      else if (value is CustomSectionPart)
      {
        // In a part, both sides of each override are rewritten: BaseID and ReplacedWith.
        for (nC = 0; nC <= (value as CustomSectionPart).MaterialOverrides.Count - 1; nC++)
        {
          if ((value as CustomSectionPart).MaterialOverrides[nC].BaseID == old)
            (value as CustomSectionPart).MaterialOverrides[nC].BaseID = @new;
          if ((value as CustomSectionPart).MaterialOverrides[nC].ReplacedWith == old)
            (value as CustomSectionPart).MaterialOverrides[nC].ReplacedWith = @new;
        }
      }
      else if (value is PointRegion)
      {
        if ((value as PointRegion).MaterialID == old)
          (value as PointRegion).MaterialID = @new;
      }
      else if (value is LineRegion)
      {
        if ((value as LineRegion).MaterialID == old)
          (value as LineRegion).MaterialID = @new;
      }
    }

    /// <summary>
    /// Looks for the utilization of a material inside the section value. 
    /// </summary>
    /// <param name="value">TParametric, TCustom. TSection or GalreTia.GARNONIX.Physical.CustomSection</param>
    public static bool ContainsMaterial(object value, Guid ID)
    {
      // Uses the same type dispatch as ChangeMaterial and returns true when any reachable material
      // reference equals ID. A TCustomSection is searched through its Definition. Objects of other
      // types give false.
      bool result = false;

      if (value is TParametricSection)
      {
        result = (value as TParametricSection).Definition.MaterialID == ID;
      }
      else if (value is TCustomSection)
      {
        result = ContainsMaterial((value as TCustomSection).Definition, ID);
      }
      else if (value is CustomSection)
      {
        int nC;
        for (nC = 0; nC <= (value as CustomSection).Surfaces.Count - 1; nC++)
        {
          // Once result is true the || skips further recursion, though the loops still run to
          // their end.
          if (result || ContainsMaterial((value as CustomSection).Surfaces[nC], ID))
            result = true;
        }

        for (nC = 0; nC <= (value as CustomSection).Sections.Count - 1; nC++)
        {
          if (result || ContainsMaterial((value as CustomSection).Sections[nC], ID))
            result = true;
        }

        for (nC = 0; nC <= (value as CustomSection).Points.Count - 1; nC++)
        {
          if (result || ContainsMaterial((value as CustomSection).Points[nC], ID))
            result = true;
        }

        for (nC = 0; nC <= (value as CustomSection).Lines.Count - 1; nC++)
        {
          if (result || ContainsMaterial((value as CustomSection).Lines[nC], ID))
            result = true;
        }

      }
      else if (value is SurfaceRegion)
      {
        result = (value as SurfaceRegion).MaterialID == ID;
      }
      else if (value is CustomSectionPart)
      {
        for (int nC = 0; nC <= (value as CustomSectionPart).MaterialOverrides.Count - 1; nC++)
        {
          // An override matches on either its BaseID or its ReplacedWith.
          if (result || (value as CustomSectionPart).MaterialOverrides[nC].BaseID == ID || (value as CustomSectionPart).MaterialOverrides[nC].ReplacedWith == ID)
            result = true;
        }
      }
      else if (value is PointRegion)
      {
        result = (value as PointRegion).MaterialID == ID;
      }
      else if (value is LineRegion)
      {
        result = (value as LineRegion).MaterialID == ID;
      }

      
        return result;
      
    }

    /// <summary>
    /// Plain x, y pair for the 1-based polygon arrays read by FindWidth and FindAngle;
    /// FindFunctionValue fills it from Polygon&lt;Vector2&gt; points.
    /// </summary>
    internal struct PolygonPoint
    {
      public double x;
      public double y;
    }
  }
}
