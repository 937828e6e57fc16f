/*
 * The geometry helpers as the module's callers use them, on inputs built in the kernel stand-in's
 * model: a counted object keeps its count in its first 4 bytes (and here its shape kind in the
 * next 4), a handle or a shape holds its address.
 */
using System;
using Xbim.Common.Geometry;
using Xbim.Geometry;
using Xunit;
using static TopAbs_ShapeEnum;

/// <summary>
/// Runs the geometry helpers on hand-built memory and checks each result against a worked value.
/// Most tests allocate a counted object with Counted and point a shape or handle at it, call a
/// helper, then read the count back with Count to see whether the helper took or released a
/// reference. Shapes are built by writing an address into their first 8 bytes. Buffers such as
/// points, vectors, transformations, sequences, lists and strings are laid out by hand, which fixes
/// the field offsets each helper is expected to read and write.
/// </summary>
public unsafe class GeometryHelperTests
{
    private sealed class GeometryObject : IXbimGeometryObject
    {
    }

    /// <summary>
    /// A counted object from the module's own allocator, so that a release may free it.
    /// </summary>
    private static long Counted(int count, TopAbs_ShapeEnum kind = TopAbs_SHAPE)
    {
        // Sixteen bytes holds the int count, the int kind, and a second 8-byte field that some
        // tests overwrite, for example a solid's list head.
        int* counted = (int*)Module1.AllocateMemory(16UL);
        counted[0] = count;
        counted[1] = (int)kind;
        return (long)counted;
    }

    private static int Count(long counted)
    {
        return *(int*)counted;
    }

    /// <summary>
    /// Only the first 8 bytes are written, so the result is only meaningful to helpers that read
    /// the shape's object address.
    /// </summary>
    private static TopoDS_Shape Shape(long tshape)
    {
        TopoDS_Shape shape;
        *(long*)&shape = tshape;
        return shape;
    }

    [Fact]
    public void TheEnumeratorYieldsItsOneObjectOnce()
    {
        // Current already returns the object before the first MoveNext. MoveNext succeeds once and
        // then fails, and Reset makes it succeed again.
        GeometryObject shape = new GeometryObject();
        XbimGeometryObjectEnumerator enumerator = new XbimGeometryObjectEnumerator(shape);
        Assert.Same(shape, enumerator.Current);
        Assert.True(enumerator.MoveNext());
        Assert.False(enumerator.MoveNext());
        Assert.Same(shape, ((System.Collections.IEnumerator)enumerator).Current);
        enumerator.Reset();
        Assert.True(enumerator.MoveNext());
    }

    [Fact]
    public void EveryShapeKindTestPassesNullShapesAndFlagsOtherKinds()
    {
        // All twelve overloads are held to the same rule through function pointers.
        delegate*<TopoDS_Shape*, TopAbs_ShapeEnum, bool>[] tests =
        {
            &Module1.IsShapeTypeMismatch, &Module1.IsShapeTypeMismatch2, &Module1.IsShapeTypeMismatch3,
            &Module1.IsShapeTypeMismatch4, &Module1.IsShapeTypeMismatch5, &Module1.IsShapeTypeMismatch6,
            &Module1.IsShapeTypeMismatch7, &Module1.IsShapeTypeMismatch8, &Module1.IsShapeTypeMismatch9,
            &Module1.IsShapeTypeMismatch10, &Module1.IsShapeTypeMismatch11, &Module1.IsShapeTypeMismatch12
        };
        // An address of 0 stands for a null shape, and every test answers false for it whatever
        // kind is asked for.
        TopoDS_Shape none = Shape(0L);
        // The kind the tests compare against is read from the counted object's second int, set
        // here to vertex.
        TopoDS_Shape vertex = Shape(Counted(1, TopAbs_VERTEX));
        for (int i = 0; i < tests.Length; i++)
        {
            Assert.False(tests[i](&none, TopAbs_EDGE));
            Assert.False(tests[i](&vertex, TopAbs_VERTEX));
            Assert.True(tests[i](&vertex, TopAbs_EDGE));
        }
    }

    [Fact]
    public void ShapeAssignmentSharesTheSourceAndMovesTheCounts()
    {
        Func<long, long, long>[] assignments =
        {
            (t, s) => (long)Module1.AssignWire((TopoDS_Wire*)t, (TopoDS_Wire*)s),
            (t, s) => (long)Module1.AssignShell((TopoDS_Shell*)t, (TopoDS_Shell*)s),
            (t, s) => (long)Module1.AssignSolid((TopoDS_Solid*)t, (TopoDS_Solid*)s),
            (t, s) => (long)Module1.AssignSolid2((TopoDS_Solid*)t, (TopoDS_Solid*)s),
            (t, s) => (long)Module1.AssignCompound((TopoDS_Compound*)t, (TopoDS_Compound*)s)
        };
        foreach (Func<long, long, long> assign in assignments)
        {
            // The target's object starts at count 2 so that dropping it leaves 1 and the object
            // can still be read afterwards.
            long before = Counted(2), after = Counted(1);
            TopoDS_Shape target = Shape(before), source = Shape(after);
            Assert.False(Module1.IsSameShape(&target, &source));
            // Each assignment returns the target's own address.
            Assert.Equal((long)&target, assign((long)&target, (long)&source));
            Assert.True(Module1.IsSameShape(&target, &source));
            // After assignment the target's old object drops from 2 to 1, and the shared source
            // object rises from 1 to 2.
            Assert.Equal(1, Count(before));
            Assert.Equal(2, Count(after));
            // Equal shapes must hash to the same value, which falls within 1 to the upper bound
            // passed in, here 7.
            int hash = Module1.ShapeHashCode(&target, 7);
            Assert.InRange(hash, 1, 7);
            Assert.Equal(hash, Module1.ShapeHashCode(&source, 7));
        }

        // InitSolid empties the slot to address 0.
        TopoDS_Shape solid = Shape(Counted(2));
        Module1.InitSolid((TopoDS_Solid*)&solid);
        Assert.Equal(0L, *(long*)&solid);
    }

    [Fact]
    public void StorageReleaseRunsTheDestructorWhateverTheFlags()
    {
        Func<long, uint, long>[] deletes =
        {
            (e, f) => (long)Module1.ScalarDelete((TopoDS_Vertex*)e, f),
            (e, f) => (long)Module1.ScalarDelete((TopoDS_Wire*)e, f),
            (e, f) => (long)Module1.ScalarDelete((yn.Node*)e, f),
            (e, f) => (long)Module1.ScalarDelete((TopoDS_Shell*)e, f),
            (e, f) => (long)Module1.ScalarDelete((TopoDS_Solid*)e, f),
            (e, f) => (long)Module1.ScalarDelete((vd.DataMapNode*)e, f)
        };
        foreach (Func<long, uint, long> delete in deletes)
        {
            // Every flag combination, 0, 1, 4 and 5, must release the held reference and return
            // the block's address.
            foreach (uint flags in new uint[] { 0U, 1U, 4U, 5U })
            {
                // Starting at 2 means the release leaves 1, so Count can still read the object.
                long held = Counted(2);
                // A 40-byte block whose first field is the stored shape or node address.
                long* stored = (long*)Module1.AllocateMemory(40UL);
                *stored = held;
                Assert.Equal((long)stored, delete((long)stored, flags));
                Assert.Equal(1, Count(held));
            }
        }
    }

    [Fact]
    public void NativeMemoryIsWritableAndGivenBack()
    {
        // The last byte of a 64-byte block must be writable.
        byte* block = (byte*)Module1.AllocateMemory(64UL);
        block[63] = 7;
        Assert.Equal(7, block[63]);
        Module1.FreeMemory(block);

        int* slot = (int*)Module1.AllocateMemory(4UL);
        // FreeAndClear frees the block and also sets the caller's pointer to null.
        Module1.FreeAndClear(&slot);
        Assert.True(slot == null);
    }

    [Fact]
    public void HandleCountsFollowCopiesAssignmentsAndReleases()
    {
        // Counts trace as follows. The copy raises first to 2. InitHandle raises second to 2.
        // Assigning copy from other moves copy's reference, so first drops to 1 and second rises
        // to 3. Repeating the same assignment leaves 3.
        long first = Counted(1), second = Counted(1);
        opencascade.yo held, copy, empty, emptyCopy;
        *(long*)&held = first;
        Assert.True(Module1.CopyHandle(&copy, &held) == &copy);
        Assert.Equal(first, *(long*)&copy);
        Assert.Equal(2, Count(first));
        *(long*)&empty = 0L;
        Module1.CopyHandle(&emptyCopy, &empty);
        // Copying an empty handle gives an empty handle, without reading a count.
        Assert.Equal(0L, *(long*)&emptyCopy);

        opencascade.handle<gp_VectorWithNullMagnitude> initialized;
        Module1.InitHandle(&initialized, (gp_VectorWithNullMagnitude*)second);
        Assert.Equal(second, *(long*)&initialized);
        Assert.Equal(2, Count(second));

        opencascade.yo other;
        *(long*)&other = second;
        Module1.AssignHandle(&copy, &other);
        Assert.Equal(second, *(long*)&copy);
        Assert.Equal(1, Count(first));
        Assert.Equal(3, Count(second));
        Module1.AssignHandle(&copy, &other);
        Assert.Equal(3, Count(second));

        // Destroy releases its reference and zeroes the slot, so second drops from 3 to 2.
        Module1.Destroy(&initialized);
        Assert.Equal(0L, *(long*)&initialized);
        Assert.Equal(2, Count(second));
        // ClearHandle zeroes the slot, but the count stays at 2.
        Module1.ClearHandle(&copy);
        Assert.Equal(0L, *(long*)&copy);
        Assert.Equal(2, Count(second));
        Module1.Destroy(&held);
        Assert.Equal(0L, *(long*)&held);
    }

    [Fact]
    public void HandleViewsReadTheStoredAddress()
    {
        long circle = Counted(1);
        opencascade.handle<Geom_Circle> handle;
        *(long*)&handle = circle;
        Assert.Equal(circle, (long)Module1.HandlePointer(&handle));

        opencascade.handle<Standard_Type> type, sameType, noType;
        *(long*)&type = circle;
        *(long*)&sameType = circle;
        *(long*)&noType = 0L;
        // Handles compare by their stored address, so 0 differs from any object.
        Assert.True(Module1.HandlesEqual(&type, &sameType));
        Assert.False(Module1.HandlesEqual(&type, &noType));
        Assert.False(Module1.HandlesDiffer(&type, &sameType));
        Assert.True(Module1.HandlesDiffer(&type, &noType));

        opencascade.handle<Poly_Triangulation> triangulation;
        *(long*)&triangulation = 0L;
        Assert.True(Module1.IsNull(&triangulation));
        *(long*)&triangulation = circle;
        Assert.False(Module1.IsNull(&triangulation));

        // A stored 0x1030 must come back as 0x1000, so this view does not return the raw address
        // for nonzero values, while 0 still yields null.
        opencascade.handle<TopTools_HSequenceOfShape> sequence;
        *(long*)&sequence = 0x1030L;
        Assert.Equal(0x1000L, (long)Module1.HandlePointer(&sequence));
        *(long*)&sequence = 0L;
        Assert.True(Module1.HandlePointer(&sequence) == null);
    }

    [Fact]
    public void EngineObjectsReleaseTheirReferenceThroughTheirBase()
    {
        Action<long>[] destructors =
        {
            e => Module1.Destroy((BRepSweep_Prism*)e),
            e => Module1.Destroy((BRepSweep_Revol*)e),
            e => Module1.Destroy((BRepPrim_Sphere*)e),
            e => Module1.Destroy((BRepPrim_Cylinder*)e),
            e => Module1.Destroy((BRepPrim_Cone*)e),
            e => Module1.Destroy((BRepBuilderAPI_FindPlane*)e)
        };
        foreach (Action<long> destroy in destructors)
        {
            // The engine object's first field is the counted address, so a local long can stand in
            // for the whole object.
            long held = Counted(2);
            long engineObject = held;
            destroy((long)&engineObject);
            Assert.Equal(0L, engineObject);
            Assert.Equal(1, Count(held));
        }

        // Two list nodes are chained: each node's first field is the next node, and its second is
        // the shape's object. The solid's second field is the list head. Destroying the solid
        // releases both shapes from 2 to 1 and clears the head.
        long first = Counted(2), second = Counted(2);
        long* node2 = (long*)Module1.AllocateMemory(32UL);
        long* node1 = (long*)Module1.AllocateMemory(32UL);
        node2[1] = second;
        node1[0] = (long)node2;
        node1[1] = first;
        long* tsolid = (long*)Counted(1);
        tsolid[1] = (long)node1;
        Module1.Destroy((TopoDS_TSolid*)tsolid);
        Assert.Equal(0L, tsolid[1]);
        Assert.Equal(1, Count(first));
        Assert.Equal(1, Count(second));
    }

    [Fact]
    public void CoordinatesAndVectorsFillTheBuffersTheyAreGiven()
    {
        // The square distance from (1, 2, 3) to (2, 4, 5) is 1 + 4 + 4 = 9.
        double* p = stackalloc double[] { 1, 2, 3, 2, 4, 5 };
        Assert.Equal(9.0, Module1.SquareDistance((gp_Pnt*)p, (gp_Pnt*)(p + 3)));
        Module1.SetPointX((gp_Pnt*)p, 7);
        Module1.SetPointY((gp_Pnt*)p, 8);
        Assert.Equal(new[] { 7.0, 8.0, 3.0 }, new[] { p[0], p[1], p[2] });

        // The normal of (2, 5) is written to the second buffer as (5, -2). The helper returns that
        // buffer.
        double* v2 = stackalloc double[] { 2, 5, 0, 0 };
        Assert.True(Module1.VectorNormal((gp_Vec2d*)v2, (gp_Vec2d*)(v2 + 2)) == v2 + 2);
        Assert.Equal(new[] { 5.0, -2.0 }, new[] { v2[2], v2[3] });

        double* v = stackalloc double[] { 1, 0, 0, 0, 1, 0, 9, 9, 9 };
        Assert.True(Module1.ReversedVector((gp_Vec*)v, (gp_Vec*)(v + 6)) == v + 6);
        Assert.Equal(-1.0, v[6]);
        // The cross product (1, 0, 0) × (0, 1, 0) = (0, 0, 1) is written into the result buffer v
        // + 6, which the previous call had filled.
        Assert.True(Module1.CrossedVector((gp_Vec*)v, (gp_Vec*)(v + 6), (gp_Vec*)(v + 3)) == v + 6);
        Assert.Equal(new[] { 0.0, 0.0, 1.0 }, new[] { v[6], v[7], v[8] });
        Assert.True(Module1.ReversedDirection((gp_Dir*)(v + 3), (gp_Dir*)(v + 6)) == v + 6);
        Assert.Equal(-1.0, v[7]);

        // Two translations, by (1, 0, 0) and then by (0, 2, 0), compose to (1, 2, 0).
        double* t = stackalloc double[36];
        // Each transformation takes 12 doubles: a 3×3 matrix set here to identity, then the
        // translation at offsets 9 to 11. So t[9] is the first translation's x and t[22] the
        // second's y.
        for (int i = 0; i < 24; i += 12)
        {
            t[i] = t[i + 4] = t[i + 8] = 1;
        }
        t[9] = 1;
        t[22] = 2;
        // The product goes into the middle argument, t + 24, and its translation is read at
        // t[33..35].
        Assert.True(Module1.MultipliedTransformation((gp_Trsf*)t, (gp_Trsf*)(t + 24), (gp_Trsf*)(t + 12)) == t + 24);
        Assert.Equal(new[] { 1.0, 2.0, 0.0 }, new[] { t[33], t[34], t[35] });

        double* line = stackalloc double[] { 0, 0, 0, 0, 3, 4, 0, 1 };
        // A 2D line is stored as point then direction: (3, 4) followed by (0, 1).
        Assert.True(Module1.InitLine((gp_Lin2d*)line, (gp_Pnt2d*)(line + 4), (gp_Dir2d*)(line + 6)) == line);
        Assert.Equal(new[] { 3.0, 4.0, 0.0, 1.0 }, new[] { line[0], line[1], line[2], line[3] });

        gp_Pln plane;
        // Both views return the plane's own address, so the axis and the location sit at offset 0.
        Assert.True(Module1.Axis(&plane) == &plane);
        Assert.True(Module1.Location(&plane) == &plane);
    }

    [Fact]
    public void CollectionsReachTheirItems()
    {
        // Fifty-six bytes is the size used for the sequence's storage here.
        TopTools_HSequenceOfShape* sequence = (TopTools_HSequenceOfShape*)Module1.AllocateMemory(56UL);
        long tshape = Counted(1);
        TopoDS_Shape item = Shape(tshape);
        Module1.Append(sequence, &item);
        // Items are numbered from 1. Appending stores a copy, which raises the count from 1 to 2.
        Assert.True(Module1.IsSameShape(Module1.ShapeAt((TopTools_SequenceOfShape*)sequence, 1), &item));
        Assert.Equal(2, Count(tshape));
        Module1.Append(sequence, &item);
        Module1.Append(sequence, &item);
        Module1.Append(sequence, &item);
        // A full sequence grows while it appends one of its own items.
        Module1.Append(sequence, Module1.ShapeAt((TopTools_SequenceOfShape*)sequence, 1));
        Assert.True(Module1.IsSameShape(Module1.ShapeAt((TopTools_SequenceOfShape*)sequence, 5), &item));
        // Five stored copies plus the test's own reference give 6.
        Assert.Equal(6, Count(tshape));
        TopTools_HSequenceOfShape other;
        Assert.True(Module1.DynamicType(sequence) == Module1.DynamicType(&other));

        TopoDS_Shape* keys = stackalloc TopoDS_Shape[2];
        // An indexed map is given as {keys pointer, size}, and key 2 is at keys + 1, so indices
        // start at 1.
        long* map = stackalloc long[] { (long)keys, 2L };
        Assert.True(Module1.ShapeAt((TopTools_IndexedMapOfShape*)map, 2) == keys + 1);

        // The end minus the start is 0x48 = 72 bytes, which gives a size of 3, so each element
        // counts as 24 bytes.
        long* vector = stackalloc long[] { 0x1000L, 0x1048L, 0x1048L };
        Assert.Equal(3UL, Module1.VectorSize((std.qt*)vector));

        Bnd_Box* boxes = stackalloc Bnd_Box[3];
        Poly_Triangle* triangles = stackalloc Poly_Triangle[3];
        // The low int is the lower bound 1 and the high int the upper bound 3. Index 2 gives boxes
        // + 1, and index 3 gives triangles + 2.
        long* boxArray = stackalloc long[] { 1L | (3L << 32), (long)boxes };
        long* triangleArray = stackalloc long[] { 1L | (3L << 32), (long)triangles };
        Assert.True(Module1.ElementAt((Bnd_Array1OfBox*)boxArray, 2) == boxes + 1);
        Assert.True(Module1.ElementAt((Poly_Array1OfTriangle*)triangleArray, 3) == triangles + 2);

        long* node2 = stackalloc long[4];
        // A list node holds its next node in its first field and its item from the second field
        // on. IteratorValue points at that item.
        long* node1 = stackalloc long[] { (long)node2, 0L, 0L, 0L };
        NCollection_BaseList list;
        *(long*)&list = (long)node1;
        TopTools_ListIteratorOfListOfShape iterator;
        Assert.True(Module1.InitIterator(&iterator, &list) == &iterator);
        Assert.True(Module1.IteratorMore(&iterator));
        Assert.True(Module1.IteratorValue(&iterator) == node1 + 1);
        *(long*)&iterator = node1[0];
        Assert.True(Module1.IteratorValue(&iterator) == node2 + 1);
        *(long*)&iterator = node2[0];
        Assert.False(Module1.IteratorMore(&iterator));
    }

    [Fact]
    public void ArraysTakeTheOtherBoundsAndCountTheirCells()
    {
        // Bounds {2, 5, ...} are copied into the target, so its first value becomes 2.
        int* bounds = stackalloc int[] { 2, 5, 0, 0 };
        int* target = stackalloc int[6];
        Assert.True(Module1.Assign((td*)target, (td*)bounds) == target);
        Assert.Equal(2, Module1.FirstValue((td*)target));
        Assert.True(Module1.Assign((tq*)target, (tq*)bounds) == target);
        Assert.True(Module1.Assign((yg*)target, (yg*)bounds) == target);
        Assert.Equal(2, Module1.FirstValue((yg*)target));

        // Rows 1 to 3 give 3 and columns 0 to 3 give 4, so the cell count is 3 × 4 = 12.
        int* grid = stackalloc int[] { 1, 3, 0, 3, 0, 0 };
        Assert.True(Module1.Assign((tg*)target, (tg*)grid) == target);
        Assert.Equal(12, Module1.ArraySize((tg*)target));
        Assert.True(Module1.Assign((ty*)target, (ty*)grid) == target);
        Assert.Equal(12, Module1.ArraySize((ty*)target));
        Assert.True(Module1.Assign((vf*)target, (vf*)grid) == target);
        Assert.Equal(12, Module1.ArraySize((vf*)target));
    }

    [Fact]
    public void CurveMakersGiveTheirResultHandle()
    {
        GC_MakeEllipse ellipse;
        GC_MakeSegment segment;
        // Each maker's result handle sits at offset 0, so Value returns the maker's own address.
        Assert.True(Module1.EllipseValue(&ellipse) == &ellipse);
        Assert.True(Module1.SegmentValue(&segment) == &segment);
    }

    [Fact]
    public void TheProgressIndicatorIsHeldAndReleased()
    {
        long indicator = Counted(1);
        opencascade.handle<XbimProgressIndicator> handle;
        // Taking the indicator into a handle raises its count from 1 to 2, and Destroy gives it
        // back.
        Assert.True(Module1.InitHandle(&handle, (XbimProgressIndicator*)indicator) == &handle);
        Assert.Equal(2, Count(indicator));
        Assert.Equal(indicator, (long)Module1.HandlePointer(&handle));
        Module1.Destroy(&handle);
        Assert.Equal(1, Count(indicator));
        Assert.Equal(0L, *(long*)&handle);
        // Show answers true when passed false.
        Assert.True(Module1.Show((XbimProgressIndicator*)indicator, false));
    }

    [Fact]
    public void CharacterTraitsReadSingleCharacters()
    {
        sbyte* abc = stackalloc sbyte[] { 97, 98, 99, 0 };
        Assert.Equal(3UL, Module1.StringLength(abc));
        Assert.Equal(0UL, Module1.StringLength(abc + 3));
        Assert.True(Module1.CharsEqual(abc, abc));
        Assert.False(Module1.CharsEqual(abc, abc + 1));

        int* values = stackalloc int[] { 300, -1, 65 };
        // 300 becomes 300 − 256 = 44 as a character. A character of −1 reads back as 255.
        Assert.Equal(44, Module1.ToCharType(values));
        sbyte minusOne = -1;
        Assert.Equal(255, Module1.ToIntType(&minusOne));
        Assert.True(Module1.IntTypesEqual(values + 1, values + 1));
        Assert.False(Module1.IntTypesEqual(values, values + 2));
        // NotEof turns −1, the value Eof gives, into 0 and passes 65 through unchanged.
        Assert.Equal(0, Module1.NotEof(values + 1));
        Assert.Equal(65, Module1.NotEof(values + 2));
        Assert.Equal(-1, Module1.Eof());

        // The pairs traced are 1→2, 3→0, 9→10 and 4→22.
        Assert.Equal(new[] { 2, 0, 10, 22 }, new[] { Module1.OpenModeState(null, 1), Module1.OpenModeState(null, 3), Module1.OpenModeState(null, 9), Module1.OpenModeState(null, 4) });
    }

    [Fact]
    public void StringsMoveLeavingTheSourceEmpty()
    {
        // {16-byte buffer or heap pointer, size, capacity}
        long* small = stackalloc long[] { 0x6968L, 0L, 2L, 15L };
        // The inline case, with capacity 15, copies the bytes, which read as "hi", and leaves the
        // source with size 0 and an empty text.
        long* moved = stackalloc long[4];
        Module1.MoveString((std.basic_string*)moved, (std.basic_string*)small);
        Assert.Equal(2UL, Module1.StringSize((std.basic_string*)moved));
        Assert.Equal("hi", new string(Module1.CString((std.basic_string*)moved)));
        Assert.Equal(0UL, Module1.StringSize((std.basic_string*)small));
        Assert.Equal(0, *Module1.CString((std.basic_string*)small));

        // With capacity 31, the text lives in this heap block. The move takes the pointer itself
        // and zeroes the source's first word, so the test frees the block once.
        sbyte* heap = (sbyte*)Module1.AllocateMemory(32UL);
        "a string of twenty!!"u8.CopyTo(new Span<byte>(heap, 20));
        long* large = stackalloc long[] { (long)heap, 0L, 20L, 31L };
        Module1.MoveString((std.basic_string*)moved, (std.basic_string*)large);
        Assert.True(Module1.CString((std.basic_string*)moved) == heap);
        Assert.Equal(20UL, Module1.StringSize((std.basic_string*)moved));
        Assert.Equal(0UL, Module1.StringSize((std.basic_string*)large));
        Assert.Equal(0L, large[0]);
        Module1.FreeMemory(heap);
    }
}
