/*
 * Stand-in for the types of the native geometry kernel (OCCT), which cannot be had here. It is not
 * the kernel: each type only has the layout that Module1 and the stand-in functions in OcctKernel.cs
 * read through raw offsets, and a type that is only pointed at stays empty.
 * - A handle (every opencascade.* type; handle<T> where use shows its object's type) is 8 bytes:
 *   the counted object's address, or 0.
 * - A counted object keeps its reference count as an int in its first 4 bytes.
 * - A shape is {TShape handle, Location handle, int orientation}; a TShape is {int count, int kind,
 *   first node of its sub-shape list}; a list node is {next node, shape}.
 * - gp types are their doubles in order; 1-D arrays {int lower, int upper, data}; 2-D arrays
 *   {int lower row, int upper row, int lower column, int upper column, data}.
 * - A shape sequence is {items, int length, int capacity}; an indexed map {keys, int extent}.
 * - A string is {16-byte buffer or heap pointer, size, capacity}; a vector {first, last, end}.
 */
using System.Runtime.InteropServices;

namespace opencascade
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct handle<T> where T : unmanaged { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct bs { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct es { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ev { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gs { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ht { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ri { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct rk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct rv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct si { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct su { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct th { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ti { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct to { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ts { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct um { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ve { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xz { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ya { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ym { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct yu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct za { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zq { }
}

namespace std
{
    // Strings: the 16-byte buffer (or heap pointer), size, capacity.
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct basic_string { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct km { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct kv { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct kr { }
    internal struct kj { }
    internal struct kn { }
    internal struct jl { }
    internal struct _Zero_then_variadic_args_t { }

    // Vectors: first, last, end.
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ze { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct qt { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct zf { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct zo { }
}

internal enum TopAbs_ShapeEnum
{
    TopAbs_COMPOUND,
    TopAbs_COMPSOLID,
    TopAbs_SOLID,
    TopAbs_SHELL,
    TopAbs_FACE,
    TopAbs_WIRE,
    TopAbs_EDGE,
    TopAbs_VERTEX,
    TopAbs_SHAPE
}

// Shapes: TShape handle, Location handle, orientation.
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Shape { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Vertex { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Wire { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Face { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Shell { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Solid { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct TopoDS_Compound { }

// TShapes: count, kind, first sub-shape node.
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TopoDS_TShape { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TopoDS_TSolid { }

// gp types: their doubles in order.
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gp_XY { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gp_Pnt2d { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gp_Dir2d { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct gp_Vec2d { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct gp_XYZ { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct gp_Pnt { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct gp_Dir { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct gp_Vec { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct gp_Ax2d { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct gp_Lin2d { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct gp_Ax1 { }
[StructLayout(LayoutKind.Sequential, Size = 96)] internal struct gp_Ax3 { }
[StructLayout(LayoutKind.Sequential, Size = 96)] internal struct gp_Pln { }
[StructLayout(LayoutKind.Sequential, Size = 96)] internal struct gp_Trsf { }

// 1-D arrays and their elements: six bounds of a box, three node indices of a triangle.
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct td { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tq { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct yg { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Bnd_Array1OfBox { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Poly_Array1OfTriangle { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct Bnd_Box { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct Poly_Triangle { }

// 2-D arrays.
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tg { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ty { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vf { }

// Lists, sequences and maps.
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NCollection_BaseList
{
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Iterator { }
}

[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TopTools_ListIteratorOfListOfShape { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TopTools_SequenceOfShape { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct TopTools_IndexedMapOfShape { }

// The sequence at offset 0, its counted part at offset 48.
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct TopTools_HSequenceOfShape { }

// Makers whose first member is their result handle.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GC_MakeEllipse { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GC_MakeSegment { }

// Map and list nodes: one counted reference in their first 8 bytes.
internal struct yn { internal struct Node { } }
internal struct yr { internal struct DataMapNode { } }
internal struct ys { internal struct DataMapNode { } }
internal struct yy { internal struct DataMapNode { } }
internal struct yz { internal struct IndexedDataMapNode { } }
internal struct zj { internal struct Node { } }
internal struct vd { internal struct DataMapNode { } }
internal struct hj { internal struct Node { } }
internal struct fb { internal struct DataMapNode { } }
internal struct zn { }

// Engine objects that are only pointed at.
internal struct Bisector_Bisec { }
internal struct BRepBuilderAPI_FindPlane { }
internal struct BRepBuilderAPI_MakeShape { }
internal struct BRepClass3d_SClassifier { }
internal struct BRepFill_OffsetWire { }
internal struct BRepPrimAPI_MakeOneAxis { }
internal struct BRepPrimAPI_MakeSweep { }
internal struct BRepPrim_Cone { }
internal struct BRepPrim_Cylinder { }
internal struct BRepPrim_GWedge { }
internal struct BRepPrim_Revolution { }
internal struct BRepPrim_Sphere { }
internal struct BRepPrim_Wedge { }
internal struct BRepSweep_Prism { }
internal struct BRepSweep_Revol { }
internal struct BRepSweep_Rotation { }
internal struct BRepSweep_Translation { }
internal struct BRepSweep_Trsf { }
internal struct Geom2d_Curve { }
internal struct Geom2d_Line { }
internal struct Geom_Circle { }
internal struct Geom_Conic { }
internal struct Geom_Surface { }
internal struct gp_VectorWithNullMagnitude { }
internal struct math_FunctionSet { }
internal struct math_FunctionSetWithDerivatives { }
internal struct Message_ProgressScale { }
internal struct OSD_Chronometer { }
internal struct OSD_Timer { }
internal struct Poly_Triangulation { }
internal struct Standard_Type { }
internal struct StdFail_NotDone { }
internal struct wp { }
internal struct xy { }
