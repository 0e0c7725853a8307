/*
 * Exercises the TP01 form end to end against a fresh SQLite file for each test. The constructor
 * points DBAccess at a temporary file, runs the table script, seeds three pallets out of tp_no
 * order and opens the form as an MDI child. The helpers find the grid and bar by control name,
 * click bar items by caption, and type into a grid cell. Tables are rendered as their comma-joined
 * second column for comparison.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Applib.APTP01;
using Obdalin.Controls;
using Obdalin.Forms;
using Obdalin.Framework;
using Xunit;

public class TP01Tests : IDisposable
{
    Form frmMain = new Form { IsMdiContainer = true };
    Form frmTP01;

    public TP01Tests()
    {
        DBAccess.ConnectionString = "Data Source=" + Path.GetTempFileName();
        // The rows go in as P03, P01, P02, so a grid that shows P01,P02,P03 proves the ordering by
        // tp_no.
        DBAccess.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../sql/mestp01h.sql"))
            + "insert into mestp01h values ('g3','P03','三号'),('g1','P01','一号'),('g2','P02','二号');");
        frmMain.Show();
        new TP01CallForm().InstanceForm(frmMain, "TP01");
        frmTP01 = frmMain.MdiChildren[0];
    }
    public void Dispose()
    { frmMain.Dispose(); }

    DataGridView Grid => (DataGridView)frmTP01.Controls.Find("grdTP01H", true)[0];
    ToolStrip Bar => (ToolStrip)frmTP01.Controls.Find("funButtons1", true)[0];
    /// <summary>
    /// Column index 1 is tp_no or the selected column, because every query here puts guid first.
    /// </summary>
    string Rows(DataTable dt) => string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[1]));
    string Shown() => Rows(((DataContainer)Grid.Parent).ExchTable);
    string Db(string column) => Rows(DBAccess.Query("select guid," + column + " from mestp01h order by tp_no"));
    object Current() => Grid.CurrentRow.Cells["tp_no"].Value;
    string Enabled() => string.Join(",", Bar.Items.OfType<ToolStripButton>().Where(i => i.Enabled).Select(i => i.Text));
    void Click(string text) => Bar.Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
    void Type(string column, string text)
    {
        Grid.CurrentCell = Grid.CurrentRow.Cells[column];
        Grid.BeginEdit(true);
        // The text is left in the editor uncommitted, so a save depends on PostRow ending the
        // grid's edit.
        Grid.EditingControl.Text = text;
    }

    [Fact]
    public void Opens_as_mdi_child_with_pallets_in_order()
    { Assert.Equal("P01,P02,P03", Shown()); }

    [Fact]
    public void Opens_as_document_of_dock_panel()
    {
        DockPanel dockPanel = new DockPanel();
        frmMain.Dispose();
        frmMain = new Form();
        frmMain.Controls.Add(dockPanel);
        frmMain.Show();
        new TP01CallForm().InstanceForm(dockPanel, "TP01");
        frmTP01 = (Form)dockPanel.Controls[0];
        Assert.Equal("P01,P02,P03", Shown());
    }

    [Fact]
    public void Moves_through_pallets()
    {
        Click("末笔");
        Assert.Equal("P03", Current());
        Click("上笔");
        Assert.Equal("P02", Current());
        Click("首笔");
        Click("下笔");
        Assert.Equal("P02", Current());
    }

    [Fact]
    public void Adds_a_pallet()
    {
        Click("新增");
        Assert.Equal("保存,取消", Enabled());
        Type("tp_no", "P04");
        Click("保存");
        // The seeded guids are two characters long, so the trailing 36 is the new row's Guid
        // string.
        Assert.Equal("2,2,2,36", Db("length(guid)"));
        Assert.Equal("新增,修改,删除,首笔,上笔,下笔,末笔", Enabled());
    }

    [Fact]
    public void Edits_a_pallet()
    {
        Click("下笔");
        Click("修改");
        Type("tp_name", "二号托盘");
        Click("保存");
        Assert.Equal("一号,二号托盘,三号", Db("tp_name"));
    }

    [Fact]
    public void Deletes_a_pallet()
    {
        Click("下笔");
        Click("删除");
        Assert.Equal("P01,P03", Db("tp_no"));
        Assert.Equal("P01,P03", Shown());
    }

    [Fact]
    public void Cancels_an_add()
    {
        Click("新增");
        Type("tp_no", "P09");
        Click("取消");
        Assert.Equal("P01,P02,P03", Db("tp_no"));
        Assert.Equal("P01,P02,P03", Shown());
    }

    [Fact]
    public void Query_pallet_shows_the_pallet_chosen()
    {
        // ShowDialog blocks the test, so a timer on the same UI thread finds the keyword window,
        // types P02 to filter it and closes it with OK.
        Timer tmrWin = new Timer { Interval = 100, Enabled = true };
        tmrWin.Tick += new EventHandler(delegate
        {
            Form frmWin = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "关键字窗体");
            if (frmWin != null)
            {
                tmrWin.Stop();
                frmWin.Controls.OfType<TextBox>().First().Text = "P02";
                frmWin.DialogResult = DialogResult.OK;
            }
        });
        Bar.Items.OfType<ToolStripDropDownButton>().First().DropDownItems[0].PerformClick();
        Assert.Equal("P02", Shown());
    }

    [Fact]
    public void Service_refuses_a_repeated_pallet_number_and_moves_within_SqlWhere()
    {
        ExchParam sendParam = new ExchParam();
        ExchTable dt = (ExchTable)DBAccess.Query("select guid,tp_no,tp_name from mestp01h").Clone();
        dt.Rows.Add("g9", "P01", "重复");
        sendParam["mestp01h"] = dt;
        // P01 already exists, so the insert fails with a UNIQUE error, which the service returns
        // as ErrorText instead of throwing.
        Assert.Contains("UNIQUE", (string)new AppProxy().SaveDataH(sendParam)["ErrorText"]);
        sendParam.AddValueList("g1");
        sendParam.AddLoadMethod(TagDBMoveMethod.Next);
        sendParam.AddSqlWhere("tp_no<>'P02'");
        // Moving Next from g1 (P01) under tp_no<>'P02' skips P02 and yields only P03.
        Assert.Equal("P03", Rows((DataTable)new AppProxy().GetBrow(sendParam)["DataBrow"]));
    }
}
