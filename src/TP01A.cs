/*
 * Lets the user browse, query, save and delete rows of mestp01h through one data container,
 * dataTP01H. Each container event is forwarded to the TP01Client singleton, and any table that
 * comes back replaces the container's contents. Saves and deletes go to the server first, and the
 * local step follows only if the server call succeeds. TP01CallForm creates the form either as an
 * MDI child or as a docked document.
 */
using System.Windows.Forms;
using Obdalin.Applib.APTP01;            
using Obdalin.Controls;
using Obdalin.Framework;
using Obdalin.ClientLibrary;
namespace Obdalin.Forms
{
    public partial class TP01A : BaseForm
    {
        public TP01A()
        {
            InitializeComponent();

            // Points SelectDataConD at dataTP01H, so the DBMove call in the query handler moves
            // the same container that has just received the fetched table.
            SelectDataConD = dataTP01H;
            Client.WriteFormControls(typeof(TP01A), this);

            // Handlers are attached after InitializeComponent because dataTP01H and funButtons1
            // are null until it runs.
            dataTP01H.LoadBlock += new LoadBlockEventHandler(dataTP01H_LoadBlock);
            dataTP01H.SaveRow += new SaveRowEventHandler(dataTP01H_SaveRow);
            dataTP01H.BeforeDataDelete += new BeforeDataDeleteEventHandler(dataTP01H_BeforeDataDelete);
            dataTP01H.AfterDataDelete += new AfterDataDeleteEventHandler(dataTP01H_AfterDataDelete);
            dataTP01H.CancelEdit += new CancelEditEventHandler(dataTP01H_CancelEdit);
            funButtons1.MenuQueryClick += new FunMenusEventHangler(funButtons1_MenuQueryClick);
        }
        private void funButtons1_MenuQueryClick(object sender, FunMenusEventArgs e)
        {
            switch (e.MenuKey)
            {
                case "Q1": //关键字窗体
                    // Opens a lookup window over tp_no and tp_name; if nothing is chosen, Count is
                    // 0 and the handler does nothing.
                    ExchTable dtWin = Client.OpenWin("托盘编号,托盘名称", "80,150", "select tp_no,tp_name from mestp01h", "tp_no");
                    if (dtWin.Count > 0)
                    {
                        string sQuery = dtWin["tp_no"].ToString();
                        // A null result means the client has already shown an error, so the
                        // container keeps its current table.
                        ExchTable dt = TP01Client.Instance.GetDataH(sQuery, TagDBMoveMethod.Current, SqlWhere);
                        if (dt != null)
                        { dataTP01H.ExchTable = dt; SelectDataConD.DBMove(TagDBMoveMethod.Current); }
                    }
                    break;
            }
        }
        private void grdTP01H_CheckOut(object sender, CheckOutEventArgs e)
        {

        }

        private void dataTP01H_LoadBlock(object sender, LoadBlockEventArgs e)
        {
            // Builds the keys for the block the event asks for, then fetches that block with the
            // event's move method and the form's SqlWhere.
            string sKeys = dataTP01H.DBMoveKeys(e);
            ExchTable dt = TP01Client.Instance.GetBrow(sKeys, e.LoadMethod, SqlWhere);
            if (dt != null)
            { dataTP01H.ExchTable = dt; }
        }
        private void dataTP01H_SaveRow(object sender, SaveRowEventArgs e)
        {
            // The packed row goes to the server first, and DataSave runs only if the server
            // accepted it, so a rejected row is never committed locally.
            bool bSaved = TP01Client.Instance.SaveDataH(dataTP01H.PackRow());
            if (bSaved)
            { 
                // The mode is read before DataSave so the switch sees the mode the row was saved
                // in; only Edit needs PreUpdate, and Add does nothing.
                TagEditMode sEditMode = dataTP01H.DataEditMode;
                dataTP01H.DataSave();
                switch (sEditMode)
                {
                    case TagEditMode.Add:
                        break;
                    case TagEditMode.Edit:
                        dataTP01H.PreUpdate();
                        break;
                }
            }
        }
        private void dataTP01H_BeforeDataDelete(object sender, BeforeDataDeleteEventArgs e)
        {
            string sGuid = dataTP01H["guid"].ToString();
            // Sends the current row's guid and sets CalcelDelete when the server deletion fails,
            // so the local row stays.
            e.CalcelDelete = !TP01Client.Instance.DeleteH(sGuid);
        }

        private void dataTP01H_AfterDataDelete(object sender, AfterDataDeleteEventArgs e)
        {
            // Reloads so the container reflects the data after the server-side delete.
            dataTP01H.ReLoad();
        }

        private void dataTP01H_CancelEdit(object sender, CancelEditEventArgs e)
        {
            // Reloads after a cancelled edit so any unsaved changes are dropped from the view.
            dataTP01H.ReLoad();
        }

    }
    public class TP01CallForm : CallForm
    {
        public override void InstanceForm(Form mainForm, string formNo)
        {
            TP01A frmTP01A = new TP01A();
            frmTP01A.MdiParent = mainForm;
            frmTP01A.Show();
        }

        public override void InstanceForm(Panel dockPanel, string formNo)
        {
            TP01A frmTP01A = new TP01A();
            // The panel must actually be a DockPanel, or this cast throws InvalidCastException.
            frmTP01A.Show((DockPanel)dockPanel, DockState.Document);
        }
    }
}
