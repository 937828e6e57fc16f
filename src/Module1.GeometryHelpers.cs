internal partial class Module1
{
    /// <summary>
    /// Reads the object pointer kept in the handle's first eight bytes and hands it to IncrementRefCounter only
    /// when that pointer is non-zero. For an empty handle the method does nothing, so it is
    /// harmless on a handle that was never assigned.
    /// </summary>
    internal static unsafe void AddReference(opencascade.tc* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe td* Assign(td* e, td* theOther)
    {
        // Forwards both operands to AssignArray and returns whatever pointer AssignArray yields, keeping e and
        // theOther in the same argument positions.
        td* f;
        f = AssignArray(e, theOther);
        return f;
    }

    internal static unsafe int FirstValue(td* e)
    {
        int result;
        // Returns the first four bytes of the object as an int. The value comes from offset zero,
        // so moving fields in td would change what this returns.
        result = *(int*)e;
        return result;
    }

    /// <summary>
    /// Same zero-guarded call to IncrementRefCounter as the tc overload, applied to the tf handle kind.
    /// </summary>
    internal static unsafe void AddReference(opencascade.tf* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe tg* Assign(tg* e, tg* theOther)
    {
        // Delegates to AssignArray and returns its pointer unchanged.
        tg* f;
        f = AssignArray(e, theOther);
        return f;
    }

    internal static unsafe int FirstValue(tg* e)
    {
        int result;
        // Reads the int stored at offset zero of the tg object.
        result = *(int*)e;
        return result;
    }

    internal static unsafe void AddReference(opencascade.th* e)
    {
        // An empty handle reads as zero here and skips IncrementRefCounter.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.ti* e)
    {
        // Same zero test before IncrementRefCounter, for the ti handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tj* e)
    {
        // Same guard for the tj handle; only a stored non-zero pointer reaches IncrementRefCounter.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tk* e)
    {
        // Zero-guarded IncrementRefCounter call for the tk handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tl* e)
    {
        // Zero-guarded IncrementRefCounter call for the tl handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tn* e)
    {
        // Zero-guarded IncrementRefCounter call for the tn handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.to* e)
    {
        // Zero-guarded IncrementRefCounter call for the to handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tp* e)
    {
        // Zero-guarded IncrementRefCounter call for the tp handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe tq* Assign(tq* e, tq* theOther)
    {
        tq* f;
        // Delegates to AssignArray and returns the pointer it gives back.
        f = AssignArray(e, theOther);
        return f;
    }

    internal static unsafe int FirstValue(tq* e)
    {
        int result;
        // Int read from offset zero of tq.
        result = *(int*)e;
        return result;
    }

    internal static unsafe opencascade.su* AssignHandle(opencascade.su* e, opencascade.su* theHandle)
    {
        // Gives AssignAddress the raw pointer taken out of theHandle rather than the handle itself, then
        // returns e, so the call can be chained like an assignment.
        AssignAddress(e, *(long*)theHandle);
        opencascade.su* f = e;
        return f;
    }

    internal static unsafe opencascade.qy* AssignHandle(opencascade.qy* e, opencascade.qy* theHandle)
    {
        // Same pattern through AssignAddress: the raw pointer from theHandle is passed on, and e is
        // returned.
        AssignAddress(e, *(long*)theHandle);
        opencascade.qy* f = e;
        return f;
    }

    internal static unsafe void AddReference(opencascade.tr* e)
    {
        // Zero-guarded IncrementRefCounter call for the tr handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.ts* e)
    {
        // Zero-guarded IncrementRefCounter call for the ts handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tt* e)
    {
        // Zero-guarded IncrementRefCounter call for the tt handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe opencascade.qz* AssignHandle(opencascade.qz* e, opencascade.qz* theHandle)
    {
        // Same pattern through AssignAddress; only the word stored in theHandle is passed on.
        AssignAddress(e, *(long*)theHandle);
        opencascade.qz* f = e;
        return f;
    }

    internal static unsafe void AddReference(opencascade.tu* e)
    {
        // Zero-guarded IncrementRefCounter call for the tu handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tv* e)
    {
        // Zero-guarded IncrementRefCounter call for the tv handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.tx* e)
    {
        // Zero-guarded IncrementRefCounter call for the tx handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe ty* Assign(ty* e, ty* theOther)
    {
        ty* f;
        // Delegates to AssignArray and returns its pointer.
        f = AssignArray(e, theOther);
        return f;
    }

    internal static unsafe int FirstValue(ty* e)
    {
        int result;
        // Int read from offset zero of ty.
        result = *(int*)e;
        return result;
    }

    internal static unsafe int ArraySize(tg* e)
    {
        int result;
        // Multiplies the two counts from RowCount and ColumnCount, so values of 3 and 4 give 12. A zero from
        // either call makes the result zero.
        result = RowCount(e) * ColumnCount(e);
        return result;
    }

    internal static unsafe int ArraySize(ty* e)
    {
        int result;
        // Same product for ty, from RowCount and ColumnCount.
        result = RowCount(e) * ColumnCount(e);
        return result;
    }

    internal static unsafe void AddReference(opencascade.su* e)
    {
        // Zero-guarded IncrementRefCounter call for the su handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe opencascade.handle<Geom_Surface>* AsBaseHandle(opencascade.th* e)
    {
        opencascade.handle<Geom_Surface>* f;
        // Reinterprets the th handle as a Geom_Surface handle at the same address. There is no copy and no
        // call to IncrementRefCounter, so the result aliases e and is only valid while e is.
        f = (opencascade.handle<Geom_Surface>*)e;
        return f;
    }

    internal static unsafe opencascade.handle<Geom_Surface>* AsBaseHandle(opencascade.tv* e)
    {
        opencascade.handle<Geom_Surface>* f;
        // Same address reinterpretation, from tv to Geom_Surface.
        f = (opencascade.handle<Geom_Surface>*)e;
        return f;
    }

    internal static unsafe opencascade.handle<Geom_Surface>* AsBaseHandle(opencascade.tn* e)
    {
        opencascade.handle<Geom_Surface>* f;
        // Same address reinterpretation, from tn to Geom_Surface.
        f = (opencascade.handle<Geom_Surface>*)e;
        return f;
    }

    internal static unsafe opencascade.handle<Geom_Surface>* AsBaseHandle(opencascade.tk* e)
    {
        opencascade.handle<Geom_Surface>* f;
        // Same address reinterpretation, from tk to Geom_Surface.
        f = (opencascade.handle<Geom_Surface>*)e;
        return f;
    }

    internal static unsafe opencascade.handle<Geom_Surface>* AsBaseHandle(opencascade.tr* e)
    {
        opencascade.handle<Geom_Surface>* f;
        // Same address reinterpretation, from tr to Geom_Surface.
        f = (opencascade.handle<Geom_Surface>*)e;
        return f;
    }

    internal static unsafe bool HandlesDiffer(opencascade.handle<Standard_Type>* e, opencascade.handle<Standard_Type>* theHandle)
    {
        // True when the two handles yield different type pointers through HandlePointer. Two empty handles
        // both read as zero and so count as equal, which gives false.
        bool f = HandlePointer(e) != HandlePointer(theHandle);
        return f;
    }

    internal static unsafe Standard_Type* HandlePointer(opencascade.handle<Standard_Type>* e)
    {
        Standard_Type* result;
        // Takes the first eight bytes of the handle as the Standard_Type pointer. Nothing is
        // counted or checked, so an empty handle gives null.
        result = (Standard_Type*)(*(long*)e);
        return result;
    }

    internal static unsafe bool IsShapeTypeMismatch6(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        bool f;
        // When IsNull reports true for S, the answer is false immediately, so ShapeType is only reached for
        // shapes past that test. Otherwise the result is true exactly when ShapeType's kind differs from
        // T; if ShapeType returns T itself, the result is false.
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe TopoDS_Shape* IteratorValue(TopTools_ListIteratorOfListOfShape* e)
    {
        TopoDS_Shape* f;
        // Hands NodeValue the word stored at the start of the iterator and returns the shape pointer NodeValue
        // produces.
        f = NodeValue(*(long*)e);
        return f;
    }

    internal static unsafe bool IteratorMore(TopTools_ListIteratorOfListOfShape* e)
    {
        // True while the iterator's first word is non-zero; a zero word gives false.
        bool result = *(long*)e != 0L;
        return result;
    }

    internal static unsafe TopTools_ListIteratorOfListOfShape* InitIterator(TopTools_ListIteratorOfListOfShape* e, NCollection_BaseList* theList)
    {
        // Runs InitIterator on the same memory viewed as an NCollection_BaseList.Iterator over
        // theList, then returns e for chaining.
        InitIterator((NCollection_BaseList.Iterator*)e, theList);
        return e;
    }

    internal static unsafe ulong StringLength(sbyte* _First)
    {
        // Tests the first character before calling strlen, so an empty string gives 0 without the
        // call, while "abc" gives 3.
        ulong result = (ulong)((*_First == 0) ? 0L : (long)strlen(_First));
        return result;
    }

    internal static unsafe bool CharsEqual(sbyte* _Left, sbyte* _Right)
    {
        // Compares only the single characters the two pointers address, not whole strings.
        bool result = *_Left == *_Right;
        return result;
    }

    internal static unsafe sbyte ToCharType(int* _Meta)
    {
        // Keeps only the low byte of the int: 65 stays 65, and 300 becomes 44.
        sbyte result = (sbyte)(*_Meta);
        return result;
    }

    internal static unsafe int ToIntType(sbyte* _Ch)
    {
        // Going through byte keeps the result in 0..255, so a negative char such as -1 becomes 255
        // rather than -1.
        int result = (byte)(*_Ch);
        return result;
    }

    internal static unsafe bool IntTypesEqual(int* _Left, int* _Right)
    {
        // Compares the two pointed-to ints by value.
        bool result = *_Left == *_Right;
        return result;
    }

    internal static unsafe int NotEof(int* _Meta)
    {
        int result;
        // Returns *_Meta unchanged unless it equals Eof()'s value of -1. In that case, because
        // Eof() is not 0, the result is 0. For example, 65 gives 65 and -1 gives 0.
        result = (*_Meta != Eof()) ? *_Meta : ((Eof() == 0) ? 1 : 0);
        return result;
    }

    internal static int Eof()
    {
        // The marker value that NotEof checks against and replaces.
        return unchecked(-1);
    }

    internal static unsafe gp_Vec2d* InitVector(gp_Vec2d* e, double Xv, double Yv)
    {
        // Sets both coordinates through SetCoord on the gp_XY at the start of the vector, then returns
        // e.
        SetCoord((gp_XY*)e, Xv, Yv);
        return e;
    }

    internal static unsafe gp_Vec2d* VectorNormal(gp_Vec2d* e, gp_Vec2d* f)
    {
        // Fills f from e, with Y(e) as the first value and X(e) negated as the second. If X
        // gives 2 and Y gives 5, f becomes (5, -2). e is only read, and f is the pointer
        // returned.
        InitVector(f, Y(e), -1d * X(e));
        gp_Vec2d* result = f;
        return result;
    }

    internal static unsafe void* AllocateMemory4(ulong theSize)
    {
        // Allocates through AllocateBlock. The block must later be released through FreeBlock, as FreeMemory5 does, and
        // not through another allocator.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory5(void* theAddress)
    {
        // Releases a block obtained through AllocateBlock, such as one from AllocateMemory4.
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe bool IsShapeTypeMismatch7(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        // Same shape-kind test as IsShapeTypeMismatch6: false when IsNull holds for S, otherwise true when the kind
        // differs from T.
        bool f;
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe gp_Lin2d* InitLine(gp_Lin2d* e, gp_Pnt2d* P, gp_Dir2d* V)
    {
        // Runs InitAxis on the gp_Ax2d at the start of the line, so P and V set its axis; the same
        // address is returned as the line.
        InitAxis((gp_Ax2d*)e, P, V);
        gp_Lin2d* result = e;
        return result;
    }

    internal static unsafe void Destroy(BRepPrimAPI_MakeSweep* e)
    {
        // Forwards to Destruct on the BRepBuilderAPI_MakeShape view of the same address.
        Destruct((BRepBuilderAPI_MakeShape*)e);
        return;
    }

    internal static unsafe StdFail_NotDone* HandlePointer(opencascade.handle<StdFail_NotDone>* e)
    {
        StdFail_NotDone* result;
        // Returns the raw pointer held in the handle, typed as StdFail_NotDone, with no count
        // change.
        result = (StdFail_NotDone*)(*(long*)e);
        return result;
    }

    internal static unsafe void Destroy(opencascade.handle<StdFail_NotDone>* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.handle<StdFail_NotDone>* InitHandle(opencascade.handle<StdFail_NotDone>* e, StdFail_NotDone* thePtr)
    {
        *(long*)e = (long)thePtr;
        // The raw pointer is written first so that BeginScope sees the new value in e; reversing the two
        // steps would make BeginScope work on the old contents.
        BeginScope(e);
        opencascade.handle<StdFail_NotDone>* result = e;
        return result;
    }

    internal static unsafe Geom2d_Line* HandlePointer(opencascade.handle<Geom2d_Line>* e)
    {
        Geom2d_Line* result;
        // Returns the stored word typed as a Geom2d_Line pointer.
        result = (Geom2d_Line*)(*(long*)e);
        return result;
    }

    internal static unsafe opencascade.vb* CopyHandle(opencascade.vb* e, opencascade.vb* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // The word is copied from theHandle into e before AddReference runs, so AddReference passes the newly shared
        // pointer to IncrementRefCounter when it is non-zero.
        AddReference(e);
        opencascade.vb* result = e;
        return result;
    }

    internal static unsafe void Destroy(opencascade.vc* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.ve* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.ve* CopyHandle(opencascade.ve* e, opencascade.ve* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Copy-then-guard pattern: e takes theHandle's word first, then AddReference calls IncrementRefCounter on it if it
        // is non-zero.
        AddReference(e);
        opencascade.ve* result = e;
        return result;
    }

    internal static unsafe opencascade.vg* CopyHandle(opencascade.vg* e, opencascade.vg* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.vg* result = e;
        return result;
    }

    internal static unsafe opencascade.vi* CopyHandle(opencascade.vi* e, opencascade.vi* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.vi* result = e;
        return result;
    }

    internal static unsafe opencascade.vj* CopyHandle(opencascade.vj* e, opencascade.vj* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.vj* result = e;
        return result;
    }

    internal static unsafe opencascade.um* CopyHandle(opencascade.um* e, opencascade.um* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.um* result = e;
        return result;
    }

    internal static unsafe opencascade.vk* CopyHandle(opencascade.vk* e, opencascade.vk* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.vk* result = e;
        return result;
    }

    internal static unsafe opencascade.vp* CopyHandle(opencascade.vp* e, opencascade.vp* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.vp* result = e;
        return result;
    }

    internal static unsafe opencascade.wc* CopyHandle(opencascade.wc* e, opencascade.wc* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // Same copy-then-guard pattern through AddReference.
        AddReference(e);
        opencascade.wc* result = e;
        return result;
    }

    internal static unsafe sbyte* CString(std.basic_string* e)
    {
        // Views the object as std.km and returns the character pointer that Characters gives.
        sbyte* result = Characters((std.km*)e);
        return result;
    }

    internal static unsafe void AddReference(opencascade.vb* e)
    {
        // Zero-guarded IncrementRefCounter call, used by CopyHandle after the word is copied in.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.ve* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe vf* Assign(vf* e, vf* theOther)
    {
        vf* f;
        // Delegates to AssignArray and returns its pointer.
        f = AssignArray(e, theOther);
        return f;
    }

    internal static unsafe int FirstValue(vf* e)
    {
        int result;
        // Int read from offset zero of vf.
        result = *(int*)e;
        return result;
    }

    internal static unsafe void AddReference(opencascade.vg* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.vi* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.vj* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.um* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.vk* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.vp* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void AddReference(opencascade.wc* e)
    {
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe ulong StringSize(std.basic_string* e)
    {
        // Reads the 64-bit value at the address SizeAddress returns and gives it back as unsigned.
        ulong result = (ulong)(*(long*)SizeAddress((std.km*)e));
        return result;
    }

    internal static unsafe int ArraySize(vf* e)
    {
        int result;
        // Product of RowCount and ColumnCount, computed the same way as ArraySize.
        result = RowCount(e) * ColumnCount(e);
        return result;
    }

    internal static unsafe void Destroy(wp* e)
    {
        // Forwards to Destruct.
        Destruct(e);
        return;
    }

    internal static unsafe int OpenModeState(std.jl* e, int _Mode)
    {
        // Builds the result bit by bit from _Mode, and e is not read. Bit 1 clear adds 4, bit 2
        // clear adds 2, bit 8 passes through as 8, and bit 4 becomes 16. For example, _Mode 1
        // gives 2, 3 gives 0, 9 gives 10, and 4 gives 4|2|16 = 22.
        int f = 0;
        if ((_Mode & 1) == 0)
        {
            f = f | 4;
        }
        if ((_Mode & 2) == 0)
        {
            f = f | 2;
        }
        if ((_Mode & 8) != 0)
        {
            f = f | 8;
        }
        if ((_Mode & 4) != 0)
        {
            f = f | 16;
        }
        int result = f;
        return result;
    }

    internal static unsafe std.kn* InitAllocatorBase(std.kn* e)
    {
        // Returns its argument untouched.
        return e;
    }

    internal static unsafe void* ScalarDelete(vd.DataMapNode* e, uint A_0)
    {
        // Always runs Destruct first. Memory is freed only when bits 1 and 4 of A_0 are both set, with
        // a size of 40: A_0 = 5 deletes the node, while A_0 = 1 frees nothing here. The returned
        // pointer is e even after delete, so it must not be dereferenced then.
        Destruct(e);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)e, 40UL);
            }
        }
        void* result = (void*)e;
        return result;
    }

    internal static unsafe std.kr* InitStringPair(std.kr* e, std._Zero_then_variadic_args_t A_0)
    {
        // Runs InitAllocator, then ClearString, both on the same address and in that order, and returns e.
        InitAllocator((std.kj*)e);
        ClearString((std.kv*)e);
        std.kr* result = e;
        return result;
    }

    internal static unsafe void FreeAndClear(int** thePtr)
    {
        // Frees through FreeBlock, then clears the caller's slot, so a repeat call passes null rather
        // than the old address.
        FreeBlock(*thePtr);
        *thePtr = null;
        return;
    }

    internal static unsafe opencascade.handle<Geom2d_Line>* InitHandle(opencascade.handle<Geom2d_Line>* e, Geom2d_Line* thePtr)
    {
        *(long*)e = (long)thePtr;
        // Stores the raw pointer, then runs BeginScope on the updated handle.
        BeginScope(e);
        opencascade.handle<Geom2d_Line>* result = e;
        return result;
    }

    internal static unsafe Geom2d_Curve* HandlePointer(opencascade.handle<Geom2d_Curve>* e)
    {
        Geom2d_Curve* result;
        // Returns the stored word typed as a Geom2d_Curve pointer.
        result = (Geom2d_Curve*)(*(long*)e);
        return result;
    }

    internal static unsafe std.kj* InitAllocator(std.kj* e)
    {
        // InitAllocatorBase hands back its argument unchanged, so this returns e.
        InitAllocatorBase((std.kn*)e);
        std.kj* result = e;
        return result;
    }

    internal static unsafe void MoveString(std.basic_string* e, std.basic_string* _Right)
    {
        // Moves _Right into e. When the value read through CapacityAddress on _Right is below 16, CopyChars copies
        // the bytes directly, using the value through SizeAddress plus one as the count; a count of 5
        // copies 6 bytes.
        if ((ulong)(*(long*)CapacityAddress((std.km*)_Right)) < 16UL)
        {
            CopyChars((sbyte*)BufferAddress((std.km*)e), (sbyte*)BufferAddress((std.km*)_Right), (ulong)(*(long*)SizeAddress((std.km*)_Right) + 1L));
        }
        else
        {
            // Otherwise the pointer held at _Right's BufferAddress slot is passed over through ConstructPointer and that
            // slot is zeroed, so afterwards only e refers to it.
            ConstructPointer(Allocator((std.km*)e), AddressOf((sbyte**)BufferAddress((std.km*)e)), (sbyte**)BufferAddress((std.km*)_Right));
            *(long*)BufferAddress((std.km*)_Right) = 0L;
        }
        *(long*)SizeAddress((std.km*)e) = *(long*)SizeAddress((std.km*)_Right);
        *(long*)CapacityAddress((std.km*)e) = *(long*)CapacityAddress((std.km*)_Right);
        // ResetToSmall resets _Right with false and 0. It runs last because the two copies above still read
        // _Right's fields.
        ResetToSmall(_Right, false, 0UL);
        return;
    }

    internal static unsafe std.basic_string* Move(std.basic_string* _Arg)
    {
        // Returns _Arg unchanged.
        std.basic_string* result = _Arg;
        return result;
    }

    internal static unsafe void* AllocateMemory5(ulong theSize)
    {
        // Allocation that pairs with FreeMemory6; both go through AllocateBlock and FreeBlock.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory6(void* theAddress)
    {
        // Releases memory from AllocateBlock.
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe bool IsShapeTypeMismatch8(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        // Same shape-kind test as IsShapeTypeMismatch6.
        bool f;
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe void* AllocateMemory6(ulong theSize)
    {
        // AllocateBlock allocation that pairs with FreeMemory7.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory7(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe void* AllocateMemory7(ulong theSize)
    {
        // AllocateBlock allocation that pairs with FreeMemory8.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory8(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe void* AllocateMemory8(ulong theSize)
    {
        // AllocateBlock allocation that pairs with FreeMemory9.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory9(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe void* AllocateMemory9(ulong theSize)
    {
        // AllocateBlock allocation that pairs with FreeMemory10.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory10(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe TopoDS_Compound* AssignCompound(TopoDS_Compound* e, TopoDS_Compound* A_0)
    {
        // Runs AssignShape on the shape views of e and A_0, then returns e.
        AssignShape((TopoDS_Shape*)e, (TopoDS_Shape*)A_0);
        TopoDS_Compound* result = e;
        return result;
    }

    internal static unsafe XbimProgressIndicator* HandlePointer(opencascade.handle<XbimProgressIndicator>* e)
    {
        XbimProgressIndicator* result;
        // Returns the stored word typed as XbimProgressIndicator, with no count change.
        result = (XbimProgressIndicator*)(*(long*)e);
        return result;
    }

    internal static unsafe void Destroy(opencascade.handle<XbimProgressIndicator>* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.handle<XbimProgressIndicator>* InitHandle(opencascade.handle<XbimProgressIndicator>* e, XbimProgressIndicator* thePtr)
    {
        *(long*)e = (long)thePtr;
        // Stores the raw pointer, then AddReference passes it to IncrementRefCounter. A null thePtr is stored as zero and
        // IncrementRefCounter is not called.
        AddReference(e);
        opencascade.handle<XbimProgressIndicator>* result = e;
        return result;
    }

    internal static unsafe Bnd_Box* ElementAt(Bnd_Array1OfBox* e, int theIndex)
    {
        // Passes theIndex straight to Value; there is no range check here, so the index must already
        // be valid for Value.
        Bnd_Box* result = Value(e, theIndex);
        return result;
    }

    internal static unsafe void AddReference(opencascade.handle<XbimProgressIndicator>* e)
    {
        // Zero-guarded IncrementRefCounter call, used by InitHandle after the store.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe opencascade.hi* AsBaseHandle(opencascade.handle<XbimProgressIndicator>* e)
    {
        opencascade.hi* result;
        // Reinterprets the XbimProgressIndicator handle as hi at the same address.
        result = (opencascade.hi*)e;
        return result;
    }

    internal static unsafe void SetVectorX(gp_Vec2d* e, double X)
    {
        // Sets the first coordinate of the vector through SetX on its gp_XY.
        SetX((gp_XY*)e, X);
        return;
    }

    internal static unsafe void SetVectorY(gp_Vec2d* e, double Y)
    {
        // Sets the second coordinate through SetY.
        SetY((gp_XY*)e, Y);
        return;
    }

    internal static unsafe void SetVectorX(gp_Vec* e, double X)
    {
        // Sets X of the 3D vector through SetX on its gp_XYZ.
        SetX((gp_XYZ*)e, X);
        return;
    }

    internal static unsafe void SetVectorY(gp_Vec* e, double Y)
    {
        // Sets Y through SetY.
        SetY((gp_XYZ*)e, Y);
        return;
    }

    internal static unsafe void SetVectorZ(gp_Vec* e, double Z)
    {
        // Sets Z through SetZ.
        SetZ((gp_XYZ*)e, Z);
        return;
    }

    internal static unsafe gp_Vec* CrossedVector(gp_Vec* e, gp_Vec* f, gp_Vec* Other)
    {
        // Crossed writes its result into f, which is returned; e and Other are inputs.
        Crossed(e, f, Other);
        gp_Vec* result = f;
        return result;
    }

    internal static unsafe bool Show(XbimProgressIndicator* e, bool force)
    {
        bool f;
        // Returns true whatever force is, without reading e.
        f = true;
        return f;
    }

    internal static unsafe bool IsShapeTypeMismatch9(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        // Same shape-kind test as IsShapeTypeMismatch6.
        bool f;
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe void Destroy(OSD_Timer* e)
    {
        // Forwards to Destruct on the OSD_Chronometer view of the timer.
        Destruct((OSD_Chronometer*)e);
        return;
    }

    internal static unsafe Poly_Triangulation* HandlePointer(opencascade.handle<Poly_Triangulation>* e)
    {
        Poly_Triangulation* result;
        // Returns the stored word typed as Poly_Triangulation.
        result = (Poly_Triangulation*)(*(long*)e);
        return result;
    }

    internal static unsafe bool IsNull(opencascade.handle<Poly_Triangulation>* e)
    {
        // True only when no object is stored, the opposite sense to IteratorMore.
        bool result = *(long*)e == 0L;
        return result;
    }

    internal static unsafe Poly_Triangle* ElementAt(Poly_Array1OfTriangle* e, int theIndex)
    {
        // Passes theIndex to Value unchecked and returns the triangle pointer.
        Poly_Triangle* result = Value(e, theIndex);
        return result;
    }

    internal static unsafe void Destroy(opencascade.eq* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void* ScalarDelete(hj.Node* e, uint A_0)
    {
        // Same flag handling as ScalarDelete, but the node size passed to delete is 72.
        Destruct(e);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)e, 72UL);
            }
        }
        void* result = (void*)e;
        return result;
    }

    internal static unsafe void Destroy(Message_ProgressScale* e)
    {
        // Forwards to Destroy on the eq view.
        Destroy((opencascade.eq*)e);
        return;
    }

    internal static unsafe bool IsShapeTypeMismatch10(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        // Same shape-kind test as IsShapeTypeMismatch6.
        bool f;
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe void* AllocateMemory10(ulong theSize)
    {
        // AllocateBlock allocation that pairs with FreeMemory11.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory11(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe void Destroy(BRepClass3d_SClassifier* e)
    {
        Destruct((TopoDS_Face*)e);
        return;
    }

    internal static unsafe void* AllocateMemory11(ulong theSize)
    {
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory12(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe void FreeMemory13(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe void Append(TopTools_HSequenceOfShape* e, TopoDS_Shape* theItem)
    {
        // Passes theItem to Append with the sequence viewed as TopTools_SequenceOfShape.
        Append((TopTools_SequenceOfShape*)e, theItem);
        return;
    }

    internal static unsafe opencascade.handle<Standard_Type>* TypeDescriptor()
    {
        opencascade.handle<Standard_Type>* result;
        // Delegates through the chain TypeInstance, then ShapeSequenceType.
        result = TypeInstance();
        return result;
    }

    internal static unsafe opencascade.handle<Standard_Type>* DynamicType(TopTools_HSequenceOfShape* e)
    {
        // Ignores e and returns TypeDescriptor(), so every sequence gets the same value.
        opencascade.handle<Standard_Type>* result = TypeDescriptor();
        return result;
    }

    internal static unsafe void* ScalarDelete(TopoDS_Shell* e, uint A_0)
    {
        // Runs Destruct first. When bit 1 of A_0 is set, bit 4 chooses how to release: clear frees
        // through FreeMemory11 and FreeBlock, set deletes with size 24. So A_0 = 1 uses FreeMemory11, 5 uses delete, and 0
        // frees nothing.
        Destruct(e);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) == 0)
            {
                FreeMemory11((void*)e);
            }
            else
            {
                delete((void*)e, 24UL);
            }
        }
        void* result = (void*)e;
        return result;
    }

    internal static unsafe TopoDS_Shell* AssignShell(TopoDS_Shell* e, TopoDS_Shell* A_0)
    {
        // Runs AssignShape on the shape views of e and A_0, then returns e.
        AssignShape((TopoDS_Shape*)e, (TopoDS_Shape*)A_0);
        TopoDS_Shell* result = e;
        return result;
    }

    internal static unsafe void Destroy(BRepSweep_Prism* e)
    {
        // Goes through Destroy to Destruct, so the prism and translation paths reach the same
        // BRepSweep_Trsf routine.
        Destroy((BRepSweep_Translation*)e);
        return;
    }

    internal static unsafe void Destroy(BRepSweep_Translation* e)
    {
        Destruct((BRepSweep_Trsf*)e);
        return;
    }

    internal static unsafe TopTools_HSequenceOfShape* HandlePointer(opencascade.handle<TopTools_HSequenceOfShape>* e)
    {
        long l;
        // Subtracts 48 from a non-zero stored pointer to reach the sequence address, so 0x1030
        // becomes 0x1000. A zero pointer stays zero instead of becoming an invalid address.
        if (*(long*)e != 0L)
        {
            l = *(long*)e - 48L;
        }
        else
        {
            l = 0L;
        }
        TopTools_HSequenceOfShape* result = (TopTools_HSequenceOfShape*)l;
        return result;
    }

    internal static unsafe void Destroy(opencascade.handle<TopTools_HSequenceOfShape>* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.xx* CopyHandle(opencascade.xx* e, opencascade.xx* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // e takes theHandle's word, then AddReference calls IncrementRefCounter on it if it is non-zero.
        AddReference(e);
        opencascade.xx* result = e;
        return result;
    }

    internal static unsafe void AddReference(opencascade.xx* e)
    {
        // Zero-guarded IncrementRefCounter call for the xx handle.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe void* ScalarDelete(fb.DataMapNode* e, uint A_0)
    {
        // Same flag handling as ScalarDelete, with a node size of 72.
        Destruct(e);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) != 0)
            {
                delete((void*)e, 72UL);
            }
        }
        void* result = (void*)e;
        return result;
    }

    internal static unsafe opencascade.handle<Standard_Type>* TypeInstance()
    {
        opencascade.handle<Standard_Type>* result;
        // Returns whatever ShapeSequenceType yields.
        result = ShapeSequenceType();
        return result;
    }

    internal static unsafe bool IsShapeTypeMismatch11(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        // Same shape-kind test as IsShapeTypeMismatch6.
        bool f;
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe gp_Trsf* MultipliedTransformation(gp_Trsf* e, gp_Trsf* f, gp_Trsf* T)
    {
        // Multiplied writes into f, which is returned; e and T are read.
        Multiplied(e, f, T);
        gp_Trsf* result = f;
        return result;
    }

    internal static unsafe gp_Dir* ReversedDirection(gp_Dir* e, gp_Dir* f)
    {
        // Reversed writes into f, which is returned.
        Reversed(e, f);
        gp_Dir* result = f;
        return result;
    }

    internal static unsafe bool IsShapeTypeMismatch12(TopoDS_Shape* S, TopAbs_ShapeEnum T)
    {
        bool f;
        if (IsNull(S))
        {
            f = false;
            return f;
        }
        bool result = ShapeType(S) != T;
        return result;
    }

    internal static unsafe void* AllocateMemory12(ulong theSize)
    {
        // AllocateBlock allocation that pairs with FreeMemory14, which ScalarDelete also uses.
        void* result = AllocateBlock(theSize);
        return result;
    }

    internal static unsafe void FreeMemory14(void* theAddress)
    {
        FreeBlock(theAddress);
        return;
    }

    internal static unsafe TopoDS_Solid* InitSolid(TopoDS_Solid* e)
    {
        // Runs Nullify on the shape view of the solid, then returns it.
        Nullify((TopoDS_Shape*)e);
        TopoDS_Solid* result = e;
        return result;
    }

    internal static unsafe gp_Ax1* Axis(gp_Ax3* e)
    {
        gp_Ax1* result;
        // Reinterprets the gp_Ax3 address as the gp_Ax1 at its start, with no copy.
        result = (gp_Ax1*)e;
        return result;
    }

    internal static unsafe gp_Pnt* Location(gp_Ax3* e)
    {
        // Applies Location to that leading gp_Ax1 and returns its point pointer.
        gp_Pnt* result = Location((gp_Ax1*)e);
        return result;
    }

    internal static unsafe gp_Ax1* Axis(gp_Pln* e)
    {
        // Views the plane as a gp_Ax3 at the same address, then takes its leading axis through
        // Axis.
        gp_Ax1* result = Axis((gp_Ax3*)e);
        return result;
    }

    internal static unsafe gp_Pnt* Location(gp_Pln* e)
    {
        // Reaches the point through Location on the plane's gp_Ax3 view.
        gp_Pnt* result = Location((gp_Ax3*)e);
        return result;
    }

    internal static unsafe void Destroy(TopoDS_TSolid* e)
    {
        // Forwards to Destruct on the TShape view.
        Destruct((TopoDS_TShape*)e);
        return;
    }

    internal static unsafe void* ScalarDelete(TopoDS_Solid* e, uint A_0)
    {
        // Same flag handling as ScalarDelete, but cleanup runs through Destroy and the plain release goes
        // through FreeMemory14.
        Destroy(e);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) == 0)
            {
                FreeMemory14((void*)e);
            }
            else
            {
                delete((void*)e, 24UL);
            }
        }
        void* result = (void*)e;
        return result;
    }

    internal static unsafe void Destroy(TopoDS_Solid* e)
    {
        // Forwards to Destruct on the shape view.
        Destruct((TopoDS_Shape*)e);
        return;
    }

    internal static unsafe TopoDS_Solid* AssignSolid(TopoDS_Solid* e, TopoDS_Solid* A_0)
    {
        // Runs AssignShape on the shape views of e and A_0, as AssignShell does for shells.
        AssignShape((TopoDS_Shape*)e, (TopoDS_Shape*)A_0);
        TopoDS_Solid* result = e;
        return result;
    }

    internal static unsafe void Destroy(xy* e)
    {
        // Leads through Destroy to EndScope.
        Destroy((opencascade.wf*)e);
        return;
    }

    internal static unsafe void Destroy(math_FunctionSetWithDerivatives* e)
    {
        // Forwards to Destruct on the math_FunctionSet view.
        Destruct((math_FunctionSet*)e);
        return;
    }

    internal static unsafe void Destroy(BRepSweep_Revol* e)
    {
        // Goes through Destroy to the same Destruct that the prism path reaches.
        Destroy((BRepSweep_Rotation*)e);
        return;
    }

    internal static unsafe void Destroy(BRepSweep_Rotation* e)
    {
        Destruct((BRepSweep_Trsf*)e);
        return;
    }

    internal static unsafe void Destroy(BRepPrim_Wedge* e)
    {
        // Forwards to Destruct on the BRepPrim_GWedge view.
        Destruct((BRepPrim_GWedge*)e);
        return;
    }

    internal static unsafe void Destroy(BRepPrimAPI_MakeOneAxis* e)
    {
        // Same Destruct call that Destroy makes.
        Destruct((BRepBuilderAPI_MakeShape*)e);
        return;
    }

    internal static unsafe void Destroy(BRepPrim_Sphere* e)
    {
        // Sphere, cylinder and cone all forward to Destruct on their BRepPrim_Revolution view.
        Destruct((BRepPrim_Revolution*)e);
        return;
    }

    internal static unsafe void Destroy(BRepPrim_Cylinder* e)
    {
        Destruct((BRepPrim_Revolution*)e);
        return;
    }

    internal static unsafe void Destroy(BRepPrim_Cone* e)
    {
        Destruct((BRepPrim_Revolution*)e);
        return;
    }

    internal static unsafe TopoDS_Solid* AssignSolid2(TopoDS_Solid* e, TopoDS_Solid* A_0)
    {
        // Runs AssignShape on the shape views of e and A_0, then returns e.
        AssignShape((TopoDS_Shape*)e, (TopoDS_Shape*)A_0);
        TopoDS_Solid* result = e;
        return result;
    }

    internal static unsafe void Destroy(opencascade.tp* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.xz* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.ya* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.tc* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.tf* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.yb* CopyHandle(opencascade.yb* e, opencascade.yb* theHandle)
    {
        *(long*)e = *(long*)theHandle;
        // e takes theHandle's word, then AddReference calls IncrementRefCounter on it if it is non-zero.
        AddReference(e);
        opencascade.yb* result = e;
        return result;
    }

    internal static unsafe void Destroy(opencascade.es* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.yc* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void Destroy(opencascade.handle<TopoDS_TSolid>* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.handle<TopoDS_TSolid>* InitHandle(opencascade.handle<TopoDS_TSolid>* e, TopoDS_TSolid* thePtr)
    {
        *(long*)e = (long)thePtr;
        // Stores the raw TopoDS_TSolid pointer, then runs BeginScope on the updated handle.
        BeginScope(e);
        opencascade.handle<TopoDS_TSolid>* result = e;
        return result;
    }

    internal static unsafe void Destroy(opencascade.gs* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe opencascade.handle<Geom_Surface>* InitHandle(opencascade.handle<Geom_Surface>* e, Geom_Surface* thePtr)
    {
        *(long*)e = (long)thePtr;
        // Stores the raw Geom_Surface pointer, then runs BeginScope on the updated handle.
        BeginScope(e);
        opencascade.handle<Geom_Surface>* result = e;
        return result;
    }

    internal static unsafe void Destroy(opencascade.wf* e)
    {
        // Forwards to EndScope.
        EndScope(e);
        return;
    }

    internal static unsafe void AddReference(opencascade.yb* e)
    {
        // Zero-guarded IncrementRefCounter call, used by CopyHandle after the copy.
        if (*(long*)e != 0L)
        {
            IncrementRefCounter(*(long*)e);
        }
        return;
    }

    internal static unsafe opencascade.ht* AsBaseHandle(opencascade.handle<TopoDS_TSolid>* e)
    {
        opencascade.ht* result;
        // Reinterprets the TopoDS_TSolid handle as ht at the same address.
        result = (opencascade.ht*)e;
        return result;
    }
}
