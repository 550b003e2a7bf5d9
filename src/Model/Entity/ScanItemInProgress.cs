/*
 * Holds one scanned item as plain settable properties. Only the constructor assigns a value,
 * starting each new item with IsOtherProduct false until a caller changes it.
 */
namespace Ixtedex.Mobile.App.Model.Entity
{
    using System;
    using System.Windows.Forms;
    using System.Web;
    using System.Xml.Serialization;
    using Ixtedex.Mobile.App.Model.Utils;
    using Newtonsoft.Json.Linq;
    using Ixtedex.Mobile.App.Model.EntityDAO;
    using Ixtedex.Mobile.App.Model.Common;
    using Ixtedex.Mobile.App.Model.API.DAO;
    using System.Data.SqlServerCe;

    public class ScanItemInProgress
    {
        /// <summary>
        /// A Boolean already defaults to false, so this assignment only makes the start value
        /// explicit.
        /// </summary>
        public ScanItemInProgress()
        {
            this.IsOtherProduct = false;
        }

        public Int32 Id { get; set; }

        public String BarCode { get; set; }

        public DateTime DateScan { get; set; }
       
        public Int32 ScanType { get; set; }

        //Name of the product
        public String ProductLabel { get; set; }

        public Int32 ProductId { get; set; }

        public Int32 Quantity { get; set; }

        public Boolean IsOtherProduct { get; set; }

        public Int32 ReasonForReturnId { get; set; }
    }
}
