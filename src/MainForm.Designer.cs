namespace 生徒美術展データ入力アプリVersion2
{
    partial class MainForm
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
            this.lbl学校ID = new System.Windows.Forms.Label();
            this.lbl正式名 = new System.Windows.Forms.Label();
            this.btn生徒氏名と学年の入力 = new System.Windows.Forms.Button();
            this.btn作品一覧の入力 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl学校ID
            // 
            this.lbl学校ID.AutoSize = true;
            this.lbl学校ID.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl学校ID.Location = new System.Drawing.Point(24, 20);
            this.lbl学校ID.Name = "lbl学校ID";
            this.lbl学校ID.TabIndex = 0;
            this.lbl学校ID.Text = "lbl学校ID";
            // 
            // lbl正式名
            // 
            this.lbl正式名.AutoSize = true;
            this.lbl正式名.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl正式名.Location = new System.Drawing.Point(24, 50);
            this.lbl正式名.Name = "lbl正式名";
            this.lbl正式名.TabIndex = 1;
            this.lbl正式名.Text = "lbl正式名";
            // 
            // btn生徒氏名と学年の入力
            // 
            this.btn生徒氏名と学年の入力.Location = new System.Drawing.Point(24, 90);
            this.btn生徒氏名と学年の入力.Name = "btn生徒氏名と学年の入力";
            this.btn生徒氏名と学年の入力.Size = new System.Drawing.Size(252, 40);
            this.btn生徒氏名と学年の入力.TabIndex = 2;
            this.btn生徒氏名と学年の入力.Text = "生徒氏名と学年の入力";
            this.btn生徒氏名と学年の入力.Click += new System.EventHandler(this.btn生徒氏名と学年の入力_Click);
            // 
            // btn作品一覧の入力
            // 
            this.btn作品一覧の入力.Location = new System.Drawing.Point(24, 140);
            this.btn作品一覧の入力.Name = "btn作品一覧の入力";
            this.btn作品一覧の入力.Size = new System.Drawing.Size(252, 40);
            this.btn作品一覧の入力.TabIndex = 3;
            this.btn作品一覧の入力.Text = "作品一覧の入力";
            this.btn作品一覧の入力.Click += new System.EventHandler(this.btn作品一覧の入力_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.lbl学校ID);
            this.Controls.Add(this.lbl正式名);
            this.Controls.Add(this.btn生徒氏名と学年の入力);
            this.Controls.Add(this.btn作品一覧の入力);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生徒美術展データ入力アプリ";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl学校ID;
        private System.Windows.Forms.Label lbl正式名;
        private System.Windows.Forms.Button btn生徒氏名と学年の入力;
        private System.Windows.Forms.Button btn作品一覧の入力;
    }
}
