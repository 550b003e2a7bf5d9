/*
 * Lets the user pick who is signing in from the locally stored users and then switches the main
 * form to the home screen. At construction, and again after a refresh from the server, users are
 * read from the local table, sorted by label and bound to the combo box behind a placeholder, with
 * the configured current user preselected when present. A refresh replaces the whole local user
 * table with the server's list for the current store. Sign-in is enabled only while a user with a
 * positive IxtedexId is selected, and signing in stores that id as the current user.
 */
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils.UI;
using Ixtedex.Mobile.App.Model.API.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Modules.Admin
{
    public partial class UCUser : UserControl
    {
        public UCUser()
        {
            InitializeComponent();
            this.BackColor = Color.FromArgb(247, 250, 251);
            var users = UserDAO.Instance.GetAll("", "", null, "").OrderBy(c => c.Label).ToList();
            RefreshUserComboBox(users);
        }

        /// <summary>
        /// Changes the list it is given: the placeholder is inserted into it, and that same list
        /// becomes the combo box data source.
        /// </summary>
        private void RefreshUserComboBox(List<Model.Entity.User> users)
        {
            // Adds a "---" placeholder at the top of the passed list. It sets no IxtedexId, so the
            // > 0 checks keep it from enabling sign-in.
            users.Insert(0, new Model.Entity.User() { Id = -1, Label = "---" });
            userComboBox.DataSource = users;
            userComboBox.DisplayMember = "Label";
            userComboBox.ValueMember = "IxtedexId";
            // Preselects the stored current user only when that id is positive and found in the
            // list; otherwise the selection stays as binding left it.
            if (IxtedexMobileAppConfiguration.Instance.CurrentUserId > 0)
            {
                if (users.Any(c => c.IxtedexId == IxtedexMobileAppConfiguration.Instance.CurrentUserId))
                {
                    userComboBox.SelectedItem = users.First(c => c.IxtedexId == IxtedexMobileAppConfiguration.Instance.CurrentUserId);
                }
            }
        }

        private void refreshUserListBtn_Click(object sender, EventArgs e)
        {
            IxtedexUITools.ShowLoadingForm();
            try
            {
                var users = APIUserDAO.Instance.GetAll(IxtedexMobileAppConfiguration.Instance.CurrentStoreId);
                // An empty list is also what a failed request gives: the local users are kept.
                if (!users.Any())
                    return;
                // The local table is cleared and refilled only after the server returned users,
                // then read back so the list comes sorted by label.
                UserDAO.Instance.DeleteAll("");
                UserDAO.Instance.BulkInsert(users);
                var newUsers = UserDAO.Instance.GetAll("", "", null, "").OrderBy(c => c.Label).ToList();
                RefreshUserComboBox(newUsers);
            }
            finally
            {
                IxtedexUITools.HideLoadingForm();
            }
        }

        private void loginBtn_Click(object sender, EventArgs e)
        {
            if (userComboBox.SelectedItem != null)
            {
                var user = userComboBox.SelectedItem as User;
                if (user != null && user.IxtedexId > 0)
                {
                    IxtedexMobileAppConfiguration.Instance.CurrentUserId = user.IxtedexId;
                    // Expects the control to sit two levels inside the main form; the cast throws
                    // if it is hosted anywhere else.
                    var appForm = (IxtedexMobileAppMainForm)Parent.Parent;
                    appForm.LoadUC(appForm.ucHome);
                }
            }
        }

        private void userComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userComboBox.SelectedItem != null)
            {
                var user = userComboBox.SelectedItem as User;
                if (user != null && user.IxtedexId > 0)
                {
                    loginBtn.Enabled = true;
                }
                else
                {
                    loginBtn.Enabled = false;
                }
            }
            else
            {
                loginBtn.Enabled = false;
            }
        }
    }
}
