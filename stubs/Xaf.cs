// Stand-in for DevExpress XAF, with only the members PartExample calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Updating;

namespace DevExpress.ExpressApp {
    public interface IObjectSpace { }
    public class XafApplication { }
    public class ModuleBase : Component {
        public List<Type> RequiredModuleTypes { get; } = new List<Type>();
        public virtual void Setup(XafApplication application) { }
        public virtual void CustomizeTypesInfo(ITypesInfo typesInfo) { }
        public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            return new ModuleUpdater[0];
        }
    }
}
namespace DevExpress.ExpressApp.DC {
    public interface ITypesInfo { }
    public class TypesInfo : ITypesInfo { }
}
namespace DevExpress.ExpressApp.SystemModule {
    public sealed class SystemModule : ModuleBase { }
}
namespace DevExpress.ExpressApp.Updating {
    public class ModuleUpdater {
        /// <summary>
        /// The object space and version are dropped in this stub, unlike XAF, whose ModuleUpdater
        /// keeps them as its ObjectSpace and CurrentDBVersion.
        /// </summary>
        public ModuleUpdater(IObjectSpace objectSpace, Version currentDBVersion) { }
        public virtual void UpdateDatabaseBeforeUpdateSchema() { }
        public virtual void UpdateDatabaseAfterUpdateSchema() { }
    }
}
namespace DevExpress.ExpressApp.Xpo {
    public class XPObjectSpace : IObjectSpace { }
    public static class CalculatedPersistentAliasHelper {
        public static void CustomizeTypesInfo(ITypesInfo typesInfo) { }
    }
}
namespace DevExpress.ExpressApp.Model {
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class ModelDefaultAttribute : Attribute { public ModelDefaultAttribute(string propertyName, string propertyValue) { } }
}
namespace DevExpress.Persistent.Base {
    public class ImageNameAttribute : Attribute { public ImageNameAttribute(string imageName) { } }
    public class NavigationItemAttribute : Attribute { public NavigationItemAttribute(string group) { } }
}
namespace DevExpress.Persistent.BaseImpl {
    public enum OidInitializationMode { AfterConstruction }
    public class BaseObject {
        public static OidInitializationMode OidInitializationMode { get; set; }
    }
}
namespace DevExpress.Persistent.Validation { }
namespace DevExpress.Data.Filtering { }
