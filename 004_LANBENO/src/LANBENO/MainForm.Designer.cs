namespace LANBENO
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Text = "LANBENO";
            this.ResumeLayout(false);
        }
    }
}
