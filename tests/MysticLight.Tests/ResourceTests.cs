/*
 * Passes only when ResourceCheck.Missing reports nothing missing for "002_MysticLight" in the
 * assembly that defines Class_INI.
 */
using MysticLight;
using ProgramResources;
using Xunit;

namespace MysticLight.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void TheProgramHoldsItsLayoutDictionaryAndEveryImageItsCodeLoads()
        {
            Assert.Empty(ResourceCheck.Missing(typeof(Class_INI).Assembly, "002_MysticLight"));
        }
    }
}
