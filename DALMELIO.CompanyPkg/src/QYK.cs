/*
 * Defines change-notifying data models for a company's technical lead and for person attachment
 * records (award, practice qualification, professional title). It also defines a base model that
 * gives every instance a generated unique id, a selection flag and a company name. Each setter
 * returns early when the value is unchanged; otherwise it stores the value and calls
 * RaisePropertyChanged with the property's own name as a string. Extension methods act on
 * collections of base-model items: they set selection in bulk, test whether every item is
 * selected, and copy selection state between two collections by matching unique ids.
 */
namespace DALMELIO.CompanyPkg
{
    using DALMELIO.Framework;
    using System;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Holds a technical lead's serial number, name, title and phone, plus a collection of
    /// attachment records.
    /// </summary>
    public class QYK企业技术负责人 : QYKModel
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string serialNo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string personName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string jobTitle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string phone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK附件> attachments = new G7QYKCollection<QYK附件>();

        public string 序号
        {
            get => this.serialNo;
            set
            {
                // The comparison is ordinal, so a change in letter case alone counts as a change.
                // Two nulls compare equal, so setting null twice raises nothing.
                if (string.Equals(this.serialNo, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.serialNo = value;
                // The string passed here must be renamed along with the property, because it is
                // the only link between the notification and the property.
                this.RaisePropertyChanged("序号");
            }
        }

        public string 姓名
        {
            get => this.personName;
            set
            {
                if (string.Equals(this.personName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.personName = value;
                this.RaisePropertyChanged("姓名");
            }
        }

        public string 职称
        {
            get => this.jobTitle;
            set
            {
                if (string.Equals(this.jobTitle, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.jobTitle = value;
                this.RaisePropertyChanged("职称");
            }
        }

        public string 电话
        {
            get => this.phone;
            set
            {
                if (string.Equals(this.phone, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.phone = value;
                this.RaisePropertyChanged("电话");
            }
        }

        public G7QYKCollection<QYK附件> 附件
        {
            get => this.attachments;
            set
            {
                // Uses object.Equals, so unless the collection type overrides Equals, a different
                // instance holding the same items still counts as a change and raises a
                // notification.
                if (object.Equals(this.attachments, value))
                {
                    return;
                }
                this.attachments = value;
                this.RaisePropertyChanged("附件");
            }
        }
    }
    /// <summary>
    /// Attachment record that holds only an award name.
    /// </summary>
    public class QYK人员获奖情况 : QYK附件
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string awardName;

        public string 奖项名称
        {
            get => this.awardName;
            set
            {
                if (string.Equals(this.awardName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.awardName = value;
                this.RaisePropertyChanged("奖项名称");
            }
        }
    }
    /// <summary>
    /// Attachment record for a practice qualification: certificate name, number and level.
    /// </summary>
    public class QYK人员执业资格 : QYK附件
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string certificateName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string certificateNumber;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string certificateLevel;

        public string 证书名称
        {
            get => this.certificateName;
            set
            {
                if (string.Equals(this.certificateName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.certificateName = value;
                this.RaisePropertyChanged("证书名称");
            }
        }

        public string 证书编号
        {
            get => this.certificateNumber;
            set
            {
                if (string.Equals(this.certificateNumber, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.certificateNumber = value;
                this.RaisePropertyChanged("证书编号");
            }
        }

        public string 证书级别
        {
            get => this.certificateLevel;
            set
            {
                if (string.Equals(this.certificateLevel, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.certificateLevel = value;
                this.RaisePropertyChanged("证书级别");
            }
        }
    }
    /// <summary>
    /// Attachment record for a professional title, with its specialty and level. Its 职称 is separate
    /// from the lead's own 职称 string.
    /// </summary>
    public class QYK人员职称 : QYK附件
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string title;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string titleSpecialty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string titleLevel;

        public string 职称
        {
            get => this.title;
            set
            {
                if (string.Equals(this.title, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.title = value;
                this.RaisePropertyChanged("职称");
            }
        }

        public string 职称专业
        {
            get => this.titleSpecialty;
            set
            {
                if (string.Equals(this.titleSpecialty, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.titleSpecialty = value;
                this.RaisePropertyChanged("职称专业");
            }
        }

        public string 职称级别
        {
            get => this.titleLevel;
            set
            {
                if (string.Equals(this.titleLevel, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.titleLevel = value;
                this.RaisePropertyChanged("职称级别");
            }
        }
    }
    /// <summary>
    /// Base for the lead model. Supplies the id, selection flag and company name that the extension
    /// methods below rely on.
    /// </summary>
    public class QYKModel : NotifyModel
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string companyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string uniqueId = GuidHelper.GetGuidN();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private g7bool isSelected = new g7bool(false);

        public string 唯一标识
        {
            get => this.uniqueId;
            set
            {
                if (string.Equals(this.uniqueId, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.uniqueId = value;
                this.RaisePropertyChanged("唯一标识");
            }
        }

        public g7bool 是否选中
        {
            get => this.isSelected;
            set
            {
                if (object.Equals(this.isSelected, value))
                {
                    return;
                }
                this.isSelected = value;
                this.RaisePropertyChanged("是否选中");
            }
        }

        public string 企业名称
        {
            get => this.companyName;
            set
            {
                if (string.Equals(this.companyName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.companyName = value;
                this.RaisePropertyChanged("企业名称");
            }
        }
    }

    public static class QYKModelExtension
    {
        /// <summary>
        /// Sets the selection flag of every item in the collection to ischk, but skips items whose
        /// flag is not editable.
        /// </summary>
        public static void SetIsCheckedTo<T>(this G7QYKCollection<T> source, bool ischk) where T : QYKModel
        {
            foreach (T item in source)
            {
                // Example: with three items, one of them not editable, SetIsCheckedTo(true)
                // selects only the two editable items, and the third keeps its current value.
                if (item.是否选中.Edit)
                {
                    // Goes through the property setter, so a notification is raised for each item
                    // whose value actually changes.
                    item.是否选中 = (g7bool)ischk;
                }
            }
        }

        public static bool IsAllChecked<T>(this G7QYKCollection<T> source) where T : QYKModel
        {
            // An empty collection returns false. Otherwise it counts the unselected items and
            // returns true only when that count is zero. Example: three items all selected gives a
            // count of 0, so true; one unselected gives 1, so false.
            return ((source.Count > 0) && (source.Count<T>(delegate (T p)
            {
                return !p.是否选中;
            }) == 0));
        }

        /// <summary>
        /// Copies selection state into dest from source, matching items by unique id. Source is
        /// only read. Each dest item triggers a linear search of source, so the cost grows with the
        /// product of the two counts.
        /// </summary>
        public static void MergeQYK_SelectedItem<T>(this G7QYKCollection<T> source, G7QYKCollection<T> dest) where T : QYKModel
        {
            foreach (T item in dest)
            {
                // Ids are compared with string equality, which is ordinal. If source holds several
                // items with the same id, the first one wins.
                T match = source.FirstOrDefault<T>(p => p.唯一标识 == item.唯一标识);
                // A dest item with no match in source is deselected. A matched item receives the
                // same flag value that its source item holds.
                item.是否选中 = (match == null) ? new g7bool(false) : match.是否选中;
            }
        }
    }
}
