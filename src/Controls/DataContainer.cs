/*
 * A panel that binds one ExchTable, through a BindingSource, to the grids inside it and runs the
 * record cycle the function bar drives: move, add, edit, post, cancel and delete. It does no
 * loading or saving itself. Instead it raises LoadBlock and SaveRow, so its form can call the
 * service and hand a table back through ExchTable. DataEditMode records whether an add or edit is
 * open and switches the grids between read-only and editable.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Framework;
namespace Obdalin.Controls
{
    public class DataContainer : Panel
    {
        BindingSource bsData = new BindingSource();
        ExchTable dtData;

        public event LoadBlockEventHandler LoadBlock;
        public event SaveRowEventHandler SaveRow;
        public event BeforeDataDeleteEventHandler BeforeDataDelete;
        public event AfterDataDeleteEventHandler AfterDataDelete;
        public event CancelEditEventHandler CancelEdit;
        public TagContainerType ContainerType;
        // True when every row is held at once, so moves need no load.
        public bool DataAll;
        public TagEditMode DataEditMode { get; private set; }

        public ExchTable ExchTable
        {
            get { return dtData; }
            // Only the grids already in the panel are bound to the shared BindingSource here.
            set
            {
                dtData = value;
                bsData.DataSource = value;
                foreach (DataGridView grd in Controls.OfType<DataGridView>())
                { grd.DataSource = bsData; }
            }
        }
        public object this[string columnName]
        {
            // Reads from the current row; with no current row this throws, which is why DBMoveKeys
            // checks Current first.
            get { return ((DataRowView)bsData.Current)[columnName]; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The first move runs once the control is created. With no rows yet, it raises
            // LoadBlock with First so the form can fill the container.
            DBMove(TagDBMoveMethod.First);
        }
        public void DBMove(TagDBMoveMethod method)
        {
            // A partly held table, or an empty one, always goes through LoadBlock, which leaves
            // fetching the neighbouring row to the form.
            if (!DataAll || bsData.Count == 0)
            {
                LoadBlock?.Invoke(this, new LoadBlockEventArgs { LoadMethod = method });
                return;
            }
            switch (method)
            {
                case TagDBMoveMethod.First:
                    bsData.MoveFirst();
                    break;
                case TagDBMoveMethod.Prior:
                    bsData.MovePrevious();
                    break;
                case TagDBMoveMethod.Next:
                    bsData.MoveNext();
                    break;
                case TagDBMoveMethod.Last:
                    bsData.MoveLast();
                    break;
                default:
                    bsData.ResetCurrentItem();
                    break;
            }
        }
        public string DBMoveKeys(LoadBlockEventArgs e)
        { return DataAll || bsData.Current == null ? "" : this["guid"].ToString(); }
        public void ReLoad()
        { LoadBlock?.Invoke(this, new LoadBlockEventArgs { LoadMethod = TagDBMoveMethod.Current }); }

        public void DataAdd()
        {
            DataRowView drv = (DataRowView)bsData.AddNew();
            // The key is set before the row is posted; Guid.ToString gives 36 characters.
            drv["guid"] = Guid.NewGuid().ToString();
            // Mono's BindingSource.AddNew does not move to the new row.
            bsData.Position = bsData.IndexOf(drv);
            SetEditMode(TagEditMode.Add);
        }
        public void DataEdit()
        {
            if (bsData.Current != null)
            { SetEditMode(TagEditMode.Edit); }
        }
        public void PostRow()
        {
            // The cell being typed in is committed first: the function bar does not take the focus.
            foreach (DataGridView grd in Controls.OfType<DataGridView>())
            { grd.EndEdit(); }
            bsData.EndEdit();
            // Mono's grid shows an added row twice once it is ended, until the rows are read again.
            bsData.ResetBindings(false);
            SaveRow?.Invoke(this, new SaveRowEventArgs());
        }
        // The RowState goes along, so the service knows an insert from an update.
        public ExchTable PackRow()
        {
            ExchTable dt = (ExchTable)dtData.Clone();
            dt.ImportRow(((DataRowView)bsData.Current).Row);
            return dt;
        }
        public void DataSave()
        {
            // Accepting the changes makes the saved row Unchanged. A later RejectChanges then
            // keeps it, and a further edit packs it as Modified rather than Added.
            dtData.AcceptChanges();
            SetEditMode(TagEditMode.None);
        }
        public void PreUpdate()
        { bsData.ResetCurrentItem(); }
        public void DataCancel()
        {
            // The cell being typed in is dropped first, or Mono's grid is left on a row that is gone.
            foreach (DataGridView grd in Controls.OfType<DataGridView>())
            { grd.CancelEdit(); }
            bsData.CancelEdit();
            dtData.RejectChanges();
            SetEditMode(TagEditMode.None);
            CancelEdit?.Invoke(this, new CancelEditEventArgs());
        }
        public void DataDelete()
        {
            BeforeDataDeleteEventArgs e = new BeforeDataDeleteEventArgs();
            BeforeDataDelete?.Invoke(this, e);
            if (!e.CalcelDelete)
            {
                bsData.RemoveCurrent();
                // AcceptChanges drops the removed row from the table at once, so no deleted row is
                // left for a later save or RejectChanges.
                dtData.AcceptChanges();
                AfterDataDelete?.Invoke(this, new AfterDataDeleteEventArgs());
            }
        }

        private void SetEditMode(TagEditMode mode)
        {
            DataEditMode = mode;
            foreach (DataGridView grd in Controls.OfType<DataGridView>())
            { grd.ReadOnly = mode == TagEditMode.None; }
        }
    }
}
