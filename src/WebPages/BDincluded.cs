namespace WebPages
{
    /// <summary>
    /// The figures of one lookup as the page shows them: the values Siteinfo holds, plus the
    /// address for the heading and the Baidu backlink figure.
    /// </summary>
    public class BDincluded : global::BDincluded.Siteinfo
    {
        public string url { get; set; }
        public string bdflhave { get; set; }
    }
}
