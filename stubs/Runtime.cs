/*
 * Stand-in for the C runtime and the Windows calls that Module1 makes: operator delete, strlen,
 * terminate, _cexit, EncodePointer and DecodePointer, and the exception pointers that an exception
 * filter receives.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The exception record pointer, then the context pointer; the record's first int is its code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _EXCEPTION_POINTERS
{
}

internal partial class Module1
{
    /// <summary>
    /// The per-process value that EncodePointer mixes into a pointer.
    /// </summary>
    private static readonly long pointerCookie = Random.Shared.NextInt64(1L, long.MaxValue);

    /// <summary>
    /// Operator delete: frees a block from the native heap; the size is not needed.
    /// </summary>
    internal static unsafe void delete(void* block, ulong size)
    {
        NativeMemory.Free(block);
    }

    internal static unsafe ulong strlen(sbyte* text)
    {
        ulong result = 0UL;
        while (text[result] != 0)
        {
            result++;
        }
        return result;
    }

    internal static void terminate()
    {
        Environment.FailFast("terminate was called");
    }

    /// <summary>
    /// The C runtime's exit work that still applies here: flushing standard output and error.
    /// </summary>
    internal static void _cexit()
    {
        Console.Out.Flush();
        Console.Error.Flush();
    }

    internal static unsafe void* EncodePointer(void* pointer)
    {
        void* result = (void*)((long)pointer ^ pointerCookie);
        return result;
    }

    internal static unsafe void* DecodePointer(void* pointer)
    {
        void* result = (void*)((long)pointer ^ pointerCookie);
        return result;
    }
}
