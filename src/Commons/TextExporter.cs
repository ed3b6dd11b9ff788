/*
 * Writes dictionaries of numbers to text files, with one group of lines per dictionary entry; any
 * existing file at the path is overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace Commons
{
    internal static class TextExporter
    {
        public static void Export(string path, Dictionary<String, Double> data)
        {
            List<string> lines = new List<string>(); 
            string s = "";
            foreach (var elem in data)
            {
                // Each line already ends in "\n", and WriteAllLines adds its own line terminator,
                // so a blank line separates the entries.
                lines.Add(String.Format("{0} : {1} \n", elem.Key, elem.Value));
                s += lines[lines.Count-1];
            }
            File.WriteAllLines(path, lines);
        }

        public static void Export(string path, Dictionary<String, List<Double>> data)
        {
            List<string> lines = new List<string>();
            foreach (var elem in data)
            {
                Double sum = 0;
                foreach (var e in elem.Value)
                {
                    sum += e;
                } 
                // An empty list divides 0 by 0, so its average is reported as NaN.
                sum /= elem.Value.Count;

                lines.Add("Script Text : " + elem.Key);
                lines.Add(String.Format("TotalCount: {0}", elem.Value.Count));
                lines.Add(String.Format("Average : {0}ms", sum));
                // Writing "\n" as a line produces two line breaks between script blocks.
                lines.Add("\n");
            }
            File.WriteAllLines(path, lines);
        }
    }
}
