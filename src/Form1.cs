/*
 * Progress window whose bar and label Program updates during extraction; Dispose also frees the
 * designer components.
 */
using System.Windows.Forms;

namespace SelfDefrost
{
	public partial class Form1 : Form
	{
		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
