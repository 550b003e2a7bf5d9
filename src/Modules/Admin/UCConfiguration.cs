/*
 * Configuration screen for the API address, the current store, the GUN app type and the
 * batch-mandatory flag, all read from and written to the IxtedexMobileAppConfiguration singleton.
 * The constructor fills the controls from that singleton while the Loading flag is raised. After
 * that, the type selector writes its choice to the singleton at once, and the save button checks
 * every field, stores the API URL through ConfigurationValueDAO, then sends the main form to the
 * user screen or the home screen. The control two parents up is cast to IxtedexMobileAppMainForm,
 * which also owns the on-screen input panel.
 */
using System;
using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Common;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Resources;
using System.Linq;
using Ixtedex.Mobile.App.Model.API;

namespace Ixtedex.Mobile.App.Modules.Admin
{
    public partial class UCConfiguration : UserControl
    {
        public UCConfiguration()
        {
            InitializeComponent();

            BackColor = System.Drawing.Color.FromArgb(247, 250, 251);

            apiUrlTextBox.Text = Model.Common.IxtedexMobileAppConfiguration.Instance.APIURL;
            // Product refresh starts disabled and is turned on only when the stored GUN app type
            // is not NOT_SET.
            refreshProductsBtn.Enabled = false;
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration != GUNAppConfigurationType.NOT_SET)
            {
                refreshProductsBtn.Enabled = true;
            }

            IxtedexUITools.RefreshStoreComboBox(storeComboxBox, false, false);
            // Loading is raised before binding because setting DataSource and SelectedItem raises
            // SelectedIndexChanged; without the flag the handler would write the selection back
            // into the configuration while the screen is still being filled.
            this.Loading = true;
            List<IxtedexBindingValue> list = new List<IxtedexBindingValue>();

            list.Add(new IxtedexBindingValue() { Value = 0, Label = "ZALMERO" });
            list.Add(new IxtedexBindingValue() { Value = 1, Label = "ALNEVIA" });
            list.Add(new IxtedexBindingValue() { Value = 2, Label = "BELNENOR" });
            this.gunAppTypeSelectList.DataSource = list;
            this.gunAppTypeSelectList.DisplayMember = "Label";
            this.gunAppTypeSelectList.ValueMember = "Value";
            // Picks the entry whose Value equals the stored enum as an integer; First throws when
            // no entry matches, so the stored type must be 0, 1 or 2 here.
            this.gunAppTypeSelectList.SelectedItem = list.First(s => s.Value == (int)IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration);

            this.batchMandatoryCheckbox.Checked = IxtedexMobileAppConfiguration.Instance.BatchAreMandatory;
            
            // From here on, changes in the type selector are applied live by
            // gunAppTypeSelectList_SelectedIndexChanged.
            this.Loading = false;

        }

        /// <summary>
        /// True only while the constructor fills the controls; the type selector handler reads it
        /// to ignore events raised by binding.
        /// </summary>
        private bool Loading { get; set; }

        private void saveConfigurationBtn_Click(object sender, EventArgs e)
        {
            // Any missing or invalid field sets error, which shows a warning and keeps the user on
            // this screen instead of navigating away.
            bool error = false;
            if (!string.IsNullOrEmpty(apiUrlTextBox.Text))
            {
                var configValue = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("APIURL");
                // Text without the https prefix is treated as a bare workspace name and built into
                // a full URL; the result is written back into the text box so the stored,
                // in-memory and shown values match.
                if (!apiUrlTextBox.Text.StartsWith("https://"))
                {
                    string workspace = apiUrlTextBox.Text;
                    apiUrlTextBox.Text = "https://crm." + workspace + ".vendor.example";
                }
                // Stored before the other checks run, so the URL stays saved even if a later field
                // fails.
                configValue.Value = apiUrlTextBox.Text;
                configValue.Save();
                IxtedexMobileAppConfiguration.Instance.APIURL = apiUrlTextBox.Text;
            }
            else
            {
                error = true;
            }
            if (storeComboxBox.SelectedItem != null)
            {
                Model.Entity.Store store = storeComboxBox.SelectedItem as Model.Entity.Store;
                // A store counts only if it is a Model.Entity.Store with a positive IxtedexId;
                // otherwise error is set and the current store is left unchanged.
                if (store != null && store.IxtedexId > 0)
                {
                    IxtedexMobileAppConfiguration.Instance.CurrentStoreId = store.IxtedexId;
                    IxtedexMobileAppConfiguration.Instance.CurrentStoreLabel = store.Name;
                }
                else
                {
                    error = true;
                }
            }
            else
            {
                error = true;
            }
            // Applied on every save, with no check.
            IxtedexMobileAppConfiguration.Instance.BatchAreMandatory = batchMandatoryCheckbox.Checked;
            if (gunAppTypeSelectList.SelectedItem != null)
            {
                IxtedexBindingValue selectedType = gunAppTypeSelectList.SelectedItem as IxtedexBindingValue;
                if (selectedType != null)
                {
                    IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration = (GUNAppConfigurationType)selectedType.Value;
                }
                else
                {
                    error = true;
                }
            }
            else
            {
                error = true;
            }

            if (error)
            {
                MessageBox.Show(IxtedexResources.MustFillAllFields,
                    IxtedexResources.Error, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            MessageBox.Show(IxtedexResources.InformationSaved);
            // After a successful save, a BELNENOR configuration with no current user (id zero or
            // less) opens the user screen; every other case returns to the main form's existing
            // home control.
            if (IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration == GUNAppConfigurationType.BELNENOR && IxtedexMobileAppConfiguration.Instance.CurrentUserId <= 0)
            {

                (Parent.Parent as IxtedexMobileAppMainForm).LoadUC(new Admin.UCUser());
            }
            else
            {
                (Parent.Parent as IxtedexMobileAppMainForm).LoadUC((Parent.Parent as IxtedexMobileAppMainForm).ucHome);
            }
        }

        private void refreshStoreListBtn_Click(object sender, EventArgs e)
        {
            // Passes the text box itself, not the saved configuration value, to the store refresh.
            APIRequestHandler.RefreshStoreList(storeComboxBox, apiUrlTextBox, false, false);
        }

        /// <summary>
        /// Shows the main form's input panel while the URL box has focus; LostFocus hides it again.
        /// </summary>
        private void apiUrlTextBox_GotFocus(object sender, EventArgs e)
        {
            (Parent.Parent as IxtedexMobileAppMainForm).inputPanel.Enabled = true;
        }

        private void apiUrlTextBox_LostFocus(object sender, EventArgs e)
        {
            (Parent.Parent as IxtedexMobileAppMainForm).inputPanel.Enabled = false;
        }

        private void refreshProductsBtn_Click(object sender, EventArgs e)
        {
            APIRequestHandler.RefreshProductList(apiUrlTextBox);
        }

        private void gunAppTypeSelectList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The refresh button is disabled first and turned back on only when the selection is
            // an IxtedexBindingValue, so a null or other item leaves it off and the configuration
            // unchanged.
            if (!Loading)
            {
                refreshProductsBtn.Enabled = false;

                if (gunAppTypeSelectList.SelectedItem != null)
                {
                    IxtedexBindingValue selectedType = gunAppTypeSelectList.SelectedItem as IxtedexBindingValue;
                    if (selectedType != null)
                    {
                        IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration = (GUNAppConfigurationType)selectedType.Value;
                        refreshProductsBtn.Enabled = true;
                    }
                }
            }
        }
    }
}
