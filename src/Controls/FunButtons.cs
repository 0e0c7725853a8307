/*
 * Builds a toolbar from a FunbarRange: one button for each function whose mask position holds '1',
 * plus a 查询 drop-down whose items raise MenuQueryClick with their key. A button click calls the
 * matching DataContainer method, so DataContainer must be set before any click. IsEdit then reads
 * the container's DataEditMode: while editing, only 保存 and 取消 are enabled, and otherwise every
 * other item is.
 */
using System;
using System.Windows.Forms;
using Obdalin.Framework;
namespace Obdalin.Controls
{
    // Each value is the function's place in FunbarRange.FunMask.
    public enum TagFunButton { Add = 12, Edit, Delete, Save, Cancel, First, Prior, Next, Last }

    public class FunbarRange
    {
        public string FunMask;
        // "key,text,enabled;" for each item of the 查询 drop-down.
        public string MenuQuery;

        public FunbarRange(string caption, string funMask, string menuPrint, string menuReport, string menuQuery)
        { FunMask = funMask; MenuQuery = menuQuery; }
    }

    public class FunButtons : ToolStrip
    {
        static readonly string[] Captions = { "新增", "修改", "删除", "保存", "取消", "首笔", "上笔", "下笔", "末笔" };
        ToolStripLabel lblCaption = new ToolStripLabel();
        public DataContainer DataContainer;
        public event FunMenusEventHangler MenuQueryClick;

        public FunButtons()
        { Items.Add(lblCaption); }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }
        public FunbarRange EditFunButton
        {
            set
            {
                foreach (TagFunButton fun in Enum.GetValues(typeof(TagFunButton)))
                {
                    if (value.FunMask[(int)fun] == '1')
                    {
                        // Captions follow the enum's order, so fun minus Add indexes them: Save
                        // (15) gives index 3, which is 保存.
                        ToolStripButton btnFun = new ToolStripButton(Captions[fun - TagFunButton.Add]) { Tag = fun };
                        btnFun.Click += new EventHandler(FunButton_Click);
                        Items.Add(btnFun);
                    }
                }
                ToolStripDropDownButton ddbQuery = new ToolStripDropDownButton("查询");
                // Each item needs three comma-separated parts, and the third must parse as a bool.
                // For example, "q1,Pallet,true" adds an enabled item with the key q1.
                foreach (string sMenu in value.MenuQuery.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] sItem = sMenu.Split(',');
                    // Mono's PerformClick raises Click and not the drop-down's ItemClicked.
                    ToolStripItem mnuQuery = ddbQuery.DropDownItems.Add(sItem[1]);
                    mnuQuery.Enabled = bool.Parse(sItem[2]);
                    // sItem is declared inside the loop body, so each handler keeps its own item's
                    // key.
                    mnuQuery.Click += new EventHandler(delegate
                    { MenuQueryClick?.Invoke(this, new FunMenusEventArgs { MenuKey = sItem[0] }); });
                }
                Items.Add(ddbQuery);
            }
        }
        public bool IsEdit
        {
            set
            {
                foreach (ToolStripItem item in Items)
                {
                    bool bSaveCancel = Equals(item.Tag, TagFunButton.Save) || Equals(item.Tag, TagFunButton.Cancel);
                    // The caption label is skipped and so stays enabled. The drop-down has no tag,
                    // so it follows the non-editing buttons.
                    if (item != lblCaption)
                    { item.Enabled = value == bSaveCancel; }
                }
            }
        }

        private void FunButton_Click(object sender, EventArgs e)
        {
            TagFunButton fun = (TagFunButton)((ToolStripItem)sender).Tag;
            switch (fun)
            {
                case TagFunButton.Add:
                    DataContainer.DataAdd();
                    break;
                case TagFunButton.Edit:
                    DataContainer.DataEdit();
                    break;
                case TagFunButton.Delete:
                    DataContainer.DataDelete();
                    break;
                case TagFunButton.Save:
                    DataContainer.PostRow();
                    break;
                case TagFunButton.Cancel:
                    DataContainer.DataCancel();
                    break;
                default:
                    // First through Last run in the same order as TagDBMoveMethod, starting at 17.
                    // So Next (19) minus First (17) gives 2, which is TagDBMoveMethod.Next.
                    DataContainer.DBMove((TagDBMoveMethod)(fun - TagFunButton.First));
                    break;
            }
            IsEdit = DataContainer.DataEditMode != TagEditMode.None;
        }
    }
}
