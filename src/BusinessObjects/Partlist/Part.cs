/*
 * Defines a persisted part record with a name, a quantity, a price stored as text and an unbounded
 * memo. Parts link to other parts through one self-referencing many-to-many association. Both
 * collection properties name the same association, so XPO treats them as its two ends: adding a
 * part to one part's PartCollection shows the owner in that part's PartBelongTo. The model
 * attributes make the views read-only and disallow creating or deleting parts from the UI.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Model;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo;

namespace PartExample.Module.BusinessObjects.Partlist
{
    [ImageName("BO_Product")]
    [ModelDefault("Caption", "Part")]
    [ModelDefault("AllowEdit", "false")]
    [ModelDefault("AllowNew", "false")]
    [ModelDefault("AllowDelete", "false")]
    [ModelDefault("DefaultListViewShowFindPanel", "True")]
    [ModelDefault("DefaultListViewShowAutoFilterRow", "True")]
    [NavigationItem("Parts")]
    public class Part : XPObject
    {
        public Part(Session session) : base(session)
        {

        }
        public override void AfterConstruction() {
            base.AfterConstruction();
        }
        string fPartName;
        /// <summary>
        /// There is no range check, so zero or negative quantities are stored as given.
        /// </summary>
        int fQTY;
        /// <summary>
        /// Price is kept as a string, so no numeric format or currency rule is enforced.
        /// </summary>
        string fPrice;
        string fMemo;
        [Association("PartReferencesPart")]
        public XPCollection<Part> PartCollection
        {
            get
            {
                return GetCollection<Part>("PartCollection");
            }
        }

        [Association("PartReferencesPart")]
        public XPCollection<Part> PartBelongTo
        {
            get
            {
                return GetCollection<Part>("PartBelongTo");
            }
        }

        public string PartName
        {
            get
            {
                return fPartName;
            }
            set
            {
                // SetPropertyValue assigns the field and raises change notification, so the
                // session tracks the edit.
                SetPropertyValue("PartName", ref fPartName, value);
            }
        }

        public int QTY
        {
            get
            {
                return fQTY;
            }
            set
            {
                SetPropertyValue("QTY", ref fQTY, value);
            }
        }
        public string Price
        {
            get
            {
                return fPrice;
            }
            set
            {
                SetPropertyValue("Price", ref fPrice, value);
            }
        }

        /// <summary>
        /// Size -1 maps Memo to an unlimited-length column instead of the default string length.
        /// </summary>
        [Size(-1)]
        public string Memo
        {
            get
            {
                return fMemo;
            }
            set
            {
                SetPropertyValue("Memo", ref fMemo, value);
            }
        }
    }
}
