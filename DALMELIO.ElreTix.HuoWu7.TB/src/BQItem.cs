/*
 * Describes one item in a bill of quantities package as a change-notifying model. It holds the
 * item's kind and display name, whether it needs importing, up to two accepted import file
 * extensions, whether it has been imported or exported, and a file path. Each setter stores the
 * value and calls RaisePropertyChanged only when the value differs from the stored one, comparing
 * strings ordinally.
 */
using System;
using DALMELIO.Framework;
using DALMELIO.BidderPkg;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 一个清单项
    /// BQ是Bill Quantities的缩写。
    /// </summary>
    public class BQItem : NotifyModel
    {
        /// <summary>
        /// IsSignature is the only member of this class marked with NotMergeThis.
        /// </summary>
        [NotMergeThis]
        public bool IsSignature
        {
            get { return _IsSignature; }
            set
            {
                if (_IsSignature == value) return;

                _IsSignature = value;
                RaisePropertyChanged("IsSignature");
            }
        }

        /// <summary>
        /// 如："txt"、"json"、"xls"等
        /// </summary>
        public string 类型
        {
            get { return _Type; }
            set
            {
                if (string.Equals(_Type, value, StringComparison.Ordinal)) return;

                _Type = value;
                RaisePropertyChanged("类型");
            }
        }

        /// <summary>
        /// 名称，方便显示
        /// </summary>
        public string 名称
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal)) return;

                _Name = value;
                RaisePropertyChanged("名称");
            }
        }

        public bool 是否需要导入
        {
            get { return _NeedToBeImport; }
            set
            {
                if (_NeedToBeImport == value) return;

                _NeedToBeImport = value;
                RaisePropertyChanged("是否需要导入");
            }
        }

        /// <summary>
        /// ImportFileExt and ImportFileExt2 are independent strings. Nothing checks them against
        /// each other or against 类型, so both may hold the same extension.
        /// </summary>
        public string ImportFileExt
        {
            get { return _ImportFileExt; }
            set
            {
                if (string.Equals(_ImportFileExt, value, StringComparison.Ordinal)) return;

                _ImportFileExt = value;
                RaisePropertyChanged("ImportFileExt");
            }
        }

        public string ImportFileExt2
        {
            get { return _ImportFileExt2; }
            set
            {
                if (string.Equals(_ImportFileExt2, value, StringComparison.Ordinal)) return;

                _ImportFileExt2 = value;
                RaisePropertyChanged("ImportFileExt2");
            }
        }

        /// <summary>
        /// IsImported and IsExported are separate flags, so an item can be marked both, neither or
        /// just one. Setting one never clears the other.
        /// </summary>
        public bool IsImported
        {
            get { return _IsImported; }
            set
            {
                if (_IsImported == value) return;

                _IsImported = value;
                RaisePropertyChanged("IsImported");
            }
        }

        public bool IsExported
        {
            get { return _IsExported; }
            set
            {
                if (_IsExported == value) return;

                _IsExported = value;
                RaisePropertyChanged("IsExported");
            }
        }

        public string FilePath
        {
            get { return _FilePath; }
            set
            {
                if (string.Equals(_FilePath, value, StringComparison.Ordinal)) return;

                _FilePath = value;
                RaisePropertyChanged("FilePath");
            }
        }

        /// <summary>
        /// All fields start at their defaults, false for flags and null for strings, so FilePath
        /// stays null until a caller assigns it.
        /// </summary>
        private bool _IsSignature;
        private string _Type;
        private string _Name;
        private bool _NeedToBeImport;
        private string _ImportFileExt;
        private string _ImportFileExt2;
        private bool _IsImported;
        private bool _IsExported;
        private string _FilePath;

    }
}
