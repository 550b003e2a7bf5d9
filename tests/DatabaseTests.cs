/*
 * Checks the local database layer as reached through the SqlCe classes: that the schema builder
 * can run again without changes, that entities keep booleans and nullable dates across insert,
 * update and delete, that a bulk insert gives every row its own id, lookup by barcode, and
 * configuration values stored and read back after a reload. Columns lists the schema as
 * table.column strings, so two runs can be compared.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Database;
using Ixtedex.Mobile.App.Model.Entity;
using Ixtedex.Mobile.App.Model.EntityDAO;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            TestEnvironment.Prepare(GUNAppConfigurationType.ZALMERO);
        }

        private static List<string> Columns()
        {
            var columns = new List<string>();
            // Goes through SqlCeCommand.Translate, which replaces the INFORMATION_SCHEMA.COLUMNS
            // source with the columns of every table in sqlite_master whose name does not start
            // with sqlite, so SQLite's own tables are left out.
            var command = new SqlCeCommand("SELECT TABLE_NAME, COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS", IxtedexRepository.Instance.GetSqlConnection());
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    columns.Add(reader["TABLE_NAME"] + "." + reader["COLUMN_NAME"]);
            }
            return columns;
        }

        [Fact]
        public void TheBuilderMakesTheSchemaAndASecondRunChangesNothing()
        {
            // The schema as found when the test starts is compared, sorted, with the schema after
            // one more UpdateDatabase run; any added or dropped column fails the first Equal.
            List<string> before = Columns();
            new IxtedexRepositoryBuilder().UpdateDatabase(IxtedexRepository.Instance.GetSqlConnection());

            Assert.Equal(before.OrderBy(c => c), Columns().OrderBy(c => c));
            // Eight distinct table names, counted from the part of each entry before the dot.
            Assert.Equal(8, before.Select(c => c.Split('.')[0]).Distinct().Count());
            Assert.Contains("scan_item_in_progress.reason_for_return_id", before);
            Assert.Contains("product.variant_id", before);
            Assert.Contains("internal_delivery_in_progress.voucher_type_id", before);
        }

        [Fact]
        public void AnEntityRoundTripsWithBooleanDateAndNullDate()
        {
            // BestBeforeDate is left unset, so the first read must give null; StockByBatch true
            // checks that a boolean survives the round trip.
            var product = new Product() { IxtedexId = 9001, Reference = "R-9001", LabelEN = "Test", BarCode = "9990000000001", StockByBatch = true };
            int id = ProductDAO.Instance.Insert(product);
            try
            {
                Product stored = ProductDAO.Instance.Get(id);
                Assert.True(stored.StockByBatch);
                Assert.Null(stored.BestBeforeDate);
                Assert.Equal("R-9001", stored.Reference);

                // The date and the boolean are both changed in one Update and then read back with
                // a fresh Get.
                stored.BestBeforeDate = new DateTime(2027, 3, 4);
                stored.StockByBatch = false;
                ProductDAO.Instance.Update(stored);
                Product updated = ProductDAO.Instance.Get(id);
                Assert.Equal(new DateTime(2027, 3, 4), updated.BestBeforeDate);
                Assert.False(updated.StockByBatch);
            }
            finally
            {
                // Deleting in finally keeps the row out of later tests when an assert fails; the
                // check after it shows that Get answers null for an id with no row.
                ProductDAO.Instance.Delete(id);
            }
            Assert.Null(ProductDAO.Instance.Get(id));
        }

        [Fact]
        public void BulkInsertStoresEveryRowWithItsOwnId()
        {
            SupplierDAO.Instance.DeleteAll("");
            // 1203 suppliers with ids 1 to 1203; the Distinct count checks that no two rows share
            // an Id, and the lookup of 1203 checks the last row.
            SupplierDAO.Instance.BulkInsert(Enumerable.Range(1, 1203).Select(i => new Supplier() { IxtedexId = i, Label = "Supplier " + i }).ToList());

            List<Supplier> suppliers = SupplierDAO.Instance.GetAll("", "", null, "");
            Assert.Equal(1203, suppliers.Count);
            Assert.Equal(1203, suppliers.Select(c => c.Id).Distinct().Count());
            Assert.Equal("Supplier 1203", SupplierDAO.Instance.GetByIxtedexId(1203).Label);
            SupplierDAO.Instance.DeleteAll("");
        }

        [Fact]
        public void ProductsAreFoundByBarcodeWithOrWithoutTheLeadingZero()
        {
            // One code is stored as 14 digits with a leading zero and one as 13 digits, and each
            // must be found in both forms; for example 5400000000017 finds the stored
            // 05400000000017. A code stored in neither form gives null.
            int gtin = ProductDAO.Instance.Insert(new Product() { IxtedexId = 9002, BarCode = "05400000000017" });
            int ean = ProductDAO.Instance.Insert(new Product() { IxtedexId = 9003, BarCode = "5400000000024" });
            try
            {
                Assert.Equal(9002, ProductDAO.Instance.GetByBarCode("5400000000017").IxtedexId);
                Assert.Equal(9002, ProductDAO.Instance.GetByBarCode("05400000000017").IxtedexId);
                Assert.Equal(9003, ProductDAO.Instance.GetByBarCode("05400000000024").IxtedexId);
                Assert.Equal(9003, ProductDAO.Instance.GetByBarCode("5400000000024").IxtedexId);
                Assert.Null(ProductDAO.Instance.GetByBarCode("5400000000031"));
            }
            finally
            {
                ProductDAO.Instance.Delete(gtin);
                ProductDAO.Instance.Delete(ean);
            }
        }

        [Fact]
        public void AConfigurationValueIsInsertedThenUpdated()
        {
            // The DAO answers a value with Id 0 for a name that has no stored row. The first Save
            // inserts it and gives it an Id above 0, and the second updates that same row, so only
            // one row matches the name afterwards.
            ConfigurationValue value = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("TestSetting");
            Assert.Equal(0, value.Id);
            value.Value = "first";
            value.Save();
            Assert.True(value.Id > 0);

            ConfigurationValue stored = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("TestSetting");
            Assert.Equal(value.Id, stored.Id);
            stored.Value = "second";
            stored.Save();
            Assert.Equal("second", ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("TestSetting").Value);
            Assert.Single(ConfigurationValueDAO.Instance.GetAll("", "config_name = 'TestSetting'", null, ""));
        }

        [Fact]
        public void SettingsAreReadBackAfterAReload()
        {
            // With the BatchAreMandatoryInDatabase row removed, a reload still gives
            // BatchAreMandatory true, and the in-progress flag set just before the reload comes
            // back true.
            ConfigurationValueDAO.Instance.DeleteAll("config_name = 'BatchAreMandatoryInDatabase'");
            IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = true;
            TestEnvironment.ReloadConfiguration();
            Assert.True(IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress);
            Assert.True(IxtedexMobileAppConfiguration.Instance.BatchAreMandatory);

            IxtedexMobileAppConfiguration.Instance.BatchAreMandatory = false;
            // Each text stored under HasOtherProductsDatabase must reload to the mode beside it:
            // true and 1 give the same mode, lowercase text is still recognised, and text that
            // names no mode gives the same mode as the last named one.
            var modes = new Dictionary<string, GUNAppConfigurationType>()
            {
                { "true", GUNAppConfigurationType.VAUBAN }, { "1", GUNAppConfigurationType.VAUBAN },
                { "natura", GUNAppConfigurationType.NATURA }, { "ZALMERO", GUNAppConfigurationType.ZALMERO },
                { "something else", GUNAppConfigurationType.ZALMERO }
            };
            foreach (var mode in modes)
            {
                ConfigurationValue stored = ConfigurationValueDAO.Instance.GetByConfigurationNameOrDefault("HasOtherProductsDatabase");
                stored.Value = mode.Key;
                stored.Save();
                TestEnvironment.ReloadConfiguration();
                Assert.Equal(mode.Value, IxtedexMobileAppConfiguration.Instance.GUNAppConfiguration);
            }
            // The false set before the loop survived five reloads, so it was stored and not only
            // held in memory.
            Assert.False(IxtedexMobileAppConfiguration.Instance.BatchAreMandatory);

            // Puts both settings back for the tests that follow.
            IxtedexMobileAppConfiguration.Instance.BatchAreMandatory = true;
            IxtedexMobileAppConfiguration.Instance.IsInventoryInProgress = false;
        }
    }
}
