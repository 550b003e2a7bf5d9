namespace Ixtedex.Mobile.App.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, \ufffd la consultation des cha\ufffdnes localis\ufffdes.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class IxtedexResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IxtedexResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilis\ufffde par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixtedex.Mobile.App.Resources.IxtedexResources", typeof(IxtedexResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propri\ufffdt\ufffd CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources utilisant cette classe de ressource fortement typ\ufffde.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Aisle {
            get {
                return ResourceManager.GetString("Aisle", resourceCulture);
            }
        }
        
        public static string AreYouSureReset {
            get {
                return ResourceManager.GetString("AreYouSureReset", resourceCulture);
            }
        }
        
        public static string AreYouSureSubmit {
            get {
                return ResourceManager.GetString("AreYouSureSubmit", resourceCulture);
            }
        }
        
        public static string AreYouSureSubmitInventory {
            get {
                return ResourceManager.GetString("AreYouSureSubmitInventory", resourceCulture);
            }
        }
        
        public static string AreYouSureSubmitInventoryOthers {
            get {
                return ResourceManager.GetString("AreYouSureSubmitInventoryOthers", resourceCulture);
            }
        }
        
        public static string AreYouSureSubmitVoucherDifference {
            get {
                return ResourceManager.GetString("AreYouSureSubmitVoucherDifference", resourceCulture);
            }
        }
        
        public static string AreYouSureTitle {
            get {
                return ResourceManager.GetString("AreYouSureTitle", resourceCulture);
            }
        }
        
        public static string BarCode {
            get {
                return ResourceManager.GetString("BarCode", resourceCulture);
            }
        }
        
        public static string Box {
            get {
                return ResourceManager.GetString("Box", resourceCulture);
            }
        }
        
        public static string DeliveryDate {
            get {
                return ResourceManager.GetString("DeliveryDate", resourceCulture);
            }
        }
        
        public static string DeliveryNumber {
            get {
                return ResourceManager.GetString("DeliveryNumber", resourceCulture);
            }
        }
        
        public static string Depth {
            get {
                return ResourceManager.GetString("Depth", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        public static string InformationSaved {
            get {
                return ResourceManager.GetString("InformationSaved", resourceCulture);
            }
        }
        
        public static string InvalidBarcode {
            get {
                return ResourceManager.GetString("InvalidBarcode", resourceCulture);
            }
        }
        
        public static string InvalidLocationBarCode {
            get {
                return ResourceManager.GetString("InvalidLocationBarCode", resourceCulture);
            }
        }
        
        public static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        public static string InvalidQuantity {
            get {
                return ResourceManager.GetString("InvalidQuantity", resourceCulture);
            }
        }
        
        public static string Inventory {
            get {
                return ResourceManager.GetString("Inventory", resourceCulture);
            }
        }
        
        public static string InventoryInProgressMsg {
            get {
                return ResourceManager.GetString("InventoryInProgressMsg", resourceCulture);
            }
        }
        
        public static string InventoryInProgressTitle {
            get {
                return ResourceManager.GetString("InventoryInProgressTitle", resourceCulture);
            }
        }
        
        public static string LocationAreTheSame {
            get {
                return ResourceManager.GetString("LocationAreTheSame", resourceCulture);
            }
        }
        
        public static string ManageDeliveryBoxText {
            get {
                return ResourceManager.GetString("ManageDeliveryBoxText", resourceCulture);
            }
        }
        
        public static string ManageDeliveryBoxTextOK {
            get {
                return ResourceManager.GetString("ManageDeliveryBoxTextOK", resourceCulture);
            }
        }
        
        public static string ManageDeliveryTitle {
            get {
                return ResourceManager.GetString("ManageDeliveryTitle", resourceCulture);
            }
        }
        
        public static string MustBeAValidNumber {
            get {
                return ResourceManager.GetString("MustBeAValidNumber", resourceCulture);
            }
        }
        
        public static string MustFillAllFields {
            get {
                return ResourceManager.GetString("MustFillAllFields", resourceCulture);
            }
        }
        
        public static string MvtDeliveryTitle {
            get {
                return ResourceManager.GetString("MvtDeliveryTitle", resourceCulture);
            }
        }
        
        public static string MvtStockScanLocation {
            get {
                return ResourceManager.GetString("MvtStockScanLocation", resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        public static string NoInternetConnection {
            get {
                return ResourceManager.GetString("NoInternetConnection", resourceCulture);
            }
        }
        
        public static string NoItemsAtLocation {
            get {
                return ResourceManager.GetString("NoItemsAtLocation", resourceCulture);
            }
        }
        
        public static string NumberOfBoxes {
            get {
                return ResourceManager.GetString("NumberOfBoxes", resourceCulture);
            }
        }
        
        public static string OperationSuccessfullySentToServer {
            get {
                return ResourceManager.GetString("OperationSuccessfullySentToServer", resourceCulture);
            }
        }
        
        public static string PleaseChooseReason {
            get {
                return ResourceManager.GetString("PleaseChooseReason", resourceCulture);
            }
        }
        
        public static string PleaseEncodeBatch {
            get {
                return ResourceManager.GetString("PleaseEncodeBatch", resourceCulture);
            }
        }
        
        public static string PleaseScanLocation {
            get {
                return ResourceManager.GetString("PleaseScanLocation", resourceCulture);
            }
        }
        
        public static string PleaseScanProduct {
            get {
                return ResourceManager.GetString("PleaseScanProduct", resourceCulture);
            }
        }
        
        public static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }
        
        public static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        public static string Qty {
            get {
                return ResourceManager.GetString("Qty", resourceCulture);
            }
        }
        
        public static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        public static string QuantityIsNotWhatWasExpectedDoYouWantToContinue {
            get {
                return ResourceManager.GetString("QuantityIsNotWhatWasExpectedDoYouWantToContinue", resourceCulture);
            }
        }
        
        public static string ScanInProgress {
            get {
                return ResourceManager.GetString("ScanInProgress", resourceCulture);
            }
        }
        
        public static string ScanInProgressAlreadyScanned {
            get {
                return ResourceManager.GetString("ScanInProgressAlreadyScanned", resourceCulture);
            }
        }
        
        public static string ScanInProgressNothingToSend {
            get {
                return ResourceManager.GetString("ScanInProgressNothingToSend", resourceCulture);
            }
        }
        
        public static string ScanInProgressNumberOfItems {
            get {
                return ResourceManager.GetString("ScanInProgressNumberOfItems", resourceCulture);
            }
        }
        
        public static string ScanInProgressTitle {
            get {
                return ResourceManager.GetString("ScanInProgressTitle", resourceCulture);
            }
        }
        
        public static string ScanNothingToRemove {
            get {
                return ResourceManager.GetString("ScanNothingToRemove", resourceCulture);
            }
        }
        
        public static string StockMvtInTransfer {
            get {
                return ResourceManager.GetString("StockMvtInTransfer", resourceCulture);
            }
        }
        
        public static string StockMvtInTransferOut {
            get {
                return ResourceManager.GetString("StockMvtInTransferOut", resourceCulture);
            }
        }
        
        public static string StockMvtOut {
            get {
                return ResourceManager.GetString("StockMvtOut", resourceCulture);
            }
        }
        
        public static string StockMvtOutExpired {
            get {
                return ResourceManager.GetString("StockMvtOutExpired", resourceCulture);
            }
        }
        
        public static string StockMvtOutTransfer {
            get {
                return ResourceManager.GetString("StockMvtOutTransfer", resourceCulture);
            }
        }
        
        public static string StockMvtOutWaste {
            get {
                return ResourceManager.GetString("StockMvtOutWaste", resourceCulture);
            }
        }
        
        public static string SupplierDeliveryMgt {
            get {
                return ResourceManager.GetString("SupplierDeliveryMgt", resourceCulture);
            }
        }
        
        public static string UnknownProduct {
            get {
                return ResourceManager.GetString("UnknownProduct", resourceCulture);
            }
        }
        
        public static string UnknownProductRefresh {
            get {
                return ResourceManager.GetString("UnknownProductRefresh", resourceCulture);
            }
        }
        
        public static string VoucherAPI {
            get {
                return ResourceManager.GetString("VoucherAPI", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string WasteManagement {
            get {
                return ResourceManager.GetString("WasteManagement", resourceCulture);
            }
        }
        
        public static string WrongBatchDoYouWantToChange {
            get {
                return ResourceManager.GetString("WrongBatchDoYouWantToChange", resourceCulture);
            }
        }
        
        public static string WrongLocationBarcode {
            get {
                return ResourceManager.GetString("WrongLocationBarcode", resourceCulture);
            }
        }
        
        public static string WrongProductScanned {
            get {
                return ResourceManager.GetString("WrongProductScanned", resourceCulture);
            }
        }
        
        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }
    }
}
