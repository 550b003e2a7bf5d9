/*
 * Request for the "sendscan" command, carrying scanned items, delivery follow-up numbers, source
 * and target store ids and two flags.
 */
using System.Collections.Generic;
using Ixtedex.Mobile.App.Model.Entity;

namespace Ixtedex.Mobile.App.Model.API.DTO
{
    public class ScanIxtedexAPIRequest : IxtedexAPIRequest
    {
        public ScanIxtedexAPIRequest()
        {
            // Both flags start false and both lists start empty, so a request can be sent without
            // setting them.
            this.Cmd = "sendscan";
            this.ScannedItems = new List<ScanItemInProgress>();
            this.DeliveryFollowUpNumbers = new List<int>();
            NumberOfItemsOK = false;
            IsTemporarySubmission = false;
        }

        public List<int> DeliveryFollowUpNumbers { get; set; }

        public bool NumberOfItemsOK { get; set; }

        public bool IsTemporarySubmission { get; set; }
        public List<ScanItemInProgress> ScannedItems { get; set; }

        public int FromStoreId { get; set; }
        public int ToStoreId { get; set; }
    }
}
