/*
 * Single-instance window that browses the market site and keeps its login cookies across runs. The
 * constructor records itself in Instance and copies the cookies saved in application settings into
 * the WinINet store. It then navigates home. Navigation events refresh the back and forward
 * buttons. Closing reads the WinINet cookies back through GetCookieContainer into settings and
 * clears Instance. ShowInstance reuses the open window or opens a new one.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Localization;

namespace Creator {
	/// <summary>
	/// ComVisible is needed because the constructor sets this form as wb.ObjectForScripting, which
	/// WebBrowser rejects for types not visible to COM.
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	[ComVisible(true)]
	public class MarketBrowserDialog : Form {
	    /// <summary>
	    /// Set in the constructor and cleared in OnClosing, so it is non-null only while a window
	    /// is open.
	    /// </summary>
	    public static MarketBrowserDialog Instance;

	    private IContainer components;
	    private ToolStrip toolStrip;
	    private ToolStripButton homeButton;
	    private ToolStripButton backButton;
	    private ToolStripButton forwardButton;
	    private WebBrowser wb;

	    [DllImport("wininet.dll", EntryPoint = "InternetGetCookieEx", SetLastError = true)]
	    public static extern bool InternetGetCookieEx(string lpszURL, string lpszCookieName, StringBuilder cookieData, 
	        ref int lpdwDataSize, int dwFlags, IntPtr lpReserved);

	    [DllImport("wininet.dll", EntryPoint = "InternetSetCookie", CharSet = CharSet.Auto, SetLastError = true)]
	    private static extern bool InternetSetCookie(string url, string name, string value);

	    /// <summary>
	    /// WinINet's INTERNET_COOKIE_HTTPONLY flag (0x2000), so HttpOnly cookies are returned too.
	    /// </summary>
	    private const int CookieHttpOnly = 8192;
	    public static int GwlStyle = -16, WsChild = 1073741824;

	    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
	    public static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

	    [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
	    public static extern int GetWindowLong(IntPtr hWnd, int index);

	    [DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
	    private static extern IntPtr SetParent(IntPtr child, IntPtr hWnd);

	    private static readonly Uri MarketUri = new Uri(StringTable.MarketSiteUrl());

	    public static CookieContainer GetCookieContainer(Uri uri) {
	        CookieContainer cookies = null;
	        // On failure the first call writes the needed size into datasize, so the retry uses a
	        // buffer of that size. A negative size ends with null.
	        int datasize = 1024*128;
	        StringBuilder cookieData = new StringBuilder(datasize);
	        if (!InternetGetCookieEx(uri.ToString(), null, cookieData, ref datasize, CookieHttpOnly, IntPtr.Zero)) {
	            if (datasize < 0)
	                return null;
	            cookieData = new StringBuilder(datasize);
	            if (!InternetGetCookieEx(uri.ToString(), null, cookieData, ref datasize, CookieHttpOnly, IntPtr.Zero))
	                return null;
	        }
	        // An empty result yields null, which SaveCookies treats as nothing to save.
	        if (cookieData.Length > 0) {
	            cookies = new CookieContainer();
	            // WinINet gives "a=1; b=2", but SetCookies splits on commas, so this becomes "a=1,
	            // b=2" and yields two cookies.
	            cookies.SetCookies(uri, cookieData.ToString().Replace(';', ','));
	        }
	        return cookies;
	    }

	    public MarketBrowserDialog() {
	      Instance = this;
	      InitializeComponent();
	      wb.AllowWebBrowserDrop = false;
	      wb.IsWebBrowserContextMenuEnabled = false;
	      wb.WebBrowserShortcutsEnabled = false;
	      wb.ObjectForScripting = this;
	      wb.ScriptErrorsSuppressed = true;
	      try { // Load cookies
	          CookieContainer cookies = new CookieContainer();
	          // The saved string has the semicolon form GetCookieHeader writes, so it is converted
	          // the same way. A parse failure is swallowed and the browser starts without cookies.
	          cookies.SetCookies(MarketUri, Properties.Settings.Default.Cookies.Replace(';', ','));
	          foreach (Cookie cookie in cookies.GetCookies(MarketUri)) {
	              InternetSetCookie(MarketUri.ToString(), cookie.Name, cookie.Value);
	          }
	      } catch {}
	      wb.Navigating += OnNavigate;
	      wb.Navigated += OnNavigate;
	      // Cookies are already in WinINet here, so the first request carries them.
	      OnHomeClick(null, null);
	      FormClosing += OnClosing;
	
	      // Sets the back and forward buttons' initial state through the override below.
	      Refresh();
	    }

	    void SaveCookies() {
	      try {
	        CookieContainer cookies = GetCookieContainer(MarketUri);
	        if (cookies == null) return;
	        Properties.Settings.Default.Cookies = cookies.GetCookieHeader(MarketUri);
	        Properties.Settings.Default.Save();
	      } catch {} // Save cookies
	    }

	    void OnHomeClick(object sender, EventArgs e) {
	      wb.Navigate(StringTable.MarketHomeUrl());
	    }

	    public override void Refresh() {
	      base.Refresh();
	      backButton.Enabled = wb.CanGoBack;
	      forwardButton.Enabled = wb.CanGoForward;
	    }

	    internal static void ShowInstance(Form owner) {
	      // An open window whose ParentForm differs from owner is closed. Its OnClosing nulls
	      // Instance, so a new window is created below.
	      if (Instance?.ParentForm != owner)
	        Instance?.Close();
	      if (Instance != null) {
	        Instance.Show();
	        // Toggling TopMost raises the window above others without leaving it pinned on top.
	        Instance.TopMost = true;
	        Instance.Focus();
	        Instance.BringToFront();
	        Instance.TopMost = false;
	      }
	      else 
	        new MarketBrowserDialog().Show();
	    }

	    void OnBackClick(object sender, EventArgs e) {
	      wb.GoBack();
	    }
	    void OnForwardClick(object sender, EventArgs e) {
	      wb.GoForward();
	    }

	    protected override void Dispose(bool disposing) {
	      if (disposing && (components != null))
	        components.Dispose();
	      base.Dispose(disposing);
	    }

	    void InitializeComponent() {
	      ComponentResourceManager resources = new ComponentResourceManager(typeof(MarketBrowserDialog));
	      this.toolStrip = new ToolStrip();
	      this.homeButton = new ToolStripButton();
	      this.forwardButton = new ToolStripButton();
	      this.backButton = new ToolStripButton();
	      this.wb = new WebBrowser();
	      this.toolStrip.SuspendLayout();
	      this.SuspendLayout();
	      this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
	      this.toolStrip.Items.AddRange(new ToolStripItem[] {this.homeButton, this.forwardButton, this.backButton});
	      this.toolStrip.Location = new System.Drawing.Point(0, 0);
	      this.toolStrip.Name = StringTable.ToolStripName();
	      this.toolStrip.Size = new System.Drawing.Size(1008, 39);
	      this.toolStrip.TabIndex = 1;
	      this.toolStrip.Text = StringTable.ToolStripText();
	      this.homeButton.Alignment = ToolStripItemAlignment.Right;
	      this.homeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
	      this.homeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.HomeButtonImageKey())));
	      this.homeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
	      this.homeButton.Margin = new Padding(8, 1, 8, 2);
	      this.homeButton.Name = StringTable.HomeButtonName();
	      this.homeButton.Size = new System.Drawing.Size(36, 36);
	      this.homeButton.Text = StringTable.HomeButtonText();
	      this.homeButton.Click += new System.EventHandler(this.OnHomeClick);
	      this.forwardButton.Alignment = ToolStripItemAlignment.Right;
	      this.forwardButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
	      this.forwardButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ForwardButtonImageKey())));
	      this.forwardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
	      this.forwardButton.Margin = new Padding(8, 1, 8, 2);
	      this.forwardButton.Name = StringTable.ForwardButtonName();
	      this.forwardButton.Size = new System.Drawing.Size(36, 36);
	      this.forwardButton.Text = StringTable.ForwardButtonText();
	      this.forwardButton.Click += OnForwardClick;
	      this.backButton.Alignment = ToolStripItemAlignment.Right;
	      this.backButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
	      this.backButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.BackButtonImageKey())));
	      this.backButton.ImageTransparentColor = System.Drawing.Color.Magenta;
	      this.backButton.Margin = new Padding(8, 1, 8, 2);
	      this.backButton.Name = StringTable.BackButtonName();
	      this.backButton.Size = new System.Drawing.Size(36, 36);
	      this.backButton.Text = StringTable.BackButtonText();
	      this.backButton.Click += OnBackClick;
	      this.wb.Dock = DockStyle.Fill;
	      this.wb.Location = new System.Drawing.Point(0, 39);
	      this.wb.MinimumSize = new System.Drawing.Size(20, 20);
	      this.wb.Name = StringTable.BrowserName();
	      this.wb.Size = new System.Drawing.Size(1008, 690);
	      this.wb.TabIndex = 2;
	      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
	      this.AutoScaleMode = AutoScaleMode.Font;
	      this.ClientSize = new System.Drawing.Size(1008, 729);
	      this.Controls.Add(this.wb);
	      this.Controls.Add(this.toolStrip);
	      this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.MarketFormIconKey())));
	      this.Name = StringTable.MarketFormName();
	      this.StartPosition = FormStartPosition.CenterParent;
	      this.Text = StringTable.MarketFormTitle();
	      this.toolStrip.ResumeLayout(false);
	      this.toolStrip.PerformLayout();
	      this.ResumeLayout(false);
	      this.PerformLayout();
	    }

	    void OnNavigate(object s, WebBrowserNavigatingEventArgs e) { Refresh(); }
	    void OnNavigate(object s, WebBrowserNavigatedEventArgs e) { Refresh(); }
	    void OnClosing(object s, FormClosingEventArgs e) {
	      SaveCookies();
	      Instance = null;
	    }
	}
}
