/*
 * Acceptance tests that drive the real forms against a live database. Each test adds rows through
 * cls_itblDetail and queues steps on a Ui that click and fill fields once the matching form opens.
 * It then checks the message boxes Ui recorded, the rows the grid shows and the rows read back
 * from tblDetail. Shown and Saved skip rows without this test's tag. Because xUnit builds a new
 * instance for each test, each test gets its own tag, Ui timer and frmDetailGrid, which Dispose
 * releases.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sample;
using Sample.DataClasses;
using Sample.GUI;
using Sample.Interface;
using Validate.Validation_Controls;
using Xunit;

// What a user does with the program, played on its forms against the database that db/start serves.
public class DetailTests : IDisposable
{
    // Each test's rows start with a text of their own, so that rows of other tests and runs don't count.
    private readonly string tag = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
    /// <summary>
    /// The constructor starts Ui's timer, which does the queued steps while a modal loop or Run is
    /// pumping messages.
    /// </summary>
    private readonly Ui ui = new Ui();
    private readonly frmDetailGrid grid = new frmDetailGrid();

    public void Dispose()
    {
        grid.Dispose();
        ui.Dispose();
    }

    [Fact]
    public void Button1OpensTheGridOfTblDetailAndClosingForm1EndsTheProgram()
    {
        // Three steps run in order inside the loop of Application.Run, which returns only when the
        // last step closes Form1.
        AddRow(tag);
        string caption = null;
        int rows = 0;
        ui
            .On<Form1>(f => Ui.Find<Button>(f, "button1").PerformClick())
            .On<frmDetailGrid>(g =>
            {
                DataGrid dataGrid = Ui.Find<DataGrid>(g, "Grid");
                caption = dataGrid.CaptionText;
                rows = ((DataTable)dataGrid.DataSource).Rows.Count;
                Ui.Find<Button>(g, "btnclose").PerformClick();
            })
            .On<Form1>(f => f.Close())
            .Run(() => Application.Run(new Form1()));
        Assert.Empty(ui.Messages);
        Assert.Equal("tblDetail", caption);
        // The grid holds every row of tblDetail, not only this test's, so its count is compared
        // with a fresh read of the table.
        Assert.Equal(new cls_itblDetail().GettblDetail().Tables[0].Rows.Count, rows);
    }

    [Fact]
    public void NewSavesTheFilledFormWithThePickedMaster()
    {
        grid.Show();
        ui
            .On<frmDetail>(f =>
            {
                // The test expects index 1 of the group's only ComboBox to be saved as MasterID 2.
                Ui.Find<GroupBox>(f, "groupBox1").Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                Fill(f, tag, "three");
                Ui.Find<Button>(f, "btnok").PerformClick();
            })
            .Run(() => Ui.Find<Button>(grid, "btnnew").PerformClick());
        Assert.Equal(new[] { "Successfully Added" }, ui.Messages);
        // The new row appearing in Shown shows the grid reloaded after the save.
        Assert.Equal(new[] { tag }, Shown());
        Assert.Equal(2, (int)Row(tag)["MasterID"]);
        Assert.Equal("three", Row(tag)["DetailFieldThree"]);
    }

    [Fact]
    public void EditAndDoubleClickSaveTheChangedRow()
    {
        AddRow(tag + "0");
        AddRow(tag + "a");
        // the grid in an MDI parent, sorted newest first as a click on the detailid header sorts it
        Form parent = new Form();
        parent.IsMdiContainer = true;
        grid.MdiParent = parent;
        parent.Show();
        grid.Show();
        View().Sort = "detailid DESC";
        Select(tag + "a");
        string loaded = null;
        ui
            .On<frmDetail>(f =>
            {
                loaded = Fields(f)[0].Text;
                Fill(f, tag + "b", "three");
                Ui.Find<Button>(f, "btnok").PerformClick();
            })
            .Run(() => Ui.Find<Button>(grid, "btnedit").PerformClick());
        Assert.Equal(tag + "a", loaded);
        Assert.Equal(new[] { "Successfully Updated" }, ui.Messages);
        // Shown keeps table order, so the edited row stays second: "b" has replaced "a" and "0" is
        // untouched.
        Assert.Equal(new[] { tag + "0", tag + "b" }, Shown());
        Assert.True(grid.Enabled);

        // The sort is set again, so the double-click edit also works against a descending view.
        View().Sort = "detailid DESC";
        Select(tag + "b");
        ui
            .On<frmDetail>(f =>
            {
                loaded = Fields(f)[0].Text;
                Fill(f, tag + "c", "three");
                Ui.Find<Button>(f, "btnok").PerformClick();
            })
            .Run(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Find<DataGrid>(grid, "Grid"), new object[] { EventArgs.Empty }));
        Assert.Equal(tag + "b", loaded);
        Assert.Equal(new[] { "Successfully Updated", "Successfully Updated" }, ui.Messages);
        Assert.Equal(new[] { tag + "0", tag + "c" }, Shown());
        parent.Dispose();
    }

    [Fact]
    public void DeleteYesRemovesTheRow()
    {
        AddRow(tag);
        grid.Show();
        Select(tag);
        // The first box, the delete question, gets Yes; the following success box gets its first
        // button.
        ui.Answer("Yes");
        // With no steps queued, Run ends 300 ms after the click, once both boxes are answered.
        ui.Run(() => Ui.Find<Button>(grid, "btndelete").PerformClick());
        Assert.Equal(new[] { "Are You Sure You Want To Delete This Record", "Successfully Deleted" }, ui.Messages);
        Assert.Empty(Shown());
    }

    [Fact]
    public void SearchKeepsTheRowsWhoseDetailFieldOneStartsWithTheText()
    {
        // "o'k" checks that a quote in the search text filters without raising an error box.
        foreach (string one in new[] { "apple", "apricot", "banana", "o'k" })
            AddRow(tag + one);
        grid.Show();
        TextBox search = Ui.Find<TextBox>(grid, "txtsearch");
        // Setting Text filters at once: "ap" keeps apple and apricot and drops banana.
        search.Text = tag + "ap";
        Assert.Equal(new[] { tag + "apple", tag + "apricot" }, Shown());
        search.Text = tag + "o'";
        Assert.Equal(new[] { tag + "o'k" }, Shown());
        search.Text = "";
        Assert.Equal(4, Shown().Length);
        Assert.Empty(ui.Messages);
    }

    [Fact]
    public void OkWithAnEmptyFieldShowsTheErrorAndSavesNothing()
    {
        grid.Show();
        string error = null;
        bool open = false;
        ui
            .On<frmDetail>(f =>
            {
                // DetailFieldOne is left empty and the tag goes into DetailFieldThree, so Saved
                // can still tell whether this attempt wrote a row.
                Fill(f, "", tag);
                Ui.Find<Button>(f, "btnok").PerformClick();
                error = f.error.GetError(f.lblerror);
                // The form must still be open after OK; the Cancel click that follows closes it,
                // so the queued steps finish.
                open = f.Visible;
                Ui.Find<Button>(f, "btncancel").PerformClick();
            })
            .Run(() => Ui.Find<Button>(grid, "btnnew").PerformClick());
        Assert.StartsWith("The following fields have invalid/empty values", error);
        Assert.True(open);
        Assert.Empty(ui.Messages);
        Assert.Empty(Saved(r => r["DetailFieldThree"].ToString() == tag));
    }

    [Fact]
    public void ARefusalOfTheDatabaseIsShownInItsOwnWords()
    {
        grid.Show();
        ui
            .On<frmDetail>(f =>
            {
                // The tag's 9 characters plus 60 more make 69, over the 50-character column, so
                // the database refuses the insert.
                Fill(f, tag + new string('x', 60), "three");
                Ui.Find<Button>(f, "btnok").PerformClick();
            })
            .Run(() => Ui.Find<Button>(grid, "btnnew").PerformClick());
        Assert.StartsWith("Can't Add Record", ui.Messages.Single());
        // The box carries the database's own error text after the form's prefix.
        Assert.Contains("value too long for type character varying(50)", ui.Messages.Single());
        Assert.Empty(Saved(r => r["DetailFieldOne"].ToString().StartsWith(tag)));
    }

    [Fact]
    public void CancelClosesTheEntryFormAndSavesNothing()
    {
        AddRow(tag);
        grid.Show();
        Select(tag);
        ui
            .On<frmDetail>(f =>
            {
                Fill(f, tag + "edited", "three");
                Ui.Find<Button>(f, "btncancel").PerformClick();
            })
            .Run(() => Ui.Find<Button>(grid, "btnedit").PerformClick());
        // The grid is enabled again once the edit form is cancelled.
        Assert.True(grid.Enabled);

        frmDetail added = null;
        ui
            .On<frmDetail>(f =>
            {
                added = f;
                Fill(f, tag + "new", "three");
                Ui.Find<Button>(f, "btncancel").PerformClick();
            })
            .Run(() => Ui.Find<Button>(grid, "btnnew").PerformClick());
        Assert.True(added.IsDisposed);
        Assert.Empty(ui.Messages);
        // Only the untouched row is in the table: neither the cancelled edit nor the cancelled new
        // row was written.
        Assert.Equal(new[] { tag }, Saved(r => r["DetailFieldOne"].ToString().StartsWith(tag)).Select(r => r["DetailFieldOne"]));
    }

    private void AddRow(string one)
    {
        cls_dtblDetail row = new cls_dtblDetail();
        row.MasterID = 1;
        row.DetailFieldOne = one;
        row.DetailFieldThree = "three";
        // True means Execute ran the insert; a failure would leave its message in m_Error.
        Assert.True(new cls_itblDetail().AddtblDetail(row));
    }

    /// <summary>
    /// The tests treat the group's first RegExTextBox as DetailFieldOne and the second as
    /// DetailFieldThree.
    /// </summary>
    private static RegExTextBox[] Fields(frmDetail form)
    {
        return Ui.Find<GroupBox>(form, "groupBox1").Controls.OfType<RegExTextBox>().ToArray();
    }

    private static void Fill(frmDetail form, string one, string three)
    {
        Fields(form)[0].Text = one;
        Fields(form)[1].Text = three;
    }

    private DataRow[] Rows()
    {
        // Rows come in the table's order, which a sort of the view doesn't change.
        return ((DataTable)Ui.Find<DataGrid>(grid, "Grid").DataSource).Rows.Cast<DataRow>().ToArray();
    }

    // DetailFieldOne of the grid's rows of this test, in the grid's order
    private string[] Shown()
    {
        return Rows().Select(r => r["DetailFieldOne"].ToString()).Where(one => one.StartsWith(tag)).ToArray();
    }

    private DataRow Row(string one)
    {
        // Single throws unless exactly one row has this DetailFieldOne.
        return Rows().Single(r => r["DetailFieldOne"].ToString() == one);
    }

    // selects the row at its place in the grid's view, which a sort reorders
    private void Select(string one)
    {
        DataRow row = Row(one);
        // The grid's current row index counts positions in the view, so the table row is looked up
        // in DefaultView. After a descending sort, the "a" row of two sits at index 0.
        Ui.Find<DataGrid>(grid, "Grid").CurrentRowIndex = View().Cast<DataRowView>().ToList().FindIndex(v => v.Row == row);
    }

    private DataView View()
    {
        return ((DataTable)Ui.Find<DataGrid>(grid, "Grid").DataSource).DefaultView;
    }

    private static DataRow[] Saved(Func<DataRow, bool> fits)
    {
        // Reads the table straight from the database, apart from what the grid shows.
        return new cls_itblDetail().GettblDetail().Tables[0].Rows.Cast<DataRow>().Where(fits).ToArray();
    }
}
