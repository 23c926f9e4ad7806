/*
 * Each public method turns a domain into one fixed query address and hands it, with that engine's
 * count pattern, to GetCount. GetCount downloads the page and extracts the first match. The
 * methods share no state, so each call makes one fresh, independent request.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace WebPages
{
    /// <summary>
    /// Asks the search engines for the figures of a domain. Each method downloads the result page
    /// of the same search the page links that figure to and returns the result count the page
    /// states, as written there (1,234), or "0" when it states none. A failed download throws.
    /// </summary>
    public static class helpweb
    {
        /// <summary>
        /// In every pattern, group 1 takes only digits and commas. So a page saying
        /// 百度为您找到相关结果约1,234个 gives "1,234" with the comma kept, and a figure written any other way
        /// is not matched.
        /// </summary>
        const string Baidu = "百度为您找到相关结果约([0-9,]+)个";
        /// <summary>
        /// Unlike the others, this pattern expects a space on each side of the number.
        /// </summary>
        const string Google = "找到约 ([0-9,]+) 条结果";
        const string Soso = "搜索到约([0-9,]+)项结果";
        const string Sogou = "找到约([0-9,]+)条结果";
        const string So360 = "找到相关结果约([0-9,]+)个";
        const string Youdao = "共([0-9,]+)条结果";

        static string GetCount(string url, string pattern)
        {
            using (WebClient wc = new WebClient())
            {
                // The page is decoded as UTF-8 so the pattern's Chinese text can match; a page
                // that decodes differently yields "0".
                wc.Encoding = Encoding.UTF8;
                Match m = Regex.Match(wc.DownloadString(url), pattern);
                // Only the first match counts, and no match gives the string "0", never null.
                return m.Success ? m.Groups[1].Value : "0";
            }
        }

        public static string GetYMCount(string domain)
        {
            // The domain is appended as given, without URL encoding, and this query is a plain
            // search rather than a site: query.
            return GetCount("http://www.baidu.com/s?wd=" + domain, Baidu);
        }

        public static string GetYMJRCount(string domain)
        {
            // %3A is an encoded colon, so q1 carries site:domain. The lm value of 1, 7 or 30 is
            // all that differs among these site: queries, and GetYMAllCount leaves it out.
            return GetCount("http://www.baidu.com/s?q1=site%3A" + domain + "&lm=1", Baidu);
        }

        public static string GetYMJRlian(string domain)
        {
            // The domain: queries use the same lm values as the site: ones.
            return GetCount("http://www.baidu.com/s?wd=domain%3A" + domain + "&lm=1", Baidu);
        }

        public static string GetYMZhouCount(string domain)
        {
            return GetCount("http://www.baidu.com/s?q1=site%3A" + domain + "&lm=7", Baidu);
        }

        public static string GetYMzhoulian(string domain)
        {
            return GetCount("http://www.baidu.com/s?wd=domain%3A" + domain + "&lm=7", Baidu);
        }

        public static string GetYMYueCount(string domain)
        {
            return GetCount("http://www.baidu.com/s?q1=site%3A" + domain + "&lm=30", Baidu);
        }

        public static string GetYMyuelian(string domain)
        {
            return GetCount("http://www.baidu.com/s?wd=domain%3A" + domain + "&lm=30", Baidu);
        }

        public static string GetYMAllCount(string domain)
        {
            return GetCount("http://www.baidu.com/s?q1=site%3A" + domain, Baidu);
        }

        public static string GetYMAllFanlian(string domain)
        {
            return GetCount("http://www.baidu.com/s?wd=domain%3A" + domain, Baidu);
        }

        public static string GetGGAllsl(string domain)
        {
            return GetCount("http://www.google.com.hk/search?q=site%3A" + domain, Google);
        }

        public static string GetGGAllfl(string domain)
        {
            return GetCount("http://www.google.com.hk/search?q=link%3A" + domain, Google);
        }

        public static string GetSSSlCount(string domain)
        {
            return GetCount("http://www.soso.com/q?&w=site%3A" + domain, Soso);
        }

        public static string GetSSFlCount(string domain)
        {
            return GetCount("http://www.soso.com/q?w=link%3A" + domain, Soso);
        }

        public static string GetSGSlCount(string domain)
        {
            return GetCount("http://www.sogou.com/web?query=site%3A" + domain, Sogou);
        }

        public static string GetSGFlCount(string domain)
        {
            // Sogou and 360 count the quoted domain (%22 is a double quote) instead of a link:
            // query.
            return GetCount("http://www.sogou.com/web?query=%22" + domain + "%22", Sogou);
        }

        public static string Get360SlCount(string domain)
        {
            return GetCount("http://www.so.com/s?q=site%3A" + domain, So360);
        }

        public static string Get360FlCount(string domain)
        {
            return GetCount("http://www.so.com/s?q=%22" + domain + "%22", So360);
        }

        public static string GetYDSlCount(string domain)
        {
            return GetCount("http://www.youdao.com/search?q=site%3A" + domain, Youdao);
        }

        public static string GetYDFlCount(string domain)
        {
            return GetCount("http://www.youdao.com/search?q=link%3A" + domain, Youdao);
        }
    }
}
