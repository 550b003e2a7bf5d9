/*
 * Centred, fixed-border form with no control box that shows one status label, changed through
 * SetStatusText.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ixtedex.Mobile.App.Model.Utils.UI
{
    /// <summary>
    /// Small top-most form shown while the UI thread is blocked by a long operation; its status
    /// text is painted at once.
    /// </summary>
    public class LoadingForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label statusLabel;

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingForm));
            statusLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // statusLabel
            // 
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.Name = "statusLabel";
            // 
            // LoadingForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Controls.Add(statusLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            ControlBox = false;
            Name = "LoadingForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }
        #endregion

        public LoadingForm()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
        }

        public void SetStatusText(string text)
        {
            this.statusLabel.Text = text;
            // Update repaints the label immediately; while the UI thread is busy the normal paint
            // message would not be handled until the work ends.
            this.statusLabel.Update();
        }
    }
}
