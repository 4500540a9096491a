/*
 * Tests Class_StorageSpace's store files, which hold one key=value line per key. Each test first
 * points the static IsoPath at a fresh temporary folder. The tests then check that SetData
 * rewrites a single key in place and keeps the others, that it neither creates a missing file nor
 * leaves GetData returning anything but an empty string for it, and that StrToHEX parses hex text.
 */
using System.IO;
using MysticLight;
using Xunit;

namespace LED_Keeper.Tests
{
    // Class_StorageSpace keeps its folder in a static field, so all its tests share one class and
    // run one after another.
    public class StorageSpaceTests
    {
        /// <summary>
        /// The trailing separator lets these tests build file paths as folder + name. The random
        /// name keeps each test's files apart from those of earlier runs.
        /// </summary>
        private static string NewStoreFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            Class_StorageSpace.IsoPath = folder;
            return folder;
        }

        [Fact]
        public void SetData_RewritesOneKeyOfAnExistingStoreAndKeepsTheOthers()
        {
            var folder = NewStoreFolder();
            // The empty file is written first because SetData only writes into a store that
            // already exists, as the next test shows.
            File.WriteAllText(folder + "LEDMystic", "");
            Assert.True(Class_StorageSpace.checkFile("LEDMystic"));

            Assert.True(Class_StorageSpace.SetData("LEDMystic", "LEDMode_Array", "21|21|19|"));
            Assert.True(Class_StorageSpace.SetData("LEDMystic", "CheckBox_MB", "1"));
            Assert.True(Class_StorageSpace.SetData("LEDMystic", "LEDMode_Array", "19|19|19|"));

            Assert.Equal("19|19|19|", Class_StorageSpace.GetData("LEDMystic", "LEDMode_Array"));
            Assert.Equal("1", Class_StorageSpace.GetData("LEDMystic", "CheckBox_MB"));
            // The rewritten LEDMode_Array stays on the first line instead of moving after
            // CheckBox_MB, so SetData replaces a key's line where it stands.
            Assert.Equal(new[] { "LEDMode_Array=19|19|19|", "CheckBox_MB=1" }, File.ReadAllLines(folder + "LEDMystic"));
        }

        [Fact]
        public void SetData_DoesNotCreateAMissingStore_AndGetDataGivesEmpty()
        {
            var folder = NewStoreFolder();

            Assert.False(Class_StorageSpace.SetData("LEDColor", "SolidColorBrush_Current", "255|0|0"));
            Assert.False(Class_StorageSpace.checkFile("LEDColor"));
            Assert.False(File.Exists(folder + "LEDColor"));
            Assert.Equal("", Class_StorageSpace.GetData("LEDColor", "SolidColorBrush_Current"));
        }

        [Fact]
        public void StrToHEX_ReadsTwoHexDigitsAfterThePrefix()
        {
            // "0x1F" gives 1*16+15 = 31 and "a0" gives 10*16 = 160, so the prefix is optional and
            // lower-case digits are read.
            Assert.Equal(31, Class_StorageSpace.StrToHEX("0x1F"));
            Assert.Equal(160, Class_StorageSpace.StrToHEX("a0"));
        }
    }
}
