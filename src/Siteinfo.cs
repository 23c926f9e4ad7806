/*
 * Holds nineteen string values for one object. Each value sits in a private field behind a public
 * property that stores and returns it unchanged. Nothing is computed, checked or converted, so
 * callers must parse any text that holds a number.
 */
using System;

namespace BDincluded
{
    /// <summary>
    /// Runtime serializers that honor this attribute write the private fields by name. Renaming or
    /// removing a field changes the stored form and can break reading data written earlier.
    /// </summary>
    [Serializable]
    public class Siteinfo
    {
        /// <summary>
        /// No field has an initializer and the class declares no constructor, so a new instance
        /// returns null from every property, not an empty string.
        /// </summary>
        private string _bdhave;
        private string _bdsl24;
        private string _bdfl24;
        private string _bdslzhou;
        private string _bdflzhou;
        private string _bdslyue;
        private string _bdflyue;
        private string _bdslcount;
        private string _bdflcount;
        private string _ggfl;
        private string _ggsl;
        private string _sssl;
        private string _ssfl;
        private string _sgsl;
        private string _sgfl;
        private string _sl360;
        private string _fl360;
        private string _ydsl;
        private string _ydfl;
        #region 读写器属性

        /// <summary>
        /// Each accessor pair passes the value straight through: the setter keeps whatever it
        /// receives, including null or empty text, and the getter returns it as is.
        /// </summary>
        public string bdhave
        {
            set { _bdhave = value; }
            get { return _bdhave; }
        }
        public string bdsl24
        {
            set { _bdsl24 = value; }
            get { return _bdsl24; }
        }
        public string bdfl24
        {
            set { _bdfl24 = value; }
            get { return _bdfl24; }
        }
        public string bdslzhou
        {
            set { _bdslzhou = value; }
            get { return _bdslzhou; }
        }
        public string bdflzhou
        {
            set { _bdflzhou = value; }
            get { return _bdflzhou; }
        }
        public string bdslyue
        {
            set { _bdslyue = value; }
            get { return _bdslyue; }
        }
        public string bdflyue
        {
            set { _bdflyue = value; }
            get { return _bdflyue; }
        }
        public string bdslcount
        {
            set { _bdslcount = value; }
            get { return _bdslcount; }
        }
        public string bdflcount
        {
            set { _bdflcount = value; }
            get { return _bdflcount; }
        }
        public string ggfl
        {
            set { _ggfl = value; }
            get { return _ggfl; }
        }
        public string ggsl
        {
            set { _ggsl = value; }
            get { return _ggsl; }
        }
        public string sssl
        {
            set { _sssl = value; }
            get { return _sssl; }
        }
        public string ssfl
        {
            set { _ssfl = value; }
            get { return _ssfl; }
        }
        public string sgsl
        {
            set { _sgsl = value; }
            get { return _sgsl; }
        }
        public string sgfl
        {
            set { _sgfl = value; }
            get { return _sgfl; }
        }
        public string sl360
        {
            set { _sl360 = value; }
            get { return _sl360; }
        }
        public string fl360
        {
            set { _fl360 = value; }
            get { return _fl360; }
        }
        public string ydsl
        {
            set { _ydsl = value; }
            get { return _ydsl; }
        }
        /// <summary>
        /// Adding a value takes both a field and a property. Field-based serialization stores only
        /// the field, so a property can be renamed without changing stored data.
        /// </summary>
        public string ydfl
        {
            set { _ydfl = value; }
            get { return _ydfl; }
        }



        #endregion
    }
}
