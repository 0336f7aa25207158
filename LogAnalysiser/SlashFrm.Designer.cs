namespace LogAnalysiser
{
    partial class SlashFrm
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
            this.prograssStatus = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tTick = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // prograssStatus
            // 
            this.prograssStatus.Location = new System.Drawing.Point(12, 126);
            this.prograssStatus.Name = "prograssStatus";
            this.prograssStatus.Size = new System.Drawing.Size(255, 16);
            this.prograssStatus.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 145);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(76, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "程序加载中...";
            // 
            // tTick
            // 
            this.tTick.Interval = 20;
            this.tTick.Tick += new System.EventHandler(this.tTick_Tick);
            // 
            // SlashFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 170);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.prograssStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SlashFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SlashFrm";
            this.Load += new System.EventHandler(this.SlashFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar prograssStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Timer tTick;
    }
}
