/*
 * Shows a borderless window whose title strip can be dragged, minimizes or closes the app, and
 * hosts a WebBrowser page for looking up how many pages and links search engines report for a
 * site. On load the form reads a template, has SetHtml.WriteIncluded render stage 0 from the
 * shared WebPages.BDincluded object, and navigates the browser. A click on the page element with
 * id "1" reads the address box, normalizes it into turl and starts the BackgroundWorker. The
 * worker runs GetData for steps 0 to 19, each filling fields of bd with HTML. Each step reports
 * progress so the UI thread re-renders the page, and the zt flag blocks new lookups until the
 * worker completes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Net;
using WebPages;

namespace BDincluded
{
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        /// <summary>
        /// imgzuixiao works as the minimize button and imgX as the close button; their click
        /// handlers minimize the form or end the process.
        /// </summary>
        private System.Windows.Forms.PictureBox imgzuixiao;
        private System.Windows.Forms.PictureBox imgX;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.IContainer components = null;

        #region Dispose 清理资源
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out panel2 to fill the form, with panel1 as a 28-pixel title strip and webBrowser1
        /// below it. panel1 is added after webBrowser1, so it is docked first and takes the top
        /// edge; the Fill browser then gets what is left, and its Location value is replaced by
        /// docking.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDincluded.Form1));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.imgzuixiao = new System.Windows.Forms.PictureBox();
            this.imgX = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgzuixiao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgX)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // backgroundWorker1
            //
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            //
            // webBrowser1
            //
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 28);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(649, 485);
            this.webBrowser1.TabIndex = 4;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            //
            // panel1
            //
            this.panel1.BackgroundImage = global::BDincluded.Properties.Resources.title_bj;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.imgzuixiao);
            this.panel1.Controls.Add(this.imgX);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(649, 28);
            this.panel1.TabIndex = 6;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.ErrorImage = global::BDincluded.Properties.Resources._02;
            this.pictureBox1.Image = global::BDincluded.Properties.Resources._02;
            this.pictureBox1.InitialImage = global::BDincluded.Properties.Resources._02;
            this.pictureBox1.Location = new System.Drawing.Point(5, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 21);
            this.pictureBox1.TabIndex = 101;
            this.pictureBox1.TabStop = false;
            //
            // imgzuixiao
            //
            this.imgzuixiao.BackColor = System.Drawing.Color.Transparent;
            this.imgzuixiao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imgzuixiao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgzuixiao.Image = global::BDincluded.Properties.Resources.zxleave;
            this.imgzuixiao.Location = new System.Drawing.Point(574, 0);
            this.imgzuixiao.Margin = new System.Windows.Forms.Padding(0);
            this.imgzuixiao.Name = "imgzuixiao";
            this.imgzuixiao.Size = new System.Drawing.Size(29, 23);
            this.imgzuixiao.TabIndex = 100;
            this.imgzuixiao.TabStop = false;
            this.imgzuixiao.Click += new System.EventHandler(this.imgzuixiao_Click);
            this.imgzuixiao.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgzuixiao_MouseDown);
            this.imgzuixiao.MouseEnter += new System.EventHandler(this.imgzuixiao_MouseEnter);
            this.imgzuixiao.MouseLeave += new System.EventHandler(this.imgzuixiao_MouseLeave);
            //
            // imgX
            //
            this.imgX.BackColor = System.Drawing.Color.Transparent;
            this.imgX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.imgX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgX.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imgX.ErrorImage")));
            this.imgX.Image = global::BDincluded.Properties.Resources.Xleave;
            this.imgX.Location = new System.Drawing.Point(609, 0);
            this.imgX.Margin = new System.Windows.Forms.Padding(0);
            this.imgX.Name = "imgX";
            this.imgX.Size = new System.Drawing.Size(39, 23);
            this.imgX.TabIndex = 99;
            this.imgX.TabStop = false;
            this.imgX.Click += new System.EventHandler(this.imgX_Click);
            this.imgX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgX_MouseDown);
            this.imgX.MouseEnter += new System.EventHandler(this.imgX_MouseEnter);
            this.imgX.MouseLeave += new System.EventHandler(this.imgX_MouseLeave);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(32, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 96;
            this.label1.Text = "收录查询工具";
            //
            // panel2
            //
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.webBrowser1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(651, 515);
            this.panel2.TabIndex = 7;
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 515);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收录查询工具";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgzuixiao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgX)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Gate for Document_MouseDown: false from the moment a lookup starts until
        /// RunWorkerCompleted, so clicks during a lookup are ignored.
        /// </summary>
        bool zt = true;
        string turl = "";
        /// <summary>
        /// Template text read once at load and passed to every WriteIncluded call.
        /// </summary>
        string downurlinfo = "";
        /// <summary>
        /// Shared between the worker thread, which sets its fields in GetData, and the UI thread,
        /// which renders them in ProgressChanged.
        /// </summary>
        WebPages.BDincluded bd;
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// bd must exist and stage 0 must be written before showweb navigates, since the page is
        /// rendered from them.
        /// </summary>
        void Form1_Load(object sender, EventArgs e)
        {
            bd =new WebPages.BDincluded();
            WinControl.GetRight(this);
            downurlinfo = SetHtml.Read(WinModel.urlinfoshang);
            SetHtml.WriteIncluded(0, downurlinfo,bd);
            Control.CheckForIllegalCrossThreadCalls = false;
            showweb();
        }

        /// <summary>
        /// Releases the mouse capture and sends WM_SYSCOMMAND with the move command, so Windows
        /// drags the borderless form as if its caption were held.
        /// </summary>
        void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            WinControl.ReleaseCapture();
            WinControl.SendMessage(Handle, 0x0112, 0xF012, 0);
        }

        void imgX_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process at once with exit code 0.
            Environment.Exit(0);
            Close();
        }

        /// <summary>
        /// The close and minimize images switch backgrounds on press, enter and leave; no MouseUp
        /// handler is wired, so the pressed image stays until the pointer leaves.
        /// </summary>
        void imgX_MouseDown(object sender, MouseEventArgs e)
        {
            imgX.BackgroundImage = Properties.Resources.XDown;
        }

        void imgX_MouseEnter(object sender, EventArgs e)
        {
            imgX.BackgroundImage = Properties.Resources.XEnter;
        }

        void imgX_MouseLeave(object sender, EventArgs e)
        {
            imgX.BackgroundImage = Properties.Resources.Xleave;
        }

        void imgzuixiao_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        void imgzuixiao_MouseDown(object sender, MouseEventArgs e)
        {
            imgzuixiao.BackgroundImage = Properties.Resources.zxDown;
        }

        void imgzuixiao_MouseEnter(object sender, EventArgs e)
        {
            imgzuixiao.BackgroundImage = Properties.Resources.zxEnter;
        }

        void imgzuixiao_MouseLeave(object sender, EventArgs e)
        {
            imgzuixiao.BackgroundImage = Properties.Resources.zxleave;
        }

        /// <summary>
        /// ORs in the WS_MINIMIZEBOX style bit, so the borderless form can still be minimized and
        /// restored from the taskbar.
        /// </summary>
        protected override CreateParams CreateParams
        {

            get
            {

                CreateParams cp = base.CreateParams;

                cp.Style |= 0x20000;

                return cp;

            }

        }
        /// <summary>
        /// A handler is attached on each completed load, because each load creates a new Document
        /// object.
        /// </summary>
        void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WinControl.ShowSelf(webBrowser1);
            webBrowser1.Document.MouseDown += new HtmlElementEventHandler(Document_MouseDown);
            
        }
        /// <summary>
        /// Any exception, such as a click where GetElementFromPoint returns null, is swallowed by
        /// the outer catch, so a stray click does nothing.
        /// </summary>
        void Document_MouseDown(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (!zt)
                {
                    return;
                }
                // GetElementFromPoint uses browser client coordinates, so the cursor's screen
                // position is converted first.
                Point p = webBrowser1.PointToClient(System.Windows.Forms.Cursor.Position);
                HtmlElement el = webBrowser1.Document.GetElementFromPoint(p);
                string id = el.Id;
                // Only an element whose id passes helpcom.IsNum and equals "1" starts a lookup;
                // other numeric ids fall through.
                if (helpcom.IsNum(id))
                {
                    if (id == "1")
                    {
                        // If no element "txturl" exists, the call throws and the inner catch ends
                        // the click quietly.
                        string stringurl = this.webBrowser1.Document.GetElementById("txturl").GetAttribute("value").Trim();
                        try
                        {
                            turl = helpcom.ToDBC(stringurl).Replace("http://", "").Replace("https://", "");
                            if (turl.Length == 0 || turl == "请输入网站地址")
                            {
                                MessageBox.Show("请输入网站地址！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The third cell of the first table holds the button label. Both the
                            // initial "提&nbsp;&nbsp;交" and a previous "完成" become "获取中" while the
                            // lookup runs.
                            string label = webBrowser1.Document.GetElementsByTagName("table")[0].GetElementsByTagName("td")[2].InnerHtml;
                            string busyLabel = label.Replace("提&nbsp;&nbsp;交", "获取中").Replace("完成", "获取中");
                            webBrowser1.Document.GetElementsByTagName("table")[0].GetElementsByTagName("td")[2].InnerHtml = busyLabel;
                            // The IsBusy check avoids the exception RunWorkerAsync throws while a
                            // run is active; zt is cleared first so further clicks return at once.
                            if (!backgroundWorker1.IsBusy)
                            {
                                zt = false;
                                backgroundWorker1.RunWorkerAsync();
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Runs the 20 steps in order on a worker thread. Cancellation is checked only between
        /// steps, and the 100 it reports matches no branch in ProgressChanged.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            for (int i = 0; i < 20; i++)
            {
                if (backgroundWorker1.CancellationPending)
                {
                    // 如果已有请求中断工作，则将工作中断并退出
                    backgroundWorker1.ReportProgress(100);
                    e.Cancel = true;
                    return;
                }
                GetData(i);

            }
        }
        /// <summary>
        /// Runs on the UI thread: percentage 0 re-renders stage 1 after each intermediate step, and
        /// 1 renders stage 2 after the last step.
        /// </summary>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            if (e.ProgressPercentage == 0)
            {
                SetHtml.WriteIncluded(1, downurlinfo, bd);
                WinControl.ShowBlank(webBrowser1);
                webBrowser1.Refresh();
            }
            if (e.ProgressPercentage == 1)
            {

                SetHtml.WriteIncluded(2, downurlinfo, bd);
                WinControl.ShowBlank(webBrowser1);
                webBrowser1.Refresh();
            }
        }
        /// <summary>
        /// Also runs after a cancelled run, so lookups are always enabled again.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            zt = true;
        }
        /// <summary>
        /// Performs one lookup step, setting one or more bd fields to HTML and reporting progress.
        /// Step 0 sets every result field to the loading image, and steps 1 to 19 each replace one
        /// or two with a link. Each link's text is the HTML-encoded count from helpweb, and its
        /// href is that search engine's query for the domain.
        /// </summary>
        void GetData(int i)
        {
            try
            {
                string domain = new Uri("http://" + turl).Host;
                switch (i)
                {
                    case 0:
                        {
                            // The address is wrapped in full-width parentheses and HTML-encoded
                            // before it is put in the page.
                            bd.url = "（" + WebUtility.HtmlEncode(turl) + "）";
                            bd.bdhave = "<img src=\"images/gd.gif\" />";
                            bd.bdflhave = "<img src=\"images/gd.gif\" />";
                            bd.bdsl24 = "<img src=\"images/gd.gif\" />";
                            bd.bdfl24 = "<img src=\"images/gd.gif\" />";
                            bd.bdslzhou = "<img src=\"images/gd.gif\" />";
                            bd.bdflzhou = "<img src=\"images/gd.gif\" />";
                            bd.bdslyue = "<img src=\"images/gd.gif\" />";
                            bd.bdflyue = "<img src=\"images/gd.gif\" />";
                            bd.bdslcount = "<img src=\"images/gd.gif\" />";
                            bd.bdflcount = "<img src=\"images/gd.gif\" />";
                            bd.ggfl = "<img src=\"images/gd.gif\" />";
                            bd.ggsl = "<img src=\"images/gd.gif\" />";
                            bd.sssl = "<img src=\"images/gd.gif\" />";
                            bd.ssfl = "<img src=\"images/gd.gif\" />";
                            bd.sgsl = "<img src=\"images/gd.gif\" />";
                            bd.sgfl = "<img src=\"images/gd.gif\" />";
                            bd.sl360 = "<img src=\"images/gd.gif\" />";
                            bd.fl360 = "<img src=\"images/gd.gif\" />";
                            bd.ydsl = "<img src=\"images/gd.gif\" />";
                            bd.ydfl = "<img src=\"images/gd.gif\" />";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 1:
                        {
                            // Step 1 also sets bdflhave to "--", since this step sets no count for
                            // it.
                            string count = WebUtility.HtmlEncode(helpweb.GetYMCount(domain));
                            bd.bdhave = "<a href=\"http://www.baidu.com/s?wd=" + domain + "\" target=\"_blank\">" + count + "</a>";
                            bd.bdflhave = "--"; 
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 2:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMJRCount(domain));
                            // Steps 2 to 9 alternate site: and domain: queries, with lm=1, lm=7,
                            // lm=30 and then no lm.
                            bd.bdsl24 = "<a href=\"http://www.baidu.com/s?q1=site%3A" + domain + "&lm=1\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 3:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMJRlian(domain));
                            bd.bdfl24 = "<a href=\"http://www.baidu.com/s?wd=domain%3A" + domain + "&lm=1\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 4:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMZhouCount(domain));
                            bd.bdslzhou = "<a href=\"http://www.baidu.com/s?q1=site%3A" + domain + "&lm=7\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 5:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMzhoulian(domain));
                            bd.bdflzhou = "<a href=\"http://www.baidu.com/s?wd=domain%3A" + domain + "&lm=7\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 6:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMYueCount(domain));
                            bd.bdslyue = "<a href=\"http://www.baidu.com/s?q1=site%3A" + domain + "&lm=30\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 7:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMyuelian(domain));
                            bd.bdflyue = "<a href=\"http://www.baidu.com/s?wd=domain%3A" + domain + "&lm=30\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 8:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMAllCount(domain));
                            bd.bdslcount = "<a href=\"http://www.baidu.com/s?q1=site%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 9:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYMAllFanlian(domain));
                            bd.bdflcount = "<a href=\"http://www.baidu.com/s?wd=domain%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 10:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetGGAllsl(domain));
                            // Steps 10 to 19 query other engines, a site: style count followed by
                            // a link count for each engine.
                            bd.ggsl = "<a href=\"http://www.google.com.hk/search?q=site%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 11:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetGGAllfl(domain));
                            bd.ggfl = "<a href=\"http://www.google.com.hk/search?q=link%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 12:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetSSSlCount(domain));
                            bd.sssl = "<a href=\"http://www.soso.com/q?&w=site%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 13:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetSSFlCount(domain));
                            bd.ssfl = "<a href=\"http://www.soso.com/q?w=link%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 14:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetSGSlCount(domain));
                            bd.sgsl = "<a href=\"http://www.sogou.com/web?query=site%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 15:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetSGFlCount(domain));
                            bd.sgfl = "<a href=\"http://www.sogou.com/web?query=%22" + domain + "%22\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 16:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.Get360SlCount(domain));
                            bd.sl360 = "<a href=\"http://www.so.com/s?q=site%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 17:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.Get360FlCount(domain));
                            bd.fl360 = "<a href=\"http://www.so.com/s?q=%22" + domain + "%22\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 18:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYDSlCount(domain));
                            bd.ydsl = "<a href=\"http://www.youdao.com/search?q=site%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            backgroundWorker1.ReportProgress(0);
                        }
                        break;
                    case 19:
                        {
                            string count = WebUtility.HtmlEncode(helpweb.GetYDFlCount(domain));
                            bd.ydfl = "<a href=\"http://www.youdao.com/search?q=link%3A" + domain + "\" target=\"_blank\">" + count + "</a>";
                            // The last step reports 1 instead of 0, which makes ProgressChanged
                            // render the final stage.
                            backgroundWorker1.ReportProgress(1);
                        }
                        break;
                }
            }
            catch
            {
                // A failed last step, or an address that can't be parsed, still reports the final
                // stage, so the page does not stay loading.
                if (i == 19)
                {
                    backgroundWorker1.ReportProgress(1);
                }
            }
        }
        /// <summary>
        /// Browser options are set before Navigate so they already apply to the first loaded
        /// document.
        /// </summary>
        public void showweb()
        {
            webBrowser1.ScriptErrorsSuppressed = true;//禁止脚本错误提示
            webBrowser1.IsWebBrowserContextMenuEnabled = false;//浏览器菜单
            webBrowser1.ScrollBarsEnabled = true;//浏览器滚动条
            webBrowser1.AllowWebBrowserDrop = false;
            webBrowser1.Navigate(WinModel.BDincludeddb);
        }
    }
}
