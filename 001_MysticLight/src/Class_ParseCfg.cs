/*
 * Reads Support.cfg from the application's work path and splits its kept lines into motherboard,
 * graphics and graphics-number lists by section header. The constructor copies the work path once.
 * ParseCfgFile fills the public lists and returns true only when both the [Motherboard] and
 * [Graphics] headers are found.
 */
using System.Collections.Generic;
using System.IO;

namespace MysticLight
{
    internal class Class_ParseCfg
    {
        private App App_Content;
        private string CurrentWorkPath = "";

        public List<string> List_Motherboard = new List<string>();
        public List<string> List_Graphics = new List<string>();
        public List<string> List_GraphicsNumber = new List<string>();

        public Class_ParseCfg(App App_Content)
        {
            this.App_Content = App_Content;
            CurrentWorkPath = this.App_Content.CurrentWorkPath;
        }

        public bool ParseCfgFile()
        {
            // The file name is appended directly, so the work path must already end with a
            // directory separator.
            var path = CurrentWorkPath + "Support.cfg";
            if (File.Exists(path))
            {
                var temp = new List<string>();
                using (var file = new StreamReader(path))
                {
                    var line = "";
                    // Empty lines are dropped, and so is any line holding ';' anywhere; the rest
                    // are kept untrimmed.
                    while ((line = file.ReadLine()) != null)
                        if (line.Length > 0 && line.IndexOf(";") == -1)
                            temp.Add(line);

                    file.Close();
                }

                if (temp.Count > 0)
                {
                    var index_Motherboard = -1;
                    var index_Graphics = -1;
                    var index_GraphicsNumber = -1;
                    // A header matches only as an exact, case-sensitive whole line, and the first
                    // occurrence wins.
                    index_Motherboard = temp.FindIndex(Content => Content.Equals("[Motherboard]"));
                    index_Graphics = temp.FindIndex(Content => Content.Equals("[Graphics]"));
                    index_GraphicsNumber = temp.FindIndex(Content => Content.Equals("[GraphicsNumber]"));

                    if (index_Motherboard != -1 && index_Graphics != -1)
                    {
                        // Clearing first stops a repeated successful parse from appending to
                        // earlier results, while a failed parse leaves the lists as they were.
                        List_Motherboard.Clear();
                        List_Graphics.Clear();
                        List_GraphicsNumber.Clear();
                        // Without a [GraphicsNumber] section the graphics entries run to the end
                        // of the file and that list stays empty.
                        if (index_GraphicsNumber == -1)
                            index_GraphicsNumber = temp.Count;
                        // Each slice runs from after one header up to the next. For example,
                        // [Motherboard], A, [Graphics], B, C, [GraphicsNumber], D gives indices 0,
                        // 2 and 5, which yields the lists A / B, C / D.
                        for (var i = index_Motherboard + 1; i < index_Graphics; i++)
                            List_Motherboard.Add(temp[i]);
                        for (var i = index_Graphics + 1; i < index_GraphicsNumber; i++)
                            List_Graphics.Add(temp[i]);
                        for (var i = index_GraphicsNumber + 1; i < temp.Count; i++)
                            List_GraphicsNumber.Add(temp[i]);

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }
    }
}
