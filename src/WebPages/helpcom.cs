namespace WebPages
{
    public static class helpcom
    {
        /// <summary>
        /// True for a non-empty string of the digits 0 to 9 only.
        /// </summary>
        public static bool IsNum(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 全角转半角: the full-width forms U+FF01 to U+FF5E and the ideographic space U+3000.
        /// </summary>
        public static string ToDBC(string s)
        {
            char[] c = s.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '\u3000')
                {
                    c[i] = ' ';
                }
                else if (c[i] >= '\uFF01' && c[i] <= '\uFF5E')
                {
                    c[i] = (char)(c[i] - 0xFEE0);
                }
            }
            return new string(c);
        }
    }
}
