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
    internal static unsafe void* AllocateBlock(ulong size)
    {
        void* result = NativeMemory.AllocZeroed((nuint)size);
        return result;
    }

    /// <summary>
    /// Standard::Free.
    /// </summary>
    internal static unsafe void FreeBlock(void* address)
    {
        NativeMemory.Free(address);
    }

    /// <summary>
    /// Adds one count to the counted object at that address.
    /// </summary>
    internal static unsafe void IncrementRefCounter(long address)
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
                FreeBlock((void*)(address - countOffset));
            }
            *(long*)handle = 0L;
        }
    }

    /// <summary>
    /// Points the handle at that address: nothing when it already does; else the old object is
    /// released and the new one gains a count.
    /// </summary>
    internal static unsafe void AssignAddress(void* handle, long address)
    {
        if (*(long*)handle != address)
        {
            ReleaseHandle(handle, 0L);
            *(long*)handle = address;
            if (address != 0L)
            {
                IncrementRefCounter(address);
            }
        }
    }

    /// <summary>
    /// The count that a handle takes once its address is stored.
    /// </summary>
    internal static unsafe void BeginScope(void* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    /// <summary>
    /// A handle's end of scope: its object is released.
    /// </summary>
    internal static unsafe void EndScope(void* handle)
    {
        ReleaseHandle(handle, 0L);
    }

    /// <summary>
    /// The handle of a shape sequence holds its counted part, 48 bytes into the object.
    /// </summary>
    internal static unsafe void EndScope(opencascade.handle<TopTools_HSequenceOfShape>* handle)
    {
        ReleaseHandle(handle, 48L);
    }

    /// <summary>
    /// The destructor of an engine object that the model does not detail: it releases the
    /// counted reference in the object's first 8 bytes.
    /// </summary>
    internal static unsafe void Destruct(void* engineObject)
    {
        ReleaseHandle(engineObject, 0L);
    }

    /// <summary>
    /// IsNull: the shape has no TShape.
    /// </summary>
    internal static unsafe bool IsNull(TopoDS_Shape* shape)
    {
        bool result = *(long*)shape == 0L;
        return result;
    }

    /// <summary>
    /// The kind kept at offset 4 of the shape's TShape.
    /// </summary>
    internal static unsafe TopAbs_ShapeEnum ShapeType(TopoDS_Shape* shape)
    {
        TopAbs_ShapeEnum result = (TopAbs_ShapeEnum)(*(int*)(*(long*)shape + 4L));
        return result;
    }

    /// <summary>
    /// Makes a null shape.
    /// </summary>
    internal static unsafe void Nullify(TopoDS_Shape* shape)
    {
        NativeMemory.Clear(shape, 24);
    }

    /// <summary>
    /// Shape destructor: releases the TShape and Location handles.
    /// </summary>
    internal static unsafe void Destruct(TopoDS_Shape* shape)
    {
        ReleaseHandle(shape, 0L);
        ReleaseHandle((long*)shape + 1, 0L);
    }

    internal static unsafe void Destruct(TopoDS_Vertex* vertex)
    {
        Destruct((TopoDS_Shape*)vertex);
    }

    internal static unsafe void Destruct(TopoDS_Wire* wire)
    {
        Destruct((TopoDS_Shape*)wire);
    }

    internal static unsafe void Destruct(TopoDS_Shell* shell)
    {
        Destruct((TopoDS_Shape*)shell);
    }

    internal static unsafe void Destruct(TopoDS_Face* face)
    {
        Destruct((TopoDS_Shape*)face);
    }

    /// <summary>
    /// TShape destructor: releases each sub-shape and frees its node, leaving the list empty.
    /// </summary>
    internal static unsafe void Destruct(TopoDS_TShape* tshape)
    {
        long node = *(long*)((byte*)tshape + 8);
        while (node != 0L)
        {
            long next = *(long*)node;
            Destruct(NodeValue(node));
            FreeBlock((void*)node);
            node = next;
        }
        *(long*)((byte*)tshape + 8) = 0L;
    }

    /// <summary>
    /// Shape assignment: both handles take the source's objects with their counts, and the
    /// orientation is copied.
    /// </summary>
    internal static unsafe void AssignShape(TopoDS_Shape* target, TopoDS_Shape* source)
    {
        AssignAddress(target, *(long*)source);
        AssignAddress((long*)target + 1, *((long*)source + 1));
        *(int*)((long*)target + 2) = *(int*)((long*)source + 2);
    }

    /// <summary>
    /// IsSame: the same TShape and the same Location.
    /// </summary>
    internal static unsafe bool IsSame(TopoDS_Shape* shape1, TopoDS_Shape* shape2)
    {
        bool result = *(long*)shape1 == *(long*)shape2 && *((long*)shape1 + 1) == *((long*)shape2 + 1);
        return result;
    }

    /// <summary>
    /// A hash of the TShape and Location addresses in 1..upper.
    /// </summary>
    internal static unsafe int HashCode(TopoDS_Shape* shape, int upper)
    {
        ulong hash = (ulong)*(long*)shape * 31UL + (ulong)*((long*)shape + 1);
        int result = (int)(hash % (ulong)upper) + 1;
        return result;
    }

    internal static unsafe void SetX(gp_XYZ* coord, double x)
    {
        ((double*)coord)[0] = x;
    }

    internal static unsafe void SetY(gp_XYZ* coord, double y)
    {
        ((double*)coord)[1] = y;
    }

    internal static unsafe void SetZ(gp_XYZ* coord, double z)
    {
        ((double*)coord)[2] = z;
    }

    internal static unsafe double X(gp_XYZ* coord)
    {
        double result = ((double*)coord)[0];
        return result;
    }

    internal static unsafe double Y(gp_XYZ* coord)
    {
        double result = ((double*)coord)[1];
        return result;
    }

    internal static unsafe double Z(gp_XYZ* coord)
    {
        double result = ((double*)coord)[2];
        return result;
    }

    internal static unsafe void SetX(gp_XY* coord, double x)
    {
        ((double*)coord)[0] = x;
    }

    internal static unsafe void SetY(gp_XY* coord, double y)
    {
        ((double*)coord)[1] = y;
    }

    internal static unsafe void SetCoord(gp_XY* coord, double x, double y)
    {
        SetX(coord, x);
        SetY(coord, y);
    }

    internal static unsafe double X(gp_Vec2d* vector)
    {
        double result = ((double*)vector)[0];
        return result;
    }

    internal static unsafe double Y(gp_Vec2d* vector)
    {
        double result = ((double*)vector)[1];
        return result;
    }

    /// <summary>
    /// The axis takes the location, then the direction.
    /// </summary>
    internal static unsafe void InitAxis(gp_Ax2d* axis, gp_Pnt2d* location, gp_Dir2d* direction)
    {
        *(gp_Pnt2d*)axis = *location;
        *(gp_Dir2d*)((byte*)axis + 16) = *direction;
    }

    /// <summary>
    /// The axis's location, its first member.
    /// </summary>
    internal static unsafe gp_Pnt* Location(gp_Ax1* axis)
    {
        gp_Pnt* result = (gp_Pnt*)axis;
        return result;
    }

    /// <summary>
    /// Reversed: result is the vector with each coordinate negated.
    /// </summary>
    internal static unsafe void Reversed(gp_Vec* vector, gp_Vec* result)
    {
        for (int i = 0; i < 3; i++)
        {
            ((double*)result)[i] = -((double*)vector)[i];
        }
    }

    internal static unsafe void Reversed(gp_Dir* direction, gp_Dir* result)
    {
        Reversed((gp_Vec*)direction, (gp_Vec*)result);
    }

    /// <summary>
    /// Crossed: result is the vector crossed with other.
    /// </summary>
    internal static unsafe void Crossed(gp_Vec* vector, gp_Vec* result, gp_Vec* other)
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
    internal static unsafe void Multiplied(gp_Trsf* transformation, gp_Trsf* result, gp_Trsf* T)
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
    internal static unsafe void Init(NCollection_BaseList.Iterator* iterator, NCollection_BaseList* theList)
    {
        *(long*)iterator = *(long*)theList;
        *((long*)iterator + 1) = 0L;
    }

    /// <summary>
    /// The shape that follows the node's next pointer.
    /// </summary>
    internal static unsafe TopoDS_Shape* NodeValue(long node)
    {
        TopoDS_Shape* result = (TopoDS_Shape*)(node + 8L);
        return result;
    }

    /// <summary>
    /// The key at that index of an indexed map; index 1 is the first.
    /// </summary>
    internal static unsafe TopoDS_Shape* FindKey(TopTools_IndexedMapOfShape* map, int index)
    {
        TopoDS_Shape* result = (TopoDS_Shape*)(*(long*)map) + (index - 1);
        return result;
    }

    /// <summary>
    /// The item at that index of a sequence; index 1 is the first.
    /// </summary>
    internal static unsafe TopoDS_Shape* Value(TopTools_SequenceOfShape* sequence, int index)
    {
        TopoDS_Shape* result = (TopoDS_Shape*)(*(long*)sequence) + (index - 1);
        return result;
    }

    /// <summary>
    /// Appends a copy of the shape, whose handles gain a count; a full items block is replaced
    /// by one twice as large. The copy is taken first, as the shape may lie in the old block.
    /// </summary>
    internal static unsafe void Append(TopTools_SequenceOfShape* sequence, TopoDS_Shape* item)
    {
        TopoDS_Shape value = *item;
        int* length = (int*)((long*)sequence + 1);
        int* capacity = length + 1;
        if (*length == *capacity)
        {
            int larger = *capacity == 0 ? 4 : *capacity * 2;
            void* items = AllocateBlock((ulong)larger * 24UL);
            Buffer.MemoryCopy(*(void**)sequence, items, larger * 24L, *length * 24L);
            FreeBlock(*(void**)sequence);
            *(long*)sequence = (long)items;
            *capacity = larger;
        }
        (*length)++;
        TopoDS_Shape* slot = Value(sequence, *length);
        *slot = value;
        BeginScope(slot);
        BeginScope((long*)slot + 1);
    }

    /// <summary>
    /// The address of the vector's last slot.
    /// </summary>
    internal static unsafe void* LastSlot(std.ze* vector)
    {
        void* result = (long*)vector + 1;
        return result;
    }

    /// <summary>
    /// The address of the vector's first slot.
    /// </summary>
    internal static unsafe void* FirstSlot(std.ze* vector)
    {
        void* result = vector;
        return result;
    }

    /// <summary>
    /// The element at that index, counted from the array's lower bound.
    /// </summary>
    internal static unsafe Bnd_Box* Value(Bnd_Array1OfBox* array, int index)
    {
        Bnd_Box* result = (Bnd_Box*)(*((long*)array + 1)) + (index - *(int*)array);
        return result;
    }

    internal static unsafe Poly_Triangle* Value(Poly_Array1OfTriangle* array, int index)
    {
        Poly_Triangle* result = (Poly_Triangle*)(*((long*)array + 1)) + (index - *(int*)array);
        return result;
    }

    /// <summary>
    /// Array assignment: the target takes the other's bounds and data.
    /// </summary>
    internal static unsafe td* AssignArray(td* target, td* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe tq* AssignArray(tq* target, tq* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe yg* AssignArray(yg* target, yg* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe tg* AssignArray(tg* target, tg* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe ty* AssignArray(ty* target, ty* other)
    {
        *target = *other;
        return target;
    }

    internal static unsafe vf* AssignArray(vf* target, vf* other)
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

    internal static unsafe int RowCount(tg* array)
    {
        int result = BoundsCount(array, 0);
        return result;
    }

    internal static unsafe int ColumnCount(tg* array)
    {
        int result = BoundsCount(array, 2);
        return result;
    }

    internal static unsafe int RowCount(ty* array)
    {
        int result = BoundsCount(array, 0);
        return result;
    }

    internal static unsafe int ColumnCount(ty* array)
    {
        int result = BoundsCount(array, 2);
        return result;
    }

    internal static unsafe int RowCount(vf* array)
    {
        int result = BoundsCount(array, 0);
        return result;
    }

    internal static unsafe int ColumnCount(vf* array)
    {
        int result = BoundsCount(array, 2);
        return result;
    }

    /// <summary>
    /// The handle of the one type descriptor of shape sequences.
    /// </summary>
    private static unsafe opencascade.handle<Standard_Type>* sequenceType;

    /// <summary>
    /// The type descriptor handle of shape sequences, made on first use; the handle holds one
    /// count for as long as the process runs.
    /// </summary>
    internal static unsafe opencascade.handle<Standard_Type>* ShapeSequenceType()
    {
        if (sequenceType == null)
        {
            opencascade.handle<Standard_Type>* handle = (opencascade.handle<Standard_Type>*)AllocateBlock(8UL);
            *(long*)handle = (long)AllocateBlock(8UL);
            IncrementRefCounter(*(long*)handle);
            sequenceType = handle;
        }
        opencascade.handle<Standard_Type>* result = sequenceType;
        return result;
    }

    /// <summary>
    /// The maker's result handle, its first member.
    /// </summary>
    internal static unsafe opencascade.rk* Value(GC_MakeEllipse* maker)
    {
        opencascade.rk* result = (opencascade.rk*)maker;
        return result;
    }

    internal static unsafe opencascade.ri* Value(GC_MakeSegment* maker)
    {
        opencascade.ri* result = (opencascade.ri*)maker;
        return result;
    }

    /// <summary>
    /// The address of the string's buffer, which holds the heap pointer once it is large.
    /// </summary>
    internal static unsafe void* BufferAddress(std.km* value)
    {
        void* result = value;
        return result;
    }

    /// <summary>
    /// The address of the string's size.
    /// </summary>
    internal static unsafe void* SizeAddress(std.km* value)
    {
        void* result = (byte*)value + 16;
        return result;
    }

    /// <summary>
    /// The address of the string's capacity.
    /// </summary>
    internal static unsafe void* CapacityAddress(std.km* value)
    {
        void* result = (byte*)value + 24;
        return result;
    }

    /// <summary>
    /// The characters: the buffer while the string is small (capacity under 16), else the heap
    /// block.
    /// </summary>
    internal static unsafe sbyte* Characters(std.km* value)
    {
        sbyte* result = *(ulong*)CapacityAddress(value) < 16UL ? (sbyte*)value : *(sbyte**)value;
        return result;
    }

    internal static unsafe void CopyChars(sbyte* destination, sbyte* source, ulong count)
    {
        Buffer.MemoryCopy(source, destination, count, count);
    }

    /// <summary>
    /// The string's allocator, which keeps no state: its address is the string's.
    /// </summary>
    internal static unsafe void* Allocator(std.km* value)
    {
        void* result = value;
        return result;
    }

    internal static unsafe sbyte** AddressOf(sbyte** pointer)
    {
        return pointer;
    }

    internal static unsafe void ConstructPointer(void* allocator, sbyte** destination, sbyte** source)
    {
        *destination = *source;
    }

    /// <summary>
    /// Makes the string small again: when built and large, its heap block is freed first; then
    /// capacity 15, size newSize and the terminator.
    /// </summary>
    internal static unsafe void ResetToSmall(std.basic_string* value, bool built, ulong newSize)
    {
        std.km* view = (std.km*)value;
        if (built && *(ulong*)CapacityAddress(view) >= 16UL)
        {
            delete(*(void**)value, *(ulong*)CapacityAddress(view) + 1UL);
        }
        *(ulong*)CapacityAddress(view) = 15UL;
        *(ulong*)SizeAddress(view) = newSize;
        ((sbyte*)value)[newSize] = 0;
    }

    /// <summary>
    /// The string value zeroed.
    /// </summary>
    internal static unsafe void ClearString(std.kv* value)
    {
        NativeMemory.Clear(value, 32);
    }
}
