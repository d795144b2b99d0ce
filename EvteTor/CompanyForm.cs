/*
 * A fixed dialog of five labelled text boxes and an OK button. OK, or Enter through AcceptButton,
 * copies each box's text into the matching static member of UtilitiesClass, so the values outlive
 * the form, then sets DialogResult to OK and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTor
{
	/// <summary>
	/// Asks for the company details when the customer log is first created; OK keeps them in
	/// UtilitiesClass and closes the dialog.
	/// </summary>
	public class CompanyForm : Form
	{
		private TextBox txtCompanyName;
		private TextBox txtAddress;
		private TextBox txtTelephone;
		private TextBox txtEmail;
		private TextBox txtWebsite;
		private Button btnOK;

		public CompanyForm()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			UtilitiesClass.CompanyName = txtCompanyName.Text;
			UtilitiesClass.Address = txtAddress.Text;
			UtilitiesClass.Telephone = txtTelephone.Text;
			UtilitiesClass.Email = txtEmail.Text;
			UtilitiesClass.Website = txtWebsite.Text;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Each call adds a label and a 260-pixel box at height top. The label is set 3 pixels
		/// lower to line up with the box text. The box's Name is set so the box can be found by
		/// name.
		/// </summary>
		private TextBox AddField(string name, string caption, int top)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(12, top + 3);
			label.Text = caption;
			TextBox textBox = new TextBox();
			textBox.Location = new Point(108, top);
			textBox.Name = name;
			textBox.Size = new Size(260, 20);
			this.Controls.Add(label);
			this.Controls.Add(textBox);
			return textBox;
		}

		/// <summary>
		/// The five rows sit 26 pixels apart, from 12 to 116, and the OK button goes under the last
		/// one.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtCompanyName = AddField("txtCompanyName", "Company Name:", 12);
			this.txtAddress = AddField("txtAddress", "Address:", 38);
			this.txtTelephone = AddField("txtTelephone", "Telephone:", 64);
			this.txtEmail = AddField("txtEmail", "Email:", 90);
			this.txtWebsite = AddField("txtWebsite", "Website:", 116);
			this.btnOK = new Button();
			this.btnOK.Location = new Point(293, 146);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.Controls.Add(this.btnOK);
			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(380, 181);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CompanyForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Company Information";
		}
	}
}
