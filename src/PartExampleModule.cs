/*
 * Declares the XAF module that requires the system module. It returns exactly one database updater
 * and extends type metadata for calculated persistent aliases.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Updating;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using PartExample.Module.BusinessObjects.Partlist;

namespace PartExample.Module {
    public sealed partial class PartExampleModule : ModuleBase {
        public PartExampleModule() {
            InitializeComponent();
            // This static setting applies to every BaseObject-derived type and makes each one
            // receive its Oid during AfterConstruction.
            BaseObject.OidInitializationMode = OidInitializationMode.AfterConstruction;
        }
        public override IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            // versionFromDB is passed through, so the updater's CurrentDBVersion reflects the
            // version stored in the database.
            ModuleUpdater updater = new DatabaseUpdate.Updater(objectSpace, versionFromDB);
            return new ModuleUpdater[] { updater };
        }
        public override void Setup(XafApplication application) {
            base.Setup(application);
        }
        public override void CustomizeTypesInfo(DevExpress.ExpressApp.DC.ITypesInfo typesInfo) {
            base.CustomizeTypesInfo(typesInfo);
            // Runs after the base customization, so the alias handling is applied to the type
            // metadata that the base call has already built.
            CalculatedPersistentAliasHelper.CustomizeTypesInfo(typesInfo);
        }
    }
}
