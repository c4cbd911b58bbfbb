/*
 * Modal dialog for adding or editing one ImpData entry: a dosimeter number, four responses, a unit
 * and a read time. The constructor translates the captions, fills the unit list and, for an
 * existing entry, the text boxes; OK validates every box, rejects a number already used in
 * ImpDataList, and only then writes the values into ImpData and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DosiBase.Classes
{
	public partial class ImportDataEdit : Form
	{
		ImpData ImpData = new ImpData();
		List<DosiBase.Classes.ImpData> ImpDataList = new List<DosiBase.Classes.ImpData>();

		public ImportDataEdit(ImpData impData, List<string> units, List<DosiBase.Classes.ImpData> impDataList)
		{
			InitializeComponent();

			ImpData = impData;

			ImpDataList = impDataList;

			// With no control box the window is left only through OK or Cancel, or Esc, which the
			// designer maps to Cancel.
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			lDosimeter.Text = Program.Translate(lDosimeter.Text);
			lRespone.Text = Program.Translate(lRespone.Text);
			lUnit.Text = Program.Translate(lUnit.Text);
			lDataRead.Text = Program.Translate(lDataRead.Text);

			bOK.Text = Program.Translate(bOK.Text);
			bCancel.Text = Program.Translate(bCancel.Text);

			cbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach(string u in units)
			{
				cbUnit.Items.Add(u);
			}

			// A No of 0 marks a new entry, so the number and response boxes stay empty.
			if (ImpData.No == 0)
			{
				this.Text = Program.Translate("Add") + "...";
			}
			else
			{
				this.Text = Program.Translate("Edit") + "...";

				tbNo.Text = ImpData.No.ToString();
				tbResp1.Text = ImpData.Resp1.ToString();
				tbResp2.Text = ImpData.Resp2.ToString();
				tbResp3.Text = ImpData.Resp3.ToString();
				tbResp4.Text = ImpData.Resp4.ToString();
			}

			dtp.Format = DateTimePickerFormat.Custom;
			dtp.CustomFormat = Program.FullDateTimeFormat;

			cbUnit.SelectedItem = ImpData.Unit;
			dtp.Value = ImpData.DataGot;
		}

		private void bOK_Click(object sender, EventArgs e)
		{
			// Blank responses become 0 so the Convert.ToDecimal checks below accept them.
			if (tbResp1.Text.Trim() == "")
				tbResp1.Text = "0";
			if (tbResp2.Text.Trim() == "")
				tbResp2.Text = "0";
			if (tbResp3.Text.Trim() == "")
				tbResp3.Text = "0";
			if (tbResp4.Text.Trim() == "")
				tbResp4.Text = "0";
			
			try
			{
				Convert.ToInt32(tbNo.Text);
				// Convert.ToInt32 throws on text that is not an integer, and 0 is rejected by
				// throwing as well, since 0 marks an unsaved entry.
				if (Convert.ToInt32(tbNo.Text) == 0)
					throw new Exception();
			}
			catch
			{
				tbNo.Focus();
				tbNo.SelectAll();
				MessageBox.Show(Program.Translate("Please, enter number!"));
				return;
			}

			try
			{
				Convert.ToDecimal(tbResp1.Text);
			}
			catch
			{
				tbResp1.Focus();
				tbResp1.SelectAll();
				MessageBox.Show(Program.Translate("Please, enter number!"));
				return;
			}

			try
			{
				Convert.ToDecimal(tbResp2.Text);
			}
			catch
			{
				tbResp2.Focus();
				tbResp2.SelectAll();
				MessageBox.Show(Program.Translate("Please, enter number!"));
				return;
			}

			try
			{
				Convert.ToDecimal(tbResp3.Text);
			}
			catch
			{
				tbResp3.Focus();
				tbResp3.SelectAll();
				MessageBox.Show(Program.Translate("Please, enter number!"));
				return;
			}

			try
			{
				Convert.ToDecimal(tbResp4.Text);
			}
			catch
			{
				tbResp4.Focus();
				tbResp4.SelectAll();
				MessageBox.Show(Program.Translate("Please, enter number!"));
				return;
			}

			int iNoOld = ImpData.No;

			ImpData.No = Convert.ToInt32(tbNo.Text);

			// For a new entry (old No 0) any row in the list with this number is a clash; for an
			// edit one match is tolerated, as it can be the edited entry itself, and two or more
			// are a clash.
			if (ImpDataList.Where(i => i.No == ImpData.No).ToList().Count > 1 || (iNoOld == 0 && ImpDataList.Where(i => i.No == ImpData.No).ToList().Count == 1))
			{
				// The old number is put back so a rejected edit leaves ImpData unchanged.
				ImpData.No = iNoOld;
				tbNo.Focus();
				tbNo.SelectAll();

				MessageBox.Show(Program.Translate("Please, enter a different number!") +
					Environment.NewLine +
					Environment.NewLine +
					Program.Translate("You are not allowed to enter the same dosimeter twice in the same data input!"));

				return;
			}

			ImpData.Resp1 = Convert.ToDecimal(tbResp1.Text);
			ImpData.Resp2 = Convert.ToDecimal(tbResp2.Text);
			ImpData.Resp3 = Convert.ToDecimal(tbResp3.Text);
			ImpData.Resp4 = Convert.ToDecimal(tbResp4.Text);

			ImpData.Unit = cbUnit.Text;
			ImpData.DataGot = dtp.Value;

			// Setting DialogResult on a modally shown form closes it with OK.
			this.DialogResult = DialogResult.OK;
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}




	}
}
