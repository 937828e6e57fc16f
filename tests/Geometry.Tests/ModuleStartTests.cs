/*
 * The module's start-up, unload and lock share its static state, so their tests stay in this one
 * class, whose tests xunit runs one after another. Each test leaves the state as the start left it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using CrtImplementationDetails;
using Xunit;

/// <summary>
/// Drives the module's start, unload, failure clean-up and exit-list lock through one shared static
/// state. AssertStarted and AssertUnloaded describe the two states this state moves between, and
/// Restart rebuilds the started state after a test has unloaded. Construct and Destruct log their
/// calls into calls, using elements as the base for each index, so array construction and
/// destruction order can be checked.
/// </summary>
public unsafe class ModuleStartTests
{
    private static readonly List<string> calls = new List<string>();

    /// <summary>
    /// The base address used to turn an element pointer into its index.
    /// </summary>
    private static int* elements;

    [Fact]
    public void LoadingTheModuleStartsIt()
    {
        AssertStarted();
    }

    [Fact]
    public void StartOnARootThatWasNeverConstructedIsRefused()
    {
        // The root is never constructed here, so starting on it must throw and leave the running
        // state untouched.
        LanguageSupport* languageSupport = stackalloc LanguageSupport[1];
        Assert.Throws<InvalidOperationException>(() => Module1.InitializeLanguageSupport(languageSupport));
        AssertStarted();
    }

    [Fact]
    public void EachStageLeavesItsMessageInTheRoot()
    {
        // The state is unloaded and the flag reset first, so the stages run from scratch. Once
        // they run, the module is started again, and no Restart is needed.
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Module1.ResetUninitializedFlag();
        LanguageSupport languageSupport;
        Module1.ConstructLanguageSupport(&languageSupport);
        try
        {
            Module1.InitializeDefaultAppDomain(&languageSupport);
            Assert.Equal("The C++ module failed to load while attempting to initialize the default appdomain.\n", Module1.GetRootString((gcroot*)&languageSupport));
            Module1.InitializeLanguageSupport(&languageSupport);
            Assert.Equal("The C++ module failed to load during registration for the unload events.\n", Module1.GetRootString((gcroot*)&languageSupport));
        }
        finally
        {
            Module1.DestroyLanguageSupport(&languageSupport);
        }
        AssertStarted();
    }

    [Fact]
    public void LoadFailuresAreRaisedWithTheirCauses()
    {
        InvalidOperationException inner = new InvalidOperationException();
        ModuleLoadException failure = Assert.Throws<ModuleLoadException>(() => Module1.ThrowModuleLoadException("stage\n", inner));
        Assert.Equal("stage\n", failure.Message);
        Assert.Same(inner, failure.InnerException);
        Assert.Equal("stage\n", Assert.Throws<ModuleLoadException>(() => Module1.ThrowModuleLoadException("stage\n")).Message);

        Exception nested = new Exception();
        ModuleLoadExceptionHandlerException both = Assert.Throws<ModuleLoadExceptionHandlerException>(() => Module1.ThrowNestedModuleLoadException(inner, nested));
        Assert.Same(inner, both.InnerException);
        Assert.Same(nested, both.NestedException);
    }

    [Fact]
    public void UnloadGivesBackWhatTheStartTookOnce()
    {
        Module1.OnDomainUnload(null, EventArgs.Empty);
        AssertUnloaded();
        // A second unload must not count below 0.
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Assert.Equal(0, Module1.instanceCount);
        Restart();
    }

    [Fact]
    public void UnloadDoesNothingBeforeTheStartFinished()
    {
        Module1.ResetInitializedFlag();
        // While the initialized flag is clear, unload changes nothing. The test then sets the flag
        // back itself.
        Module1.OnDomainUnload(null, EventArgs.Empty);
        AssertStarted();
        Module1.initializedFlag = 1;
    }

    [Fact]
    public void UnloadOfOneOfTwoInstancesKeepsTheDefaultDomain()
    {
        // With two instances, unload counts down to 1. It clears the app-domain exit list but
        // keeps the process one, and it drops the lock to one reference.
        Module1.instanceCount = 2;
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Assert.Equal(1, Module1.instanceCount);
        Assert.True(Module1.__onexitbegin_app_domain == null);
        Assert.True(Module1.__onexitbegin_m != null);
        Assert.Equal(1, Module1.lockReferenceCount);
        Assert.False(Module1.IsNativeInitializationNeeded());

        Module1.ResetUninitializedFlag();
        Module1.OnDomainUnload(null, EventArgs.Empty);
        AssertUnloaded();
        Restart();
    }

    [Fact]
    public void CleanupAfterFailureCountsDownWithoutTheGate()
    {
        Module1.ResetInitializedFlag();
        // Unlike OnDomainUnload, failure clean-up unloads even while the initialized flag is
        // clear.
        Module1.CleanupAfterFailure(null, new Exception());
        AssertUnloaded();
        Restart();
    }

    [Fact]
    public void TheExitListLockIsCountedAndFreedWithItsLastReference()
    {
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Assert.Null(Module1.GetLockHandle());
        Assert.False(Module1.TryEnterLock());
        Assert.False(Module1.TryExitLock());

        // With no lock handle, AddLockReference sets the count to 1 whatever it held, and
        // InitializeLock raises it to 2.
        Module1.lockReferenceCount = 5;
        Module1.AddLockReference();
        Assert.Equal(1, Module1.lockReferenceCount);
        Assert.True(Module1.InitializeLock());
        Assert.Equal(2, Module1.lockReferenceCount);
        Assert.True(Module1.TryEnterLock());
        Assert.True(Monitor.IsEntered(Module1.GetLockObject()));
        Assert.True(Module1.TryExitLock());
        Assert.False(Monitor.IsEntered(Module1.GetLockObject()));

        // The lock stays initialized until RemoveLockReference brings the count to 0, which also
        // clears the handle.
        Module1.ReleaseLock();
        Assert.True(Module1.IsLockInitialized());
        Module1.RemoveLockReference();
        Assert.Equal(0, Module1.lockReferenceCount);
        Assert.Equal(0L, Module1.lockHandle);
        Restart();
    }

    [Fact]
    public void NativeStateQueries()
    {
        // The test sees true in the started state, false for reasons 0 and 1, and true again for
        // 2.
        Assert.True(Module1.__scrt_is_safe_for_managed_code());
        foreach (uint reason in new uint[] { 0U, 1U })
        {
            Module1.__scrt_native_dllmain_reason = reason;
            Assert.False(Module1.__scrt_is_safe_for_managed_code());
        }
        Module1.__scrt_native_dllmain_reason = 2U;
        Assert.True(Module1.__scrt_is_safe_for_managed_code());
        Module1.__scrt_native_dllmain_reason = uint.MaxValue;
        Assert.Equal(0, Module1.DoNothing(null));
    }

    [Fact]
    public void ANativeExceptionOtherThanCppIsNotFiltered()
    {
        int code = unchecked((int)0xC0000005U);
        // The first pointer leads to the record, whose first int is the code. This code gives 0,
        // meaning the filter does not handle it.
        long* pointers = stackalloc long[] { (long)&code, 0L };
        Assert.Equal(0, Module1.FilterNativeException((_EXCEPTION_POINTERS*)pointers));
    }

    [Fact]
    public void ArrayConstructionUndoesWhatWasBuiltWhenAConstructorThrows()
    {
        int* array = stackalloc int[4];
        elements = array;
        calls.Clear();
        // Construction fails at element 2. Elements 1 and 0 are then destroyed in reverse order,
        // and the exception still reaches the caller.
        Assert.Throws<InvalidOperationException>(() => Module1.__ehvec_ctor(array, 4UL, 4, &Construct, &Destruct));
        Assert.Equal(new[] { "c0", "c1", "d1", "d0" }, calls);

        calls.Clear();
        // Destruction runs from the last of the three elements down to the first.
        Module1.__ehvec_dtor(array, 4UL, 3, &Destruct);
        Assert.Equal(new[] { "d2", "d1", "d0" }, calls);
    }

    [Fact]
    public void MethodTokensResolveInThisModule()
    {
        MethodInfo method = typeof(Module1).GetMethod(nameof(Module1.DoNothing), BindingFlags.NonPublic | BindingFlags.Static);
        // A metadata token passed as a pointer must resolve to the same entry as the runtime's own
        // function pointer for that method.
        delegate*<void*> entry = Module1.ResolveMethod((delegate*<void*>)method.MetadataToken);
        Assert.Equal(method.MethodHandle.GetFunctionPointer(), (IntPtr)entry);
        Assert.Equal(typeof(Module1).Module.ModuleHandle, Module1.GetThisModuleHandle());
    }

    private static void Construct(void* element)
    {
        // Element pointers are 4-byte ints, so subtracting gives the index directly.
        long index = (int*)element - elements;
        if (index == 2L)
        {
            throw new InvalidOperationException();
        }
        calls.Add("c" + index);
    }

    private static void Destruct(void* element)
    {
        calls.Add("d" + ((int*)element - elements));
    }

    /// <summary>
    /// A fresh start, as the runtime makes when the module loads.
    /// </summary>
    private static void Restart()
    {
        // The uninitialized flag is reset before StartModule runs, as Restart does here.
        Module1.ResetUninitializedFlag();
        Module1.StartModule();
        AssertStarted();
    }

    private static void AssertStarted()
    {
        Assert.Equal(1, Module1.instanceCount);
        Assert.Equal(2, Module1.lockReferenceCount);
        Assert.True(Module1.__onexitbegin_m != null);
        Assert.True(Module1.__onexitbegin_app_domain != null);
        Assert.True(Module1.IsInitialized());
        Assert.False(Module1.IsNativeInitializationNeeded());
    }

    private static void AssertUnloaded()
    {
        Assert.Equal(0, Module1.instanceCount);
        Assert.True(Module1.__onexitbegin_m == null);
        Assert.True(Module1.__onexitbegin_app_domain == null);
        Assert.Equal(0, Module1.lockReferenceCount);
        Assert.Equal(0L, Module1.lockHandle);
        Assert.True(Module1.IsNativeInitializationNeeded());
    }
}
