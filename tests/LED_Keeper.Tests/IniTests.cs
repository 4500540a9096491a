using System.IO;
using MysticLight;
using Xunit;

namespace LED_Keeper.Tests
{
    public class IniTests
    {
        private static string NewIniPath()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cfg");
        }

        [Fact]
        public void IniWriteValue_CreatesTheFileAndIniReadValueReadsItBack()
        {
            var ini = new Class_INI(NewIniPath());

            ini.IniWriteValue("Value", "R", "255");
            ini.IniWriteValue("Value", "G", "0");
            ini.IniWriteValue("Info", "MBID", "MS-7A54");

            Assert.Equal("255", ini.IniReadValue("Value", "R", ""));
            Assert.Equal("0", ini.IniReadValue("Value", "G", ""));
            Assert.Equal("MS-7A54", ini.IniReadValue("Info", "MBID", ""));
        }

        [Fact]
        public void IniWriteValue_ReplacesAKeyInItsOwnSection()
        {
            var path = NewIniPath();
            File.WriteAllLines(path, new[] { "[Info]", "Path=C:\\Store\\", "[Value]", "R=1", "B=3" });
            var ini = new Class_INI(path);

            ini.IniWriteValue("value", "r", "32");
            ini.IniWriteValue("Info", "MBVer", "1.");

            Assert.Equal(new[] { "[Info]", "Path=C:\\Store\\", "MBVer=1.", "[Value]", "r=32", "B=3" }, File.ReadAllLines(path));
            Assert.Equal("32", ini.IniReadValue("Value", "R", ""));
        }

        [Fact]
        public void IniReadValue_GivesTheDefaultForAMissingFileSectionOrKey()
        {
            var path = NewIniPath();
            Assert.Equal("none", new Class_INI(path).IniReadValue("Info", "Path", "none"));

            File.WriteAllLines(path, new[] { "[Info]", "Path = C:\\Store\\ " });
            var ini = new Class_INI(path);
            Assert.Equal("C:\\Store\\", ini.IniReadValue("Info", "Path", ""));
            Assert.Equal("", ini.IniReadValue("Info", "Other", ""));
            Assert.Equal("", ini.IniReadValue("Value", "Path", ""));
        }
    }
}
