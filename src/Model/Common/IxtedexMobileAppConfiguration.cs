/*
 * Holds the app's settings in a lazily created singleton whose string properties are filled by
 * reflection from every stored configuration row whose Name matches a property. Typed properties
 * such as CurrentStoreId or BatchAreMandatory parse those strings on each read. On write, they
 * save the text through a configuration row and refresh the string copy, so the next load restores
 * it. The constructor also resolves CurrentStoreLabel from the store table once.
 * GUNAppConfigurationType names the app modes, and three of its names alias existing values.
 */
using System;
using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.API.DTO;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils;

namespace Ixtedex.Mobile.App.Model.Common
{
    /// <summary>
    /// ZALMERO, VAUBAN and NATURA take 0, 1 and 2. The last three names share those values, so
    /// ALNEVIA == VAUBAN, and a switch treats them as the same case.
    /// </summary>
    public enum GUNAppConfigurationType
    {
        ZALMERO,
        VAUBAN,
        NATURA,
        NOT_SET = -1,
        ALNEVIA = VAUBAN,
        BELNENOR = NATURA,
        PALLET = ZALMERO
    }

    public class IxtedexMobileAppConfiguration
    {
        private static IxtedexMobileAppConfiguration _instance;

        /// <summary>
        /// Singleton
        /// </summary>
        private IxtedexMobileAppConfiguration()
        {
            // Every stored row is read. A row whose Name is not a property of this class is
            // ignored. Matching rows are set as strings, which suits the String properties ending
            // in Database that the setters below write.
            List<ConfigurationValue> configurationValues = ConfigurationValueDAO.Instance.GetAll("", "", null, "");
            foreach(ConfigurationValue configurationValue in configurationValues)
            {                
                if (this.HasProperty(configurationValue.Name))
                {
                    this.SetPropValue<string>(configurationValue.Name, configurationValue.Value);
                }
            }

            // CurrentStoreId parses the value just loaded, so the label lookup sees the stored id.
            // With no id, or no matching store, the label stays null.
            if (this.CurrentStoreId > 0)
            {
                Store store = StoreDAO.Instance.GetByIxtedexId(this.CurrentStoreId);
                if (store != null)
                    this.CurrentStoreLabel = store.Name;
            }
            
        }

        /// <summary>
        /// The first access builds the instance and so reads the configuration table; later
        /// accesses return the same object without reloading.
        /// </summary>
        public static IxtedexMobileAppConfiguration Instance
        {
            get { 
                if (_instance == null)
                    _instance = new IxtedexMobileAppConfiguration();

                return _instance; 
            }
        }

        /// <summary>
        /// Is the configuration ok?
        /// </summary>
        public bool IsConfigurationOK
        {
            get
            {
                // Both a non-empty API URL and a positive store id are needed; a stored id of
                // "abc" parses to 0 and fails this check.
                return !String.IsNullOrEmpty(this.APIURL) && this.CurrentStoreId > 0;
            }
        }


        /// <summary>
        /// Raw stored text behind IsInventoryInProgress. Boolean.Parse accepts the "True"/"False"
        /// the setter writes, in any case.
        /// </summary>
        public String IsInventoryInProgressDatabase { get; set; }
        public bool IsInventoryInProgress
        {
            get {
                try
                {
                    if (!String.IsNullOrEmpty(this.IsInventoryInProgressDatabase))
                        return Boolean.Parse(this.IsInventoryInProgressDatabase);
                }
                catch { }
                // Empty, missing or unparsable text all read as false.
                return false;
            }
            set {
                // The row is saved under the backing property's name, so the constructor's
                // reflection pass maps it back to IsInventoryInProgressDatabase on the next load.
                ConfigurationValue configurationValueIsInventoryInProgress = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("IsInventoryInProgressDatabase");

                configurationValueIsInventoryInProgress.Value = value.ToString();
                configurationValueIsInventoryInProgress.Save();
                // Updating the in-memory copy as well keeps the getter in step without a reload.
                this.IsInventoryInProgressDatabase = value.ToString();
            }
        }

        public String IsInventoryInProgressOthersDatabase { get; set; }
        public bool IsInventoryInProgressOthers
        {
            get {
                try
                {
                    if (!String.IsNullOrEmpty(this.IsInventoryInProgressOthersDatabase))
                        return Boolean.Parse(this.IsInventoryInProgressOthersDatabase);
                }
                catch { }
                // Same rules as IsInventoryInProgress: any text that does not parse as a boolean
                // reads as false.
                return false;
            }
            set {
                ConfigurationValue configurationValueIsInventoryInProgress = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("IsInventoryInProgressOthersDatabase");

                configurationValueIsInventoryInProgress.Value = value.ToString();
                configurationValueIsInventoryInProgress.Save();
                this.IsInventoryInProgressOthersDatabase = value.ToString();
            }
        }

        public GUNAppConfigurationType GUNAppConfiguration
        {
            get
            {
                try
                {
                    // Matching ignores case. Both legacy booleans ("true"/"1" map to VAUBAN) and
                    // mode names are accepted, and anything unknown falls back to ZALMERO.
                    if (!String.IsNullOrEmpty(this.HasOtherProductsDatabase))
                    {
                        if (this.HasOtherProductsDatabase.ToLower() == "false" ||
                            this.HasOtherProductsDatabase.ToLower() == "0" ||
                            this.HasOtherProductsDatabase.ToLower() == "zalmero")
                            return GUNAppConfigurationType.ZALMERO;

                        if (this.HasOtherProductsDatabase.ToLower() == "true" ||
                            this.HasOtherProductsDatabase.ToLower() == "1" ||
                            this.HasOtherProductsDatabase.ToLower() == "vauban")
                            return GUNAppConfigurationType.VAUBAN;

                        if (this.HasOtherProductsDatabase.ToLower() == "natura")
                            return GUNAppConfigurationType.NATURA;

                        return GUNAppConfigurationType.ZALMERO;
                    }
                }
                catch { }
                // Null or empty text reaches here and also yields ZALMERO.
                return GUNAppConfigurationType.ZALMERO;
            }
            set
            {
                ConfigurationValue configurationValueHasOtherProducts = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("HasOtherProductsDatabase");

                // NOT_SET matches no case, so "" is saved, which the getter reads back as ZALMERO.
                // Aliases such as PALLET save under the name of their shared value, here
                // "ZALMERO".
                string val = "";
                switch (value)
                {
                    case GUNAppConfigurationType.ZALMERO:
                        val = "ZALMERO";
                        break;
                    case GUNAppConfigurationType.NATURA:
                        val = "NATURA";
                        break;
                    case GUNAppConfigurationType.VAUBAN:
                        val = "VAUBAN";
                        break;
                }

                configurationValueHasOtherProducts.Value = val;
                configurationValueHasOtherProducts.Save();
                this.HasOtherProductsDatabase = val;
            }
        }

        /// <summary>
        /// Stored mode text read by GUNAppConfiguration; it may hold boolean-like text as well as a
        /// mode name.
        /// </summary>
        public String HasOtherProductsDatabase { get; set; }

        public String APIURL { get; set; }

        public String CurrentStoreLabel { get; set; }

        public String CurrentStoreIdDatabase { get; set; }
        public String CurrentUserIdDatabase { get; set; }

        public String BatchAreMandatoryInDatabase { get; set; }
        public bool BatchAreMandatory {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(this.BatchAreMandatoryInDatabase))
                        return Boolean.Parse(BatchAreMandatoryInDatabase);
                }
                catch { }
                // Unlike the other flags, a missing or unparsable value defaults to true.
                return true;
            }
            set
            {
                ConfigurationValue batchAreMandatoryConfigurationValue = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("BatchAreMandatoryInDatabase");

                batchAreMandatoryConfigurationValue.Value = value.ToString();
                batchAreMandatoryConfigurationValue.Save();
                this.BatchAreMandatoryInDatabase = value.ToString();
            }
        }

        public int CurrentStoreId
        {
            get {
                try
                {
                    if (!String.IsNullOrEmpty(this.CurrentStoreIdDatabase))
                        return int.Parse(this.CurrentStoreIdDatabase);
                }
                catch { }
                    // Empty or non-numeric text, or a number outside int range, gives 0, which
                    // IsConfigurationOK treats as unset.
                    return 0;
            }
            set {
                ConfigurationValue configurationValueCurrentStoreId = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("CurrentStoreIdDatabase");

                configurationValueCurrentStoreId.Value = value.ToString();
                configurationValueCurrentStoreId.Save();
                // CurrentStoreLabel is filled only in the constructor, so changing the store here
                // leaves the label as it was until the next load.
                this.CurrentStoreIdDatabase = value.ToString();
            }
        }

        public int CurrentUserId
        {
            get
            {
                try
                {
                    if (!String.IsNullOrEmpty(this.CurrentUserIdDatabase))
                        return int.Parse(this.CurrentUserIdDatabase);
                }
                catch { }
                // Same parsing as CurrentStoreId: any failure reads as 0.
                return 0;
            }
            set
            {
                ConfigurationValue configurationValueCurrentUserId = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("CurrentUserIdDatabase");

                configurationValueCurrentUserId.Value = value.ToString();
                configurationValueCurrentUserId.Save();
                this.CurrentUserIdDatabase = value.ToString();
            }
        }
    }

    /// <summary>
    /// Property-only value type with no logic of its own.
    /// </summary>
    public class IxtedexBindingValue
    {
        public int Value { get; set; }
        public String ValueString { get; set; }
        public String Label { get; set; }
        public bool Alert { get; set; }
        public bool Checked { get; set; }
        public int Order { get; set; }
        public string FilePathEncrypt { get; set; }
        public String Reference { get; set; }

        public long DateTick { get; set; }
        public String BatchNumber { get; set; }
        public int Quantity { get; set; }
    }

}
