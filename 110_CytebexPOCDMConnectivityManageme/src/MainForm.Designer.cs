namespace Cytebex.POC.DM.ConnectivityManagementApp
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
            this._ExitButton = new System.Windows.Forms.Button();
            this._debugButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _ExitButton
            // 
            this._ExitButton.Location = new System.Drawing.Point(368, 352);
            this._ExitButton.Name = "_ExitButton";
            this._ExitButton.Size = new System.Drawing.Size(75, 23);
            this._ExitButton.TabIndex = 0;
            this._ExitButton.Text = "Exit";
            this._ExitButton.UseVisualStyleBackColor = true;
            this._ExitButton.Click += new System.EventHandler(this._ExitButton_Click);
            // 
            // _debugButton
            // 
            this._debugButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._debugButton.Location = new System.Drawing.Point(50, 52);
            this._debugButton.Name = "_debugButton";
            this._debugButton.Size = new System.Drawing.Size(140, 45);
            this._debugButton.TabIndex = 1;
            this._debugButton.Text = "Turn On Debug";
            this._debugButton.UseVisualStyleBackColor = true;
            this._debugButton.Click += new System.EventHandler(this._debugButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 407);
            this.Controls.Add(this._debugButton);
            this.Controls.Add(this._ExitButton);
            this.Name = "MainForm";
            this.Text = "Data Manager Connectivity";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button _ExitButton;
        private System.Windows.Forms.Button _debugButton;
    }
}
