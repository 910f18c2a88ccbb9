/*
 * An About dialog showing the product name and version above a tagline.
 */
using System.Windows.Forms;

namespace SecureTEL
{
	public partial class About : Form
	{
		public About()
		{
			InitializeComponent();
			lAbout.Text = string.Format("{0} {1}\nA peer-to-peer secure telephone", Application.ProductName, Application.ProductVersion);
		}
	}
}
