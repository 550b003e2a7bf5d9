/*
 * Checks GS1 barcode decoding: fixed-length application identifiers followed by variable ones, a
 * variable field ended by the group separator, which of two dates is kept, codes that are not GS1,
 * and a scan that finds a product and fills in its batch and date. Only the first test touches the
 * database, so only that test calls Prepare.
 */
using System;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Ixtedex.Mobile.App.Model.Utils.Barcode;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class Gs1Tests
    {
        /// <summary>
        /// ASCII 29, the group separator that ends a variable-length GS1 field.
        /// </summary>
        private const char GS = (char)29;

        [Fact]
        public void AProductScanWithGs1DataFindsTheProductAndFillsBatchAndDate()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.NATURA);
            int id = ProductDAO.Instance.Insert(new Product() { IxtedexId = 9101, BarCode = "09990000000019", StockByBatch = true });
            try
            {
                // After the ]C1 prefix, AI 01 carries the 14 digits stored as the product barcode,
                // AI 17 carries 261231, read as 31 December 2026, and AI 10 carries the batch
                // LOT42 up to the end.
                ItemScan item = ItemScan.GetItemFromBarcode("]C10109990000000019" + "17261231" + "10LOT42");
                Assert.Equal(9101, item.ProductId);
                Assert.Equal("LOT42", item.BatchNumber);
                Assert.Equal(new DateTime(2026, 12, 31), item.BestBeforeDate);

                // Day 00 is the last day of the month, and the batch after it is still read.
                item = ItemScan.GetItemFromBarcode("]C10109990000000019" + "17270200" + "10LOT43");
                Assert.Equal("LOT43", item.BatchNumber);
                // 2027 is not a leap year, so February ends on the 28th.
                Assert.Equal(new DateTime(2027, 2, 28), item.BestBeforeDate);
            }
            finally
            {
                ProductDAO.Instance.Delete(id);
            }
        }

        [Fact]
        public void FixedThenVariableFields()
        {
            BarcodeGS1Decoded decoded = GS1Utils.DecodeGS1Codebar("0105412345678908" + "17261231" + "10LOT42");
            Assert.Equal("05412345678908", decoded.Barcode);
            Assert.Equal(new DateTime(2026, 12, 31), decoded.BestBeforeDate);
            Assert.Equal("LOT42", decoded.BatchNumber);
        }

        [Fact]
        public void AVariableFieldEndsAtTheGroupSeparator()
        {
            // Without GS, batch LOT42 would run on through the date and the 3103 field; GS ends it
            // so that AI 17 is read next.
            BarcodeGS1Decoded decoded = GS1Utils.DecodeGS1Codebar("]d20105412345678908" + "10LOT42" + GS + "17270115" + "3103000750");
            Assert.Equal("LOT42", decoded.BatchNumber);
            Assert.Equal(new DateTime(2027, 1, 15), decoded.BestBeforeDate);
        }

        [Fact]
        public void TheFirstOfTheDatesFifteenAndSeventeenWins()
        {
            // AI 15 before 17 gives June and 17 before 15 gives December, so the first date in the
            // code is the one kept.
            Assert.Equal(new DateTime(2026, 6, 30), GS1Utils.DecodeGS1Codebar("0105412345678908" + "15260630" + "17261231").BestBeforeDate);
            Assert.Equal(new DateTime(2026, 12, 31), GS1Utils.DecodeGS1Codebar("0105412345678908" + "17261231" + "15260630").BestBeforeDate);
        }

        [Fact]
        public void CodesThatAreNoGs1GiveNull()
        {
            // A bare 13-digit code, a location code, AI 01 followed by only 12 digits, and AI 17
            // with letters for a date all give null.
            Assert.Null(GS1Utils.DecodeGS1Codebar("5412345678908"));
            Assert.Null(GS1Utils.DecodeGS1Codebar("LOC-A%1%01%1%1"));
            Assert.Null(GS1Utils.DecodeGS1Codebar("01054123456789"));
            Assert.Null(GS1Utils.DecodeGS1Codebar("0105412345678908" + "17ABCDEF"));
        }
    }
}
