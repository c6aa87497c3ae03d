/*
 * Tests PartExampleModule in two xUnit facts. The first checks, without a database, that the
 * module requires only SystemModule and returns one Updater. The second runs the same steps as the
 * example against the database opened by ConnectionHelper.Connect, seeds three parts, and reads
 * them back through both link directions. Execute sends raw SQL over the connection in
 * XpoDefault.DataLayer, so it works only after Connect.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Npgsql;
using PartExample.Module;
using PartExample.Module.BusinessObjects.Partlist;
using Xunit;

namespace PartExample.Tests {
    public class PartTests {
        [Fact]
        public void ModuleRequiresSystemModuleAndHandsOnItsUpdater() {
            PartExampleModule module = new PartExampleModule();
            Assert.Equal(new[] { typeof(SystemModule) }, module.RequiredModuleTypes);
            Assert.IsType<Module.DatabaseUpdate.Updater>(Assert.Single(module.GetModuleUpdaters(new XPObjectSpace(), new Version(0, 0))));
        }
        [Fact]
        public void UpdatedDatabaseGivesPartsJoinedBothWays() {
            ConnectionHelper.Connect(AutoCreateOption.DatabaseAndSchema);
            // Dropping both tables first lets the fixed OIDs 1 to 3 be inserted again on every run
            // without duplicate keys.
            Execute("DROP TABLE IF EXISTS \"Part\", \"PartReferencesPart\"");
            ModuleUpdater updater = new PartExampleModule().GetModuleUpdaters(new XPObjectSpace(), new Version(0, 0)).Single();
            updater.UpdateDatabaseBeforeUpdateSchema();
            new Session().UpdateSchema(typeof(Part));
            updater.UpdateDatabaseAfterUpdateSchema();
            // Each link row pairs a holder with a held part: Bike 1 holds Wheel 2 and Wheel 2
            // holds Spoke 3. So two hops down from Bike reach Spoke, and two hops up from Spoke
            // reach Bike. The 200-character memo checks that Memo is not cut to 100 characters.
            Execute("INSERT INTO \"Part\" VALUES (1, 'Bike', 1, '9.50', repeat('m', 200)), (2, 'Wheel', 2, NULL, NULL), (3, 'Spoke', 9, NULL, NULL); INSERT INTO \"PartReferencesPart\" VALUES (1, 2), (2, 3)");
            XPCollection<Part> parts = new XPCollection<Part>(new Session());
            Assert.Equal("Bike 1 9.50 200", $"{parts[0].PartName} {parts[0].QTY} {parts[0].Price} {parts[0].Memo.Length}");
            Assert.Equal("Spoke", parts[0].PartCollection.Single().PartCollection.Single().PartName);
            Assert.Equal("Bike", parts[2].PartBelongTo.Single().PartBelongTo.Single().PartName);
        }
        static void Execute(string sql) {
            new NpgsqlCommand(sql, XpoDefault.DataLayer.ConnectionProvider.Connection).ExecuteNonQuery();
        }
    }
}
