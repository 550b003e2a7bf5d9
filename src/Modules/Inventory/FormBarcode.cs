/*
 * Barcode entry form: OK copies the text box into BarcodeEncoded and closes with DialogResult.Yes,
 * and Cancel, shown modally, closes with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Microsoft.WindowsCE.Forms;

namespace Ixtedex.Mobile.App.Modules.Inventory
{
    public partial class FormBarcode : Form
    {
        public string BarcodeEncoded { get; set; }

        public FormBarcode()
        {
            InitializeComponent();

            // Empty by default, so a caller reading it after Cancel gets an empty string rather
            // than null.
            this.BarcodeEncoded = "";

            this.BackColor = Color.FromArgb(247, 250, 251);
            this.cancelBtn.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.BarcodeEncoded = barcodeTxt.Text;
            
            // fermer la page
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
