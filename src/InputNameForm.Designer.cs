namespace 生徒美術展データ入力アプリVersion2
{
    partial class InputNameForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputNameForm));
            this.dgvName = new System.Windows.Forms.DataGridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.印刷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.生徒氏名一覧のExcel出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.編集ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全データ消去ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.学年を増やし卒業生を消去ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.このデータを削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvName)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvName
            // 
            this.dgvName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvName.Location = new System.Drawing.Point(0, 24);
            this.dgvName.MultiSelect = false;
            this.dgvName.Name = "dgvName";
            this.dgvName.RowTemplate.Height = 21;
            this.dgvName.Size = new System.Drawing.Size(300, 407);
            this.dgvName.TabIndex = 8;
            this.dgvName.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dgvName_CellContextMenuStripNeeded);
            this.dgvName.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvName_CellMouseDown);
            this.dgvName.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvName_CellEnter);
            this.dgvName.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvName_CellValueChanged);
            this.dgvName.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvName_EditingControlShowing);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.編集ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(300, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip2";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.印刷ToolStripMenuItem,
            this.生徒氏名一覧のExcel出力ToolStripMenuItem,
            this.閉じるToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // 印刷ToolStripMenuItem
            // 
            this.印刷ToolStripMenuItem.Name = "印刷ToolStripMenuItem";
            this.印刷ToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.印刷ToolStripMenuItem.Text = "印刷";
            this.印刷ToolStripMenuItem.Click += new System.EventHandler(this.印刷ToolStripMenuItem_Click);
            // 
            // 生徒氏名一覧のExcel出力ToolStripMenuItem
            // 
            this.生徒氏名一覧のExcel出力ToolStripMenuItem.Name = "生徒氏名一覧のExcel出力ToolStripMenuItem";
            this.生徒氏名一覧のExcel出力ToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.生徒氏名一覧のExcel出力ToolStripMenuItem.Text = "生徒氏名一覧のExcel出力";
            this.生徒氏名一覧のExcel出力ToolStripMenuItem.Click += new System.EventHandler(this.生徒氏名一覧のExcel出力ToolStripMenuItem_Click);
            // 
            // 閉じるToolStripMenuItem
            // 
            this.閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
            this.閉じるToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.閉じるToolStripMenuItem.Text = "閉じる";
            this.閉じるToolStripMenuItem.Click += new System.EventHandler(this.閉じるToolStripMenuItem_Click);
            // 
            // 編集ToolStripMenuItem
            // 
            this.編集ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.全データ消去ToolStripMenuItem,
            this.学年を増やし卒業生を消去ToolStripMenuItem});
            this.編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            this.編集ToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.編集ToolStripMenuItem.Text = "編集";
            // 
            // 全データ消去ToolStripMenuItem
            // 
            this.全データ消去ToolStripMenuItem.Name = "全データ消去ToolStripMenuItem";
            this.全データ消去ToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.全データ消去ToolStripMenuItem.Text = "全データ消去";
            this.全データ消去ToolStripMenuItem.Click += new System.EventHandler(this.全データ消去ToolStripMenuItem_Click);
            // 
            // 学年を増やし卒業生を消去ToolStripMenuItem
            // 
            this.学年を増やし卒業生を消去ToolStripMenuItem.Name = "学年を増やし卒業生を消去ToolStripMenuItem";
            this.学年を増やし卒業生を消去ToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.学年を増やし卒業生を消去ToolStripMenuItem.Text = "学年を増やし卒業生を消去";
            this.学年を増やし卒業生を消去ToolStripMenuItem.Click += new System.EventHandler(this.学年を増やし卒業生を消去ToolStripMenuItem_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 431);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(300, 29);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.White;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(285, 24);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.このデータを削除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(152, 26);
            // 
            // このデータを削除ToolStripMenuItem
            // 
            this.このデータを削除ToolStripMenuItem.Name = "このデータを削除ToolStripMenuItem";
            this.このデータを削除ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.このデータを削除ToolStripMenuItem.Text = "このデータを削除";
            this.このデータを削除ToolStripMenuItem.Click += new System.EventHandler(this.このデータを削除ToolStripMenuItem_Click);
            // 
            // InputNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 460);
            this.Controls.Add(this.dgvName);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "InputNameForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生徒氏名と学年の入力";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InputNameForm_FormClosing);
            this.Load += new System.EventHandler(this.InputNameForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvName)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dgvName;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 印刷ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 生徒氏名一覧のExcel出力ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 閉じるToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 編集ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全データ消去ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 学年を増やし卒業生を消去ToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem このデータを削除ToolStripMenuItem;
    }
}
