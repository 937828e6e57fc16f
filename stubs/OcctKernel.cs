/*
 * Stand-in for the functions of the native geometry kernel (OCCT) that Module1 calls; the kernel is
 * a whole engine and is not rebuilt here. Each function does its plain work on the layouts that
 * OcctTypes.cs describes: memory from the process's native heap, reference counts in the first 4
 * bytes of a counted object, handles that hold its address, shapes, gp types, arrays, lists,
 * sequences and strings. An engine object that the model does not detail keeps one counted
 * reference in its first 8 bytes, and its destructor releases it like a handle.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Standard::Allocate: a zeroed block from the native heap.
    /// </summary>
    internal static unsafe void* hlr(ulong size)
    {
        void* result = NativeMemory.AllocZeroed((nuint)size);
        return result;
    }

    /// <summary>
    /// Standard::Free.
    /// </summary>
    internal static unsafe void hls(void* address)
    {
        NativeMemory.Free(address);
    }

    /// <summary>
    /// Adds one count to the counted object at that address.
    /// </summary>
    internal static unsafe void hmq(long address)
    {
        (*(int*)address)++;
    }

    /// <summary>
    /// When the handle holds an object, drops one count, frees the object at zero (its block
    /// starts countOffset bytes before the counted part), and zeroes the handle.
    /// </summary>
    private static unsafe void ReleaseHandle(void* handle, long countOffset)
    {
        long address = *(long*)handle;
        if (address != 0L)
        {
            if (--*(int*)address == 0)
            {
                hls((void*)(address - countOffset));
            }
            *(long*)handle = 0L;
        }
    }

    /// <summary>
    /// Points the handle at that address: nothing when it already does; else the old object is
    /// released and the new one gains a count.
    /// </summary>
    private static unsafe void AssignHandleAddress(void* handle, long address)
    {
        if (*(long*)handle != address)
        {
            ReleaseHandle(handle, 0L);
            *(long*)handle = address;
            if (address != 0L)
            {
                hmq(address);
            }
        }
    }

    /// <summary>
    /// The count that a handle takes once its address is stored.
    /// </summary>
    private static unsafe void BeginHandle(void* handle)
    {
        if (*(long*)handle != 0L)
        {
            hmq(*(long*)handle);
        }
    }

    internal static unsafe void hel(opencascade.yo* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void heq(opencascade.yu* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hey(opencascade.vb* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hfe(opencascade.rm* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hff(opencascade.ev* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hfi(opencascade.hu* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hgy(opencascade.zp* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hgz(opencascade.zq* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void hha(opencascade.si* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gki(opencascade.sf* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gkk(opencascade.vc* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gkm(opencascade.ve* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gol(opencascade.xs* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gqt(opencascade.eq* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    /// <summary>
    /// The handle of a shape sequence holds its counted part, 48 bytes into the object.
    /// </summary>
    internal static unsafe void gtt(opencascade.ff* handle)
    {
        ReleaseHandle(handle, 48L);
    }

    internal static unsafe void gxr(opencascade.tp* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gxs(opencascade.xz* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gxt(opencascade.ya* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gxv(opencascade.tc* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gxw(opencascade.tf* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gxy(opencascade.es* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gxz(opencascade.yc* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gya(opencascade.gj* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gyb(opencascade.gs* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void gyc(opencascade.wf* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    internal static unsafe void eyo(opencascade.hu* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void foa(opencascade.rl* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void fob(opencascade.rm* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void fsv(opencascade.sf* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void fsr(opencascade.sb* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void exo(opencascade.bv* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void evz(opencascade.gj* handle)
    {
        BeginHandle(handle);
    }

    internal static unsafe void hgs(opencascade.yo* handle, long address)
    {
        AssignHandleAddress(handle, address);
    }

    internal static unsafe void ggk(opencascade.su* handle, long address)
    {
        AssignHandleAddress(handle, address);
    }

    internal static unsafe void ggl(opencascade.qy* handle, long address)
    {
        AssignHandleAddress(handle, address);
    }

    internal static unsafe void ggm(opencascade.qz* handle, long address)
    {
        AssignHandleAddress(handle, address);
    }

    internal static unsafe void hgf(yn.Node* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void hgg(BRepFill_OffsetWire* offsetWire)
    {
        ReleaseHandle(offsetWire, 0L);
    }

    internal static unsafe void hgh(yz.IndexedDataMapNode* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void hgi(yr.DataMapNode* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void hgj(ys.DataMapNode* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void hgo(zn* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void hhc(zj.Node* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void glr(vd.DataMapNode* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void gqw(hj.Node* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void gua(fb.DataMapNode* node)
    {
        ReleaseHandle(node, 0L);
    }

    internal static unsafe void gti(BRepSweep_Trsf* sweep)
    {
        ReleaseHandle(sweep, 0L);
    }

    internal static unsafe void gwx(BRepPrim_Revolution* revolution)
    {
        ReleaseHandle(revolution, 0L);
    }

    internal static unsafe void gws(BRepPrim_GWedge* wedge)
    {
        ReleaseHandle(wedge, 0L);
    }

    internal static unsafe void enn(BRepBuilderAPI_MakeShape* maker)
    {
        ReleaseHandle(maker, 0L);
    }

    internal static unsafe void hwl(math_FunctionSet* functionSet)
    {
        ReleaseHandle(functionSet, 0L);
    }

    internal static unsafe void hvf(OSD_Chronometer* chronometer)
    {
        ReleaseHandle(chronometer, 0L);
    }

    internal static unsafe void glv(wp* e)
    {
        ReleaseHandle(e, 0L);
    }

    /// <summary>
    /// IsNull: the shape has no TShape.
    /// </summary>
    internal static unsafe bool ejj(TopoDS_Shape* shape)
    {
        bool result = *(long*)shape == 0L;
        return result;
    }

    /// <summary>
    /// The kind kept at offset 4 of the shape's TShape.
    /// </summary>
    internal static unsafe TopAbs_ShapeEnum ejq(TopoDS_Shape* shape)
    {
        TopAbs_ShapeEnum result = (TopAbs_ShapeEnum)(*(int*)(*(long*)shape + 4L));
        return result;
    }

    /// <summary>
    /// Makes a null shape.
    /// </summary>
    internal static unsafe void eji(TopoDS_Shape* shape)
    {
        NativeMemory.Clear(shape, 24);
    }

    /// <summary>
    /// Shape destructor: releases the TShape and Location handles.
    /// </summary>
    internal static unsafe void ejm(TopoDS_Shape* shape)
    {
        ReleaseHandle(shape, 0L);
        ReleaseHandle((long*)shape + 1, 0L);
    }

    internal static unsafe void emw(TopoDS_Vertex* vertex)
    {
        ejm((TopoDS_Shape*)vertex);
    }

    internal static unsafe void emy(TopoDS_Wire* wire)
    {
        ejm((TopoDS_Shape*)wire);
    }

    internal static unsafe void enz(TopoDS_Shell* shell)
    {
        ejm((TopoDS_Shape*)shell);
    }

    internal static unsafe void emx(TopoDS_Face* face)
    {
        ejm((TopoDS_Shape*)face);
    }

    /// <summary>
    /// TShape destructor: releases each sub-shape and frees its node, leaving the list empty.
    /// </summary>
    internal static unsafe void ejf(TopoDS_TShape* tshape)
    {
        long node = *(long*)((byte*)tshape + 8);
        while (node != 0L)
        {
            long next = *(long*)node;
            ejm(eyb(node));
            hls((void*)node);
            node = next;
        }
        *(long*)((byte*)tshape + 8) = 0L;
    }

    /// <summary>
    /// Shape assignment: both handles take the source's objects with their counts, and the
    /// orientation is copied.
    /// </summary>
    internal static unsafe void jqk(TopoDS_Shape* target, TopoDS_Shape* source)
    {
        AssignHandleAddress(target, *(long*)source);
        AssignHandleAddress((long*)target + 1, *((long*)source + 1));
        *(int*)((long*)target + 2) = *(int*)((long*)source + 2);
    }

    internal static unsafe void enq(TopoDS_Shape* target, TopoDS_Shape* source)
    {
        jqk(target, source);
    }

    internal static unsafe void jqb(TopoDS_Shape* target, TopoDS_Shape* source)
    {
        jqk(target, source);
    }

    /// <summary>
    /// IsSame: the same TShape and the same Location.
    /// </summary>
    internal static unsafe bool fum(TopoDS_Shape* shape1, TopoDS_Shape* shape2)
    {
        bool result = *(long*)shape1 == *(long*)shape2 && *((long*)shape1 + 1) == *((long*)shape2 + 1);
        return result;
    }

    /// <summary>
    /// A hash of the TShape and Location addresses in 1..upper.
    /// </summary>
    internal static unsafe int hqs(TopoDS_Shape* shape, int upper)
    {
        ulong hash = (ulong)*(long*)shape * 31UL + (ulong)*((long*)shape + 1);
        int result = (int)(hash % (ulong)upper) + 1;
        return result;
    }

    internal static unsafe void fid(gp_XYZ* coord, double x)
    {
        ((double*)coord)[0] = x;
    }

    internal static unsafe void fie(gp_XYZ* coord, double y)
    {
        ((double*)coord)[1] = y;
    }

    internal static unsafe void fif(gp_XYZ* coord, double z)
    {
        ((double*)coord)[2] = z;
    }

    internal static unsafe double fig(gp_XYZ* coord)
    {
        double result = ((double*)coord)[0];
        return result;
    }

    internal static unsafe double fih(gp_XYZ* coord)
    {
        double result = ((double*)coord)[1];
        return result;
    }

    internal static unsafe double fii(gp_XYZ* coord)
    {
        double result = ((double*)coord)[2];
        return result;
    }

    internal static unsafe void fpu(gp_XY* coord, double x)
    {
        ((double*)coord)[0] = x;
    }

    internal static unsafe void fpv(gp_XY* coord, double y)
    {
        ((double*)coord)[1] = y;
    }

    internal static unsafe void ehp(gp_XY* coord, double x, double y)
    {
        fpu(coord, x);
        fpv(coord, y);
    }

    internal static unsafe double fqe(gp_Vec2d* vector)
    {
        double result = ((double*)vector)[0];
        return result;
    }

    internal static unsafe double fqf(gp_Vec2d* vector)
    {
        double result = ((double*)vector)[1];
        return result;
    }

    /// <summary>
    /// The axis takes the location, then the direction.
    /// </summary>
    internal static unsafe void fqb(gp_Ax2d* axis, gp_Pnt2d* location, gp_Dir2d* direction)
    {
        *(gp_Pnt2d*)axis = *location;
        *(gp_Dir2d*)((byte*)axis + 16) = *direction;
    }

    /// <summary>
    /// The axis's location, its first member.
    /// </summary>
    internal static unsafe gp_Pnt* fjn(gp_Ax1* axis)
    {
        gp_Pnt* result = (gp_Pnt*)axis;
        return result;
    }

    /// <summary>
    /// Reversed: result is the vector with each coordinate negated.
    /// </summary>
    internal static unsafe void hav(gp_Vec* vector, gp_Vec* result)
    {
        for (int i = 0; i < 3; i++)
        {
            ((double*)result)[i] = -((double*)vector)[i];
        }
    }

    internal static unsafe void gvm(gp_Dir* direction, gp_Dir* result)
    {
        hav((gp_Vec*)direction, (gp_Vec*)result);
    }

    /// <summary>
    /// Crossed: result is the vector crossed with other.
    /// </summary>
    internal static unsafe void gpv(gp_Vec* vector, gp_Vec* result, gp_Vec* other)
    {
        double* a = (double*)vector;
        double* b = (double*)other;
        double x = a[1] * b[2] - a[2] * b[1];
        double y = a[2] * b[0] - a[0] * b[2];
        double z = a[0] * b[1] - a[1] * b[0];
        ((double*)result)[0] = x;
        ((double*)result)[1] = y;
        ((double*)result)[2] = z;
    }

    /// <summary>
    /// Multiplied: result is the transformation composed with T, T applied first. A
    /// transformation is its 3x3 matrix row by row, then its translation.
    /// </summary>
    internal static unsafe void gvo(gp_Trsf* transformation, gp_Trsf* result, gp_Trsf* T)
    {
        double* a = (double*)transformation;
        double* b = (double*)T;
        double* product = stackalloc double[12];
        for (int row = 0; row < 3; row++)
        {
            for (int column = 0; column < 3; column++)
            {
                product[row * 3 + column] = a[row * 3] * b[column] + a[row * 3 + 1] * b[3 + column] + a[row * 3 + 2] * b[6 + column];
            }
            product[9 + row] = a[row * 3] * b[9] + a[row * 3 + 1] * b[10] + a[row * 3 + 2] * b[11] + a[9 + row];
        }
        Buffer.MemoryCopy(product, result, 96, 96);
    }

    /// <summary>
    /// The iterator starts at the list's first node, with no previous node.
    /// </summary>
    internal static unsafe void haw(NCollection_BaseList.Iterator* iterator, NCollection_BaseList* theList)
    {
        *(long*)iterator = *(long*)theList;
        *((long*)iterator + 1) = 0L;
    }

    /// <summary>
    /// The shape that follows the node's next pointer.
    /// </summary>
    internal static unsafe TopoDS_Shape* eyb(long node)
    {
        TopoDS_Shape* result = (TopoDS_Shape*)(node + 8L);
        return result;
    }

    /// <summary>
    /// The key at that index of an indexed map; index 1 is the first.
    /// </summary>
    internal static unsafe TopoDS_Shape* hfc(zd* map, int index)
    {
        TopoDS_Shape* result = (TopoDS_Shape*)(*(long*)map) + (index - 1);
        return result;
    }

    /// <summary>
    /// The item at that index of a sequence; index 1 is the first.
    /// </summary>
    internal static unsafe TopoDS_Shape* hfg(fy* sequence, int index)
    {
        TopoDS_Shape* result = (TopoDS_Shape*)(*(long*)sequence) + (index - 1);
        return result;
    }

    /// <summary>
    /// Appends a copy of the shape, whose handles gain a count; a full items block is replaced
    /// by one twice as large. The copy is taken first, as the shape may lie in the old block.
    /// </summary>
    internal static unsafe void fxq(fy* sequence, TopoDS_Shape* item)
    {
        TopoDS_Shape value = *item;
        int* length = (int*)((long*)sequence + 1);
        int* capacity = length + 1;
        if (*length == *capacity)
        {
            int larger = *capacity == 0 ? 4 : *capacity * 2;
            void* items = hlr((ulong)larger * 24UL);
            Buffer.MemoryCopy(*(void**)sequence, items, larger * 24L, *length * 24L);
            hls(*(void**)sequence);
            *(long*)sequence = (long)items;
            *capacity = larger;
        }
        (*length)++;
        TopoDS_Shape* slot = hfg(sequence, *length);
        *slot = value;
        BeginHandle(slot);
        BeginHandle((long*)slot + 1);
    }

    /// <summary>
    /// The address of the vector's last slot.
    /// </summary>
    internal static unsafe void* hdz(std.ze* vector)
    {
        void* result = (long*)vector + 1;
        return result;
    }

    /// <summary>
    /// The address of the vector's first slot.
    /// </summary>
    internal static unsafe void* hea(std.ze* vector)
    {
        void* result = vector;
        return result;
    }

    /// <summary>
    /// The element at that index, counted from the array's lower bound.
    /// </summary>
    internal static unsafe Bnd_Box* gon(qu* array, int index)
    {
        Bnd_Box* result = (Bnd_Box*)(*((long*)array + 1)) + (index - *(int*)array);
        return result;
    }

    internal static unsafe Poly_Triangle* gqr(xt* array, int index)
    {
        Poly_Triangle* result = (Poly_Triangle*)(*((long*)array + 1)) + (index - *(int*)array);
        return result;
    }

    /// <summary>
    /// Array assignment: the target takes the other's bounds and data.
    /// </summary>
    internal static unsafe td* ggg(td* target, td* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe tq* ggj(tq* target, tq* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe yg* hfk(yg* target, yg* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe tg* ggh(tg* target, tg* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe ty* ggn(ty* target, ty* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe vf* gli(vf* target, vf* other)
    {
        *target = *other;
        return target;
    }

    /// <summary>
    /// Row and column counts of a 2-D array: {lower row, upper row, lower column, upper column}.
    /// </summary>
    private static unsafe int BoundsCount(void* array, int first)
    {
        int result = ((int*)array)[first + 1] - ((int*)array)[first] + 1;
        return result;
    }

    internal static unsafe int ggq(tg* array)
    {
        int result = BoundsCount(array, 0);
        return result;
    }

    internal static unsafe int ggp(tg* array)
    {
        int result = BoundsCount(array, 2);
        return result;
    }

    internal static unsafe int ggt(ty* array)
    {
        int result = BoundsCount(array, 0);
        return result;
    }

    internal static unsafe int ggs(ty* array)
    {
        int result = BoundsCount(array, 2);
        return result;
    }

    internal static unsafe int glu(vf* array)
    {
        int result = BoundsCount(array, 0);
        return result;
    }

    internal static unsafe int glt(vf* array)
    {
        int result = BoundsCount(array, 2);
        return result;
    }

    /// <summary>
    /// The handle of the one type descriptor of shape sequences.
    /// </summary>
    private static unsafe opencascade.eo* sequenceType;

    /// <summary>
    /// The type descriptor handle of shape sequences, made on first use; the handle holds one
    /// count for as long as the process runs.
    /// </summary>
    internal static unsafe opencascade.eo* gud()
    {
        if (sequenceType == null)
        {
            opencascade.eo* handle = (opencascade.eo*)hlr(8UL);
            *(long*)handle = (long)hlr(8UL);
            hmq(*(long*)handle);
            sequenceType = handle;
        }
        opencascade.eo* result = sequenceType;
        return result;
    }

    /// <summary>
    /// The maker's result handle, its first member.
    /// </summary>
    internal static unsafe opencascade.rk* hon(GC_MakeEllipse* maker)
    {
        opencascade.rk* result = (opencascade.rk*)maker;
        return result;
    }

    internal static unsafe opencascade.ri* hxn(GC_MakeSegment* maker)
    {
        opencascade.ri* result = (opencascade.ri*)maker;
        return result;
    }

    /// <summary>
    /// The address of the string's buffer, which holds the heap pointer once it is large.
    /// </summary>
    internal static unsafe void* fbi(std.km* value)
    {
        void* result = value;
        return result;
    }

    /// <summary>
    /// The address of the string's size.
    /// </summary>
    internal static unsafe void* jqp(std.km* value)
    {
        void* result = (byte*)value + 16;
        return result;
    }

    /// <summary>
    /// The address of the string's capacity.
    /// </summary>
    internal static unsafe void* fbh(std.km* value)
    {
        void* result = (byte*)value + 24;
        return result;
    }

    internal static unsafe void* ezd(std.km* value)
    {
        void* result = jqp(value);
        return result;
    }

    /// <summary>
    /// The characters: the buffer while the string is small (capacity under 16), else the heap
    /// block.
    /// </summary>
    internal static unsafe sbyte* ezg(std.km* value)
    {
        sbyte* result = *(ulong*)fbh(value) < 16UL ? (sbyte*)value : *(sbyte**)value;
        return result;
    }

    internal static unsafe void ees(sbyte* destination, sbyte* source, ulong count)
    {
        Buffer.MemoryCopy(source, destination, count, count);
    }

    /// <summary>
    /// The string's allocator, which keeps no state: its address is the string's.
    /// </summary>
    internal static unsafe void* jqq(std.km* value)
    {
        void* result = value;
        return result;
    }

    internal static unsafe sbyte** ffg(sbyte** pointer)
    {
        return pointer;
    }

    internal static unsafe void ffj(void* allocator, sbyte** destination, sbyte** source)
    {
        *destination = *source;
    }

    /// <summary>
    /// Makes the string small again: when built and large, its heap block is freed first; then
    /// capacity 15, size newSize and the terminator.
    /// </summary>
    internal static unsafe void ezj(std.ee* value, bool built, ulong newSize)
    {
        std.km* view = (std.km*)value;
        if (built && *(ulong*)fbh(view) >= 16UL)
        {
            delete(*(void**)value, *(ulong*)fbh(view) + 1UL);
        }
        *(ulong*)fbh(view) = 15UL;
        *(ulong*)jqp(view) = newSize;
        ((sbyte*)value)[newSize] = 0;
    }

    /// <summary>
    /// The string value zeroed.
    /// </summary>
    internal static unsafe void ffv(std.kv* value)
    {
        NativeMemory.Clear(value, 32);
    }
}
