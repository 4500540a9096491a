using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;

namespace ProgramResources
{
    /// <summary>
    /// Reads a built program's WPF resources (no WPF needed) and lists what its code loads and the
    /// program lacks: the window layout, the 1033 dictionary and every image named by pack URI.
    /// </summary>
    public static class ResourceCheck
    {
        private static readonly string[] ColorModes = { "Red", "Yellow", "Green", "Blue", "Indigo", "Purple", "White", "Rotation" };

        public static List<string> Missing(Assembly program, string partFolder)
        {
            var keys = new HashSet<string>();
            using (var reader = new ResourceReader(program.GetManifestResourceStream(program.GetName().Name + ".g.resources")))
                foreach (DictionaryEntry entry in reader)
                    keys.Add((string)entry.Key);

            var wanted = new List<string> { "window_mysticlight.baml", "langs/1033.baml" };
            // Paths written whole in the code, and the per-colour-mode images it puts together.
            var literal = new Regex("pack://application:,,,(?:\" \\+ \")?/([^\"]+\\.(?:png|jpg|ico))\"");
            foreach (var file in Directory.GetFiles(Path.Combine(RepositoryRoot(), partFolder, "src"), "*.cs", SearchOption.AllDirectories))
                foreach (Match match in literal.Matches(File.ReadAllText(file)))
                    wanted.Add(match.Groups[1].Value);
            foreach (var mode in ColorModes)
                foreach (var image in new[] { "bg_LED_big.png", "apply_default.png", "apply_over.png", "apply_down.png" })
                    wanted.Add("Images/" + mode + "/" + image);

            return wanted.Select(path => path.ToLowerInvariant().Replace(" ", "%20")).Distinct().Where(key => !keys.Contains(key)).ToList();
        }

        private static string RepositoryRoot()
        {
            var folder = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "MysticLight.sln")))
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            return folder;
        }
    }
}
