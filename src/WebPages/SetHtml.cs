using System.IO;
using System.Reflection;
using System.Text;

namespace WebPages
{
    /// <summary>
    /// Writes the result page from the template: each {name} takes the value of that name in the
    /// lookup's figures, and {label} the button label of the stage.
    /// </summary>
    public static class SetHtml
    {
        static readonly string[] labels = { "提&nbsp;&nbsp;交", "获取中", "完成" };

        public static string Read(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        public static void WriteIncluded(int stage, string html, BDincluded bd)
        {
            html = html.Replace("{label}", labels[stage]);
            foreach (PropertyInfo p in typeof(BDincluded).GetProperties())
            {
                // A null value removes its place holder, so the place stays empty.
                html = html.Replace("{" + p.Name + "}", (string)p.GetValue(bd, null));
            }
            File.WriteAllText(WinModel.BDincludeddb, html, Encoding.UTF8);
        }
    }
}
