using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Framework;
namespace Obdalin.Controls
{
    // Holds the rows of one table for the grids inside it, through one BindingSource.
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
        // True when all rows are held at once, so moving needs no load.
        public bool DataAll;
        public TagEditMode DataEditMode { get; private set; }

        public ExchTable ExchTable
        {
            get { return dtData; }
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
            get { return ((DataRowView)bsData.Current)[columnName]; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            DBMove(TagDBMoveMethod.First);
        }
        public void DBMove(TagDBMoveMethod method)
        {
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
        // The row a load moves from: none when every row is loaded at once.
        public string DBMoveKeys(LoadBlockEventArgs e)
        { return DataAll || bsData.Current == null ? "" : this["guid"].ToString(); }
        public void ReLoad()
        { LoadBlock?.Invoke(this, new LoadBlockEventArgs { LoadMethod = TagDBMoveMethod.Current }); }

        public void DataAdd()
        {
            DataRowView drv = (DataRowView)bsData.AddNew();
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
            SaveRow?.Invoke(this, new SaveRowEventArgs());
        }
        // The current row alone, keeping its RowState so the service knows an insert from an update.
        public ExchTable PackRow()
        {
            ExchTable dt = (ExchTable)dtData.Clone();
            dt.ImportRow(((DataRowView)bsData.Current).Row);
            return dt;
        }
        public void DataSave()
        {
            dtData.AcceptChanges();
            SetEditMode(TagEditMode.None);
        }
        public void PreUpdate()
        { bsData.ResetCurrentItem(); }
        public void DataCancel()
        {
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
                dtData.AcceptChanges();
                AfterDataDelete?.Invoke(this, new AfterDataDeleteEventArgs());
            }
        }

        // The grids are typed in only while a row is added or edited.
        private void SetEditMode(TagEditMode mode)
        {
            DataEditMode = mode;
            foreach (DataGridView grd in Controls.OfType<DataGridView>())
            { grd.ReadOnly = mode == TagEditMode.None; }
        }
    }
}
