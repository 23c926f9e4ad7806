// Stand-in for a browser engine: this machine has none for Mono's WebBrowser control. Mono loads
// this assembly (mono-webkit) through its own hook when MONO_BROWSER_ENGINE=webkit. It reads a
// local page, parses its HTML into elements, draws a plain view of its table rows (no CSS, no
// script, no images, no network; a link's text in blue) and raises the document's MouseDown and
// the load events.
// Members the program does not use do nothing or throw NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        const int RowHeight = 24, ColumnWidth = 200, InputWidth = 160;
        internal Control view;
        internal string url;
        Element document, focused;

        public bool Load(IntPtr handle, int width, int height)
        {
            // WebBrowserBase hides Control's events, so they are taken through a Control reference.
            view = Control.FromHandle(handle);
            // Only the page's table rows are drawn, laid out anew on each paint, where a browser
            // engine would render the whole document with its styles.
            view.Paint += delegate (object s, PaintEventArgs e) { Layout(e.Graphics); };
            view.MouseDown += OnMouseDown;
            view.KeyPress += OnKeyPress;
            return true;
        }

        void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (document == null)
            {
                return;
            }
            Element hit = (Element)document.GetElement(e.X, e.Y);
            focused = hit != null && hit.Tag == "input" ? hit : null;
            view.Focus();
            document.OnMouseDown();
        }

        void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (focused == null)
            {
                return;
            }
            string value = focused.GetAttribute("value") ?? "";
            if (e.KeyChar == '\b')
            {
                value = value.Length > 0 ? value.Substring(0, value.Length - 1) : value;
            }
            else if (!char.IsControl(e.KeyChar))
            {
                value += e.KeyChar;
            }
            focused.SetAttribute("value", value);
            view.Invalidate();
        }

        /// <summary>
        /// Lays the page out, and draws it when g is given: each table row a line, its cells at
        /// fixed columns, text runs left to right, an input as a box holding its value, an image as
        /// nothing. Returns each element with its box, an element before those inside it.
        /// </summary>
        internal List<KeyValuePair<Element, Rectangle>> Layout(Graphics g)
        {
            List<KeyValuePair<Element, Rectangle>> boxes = new List<KeyValuePair<Element, Rectangle>>();
            int y = 8;
            foreach (Element tr in document.Descendants("tr"))
            {
                boxes.Add(new KeyValuePair<Element, Rectangle>(tr, new Rectangle(0, y, view.Width, RowHeight)));
                int column = 0;
                foreach (Element cell in tr.Kids)
                {
                    if (cell.Tag == "td" || cell.Tag == "th")
                    {
                        int x = 8 + column++ * ColumnWidth;
                        boxes.Add(new KeyValuePair<Element, Rectangle>(cell, new Rectangle(x, y, ColumnWidth, RowHeight)));
                        Flow(cell, ref x, y, g, boxes);
                    }
                }
                y += RowHeight;
            }
            return boxes;
        }

        void Flow(Element parent, ref int x, int y, Graphics g, List<KeyValuePair<Element, Rectangle>> boxes)
        {
            foreach (Element e in parent.Kids)
            {
                int start = x, index = boxes.Count;
                if (e.Tag == null)
                {
                    string text = Regex.Replace(WebUtility.HtmlDecode(e.Raw), @"\s+", " ");
                    if (text.Trim().Length > 0)
                    {
                        DrawText(g, text, x, y, parent.Tag == "a" ? Color.Blue : Color.Black);
                        x += TextRenderer.MeasureText(text, view.Font).Width;
                    }
                    continue;
                }
                if (e.Tag == "input")
                {
                    if (g != null)
                    {
                        g.FillRectangle(Brushes.White, x, y + 2, InputWidth, RowHeight - 4);
                        g.DrawRectangle(Pens.Gray, x, y + 2, InputWidth, RowHeight - 4);
                    }
                    DrawText(g, e.GetAttribute("value"), x + 2, y, e == focused ? Color.Blue : Color.Black);
                    x += InputWidth + 4;
                }
                else if (e.Tag != "img")
                {
                    Flow(e, ref x, y, g, boxes);
                }
                boxes.Insert(index, new KeyValuePair<Element, Rectangle>(e, new Rectangle(start, y, x - start, RowHeight)));
            }
        }

        void DrawText(Graphics g, string text, int x, int y, Color color)
        {
            if (g != null)
            {
                TextRenderer.DrawText(g, text, view.Font, new Point(x, y + 5), color);
            }
        }

        public INavigation Navigation { get { return this; } }
        public IDocument Document { get { return document; } }

        public void Go(string url)
        {
            // Every load event is raised synchronously inside Go, and the page is read from disk,
            // so an address that is not a file path throws from File.ReadAllText. A browser engine
            // would fetch the page over the network and finish loading later.
            LoadStartedEventArgs started = new LoadStartedEventArgs(url, "");
            if (LoadStarted != null)
            {
                LoadStarted(this, started);
            }
            if (started.Cancel)
            {
                return;
            }
            this.url = url;
            Element page = new Element(this, null, "#document", "");
            page.InnerHTML = File.ReadAllText(url.StartsWith("file:") ? new Uri(url).LocalPath : url);
            document = page;
            focused = null;
            if (LoadCommited != null)
            {
                LoadCommited(this, new LoadCommitedEventArgs(url));
            }
            if (LoadFinished != null)
            {
                LoadFinished(this, new LoadFinishedEventArgs(url));
            }
        }

        public void Go(string url, LoadFlags flags) { Go(url); }
        public void Reload() { Go(url); }
        public void Reload(ReloadOption option) { Go(url); }

        public bool Initialized { get { return view != null; } }
        public bool Offline { get; set; }
        /// <summary>
        /// No history is kept, so back and forward never move, unlike a browser.
        /// </summary>
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }
        /// <summary>
        /// Throws here, where a browser engine gives its window object.
        /// </summary>
        public IWindow Window { get { throw new NotSupportedException(); } }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { throw new NotSupportedException(); }
        public void Render(string html) { throw new NotSupportedException(); }
        public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        /// <summary>
        /// Script is ignored here, where a browser engine would run it.
        /// </summary>
        public void ExecuteScript(string script) { }
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Stop() { }
        public void Go(int offset) { }
        public void Go(int offset, bool relative) { }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event Mono.WebBrowser.ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    /// <summary>
    /// A list of elements, as the DOM hands them out.
    /// </summary>
    public class Elements : ArrayList, IElementCollection
    {
        public Elements(IEnumerable<Element> items)
        {
            foreach (Element e in items)
            {
                Add(e);
            }
        }

        IElement IElementCollection.this[int index] { get { return (IElement)this[index]; } set { this[index] = value; } }
        INode INodeList.this[int index] { get { return (INode)this[index]; } set { this[index] = value; } }
    }

    /// <summary>
    /// A node of the page: the document itself (tag #document), an element, or a run of text
    /// (tag null, its source in Raw). An element's Raw is its start tag as written.
    /// </summary>
    public class Element : IDocument, IElement
    {
        static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z][a-zA-Z0-9]*)((?:[^>""']|""[^""]*""|'[^']*')*)>|<![^>]*>|[^<]+");
        static readonly Regex Attribute = new Regex(@"([^\s=/]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?");
        static readonly string[] VoidTags = { "input", "img", "meta", "br", "hr", "link" };
        readonly WebBrowser browser;
        readonly Element parent;
        readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        internal readonly string Tag, Raw;
        internal readonly List<Element> Kids = new List<Element>();

        internal Element(WebBrowser browser, Element parent, string tag, string raw)
        {
            this.browser = browser;
            this.parent = parent;
            Tag = tag;
            Raw = raw;
        }

        internal IEnumerable<Element> Descendants(string tag)
        {
            foreach (Element kid in Kids)
            {
                if (tag == null || kid.Tag == tag)
                {
                    yield return kid;
                }
                foreach (Element e in kid.Descendants(tag))
                {
                    yield return e;
                }
            }
        }

        internal void OnMouseDown()
        {
            if (MouseDown != null)
            {
                MouseDown(this, new NodeEventArgs(this));
            }
        }

        public string InnerHTML
        {
            get
            {
                string html = "";
                foreach (Element kid in Kids)
                {
                    // The markup is rebuilt from each start tag as it was written, so attributes
                    // changed by SetAttribute don't show in it. A browser's innerHTML serializes
                    // the current attributes instead.
                    html += kid.Tag == null ? kid.Raw : kid.Raw + kid.InnerHTML + (Array.IndexOf(VoidTags, kid.Tag) >= 0 ? "" : "</" + kid.Tag + ">");
                }
                return html;
            }
            set
            {
                Kids.Clear();
                Element current = this;
                foreach (Match m in Token.Matches(value))
                {
                    string tag = m.Groups[2].Value.ToLowerInvariant();
                    if (!m.Groups[2].Success)
                    {
                        if (m.Value[0] != '<')
                        {
                            current.Kids.Add(new Element(browser, current, null, m.Value));
                        }
                    }
                    else if (m.Groups[1].Value == "/")
                    {
                        // An end tag closes the nearest open element of its name and all inside
                        // it, and an end tag with no open match is dropped. Nothing is closed
                        // implicitly, so an unclosed td holds the next td, where HTML parsing
                        // would close the first.
                        for (Element e = current; e != this; e = e.parent)
                        {
                            if (e.Tag == tag)
                            {
                                current = e.parent;
                                break;
                            }
                        }
                    }
                    else
                    {
                        Element e = new Element(browser, current, tag, m.Value);
                        foreach (Match a in Attribute.Matches(m.Groups[3].Value))
                        {
                            e.attributes[a.Groups[1].Value.ToLowerInvariant()] = WebUtility.HtmlDecode(a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value);
                        }
                        current.Kids.Add(e);
                        if (Array.IndexOf(VoidTags, tag) < 0 && !m.Groups[3].Value.EndsWith("/"))
                        {
                            current = e;
                        }
                    }
                }
                // A changed page is drawn anew, as a browser does.
                browser.view.Invalidate();
            }
        }

        public string GetAttribute(string name)
        {
            string value;
            return attributes.TryGetValue(name.ToLowerInvariant(), out value) ? value : null;
        }

        public void SetAttribute(string name, string value) { attributes[name.ToLowerInvariant()] = value; }
        public bool HasAttribute(string name) { return attributes.ContainsKey(name.ToLowerInvariant()); }

        public IElementCollection GetElementsByTagName(string name) { return new Elements(Descendants(name.ToLowerInvariant())); }

        public IElement GetElementById(string id)
        {
            foreach (Element e in Descendants(null))
            {
                if (e.GetAttribute("id") == id)
                {
                    return e;
                }
            }
            return null;
        }

        public IElement GetElement(int x, int y)
        {
            Element hit = null;
            foreach (KeyValuePair<Element, Rectangle> box in browser.Layout(null))
            {
                if (box.Value.Contains(x, y))
                {
                    hit = box.Key;
                }
            }
            // Only the table contents laid out here can be hit, and any other point gives the body
            // rather than the element a browser would report there.
            return hit ?? Body;
        }

        public string Url { get { return browser.url; } }
        public IElement DocumentElement { get { foreach (Element e in Descendants("html")) return e; return null; } }
        public IElement Body { get { foreach (Element e in Descendants("body")) return e; return null; } }
        public string TagName { get { return Tag.ToUpperInvariant(); } }
        public INode Parent { get { return parent; } }
        public IDocument Owner { get { return browser.Document; } }
        public NodeType Type { get { return Tag == null ? NodeType.Text : Tag == "#document" ? NodeType.Document : NodeType.Element; } }

        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
        public event EventHandler LoadStopped;

        static System.Exception No() { return new NotSupportedException(); }
        public IAttribute CreateAttribute(string name) { throw No(); }
        public IElement CreateElement(string tagName) { throw No(); }
        public void Write(string text) { throw No(); }
        public string InvokeScript(string script) { throw No(); }
        public IElement Active { get { throw No(); } }
        public string ActiveLinkColor { get { throw No(); } set { throw No(); } }
        public IElementCollection Anchors { get { throw No(); } }
        public IElementCollection Applets { get { throw No(); } }
        public string Background { get { throw No(); } set { throw No(); } }
        public string BackColor { get { throw No(); } set { throw No(); } }
        public string Charset { get { throw No(); } set { throw No(); } }
        public string Cookie { get { throw No(); } set { throw No(); } }
        public IDocumentType DocType { get { throw No(); } }
        public string Domain { get { throw No(); } }
        public string ForeColor { get { throw No(); } set { throw No(); } }
        public IElementCollection Forms { get { throw No(); } }
        public IElementCollection Images { get { throw No(); } }
        public IDOMImplementation Implementation { get { throw No(); } }
        public string LinkColor { get { throw No(); } set { throw No(); } }
        public IElementCollection Links { get { throw No(); } }
        public IStylesheetList Stylesheets { get { throw No(); } }
        public string Title { get { throw No(); } set { throw No(); } }
        public string VisitedLinkColor { get { throw No(); } set { throw No(); } }
        public IWindow Window { get { throw No(); } }
        public IElement AppendChild(IElement child) { throw No(); }
        public void Blur() { throw No(); }
        public void Focus() { throw No(); }
        public void ScrollIntoView(bool alignWithTop) { throw No(); }
        public IElementCollection All { get { throw No(); } }
        public IElementCollection Children { get { throw No(); } }
        public int ClientWidth { get { throw No(); } }
        public int ClientHeight { get { throw No(); } }
        public int ScrollHeight { get { throw No(); } }
        public int ScrollWidth { get { throw No(); } }
        public int ScrollLeft { get { throw No(); } set { throw No(); } }
        public int ScrollTop { get { throw No(); } set { throw No(); } }
        public int OffsetHeight { get { throw No(); } }
        public int OffsetWidth { get { throw No(); } }
        public int OffsetLeft { get { throw No(); } }
        public int OffsetTop { get { throw No(); } }
        public IElement OffsetParent { get { throw No(); } }
        public string InnerText { get { throw No(); } set { throw No(); } }
        public string OuterText { get { throw No(); } set { throw No(); } }
        public string OuterHTML { get { throw No(); } set { throw No(); } }
        public string Style { get { throw No(); } set { throw No(); } }
        public int TabIndex { get { throw No(); } set { throw No(); } }
        public bool Disabled { get { throw No(); } set { throw No(); } }
        public Stream ContentStream { get { throw No(); } }
        public INode InsertBefore(INode child, INode refChild) { throw No(); }
        public INode ReplaceChild(INode child, INode oldChild) { throw No(); }
        public INode RemoveChild(INode child) { throw No(); }
        public INode AppendChild(INode child) { throw No(); }
        public void FireEvent(string eventName) { throw No(); }
        public void AttachEventHandler(string eventName, EventHandler handler) { throw No(); }
        public void DetachEventHandler(string eventName, EventHandler handler) { throw No(); }
        public void AttachEventHandler(string eventName, Delegate handler) { throw No(); }
        public void DetachEventHandler(string eventName, Delegate handler) { throw No(); }
        public IAttributeCollection Attributes { get { throw No(); } }
        public INodeList ChildNodes { get { throw No(); } }
        public INode FirstChild { get { throw No(); } }
        public INode LastChild { get { throw No(); } }
        public string LocalName { get { throw No(); } }
        public INode Next { get { throw No(); } }
        public INode Previous { get { throw No(); } }
        public string Value { get { throw No(); } set { throw No(); } }
        public IntPtr AccessibleObject { get { throw No(); } }
    }
}
