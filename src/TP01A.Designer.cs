namespace Obdalin.Forms
{
    partial class TP01A
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.funButtons1 = new Obdalin.Controls.FunButtons();
            this.tabTControl1 = new Obdalin.Controls.TabTControl();
            this.tabTP01A1 = new System.Windows.Forms.TabPage();
            this.dataTP01H = new Obdalin.Controls.DataContainer();
            this.grdTP01H = new Obdalin.Controls.DataGridViews(this.components);
            this.tabTControl1.SuspendLayout();
            this.tabTP01A1.SuspendLayout();
            this.dataTP01H.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTP01H)).BeginInit();
            this.SuspendLayout();
            // 
            // funButtons1
            // 
            this.funButtons1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.funButtons1.Caption = "托盘资料";
            this.funButtons1.Dock = System.Windows.Forms.DockStyle.Top;
            this.funButtons1.EditFunButton = new Obdalin.Controls.FunbarRange("托盘资料", "000111010000111111111", "", "", "Q1,查询托盘,True;");
            this.funButtons1.IsEdit = false;
            this.funButtons1.Location = new System.Drawing.Point(0, 0);
            this.funButtons1.Name = "funButtons1";
            this.funButtons1.Size = new System.Drawing.Size(792, 30);
            this.funButtons1.TabIndex = 0;
            // 
            // tabTControl1
            // 
            this.tabTControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabTControl1.Controls.Add(this.tabTP01A1);
            this.tabTControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTControl1.HotTrack = true;
            this.tabTControl1.Location = new System.Drawing.Point(0, 30);
            this.tabTControl1.Name = "tabTControl1";
            this.tabTControl1.SelectedIndex = 0;
            this.tabTControl1.Size = new System.Drawing.Size(792, 543);
            this.tabTControl1.TabIndex = 1;
            // 
            // tabTP01A1
            // 
            this.tabTP01A1.Controls.Add(this.dataTP01H);
            this.tabTP01A1.Location = new System.Drawing.Point(4, 4);
            this.tabTP01A1.Name = "tabTP01A1";
            this.tabTP01A1.Padding = new System.Windows.Forms.Padding(3);
            this.tabTP01A1.Size = new System.Drawing.Size(784, 518);
            this.tabTP01A1.TabIndex = 0;
            this.tabTP01A1.Text = "托盘资料";
            this.tabTP01A1.UseVisualStyleBackColor = true;
            // 
            // dataTP01H
            // 
            this.dataTP01H.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataTP01H.ContainerType = Obdalin.Framework.TagContainerType.Master;
            this.dataTP01H.Controls.Add(this.grdTP01H);
            this.dataTP01H.DataAll = true;
            this.dataTP01H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataTP01H.Location = new System.Drawing.Point(3, 3);
            this.dataTP01H.Name = "dataTP01H";
            this.dataTP01H.Size = new System.Drawing.Size(778, 512);
            this.dataTP01H.TabIndex = 0;
            // 
            // grdTP01H
            // 
            this.grdTP01H.AllowUserToAddRows = false;
            this.grdTP01H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTP01H.Location = new System.Drawing.Point(0, 0);
            this.grdTP01H.Name = "grdTP01H";
            this.grdTP01H.ReadOnly = true;
            this.grdTP01H.RowHeadersVisible = false;
            this.grdTP01H.RowTemplate.Height = 23;
            this.grdTP01H.Size = new System.Drawing.Size(774, 508);
            this.grdTP01H.TabIndex = 0;
            // 
            // TP01A
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.tabTControl1);
            this.Controls.Add(this.funButtons1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "TP01A";
            this.Text = "托盘资料";
            this.tabTControl1.ResumeLayout(false);
            this.tabTP01A1.ResumeLayout(false);
            this.dataTP01H.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTP01H)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obdalin.Controls.FunButtons funButtons1;
        private Obdalin.Controls.TabTControl tabTControl1;
        private System.Windows.Forms.TabPage tabTP01A1;
        private Obdalin.Controls.DataContainer dataTP01H;
        private Obdalin.Controls.DataGridViews grdTP01H;
    }
}
