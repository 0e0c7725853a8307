/*
 * Declares the shared form and grid types and the event plumbing of the data container and
 * function bar. BaseForm holds the container that its bars act on, and CallForm is what a host
 * calls to open a form either as an MDI child or inside a panel. The delegates and argument
 * classes carry what each event passes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obdalin.Framework;
namespace Obdalin.Controls
{
    public class BaseForm : DockContent
    {
        public DataContainer SelectDataConD;
        public string SqlWhere = "";
    }

    public abstract class CallForm
    {
        public abstract void InstanceForm(Form mainForm, string formNo);
        public abstract void InstanceForm(Panel dockPanel, string formNo);
    }

    public class TabTControl : TabControl
    {
    }

    public class DataGridViews : DataGridView
    {
        /// <summary>
        /// Adding itself to the container lets the container dispose of the grid together with its
        /// owner.
        /// </summary>
        public DataGridViews(IContainer container)
        { container.Add(this); }
    }

    public delegate void LoadBlockEventHandler(object sender, LoadBlockEventArgs e);
    public delegate void SaveRowEventHandler(object sender, SaveRowEventArgs e);
    public delegate void BeforeDataDeleteEventHandler(object sender, BeforeDataDeleteEventArgs e);
    public delegate void AfterDataDeleteEventHandler(object sender, AfterDataDeleteEventArgs e);
    public delegate void CancelEditEventHandler(object sender, CancelEditEventArgs e);
    public delegate void FunMenusEventHangler(object sender, FunMenusEventArgs e);

    public class LoadBlockEventArgs : EventArgs
    {
        public TagDBMoveMethod LoadMethod;
    }
    public class BeforeDataDeleteEventArgs : EventArgs
    {
        /// <summary>
        /// A BeforeDataDelete handler that sets this to true stops DataContainer.DataDelete from
        /// removing the row.
        /// </summary>
        public bool CalcelDelete;
    }
    public class FunMenusEventArgs : EventArgs
    {
        public string MenuKey;
    }
    public class SaveRowEventArgs : EventArgs
    {
    }
    public class AfterDataDeleteEventArgs : EventArgs
    {
    }
    public class CancelEditEventArgs : EventArgs
    {
    }
    public class CheckOutEventArgs : EventArgs
    {
    }
}
