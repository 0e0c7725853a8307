/*
 * Client-side helpers shared by forms. ClientParam keeps one static pair of request and answer
 * ExchParams: a caller resets it with InitilizeParam before building a request and reads IsSuccess
 * once the answer is stored in GetParam. Client wires every FunButtons field of a form to the
 * form's data container. It also opens a modal keyword window that narrows a query's rows by the
 * prefix typed into its text box.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Framework;
namespace Obdalin.ClientLibrary
{
    public static class ClientParam
    {
        public static ExchParam SendParam;
        public static ExchParam GetParam;

        public static void InitilizeParam()
        { SendParam = new ExchParam(); GetParam = null; }
        public static bool IsSuccess
        {
            // A null GetParam, as InitilizeParam leaves it, counts as a failure until an answer
            // arrives.
            get { return GetParam != null && !GetParam.ContainsKey("ErrorText"); }
        }
    }

    public static class Clientlib
    {
        public static void ErrorShow(ExchParam getParam)
        { MessageBox.Show((string)getParam["ErrorText"], "错误", MessageBoxButtons.OK, MessageBoxIcon.Error); }
    }

    public static class Client
    {
        public static void WriteFormControls(Type formType, BaseForm form)
        {
            // DeclaredOnly reads only the fields declared by formType itself, so a bar held in a
            // field of a base form is not wired here.
            foreach (FieldInfo fi in formType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                FunButtons funButtons = fi.GetValue(form) as FunButtons;
                if (funButtons != null)
                { funButtons.DataContainer = form.SelectDataConD; }
            }
        }

        // The keyword window: answers with the row chosen, or no row when nothing is chosen.
        public static ExchTable OpenWin(string captions, string widths, string sql, string keyField)
        {
            ExchTable dtList = DBAccess.Query(sql);
            ExchTable dtWin = (ExchTable)dtList.Clone();
            string[] sCaptions = captions.Split(',');
            string[] sWidths = widths.Split(',');
            Form frmWin = new Form { Text = "关键字窗体" };
            TextBox txtKey = new TextBox { Dock = DockStyle.Top };
            DataGridView grdWin = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            // Captions and widths pair by position with the query's columns. A widths list shorter
            // than the captions, or a width that is not a number, throws here.
            for (int i = 0; i < sCaptions.Length; i++)
            { grdWin.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = dtList.Columns[i].ColumnName, HeaderText = sCaptions[i], Width = int.Parse(sWidths[i]) }); }
            grdWin.DataSource = dtList.DefaultView;
            frmWin.Controls.Add(grdWin);
            frmWin.Controls.Add(txtKey);
            txtKey.TextChanged += new EventHandler(delegate
            { dtList.DefaultView.RowFilter = keyField + " like '" + txtKey.Text.Replace("'", "''") + "%'"; });
            grdWin.CellDoubleClick += new DataGridViewCellEventHandler((sender, e) =>
            {
                if (e.RowIndex >= 0)
                { frmWin.DialogResult = DialogResult.OK; }
            });
            // Closing the window any other way, or pressing OK with no current row, returns dtWin
            // as an empty copy of the query's columns.
            if (frmWin.ShowDialog() == DialogResult.OK && grdWin.CurrentRow != null)
            { dtWin.ImportRow(((DataRowView)grdWin.CurrentRow.DataBoundItem).Row); }
            frmWin.Dispose();
            return dtWin;
        }
    }
}
