/*
 * Static helpers that connect managed code to native geometry objects. They check shape types,
 * allocate and free raw memory through AllocateBlock and FreeBlock, and copy reference-counted handles. Per-type
 * destructors run a cleanup call and then release storage according to flag bits. The second half
 * runs module startup and shutdown. A GCHandle-backed root string records which startup stage is
 * running, so a failure message can name it, and the counter instanceCount tracks live module instances. A
 * reference-counted lock object is taken before the exit lists are set up.
 * ConstructLanguageSupport must run before InitializeLanguageSupport and any root-string call, and
 * DestroyLanguageSupport must run last.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
    /// <summary>
    /// Returns true only when IsNull reports false for the shape and ShapeType yields a type other than the
    /// requested one. When IsNull reports true the answer is false whatever the type, so such a shape
    /// never counts as a mismatch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShapeTypeMismatch(TopoDS_Shape* shape, TopAbs_ShapeEnum type)
    {
        bool result;
        if (IsNull(shape))
        {
            result = false;
        }
        else
        {
            bool result2;
            if (ShapeType(shape) != type)
            {
                result2 = true;
            }
            else
            {
                result2 = false;
            }
            result = result2;
        }
        return result;
    }

    /// <summary>
    /// Forwards the byte count to AllocateBlock and returns its pointer unchanged. Every FreeMemory variant
    /// passes its address to FreeBlock, so any of them pairs with any AllocateMemory variant.
    /// </summary>
    internal static unsafe void* AllocateMemory(ulong theSize)
    {
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory(void* theAddress)
    {
        FreeBlock(theAddress);
    }

    /// <summary>
    /// Same logic as IsShapeTypeMismatch: false when IsNull reports true, otherwise true only if ShapeType
    /// differs from type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShapeTypeMismatch2(TopoDS_Shape* shape, TopAbs_ShapeEnum type)
    {
        bool result;
        if (IsNull(shape))
        {
            result = false;
        }
        else
        {
            bool result2;
            if (ShapeType(shape) != type)
            {
                result2 = true;
            }
            else
            {
                result2 = false;
            }
            result = result2;
        }
        return result;
    }

    /// <summary>
    /// Runs Destruct on the vertex first, then releases storage only if bit 0 of flags is set. With bit
    /// 2 also set it calls delete with a fixed 24-byte size; otherwise it calls FreeMemory. For
    /// example, flags 1 frees through FreeMemory, flags 5 through delete, and flags 0 or 4 leave
    /// the storage in place. The pointer is returned in every case.
    /// </summary>
    internal static unsafe void* ScalarDelete(TopoDS_Vertex* vertex, uint flags)
    {
        Destruct(vertex);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(vertex, 24UL);
            }
            else
            {
                FreeMemory(vertex);
            }
        }
        return vertex;
    }

    /// <summary>
    /// Same logic as IsShapeTypeMismatch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShapeTypeMismatch3(TopoDS_Shape* shape, TopAbs_ShapeEnum type)
    {
        bool result;
        if (IsNull(shape))
        {
            result = false;
        }
        else
        {
            bool result2;
            if (ShapeType(shape) != type)
            {
                result2 = true;
            }
            else
            {
                result2 = false;
            }
            result = result2;
        }
        return result;
    }

    /// <summary>
    /// Passes both pointers to Reversed and returns output, so the caller gets back the buffer it
    /// supplied and can chain the call.
    /// </summary>
    internal static unsafe gp_Vec* ReversedVector(gp_Vec* vector, gp_Vec* output)
    {
        Reversed(vector, output);
        gp_Vec* result = output;
        return result;
    }

    /// <summary>
    /// The cast to gp_XYZ assumes the point's coordinate data starts at its first byte; SetPointY
    /// and SquareDistance make the same cast.
    /// </summary>
    internal static unsafe void SetPointX(gp_Pnt* point, double X)
    {
        SetX((gp_XYZ*)point, X);
    }

    internal static unsafe void SetPointY(gp_Pnt* point, double Y)
    {
        SetY((gp_XYZ*)point, Y);
    }

    /// <summary>
    /// Sums the squared differences of the three values read by X, Y and Z from each point,
    /// with no square root. For example, differences of 1, 2 and 2 give 1 + 4 + 4 = 9.
    /// </summary>
    internal static unsafe double SquareDistance(gp_Pnt* point, gp_Pnt* other)
    {
        double sum = 0.0;
        gp_XYZ* otherCoord = (gp_XYZ*)other;
        double delta = X((gp_XYZ*)point);
        delta -= X(otherCoord);
        delta *= delta;
        sum += delta;
        delta = Y((gp_XYZ*)point);
        delta -= Y(otherCoord);
        delta *= delta;
        sum += delta;
        delta = Z((gp_XYZ*)point);
        delta -= Z(otherCoord);
        delta *= delta;
        sum += delta;
        double result = sum;
        return result;
    }

    internal static unsafe void InitIterator(NCollection_BaseList.Iterator* iterator, NCollection_BaseList* theList)
    {
        Init(iterator, theList);
    }

    internal static unsafe int ShapeHashCode(TopoDS_Shape* shape, int upper)
    {
        int result = HashCode(shape, upper);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameShape(TopoDS_Shape* shape1, TopoDS_Shape* shape2)
    {
        bool result = IsSame(shape1, shape2);
        return result;
    }

    /// <summary>
    /// Identical to AllocateMemory; both forward to AllocateBlock.
    /// </summary>
    internal static unsafe void* AllocateMemory2(ulong theSize)
    {
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory2(void* theAddress)
    {
        FreeBlock(theAddress);
    }

    /// <summary>
    /// Same logic as IsShapeTypeMismatch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShapeTypeMismatch4(TopoDS_Shape* shape, TopAbs_ShapeEnum type)
    {
        bool result;
        if (IsNull(shape))
        {
            result = false;
        }
        else
        {
            bool result2;
            if (ShapeType(shape) != type)
            {
                result2 = true;
            }
            else
            {
                result2 = false;
            }
            result = result2;
        }
        return result;
    }

    internal static unsafe opencascade.rk* EllipseValue(GC_MakeEllipse* maker)
    {
        opencascade.rk* result = Value(maker);
        return result;
    }

    internal static unsafe void FreeMemory3(void* theAddress)
    {
        FreeBlock(theAddress);
    }

    internal static unsafe void* AllocateMemory3(ulong theSize)
    {
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory4(void* theAddress)
    {
        FreeBlock(theAddress);
    }

    internal static unsafe opencascade.ri* SegmentValue(GC_MakeSegment* maker)
    {
        opencascade.ri* result = Value(maker);
        return result;
    }

    /// <summary>
    /// Same flag handling as the vertex overload: Destruct runs first, then bit 0 decides whether
    /// storage is released. Bit 2 chooses delete with 24 bytes; otherwise FreeMemory2 is used.
    /// </summary>
    internal static unsafe void* ScalarDelete(TopoDS_Wire* wire, uint flags)
    {
        Destruct(wire);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(wire, 24UL);
            }
            else
            {
                FreeMemory2(wire);
            }
        }
        return wire;
    }

    /// <summary>
    /// Both wires are cast to TopoDS_Shape so AssignShape assigns through the base type. Target is returned
    /// for chaining.
    /// </summary>
    internal static unsafe TopoDS_Wire* AssignWire(TopoDS_Wire* target, TopoDS_Wire* source)
    {
        AssignShape((TopoDS_Shape*)target, (TopoDS_Shape*)source);
        TopoDS_Wire* result = target;
        return result;
    }

    /// <summary>
    /// The cast to opencascade.vb selects the Destroy overload that calls EndScope.
    /// </summary>
    internal static unsafe void Destroy(BRepBuilderAPI_FindPlane* finder)
    {
        Destroy((opencascade.vb*)finder);
    }

    /// <summary>
    /// Copies the 8-byte pointer stored in theHandle into target, then calls AddReference so the
    /// copied pointer goes to IncrementRefCounter when it is nonzero. Whatever target held before is overwritten
    /// with no release call, so target must not hold a reference that still has to be dropped.
    /// </summary>
    [SpecialName]
    internal static unsafe opencascade.yf* CopyHandle(opencascade.yf* target, opencascade.yf* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    [SpecialName]
    internal static unsafe opencascade.yl* CopyHandle(opencascade.yl* target, opencascade.yl* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    [SpecialName]
    internal static unsafe opencascade.ym* CopyHandle(opencascade.ym* target, opencascade.ym* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    internal static unsafe void Destroy(opencascade.yo* handle)
    {
        EndScope(handle);
    }

    /// <summary>
    /// Same copy-then-AddReference steps as the yf overload. Destroy for this type goes through EndScope
    /// instead.
    /// </summary>
    [SpecialName]
    internal static unsafe opencascade.yo* CopyHandle(opencascade.yo* target, opencascade.yo* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    /// <summary>
    /// Zeroes the stored pointer directly. No release call runs, unlike Destroy for the same handle
    /// type.
    /// </summary>
    internal static unsafe opencascade.yo* ClearHandle(opencascade.yo* handle)
    {
        *(long*)handle = 0L;
        return handle;
    }

    internal static unsafe void Destroy(opencascade.yu* handle)
    {
        EndScope(handle);
    }

    [SpecialName]
    internal static unsafe opencascade.yu* CopyHandle(opencascade.yu* target, opencascade.yu* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    [SpecialName]
    internal static unsafe opencascade.za* CopyHandle(opencascade.za* target, opencascade.za* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    internal static unsafe void Destroy(opencascade.vb* handle)
    {
        EndScope(handle);
    }

    [SpecialName]
    internal static unsafe opencascade.zb* CopyHandle(opencascade.zb* target, opencascade.zb* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    [SpecialName]
    internal static unsafe opencascade.zc* CopyHandle(opencascade.zc* target, opencascade.zc* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    [SpecialName]
    internal static unsafe opencascade.rv* CopyHandle(opencascade.rv* target, opencascade.rv* theHandle)
    {
        *(long*)target = *(long*)theHandle;
        AddReference(target);
        return target;
    }

    internal static unsafe TopoDS_Shape* ShapeAt(TopTools_IndexedMapOfShape* map, int theIndex)
    {
        TopoDS_Shape* result = FindKey(map, theIndex);
        return result;
    }

    /// <summary>
    /// Reads the handle's first 8 bytes as the object address and casts it. An empty handle yields
    /// a null pointer.
    /// </summary>
    internal static unsafe Geom_Circle* HandlePointer(opencascade.handle<Geom_Circle>* handle)
    {
        Geom_Circle* result = (Geom_Circle*)(*(long*)handle);
        return result;
    }

    internal static unsafe Geom_Conic* HandlePointer(opencascade.handle<Geom_Conic>* handle)
    {
        Geom_Conic* result = (Geom_Conic*)(*(long*)handle);
        return result;
    }

    internal static unsafe void Destroy(opencascade.handle<Geom_Conic>* handle)
    {
        EndScope(handle);
    }

    internal static unsafe void Destroy(opencascade.ev* handle)
    {
        EndScope(handle);
    }

    internal static unsafe TopoDS_Shape* ShapeAt(TopTools_SequenceOfShape* sequence, int theIndex)
    {
        TopoDS_Shape* result = Value(sequence, theIndex);
        return result;
    }

    /// <summary>
    /// Takes the 8-byte value at LastSlot's result minus the one at FirstSlot's result and divides by 24,
    /// giving a count of 24-byte elements. For example, values 72 bytes apart give 3. The vector
    /// pointer is reinterpreted as std.ze before both calls.
    /// </summary>
    internal static unsafe ulong VectorSize(std.qt* vector)
    {
        ulong result = (ulong)((*(long*)LastSlot((std.ze*)vector) - *(long*)FirstSlot((std.ze*)vector)) / 24L);
        return result;
    }

    internal static unsafe gp_VectorWithNullMagnitude* HandlePointer(opencascade.handle<gp_VectorWithNullMagnitude>* handle)
    {
        gp_VectorWithNullMagnitude* result = (gp_VectorWithNullMagnitude*)(*(long*)handle);
        return result;
    }

    internal static unsafe void Destroy(opencascade.handle<gp_VectorWithNullMagnitude>* handle)
    {
        EndScope(handle);
    }

    /// <summary>
    /// Stores the raw pointer in the handle's first 8 bytes and then hands the handle to BeginScope. The
    /// pointer is stored even when it is null.
    /// </summary>
    internal static unsafe opencascade.handle<gp_VectorWithNullMagnitude>* InitHandle(opencascade.handle<gp_VectorWithNullMagnitude>* handle, gp_VectorWithNullMagnitude* thePtr)
    {
        *(long*)handle = (long)thePtr;
        BeginScope(handle);
        return handle;
    }

    /// <summary>
    /// Calls IncrementRefCounter with the stored pointer only when it is nonzero, so copying an empty handle
    /// through CopyHandle leaves everything as is. The other AddReference overloads follow the same
    /// rule.
    /// </summary>
    internal static unsafe void AddReference(opencascade.yf* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe yg* Assign(yg* target, yg* theOther)
    {
        yg* result = AssignArray(target, theOther);
        return result;
    }

    /// <summary>
    /// Reads the value's first 4 bytes as an int.
    /// </summary>
    internal static unsafe int FirstValue(yg* value)
    {
        int result = *(int*)value;
        return result;
    }

    internal static unsafe void AddReference(opencascade.yl* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.ym* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.yo* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.yu* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.za* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.zb* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.zc* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    internal static unsafe void AddReference(opencascade.rv* handle)
    {
        if (*(long*)handle != 0L)
        {
            IncrementRefCounter(*(long*)handle);
        }
    }

    /// <summary>
    /// Pointer reinterpretation only, through AsBase; no data is copied.
    /// </summary>
    internal static unsafe std.zf* VectorBase(std.ze* vector)
    {
        std.zf* result = AsBase((std.zo*)vector);
        return result;
    }

    /// <summary>
    /// Unlike CopyHandle, this passes the raw pointer from theHandle to AssignAddress and lets AssignAddress update
    /// target, then returns target.
    /// </summary>
    internal static unsafe opencascade.yo* AssignHandle(opencascade.yo* target, opencascade.yo* theHandle)
    {
        AssignAddress(target, *(long*)theHandle);
        opencascade.yo* result = target;
        return result;
    }

    /// <summary>
    /// Runs Destruct, then releases storage only when both bit 0 and bit 2 of flags are set, through
    /// delete with 24 bytes. With bit 0 alone, nothing is freed here, unlike the vertex and wire
    /// overloads.
    /// </summary>
    internal static unsafe void* ScalarDelete(yn.Node* node, uint flags)
    {
        Destruct(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(node, 24UL);
            }
        }
        return node;
    }

    /// <summary>
    /// Same pattern as the vertex overload, with Destruct first and a 624-byte delete size; if bit 2 is
    /// clear, FreeMemory3 is used.
    /// </summary>
    internal static unsafe void* ScalarDelete(BRepFill_OffsetWire* offsetWire, uint flags)
    {
        Destruct(offsetWire);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(offsetWire, 624UL);
            }
            else
            {
                FreeMemory3(offsetWire);
            }
        }
        return offsetWire;
    }

    /// <summary>
    /// Runs Destruct, then deletes 88 bytes only when bits 0 and 2 are both set.
    /// </summary>
    internal static unsafe void* ScalarDelete(yz.IndexedDataMapNode* node, uint flags)
    {
        Destruct(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(node, 88UL);
            }
        }
        return node;
    }

    /// <summary>
    /// Runs Destruct, then deletes 40 bytes only when bits 0 and 2 are both set.
    /// </summary>
    internal static unsafe void* ScalarDelete(yr.DataMapNode* node, uint flags)
    {
        Destruct(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(node, 40UL);
            }
        }
        return node;
    }

    /// <summary>
    /// Runs Destruct, then deletes 80 bytes only when bits 0 and 2 are both set.
    /// </summary>
    internal static unsafe void* ScalarDelete(ys.DataMapNode* node, uint flags)
    {
        Destruct(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(node, 80UL);
            }
        }
        return node;
    }

    /// <summary>
    /// The cleanup step goes through Destroy, which casts the node before calling Destruct. Storage is
    /// deleted only when bits 0 and 2 are both set.
    /// </summary>
    internal static unsafe void* ScalarDelete(yy.DataMapNode* node, uint flags)
    {
        Destroy(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(node, 24UL);
            }
        }
        return node;
    }

    internal static unsafe void Destroy(yy.DataMapNode* node)
    {
        Destruct((zn*)node);
    }

    internal static unsafe void Destroy(Bisector_Bisec* bisector)
    {
        Destroy((opencascade.si*)bisector);
    }

    internal static unsafe std.zf* AsBase(std.zo* value)
    {
        std.zf* result = (std.zf*)value;
        return result;
    }

    internal static unsafe void Destroy(opencascade.zp* handle)
    {
        EndScope(handle);
    }

    internal static unsafe void Destroy(opencascade.zq* handle)
    {
        EndScope(handle);
    }

    internal static unsafe void Destroy(opencascade.si* handle)
    {
        EndScope(handle);
    }

    internal static unsafe void* ScalarDelete(zj.Node* node, uint flags)
    {
        Destruct(node);
        if ((flags & 1U) != 0U)
        {
            if ((flags & 4U) != 0U)
            {
                delete(node, 24UL);
            }
        }
        return node;
    }

    /// <summary>
    /// Two handles count as equal when HandlePointer returns the same value for both. The raw stored values
    /// are not compared directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HandlesEqual(opencascade.handle<Standard_Type>* handle, opencascade.handle<Standard_Type>* theHandle)
    {
        bool result;
        if (HandlePointer(handle) == HandlePointer(theHandle))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal static unsafe opencascade.bs* AsBaseHandle(opencascade.rk* handle)
    {
        opencascade.bs* result = (opencascade.bs*)handle;
        return result;
    }

    /// <summary>
    /// Same store-then-call steps as the gp_VectorWithNullMagnitude overload.
    /// </summary>
    internal static unsafe opencascade.handle<Geom_Circle>* InitHandle(opencascade.handle<Geom_Circle>* handle, Geom_Circle* thePtr)
    {
        *(long*)handle = (long)thePtr;
        BeginScope(handle);
        return handle;
    }

    internal static unsafe opencascade.handle<Geom_Conic>* InitHandle(opencascade.handle<Geom_Conic>* handle, Geom_Conic* thePtr)
    {
        *(long*)handle = (long)thePtr;
        BeginScope(handle);
        return handle;
    }

    /// <summary>
    /// Same logic as IsShapeTypeMismatch.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsShapeTypeMismatch5(TopoDS_Shape* shape, TopAbs_ShapeEnum type)
    {
        bool result;
        if (IsNull(shape))
        {
            result = false;
        }
        else
        {
            bool result2;
            if (ShapeType(shape) != type)
            {
                result2 = true;
            }
            else
            {
                result2 = false;
            }
            result = result2;
        }
        return result;
    }

    /// <summary>
    /// Wraps both exceptions so the first failure is kept alongside the one raised during cleanup.
    /// The nested exception is null when cleanup threw a non-Exception object.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// InitializeUninitializer uses this to register OnDomainUnload with ModuleUninitializer.
    /// </summary>
    internal static void RegisterUninitializeHandler(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false while __scrt_native_dllmain_reason is 0 or 1, and true for any other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        bool result;
        if (__scrt_native_dllmain_reason >= 0U && __scrt_native_dllmain_reason <= 1U)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Ignores cookie and always returns 0.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static int DoNothing(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when HasNativeState() holds and nativeInitialized is still false, or when HasPerProcessState() holds, perProcessInitialized is false and the
    /// native startup state is 0. UninitializeDefaultDomain clears nativeInitialized and perProcessInitialized, so after it runs
    /// this can report true again.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeInitializationNeeded()
    {
        return HasNativeState() && !nativeInitialized || HasPerProcessState() && !perProcessInitialized && __scrt_current_native_startup_state == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitialized()
    {
        bool result = startupFinished;
        return result;
    }

    /// <summary>
    /// Clearing initializedFlag makes OnDomainUnload skip all of its work.
    /// </summary>
    internal static void ResetInitializedFlag()
    {
        initializedFlag = 0;
    }

    /// <summary>
    /// Clearing uninitializedFlag lets the next OnDomainUnload pass its Interlocked.Exchange gate again, because
    /// that gate opens only when uninitializedFlag was 0.
    /// </summary>
    internal static void ResetUninitializedFlag()
    {
        uninitializedFlag = 0;
    }

    internal static void ResetStartupFlag()
    {
        startupFlag = false;
    }

    internal static void ResetFirstProgress()
    {
        firstProgress = 0;
    }

    internal static void ResetSecondProgress()
    {
        secondProgress = 0;
    }

    internal static void ResetThirdProgress()
    {
        thirdProgress = 0;
    }

    internal static void ResetFourthProgress()
    {
        fourthProgress = 0;
    }

    /// <summary>
    /// The root string is set before InitializeNative runs, so if InitializeNative throws, a handler that reads
    /// GetRootString, as InitializeLanguageSupport does, reports this stage's message.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* languageSupport)
    {
        SetRootString((gcroot*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeNative();
    }

    /// <summary>
    /// Sets the stage message first for the same reason, then registers OnDomainUnload as the
    /// unload handler.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void InitializeUninitializer(LanguageSupport* languageSupport)
    {
        SetRootString((gcroot*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(OnDomainUnload);
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears nativeInitialized. Only when cexitOwed is set does it also run _cexit, reset the
    /// native startup state to 0 and clear cexitOwed, so that part runs at most once until cexitOwed is set
    /// again. perProcessInitialized is cleared last. A debug-build assertion requires the default domain.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int UninitializeDefaultDomain(void* cookie)
    {
        Debug.Assert(AppDomain.CurrentDomain.IsDefaultAppDomain(), "This function must be called in the default domain");
        _exit_callback();
        nativeInitialized = false;
        if (cexitOwed)
        {
            _cexit();
            __scrt_current_native_startup_state = 0;
            cexitOwed = false;
        }
        perProcessInitialized = false;
        return 0;
    }

    /// <summary>
    /// Works only when initializedFlag is nonzero. The Interlocked.Exchange on uninitializedFlag lets exactly one call
    /// through until ResetUninitializedFlag clears it. That call takes one count off instanceCount before the
    /// app exit callback runs, so the zero test reflects its own decrement. UninitializeInDefaultDomain runs only when the
    /// count reached zero: with instanceCount at 1 the decrement gives 0 and UninitializeInDefaultDomain runs, while at 2 it gives 1
    /// and UninitializeInDefaultDomain is skipped.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void OnDomainUnload(object sender, EventArgs args)
    {
        if (!(initializedFlag == 0) && Interlocked.Exchange(ref uninitializedFlag, 1) == 0)
        {
            bool flag = Interlocked.Decrement(ref instanceCount) == 0;
            RunAppExitCallback();
            if (flag)
            {
                UninitializeInDefaultDomain();
            }
        }
    }

    /// <summary>
    /// Repeats OnDomainUnload's counting without the initializedFlag and uninitializedFlag gate, undoing the instanceCount increment
    /// that InitializeLanguageSupport made. A failure during cleanup is rethrown as
    /// ModuleLoadExceptionHandlerException carrying both the original and the cleanup exception.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void CleanupAfterFailure(LanguageSupport* languageSupport, Exception innerException)
    {
        try
        {
            bool flag = Interlocked.Decrement(ref instanceCount) == 0;
            RunAppExitCallback();
            if (flag)
            {
                UninitializeInDefaultDomain();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Allocates the GCHandle root that every SetRootString and GetRootString call reads.
    /// DestroyLanguageSupport frees it through FreeRoot.
    /// </summary>
    [SecurityCritical]
    internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* languageSupport)
    {
        AllocateRoot((gcroot*)languageSupport);
        return languageSupport;
    }

    [SecurityCritical]
    internal unsafe static void DestroyLanguageSupport(LanguageSupport* languageSupport)
    {
        FreeRoot((gcroot*)languageSupport);
    }

    /// <summary>
    /// Sets the generic failure message, counts this instance in instanceCount, then runs RunStartupStages. On any throw,
    /// cleanup runs only if the increment happened. A ModuleLoadException is then raised with
    /// whatever message the root holds at that moment, which later stages may have replaced with a
    /// more specific one.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void InitializeLanguageSupport(LanguageSupport* languageSupport)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetRootString((gcroot*)languageSupport, "The C++ module failed to load.\n");
            // The increment and the flag assignment sit in the finally block of an empty try
            // inside a constrained region, so they complete together. The flag then tells the
            // catch blocks whether instanceCount has to be decremented.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref instanceCount);
                flag = true;
            }
            RunStartupStages(languageSupport);
        }
        catch (Exception ex)
        {
            if (flag)
            {
                CleanupAfterFailure(languageSupport, ex);
            }
            ThrowModuleLoadException(GetRootString((gcroot*)languageSupport), ex);
        }
        catch
        {
            if (flag)
            {
                CleanupAfterFailure(languageSupport, null);
            }
            ThrowModuleLoadException(GetRootString((gcroot*)languageSupport), null);
        }
    }

    /// <summary>
    /// The root's first 8 bytes hold a GCHandle as a raw value. Converting it back and reading
    /// Target yields the stored string, or null if nothing has been set since AllocateRoot.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static string GetRootString(gcroot* root)
    {
        IntPtr intPtr = new IntPtr((void*)(*(long*)root));
        GCHandle gchandle = (GCHandle)intPtr;
        return (string)gchandle.Target;
    }

    /// <summary>
    /// Replaces only the handle's target. The handle and the value stored in the root stay the
    /// same, so earlier readers of the root keep seeing the same handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static gcroot* SetRootString(gcroot* root, string value)
    {
        IntPtr intPtr = new IntPtr((void*)(*(long*)root));
        GCHandle gchandle = (GCHandle)intPtr;
        gchandle.Target = value;
        return root;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the stored value. After this the root holds zero, which the
    /// GCHandle conversion in GetRootString and SetRootString rejects, so neither may be called on
    /// it again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeRoot(gcroot* root)
    {
        IntPtr intPtr = new IntPtr((void*)(*(long*)root));
        GCHandle gchandle = (GCHandle)intPtr;
        gchandle.Free();
        *(long*)root = 0L;
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a normal handle with no target; its raw value is written into
    /// the root's first 8 bytes.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static gcroot* AllocateRoot(gcroot* root)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)root = (long)intPtr.ToPointer();
        return root;
    }

    /// <summary>
    /// Follows the first field of the exception pointers to the exception record and compares its
    /// first int with the constant. On a match it calls terminate; in every other case it returns
    /// 0.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
    internal unsafe static int FilterNativeException(_EXCEPTION_POINTERS* pExPtrs)
    {
        if (*(int*)(*(long*)pExPtrs) == unchecked((int)3765269347U))
        {
            terminate();
        }
        return 0;
    }

    /// <summary>
    /// Widens count to ulong and forwards to the overload that takes a ulong count.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    /// <summary>
    /// lockHandle holds a GCHandle as a raw value. When it is nonzero, it is converted back and returned
    /// boxed; when it is zero, null is returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueType GetLockHandle()
    {
        ValueType result;
        if (lockHandle != 0L)
        {
            IntPtr intPtr = new IntPtr((void*)lockHandle);
            result = (ValueType)GCHandle.FromIntPtr(intPtr);
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// lockHandle is zeroed before SetLockHandle receives the new object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void SetLockObject(object value)
    {
        lockHandle = 0L;
        SetLockHandle(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        bool result = GetLockObject() != null;
        return result;
    }

    /// <summary>
    /// The first caller creates the lock object and resets the count lockReferenceCount to 0 before the increment,
    /// so lockReferenceCount is at least 1 after any call. For example, three calls starting with no lock leave
    /// lockReferenceCount at 3.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            lockReferenceCount = 0;
        }
        lockReferenceCount++;
    }

    /// <summary>
    /// Each call undoes one AddLockReference. When lockReferenceCount falls to 0, FreeLockHandle runs. Debug builds assert
    /// that the count was positive and that the lock existed.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void RemoveLockReference()
    {
        Debug.Assert(lockReferenceCount > 0, "Reference count must be greater than zero");
        lockReferenceCount--;
        if (lockReferenceCount == 0)
        {
            Debug.Assert(IsLockInitialized(), "Lock must be initialized");
            FreeLockHandle();
        }
    }

    /// <summary>
    /// Monitor.Enter on the object from GetLockObject. Each call must be matched by ExitLock on the same
    /// thread. The lock must already exist; TryEnterLock checks this first.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            EnterLock();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            ExitLock();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Adds one to lockReferenceCount and reports whether the lock now exists. Only ReleaseLock takes that
    /// reference back.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        bool result = IsLockInitialized();
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// After a lock reference is taken, allocates 256 bytes and stores the same encoded pointer in
    /// __onexitbegin_m and __onexitend_m, giving an empty range. It records 32 entries as the capacity: 256 bytes divided
    /// by 8-byte function pointers. Returns 1 on success and 0 if the lock could not be set up.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        Debug.Assert(AppDomain.CurrentDomain.IsDefaultAppDomain(), "This function must be called in the default domain");
        int result = 0;
        if (InitializeLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32UL;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain exit list, using the named begin and end fields. It returns 1
    /// whether or not the lock was set up.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        int result;
        if (InitializeLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        result = 1;
        return result;
    }

    /// <summary>
    /// Widens count to ulong and forwards to the overload that takes a ulong count.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        __ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        ModuleHandle result = typeof(ThisModule).Module.ModuleHandle;
        return result;
    }

    /// <summary>
    /// The function pointer's value is treated as a metadata token: it is narrowed to int, resolved
    /// to a method handle in this module, and that method's native entry point is returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)((long)methodToken)).GetFunctionPointer().ToPointer();
    }

    /// <summary>Live module instances: InitializeLanguageSupport adds one, an unload takes it back.</summary>
    internal static int instanceCount;

    /// <summary>Nonzero once OnDomainUnload has run, until ResetUninitializedFlag.</summary>
    internal static int uninitializedFlag;

    /// <summary>Set to 1 by RunStartupStages when start-up finished; OnDomainUnload works only while it is set.</summary>
    internal static int initializedFlag;

    /// <summary>True once start-up finished.</summary>
    internal static bool startupFinished;

    /// <summary>True while the process exit list is set up.</summary>
    internal static bool nativeInitialized;

    /// <summary>True while the per-process start-up is done.</summary>
    internal static bool perProcessInitialized;

    /// <summary>True when InitializeNative moved the native start-up state from 0, so _cexit is owed.</summary>
    internal static bool cexitOwed;

    internal static bool startupFlag;

    internal static int firstProgress;

    internal static int secondProgress;

    internal static int thirdProgress;

    internal static int fourthProgress;

    /// <summary>References to the exit-list lock.</summary>
    internal static int lockReferenceCount;

    /// <summary>Raw GCHandle value of the lock object; 0 when there is no lock.</summary>
    internal static long lockHandle;

    /// <summary>Encoded begin and end of the process exit list, and its capacity in entries.</summary>
    internal static unsafe delegate*<void>* __onexitbegin_m;

    internal static unsafe delegate*<void>* __onexitend_m;

    internal static ulong __exit_list_size;

    /// <summary>Encoded begin and end of the app-domain exit list, and its capacity in entries.</summary>
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    internal static unsafe delegate*<void>* __onexitend_app_domain;

    internal static ulong __exit_list_size_app_domain;

    /// <summary>uint.MaxValue while no native DLL entry call is in progress; 0 or 1 while one is.</summary>
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    /// <summary>The native start-up state: 0 uninitialized, 2 initialized.</summary>
    internal static int __scrt_current_native_startup_state;

    /// <summary>
    /// The runtime calls this when the module loads: the root lives on the stack for the whole
    /// start-up and is freed whether or not the start-up throws.
    /// </summary>
    [ModuleInitializer]
    internal static unsafe void StartModule()
    {
        LanguageSupport languageSupport;
        ConstructLanguageSupport(&languageSupport);
        try
        {
            InitializeLanguageSupport(&languageSupport);
        }
        finally
        {
            DestroyLanguageSupport(&languageSupport);
        }
    }

    /// <summary>
    /// The start-up stages in order: the default domain's native start-up when it is needed, the
    /// app-domain exit list, the unload handler. Each stage that sets a message leaves it in the
    /// root for InitializeLanguageSupport's handlers. initializedFlag and startupFinished are set only when all ran.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void RunStartupStages(LanguageSupport* languageSupport)
    {
        if (IsNativeInitializationNeeded())
        {
            InitializeDefaultAppDomain(languageSupport);
        }
        _initatexit_app_domain();
        InitializeUninitializer(languageSupport);
        initializedFlag = 1;
        startupFinished = true;
    }

    /// <summary>
    /// This module has native state to set up in the default domain: its process exit list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasNativeState()
    {
        bool result = true;
        return result;
    }

    /// <summary>
    /// This module has per-process state to set up: the same exit list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasPerProcessState()
    {
        bool result = true;
        return result;
    }

    /// <summary>
    /// The default domain's native start-up: the process exit list, then the flags that
    /// IsNativeInitializationNeeded reads. Moving the native start-up state from 0 to 2 makes
    /// UninitializeDefaultDomain owe a _cexit.
    /// </summary>
    [SecurityCritical]
    internal static void InitializeNative()
    {
        _initatexit_m();
        nativeInitialized = true;
        perProcessInitialized = true;
        if (__scrt_current_native_startup_state == 0)
        {
            __scrt_current_native_startup_state = 2;
            cexitOwed = true;
        }
    }

    /// <summary>
    /// The default domain's uninitialization; this process has the one domain.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void UninitializeInDefaultDomain()
    {
        UninitializeDefaultDomain(null);
    }

    /// <summary>
    /// Allocates a GCHandle for the lock object and stores its raw value in lockHandle.
    /// </summary>
    [SecurityCritical]
    internal static void SetLockHandle(object value)
    {
        lockHandle = (long)GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    /// <summary>
    /// The lock object, or null when lockHandle holds no handle.
    /// </summary>
    [SecurityCritical]
    internal static object GetLockObject()
    {
        object result = null;
        ValueType handle = GetLockHandle();
        if (handle != null)
        {
            result = ((GCHandle)handle).Target;
        }
        return result;
    }

    /// <summary>
    /// Frees the lock object's handle and zeroes lockHandle.
    /// </summary>
    [SecurityCritical]
    internal static void FreeLockHandle()
    {
        ((GCHandle)GetLockHandle()).Free();
        lockHandle = 0L;
    }

    /// <summary>
    /// Runs and frees the process exit list, then gives back its lock reference.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void _exit_callback()
    {
        RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
    }

    /// <summary>
    /// Runs and frees the app-domain exit list, then gives back its lock reference.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void _app_exit_callback()
    {
        RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
    }

    /// <summary>
    /// When the list exists, calls its entries last to first, each decoded through DecodePointer,
    /// frees the block, clears begin, end and size, and calls ReleaseLock. A list that was never
    /// set up is left alone.
    /// </summary>
    internal static unsafe void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end, ref ulong size)
    {
        if (begin != null)
        {
            delegate*<void>* first = (delegate*<void>*)DecodePointer(begin);
            delegate*<void>* entry = (delegate*<void>*)DecodePointer(end);
            while (entry > first)
            {
                entry--;
                ((delegate*<void>)DecodePointer(*entry))();
            }
            Marshal.FreeHGlobal((IntPtr)first);
            begin = null;
            end = null;
            size = 0UL;
            ReleaseLock();
        }
    }

    /// <summary>
    /// Constructs count elements of size bytes in order. When a constructor throws, the elements
    /// already built are destroyed, last first, and the exception goes on to the caller.
    /// </summary>
    internal static unsafe void __ehvec_ctor(void* ptr, ulong size, ulong count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        ulong built = 0UL;
        try
        {
            while (built < count)
            {
                constructor((byte*)ptr + built * size);
                built++;
            }
        }
        catch
        {
            __ehvec_dtor(ptr, size, built, destructor);
            throw;
        }
    }

    /// <summary>
    /// Destroys count elements of size bytes, last first.
    /// </summary>
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        byte* element = (byte*)ptr + count * size;
        while (element > (byte*)ptr)
        {
            element -= size;
            destructor(element);
        }
    }
}
