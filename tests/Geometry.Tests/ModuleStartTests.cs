/*
 * The module's start-up, unload and lock share its static state, so their tests stay in this one
 * class, whose tests xunit runs one after another.
 */
using Xunit;

public unsafe class ModuleStartTests
{
    [Fact]
    public void LoadingTheModuleStartsIt()
    {
        Assert.Equal(1, Module1.eao);
        Assert.Equal(2, Module1.eda);
        Assert.True(Module1.ecx != null);
        Assert.True(Module1.__onexitbegin_app_domain != null);
        Assert.True(Module1.IsInitialized());
        Assert.False(Module1.IsNativeInitializationNeeded());
    }
}
