/*
 * Connects, runs the module's updaters around a schema update for Part, then prints each stored
 * part as a tab-separated row with the names of the parts it holds and of those it belongs to.
 */
#:project src/PartExample.Module.csproj
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using PartExample.Module;
using PartExample.Module.BusinessObjects.Partlist;

ConnectionHelper.Connect(AutoCreateOption.DatabaseAndSchema);
PartExampleModule module = new PartExampleModule();
module.CustomizeTypesInfo(new TypesInfo());
module.Setup(new XafApplication());
var updaters = module.GetModuleUpdaters(new XPObjectSpace(), new Version(0, 0)).ToList();
Session session = new Session();
// The updaters run in two passes around UpdateSchema, so each can act both before and after the
// Part table exists.
updaters.ForEach(updater => updater.UpdateDatabaseBeforeUpdateSchema());
session.UpdateSchema(typeof(Part));
updaters.ForEach(updater => updater.UpdateDatabaseAfterUpdateSchema());
foreach(Part part in new XPCollection<Part>(session)) {
    Console.WriteLine(string.Join("\t", part.PartName, part.QTY, part.Price, part.Memo, string.Join(", ", part.PartCollection.Select(p => p.PartName)), string.Join(", ", part.PartBelongTo.Select(p => p.PartName))));
}
