using System;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide;

/// <summary>
/// The window of a new search (IdeManager.NewSearch): its name is the search's, and it holds the
/// search options set to what the search is for and how it matches. IdeTabOption.Form opens it as
/// a form of its own (owned by the main window when Mdi is set too); else frmSearchTab opens it as
/// a tab of the main window. Built in code.
/// </summary>
internal class frmSearch : Form
{
    private readonly SearchTabInfo _TabInfo;
    internal SearchOptions SearchOptions1;

    public frmSearch(SearchTabInfo info)
    {
        _TabInfo = info ?? throw new ArgumentNullException(nameof(info));
        InitializeComponent();
        Text = info.Name;
    }

    /// <summary>The search this window shows.</summary>
    public SearchTabInfo TabInfo => _TabInfo;

    private void InitializeComponent()
    {
        SearchOptions1 = new SearchOptions();
        SuspendLayout();
        SearchOptions1.Dock = DockStyle.Fill;
        SearchOptions1.Name = "SearchOptions1";
        SearchOptions1.Options = _TabInfo.SearchMode;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(640, 480);
        Controls.Add(SearchOptions1);
        Name = "frmSearch";
        ShowInTaskbar = false;
        Load += frmSearch_Load;
        ResumeLayout(false);
    }

    private void frmSearch_Load(object sender, EventArgs e)
    {
        // The options reach the server through the IDE's application, so they are set up once the
        // window is shown in it.
        if (MyApp.IdeApp == null)
            return;
        SearchOptions1.Initialize(MyApp.IdeApp);
        SearchOptions1.SetCriteria(_TabInfo.SearchFor);
    }
}

/// <summary>The same search window as a tab of the main window (an MDI child).</summary>
internal class frmSearchTab : frmSearch
{
    public frmSearchTab(SearchTabInfo info)
        : base(info)
    {
        Name = "frmSearchTab";
        FormBorderStyle = FormBorderStyle.None;
    }
}
