namespace SelfDefrost
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.Bar1 = new System.Windows.Forms.ProgressBar();
			this.lbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Bar1
			// 
			resources.ApplyResources(this.Bar1, "Bar1");
			this.Bar1.Name = "Bar1";
			// 
			// lbl
			// 
			resources.ApplyResources(this.lbl, "lbl");
			this.lbl.Name = "lbl";
			// 
			// Form1
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.lbl);
			this.Controls.Add(this.Bar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public System.Windows.Forms.ProgressBar Bar1;
		public System.Windows.Forms.Label lbl;
	}
}
