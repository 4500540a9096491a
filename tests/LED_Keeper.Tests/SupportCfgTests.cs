/*
 * Tests Class_ParseCfg.ParseCfgFile, which reads Support.cfg from the parser's work folder and
 * sorts its lines into three lists by section header. One test reads the Support.cfg shipped
 * beside the test binaries. The other writes a minimal file into a temporary folder to show what
 * happens when the graphics-number section is absent.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using MysticLight;
using Xunit;

namespace LED_Keeper.Tests
{
    public class SupportCfgTests
    {
        // The program builds Class_ParseCfg from App, which needs WPF; here only the folder it
        // reads from is set, as its constructor would set it from App.CurrentWorkPath.
        private static Class_ParseCfg NewParser(string folder)
        {
            // GetUninitializedObject runs no constructor and leaves every field at its default.
            // The private folder is therefore set by reflection, and the three lists are created
            // here so that the tests never read a null list.
            var parser = (Class_ParseCfg)RuntimeHelpers.GetUninitializedObject(typeof(Class_ParseCfg));
            typeof(Class_ParseCfg).GetField("CurrentWorkPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(parser, folder);
            parser.List_Motherboard = new System.Collections.Generic.List<string>();
            parser.List_Graphics = new System.Collections.Generic.List<string>();
            parser.List_GraphicsNumber = new System.Collections.Generic.List<string>();
            return parser;
        }

        [Fact]
        public void TheShippedSupportCfgFillsAllThreeLists()
        {
            // AppContext.BaseDirectory is the test output folder, so this test depends on
            // Support.cfg being copied there.
            var parser = NewParser(AppContext.BaseDirectory);

            Assert.True(parser.ParseCfgFile());
            Assert.Contains("MS-7A54|1.0", parser.List_Motherboard);
            Assert.Contains(@"PCI\VEN_10DE", parser.List_Graphics);
            // Each graphics-number entry must split into exactly four |-separated fields;
            // "a|b|c|d" gives length 4.
            Assert.All(parser.List_GraphicsNumber, entry => Assert.Equal(4, entry.Split('|').Length));
        }

        [Fact]
        public void WithoutAGraphicsNumberSectionTheGraphicsEntriesRunToTheEnd()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            // No header follows [Graphics], so both PCI lines stay in List_Graphics and
            // List_GraphicsNumber remains empty.
            File.WriteAllLines(folder + "Support.cfg", new[] { "[Motherboard]", "MS-7A54|1.0", "[Graphics]", @"PCI\VEN_10DE", @"PCI\VEN_1002" });
            var parser = NewParser(folder);

            Assert.True(parser.ParseCfgFile());
            Assert.Equal(new[] { "MS-7A54|1.0" }, parser.List_Motherboard);
            Assert.Equal(new[] { @"PCI\VEN_10DE", @"PCI\VEN_1002" }, parser.List_Graphics);
            Assert.Empty(parser.List_GraphicsNumber);
        }
    }
}
