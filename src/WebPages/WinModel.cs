using System;
using System.IO;

namespace WebPages
{
    /// <summary>
    /// Where the page template lies and where the page written from it is shown from: html/
    /// beside the program (for the program itself, the base directory is Application.StartupPath).
    /// </summary>
    public static class WinModel
    {
        public static string urlinfoshang = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html", "urlinfoshang.htm");
        public static string BDincludeddb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "html", "BDincluded.htm");
    }
}
