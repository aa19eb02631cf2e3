/*
 * Checks a bid bill of quantities against the tender bill and loads tender XML into a database.
 * ImportTBDataCheck reads 清单项 from both databases with one query, collects every mismatch in
 * Errors and, if any, fills an HTML template into the result file. ConvertTenderXmlToDB validates
 * the XML against the .xsd beside the current 工程量清单 file, copies the .db beside it to 招标清单.db and
 * imports into that copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 投标清单的规则检查：与招标清单对照
    /// </summary>
    public class BQCheckHelper
    {
        private readonly string tenderDb;
        private readonly string bidDb;
        private readonly string errorTemplateHtml;
        private readonly string resultHtml;

        /// <summary>
        /// 检查出的错误：项目编码与原因
        /// </summary>
        private List<KeyValuePair<string, string>> Errors { get; } = new List<KeyValuePair<string, string>>();

        public BQCheckHelper(string tenderDb, string bidDb, string errorTemplateHtml, string resultHtml)
        {
            this.tenderDb = tenderDb;
            this.bidDb = bidDb;
            this.errorTemplateHtml = errorTemplateHtml;
            this.resultHtml = resultHtml;
        }

        /// <summary>
        /// 招标清单的每一项须原样（名称、单位、工程量）出现在投标清单中，投标清单不得增项；
        /// 合价 = 综合单价 × 工程量（两位小数）；投标总价 = 各项合价之和。
        /// 不通过时按错误模版（{错误列表}处填入各行）写出检查结果，返回 false
        /// </summary>
        public bool ImportTBDataCheck()
        {
            var import = new XmlImportService();
            const string sql = "select 项目编码, 项目名称, 单位, 工程量, 综合单价, 合价 from 清单项";
            // Precondition: 项目编码 is unique in the tender bill; ToDictionary throws on a duplicate
            // code.
            var tender = import.InitDataBySql(tenderDb, sql).Rows.Cast<DataRow>().ToDictionary(r => r["项目编码"].ToSafeString());
            var bid = import.InitDataBySql(bidDb, sql).Rows.Cast<DataRow>().ToList();

            foreach (var t in tender.Values.Where(t => bid.All(b => b["项目编码"].ToSafeString() != t["项目编码"].ToSafeString())))
                Error(t["项目编码"], "投标清单缺少该清单项");
            foreach (var b in bid)
            {
                var code = b["项目编码"].ToSafeString();
                // A bid row absent from the tender is reported and skips the remaining checks.
                if (!tender.TryGetValue(code, out var t))
                {
                    Error(code, "招标清单中没有该清单项");
                    continue;
                }
                // Compared as exact text, so a trailing space counts as a mismatch.
                foreach (var column in new[] { "项目名称", "单位" }.Where(c => b[c].ToSafeString() != t[c].ToSafeString()))
                    Error(code, $"{column}与招标清单不一致");
                // Compared as decimals, so 10 and 10.00 are equal.
                if (b["工程量"].ToSafeString().ToSafeDecimal() != t["工程量"].ToSafeString().ToSafeDecimal())
                    Error(code, "工程量与招标清单不一致");
                // Math.Round rounds half to even: 12.345 × 1 gives 12.34, so a stored 合价 of 12.35
                // is reported.
                if (Math.Round(b["综合单价"].ToSafeString().ToSafeDecimal() * b["工程量"].ToSafeString().ToSafeDecimal(), 2) != b["合价"].ToSafeString().ToSafeDecimal())
                    Error(code, "合价不等于综合单价×工程量");
            }
            // Only the first 投标信息 row is read; with no rows the total is 0.
            var total = import.InitDataBySql(bidDb, "select 投标总价 from 投标信息").Rows.Cast<DataRow>().Select(r => r[0].ToSafeString().ToSafeDecimal()).FirstOrDefault();
            // Sums the stored 合价 of every bid row, extra rows included: 100.10 and 50.20 require
            // 150.30.
            if (total != bid.Sum(b => b["合价"].ToSafeString().ToSafeDecimal()))
                Error("", "投标总价不等于各清单项合价之和");

            if (Errors.Count == 0) return true;
            var rows = string.Concat(Errors.Select(e => $"<tr><td>{WebUtility.HtmlEncode(e.Key)}</td><td>{WebUtility.HtmlEncode(e.Value)}</td></tr>"));
            // If the template lacks {错误列表}, Replace leaves it unchanged and the report shows no
            // rows; an existing result file is overwritten.
            File.WriteAllText(resultHtml, File.ReadAllText(errorTemplateHtml).Replace("{错误列表}", rows));
            return false;
        }

        private void Error(object code, string reason) => Errors.Add(new KeyValuePair<string, string>(code.ToSafeString(), reason));

        /// <summary>
        /// 招标清单 XML（标准建设项目.xml）入库为工程量清单旁的招标清单.db；结构不对时返回 false
        /// </summary>
        public static bool ConvertTenderXmlToDB(string tenderXml)
        {
            try
            {
                var item = DataModel<Model>.Current.投标清单.First(p => p.类型 == "投标清单" && p.名称 == "工程量清单");
                var bqFile = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, item.FilePath);
                // Stem shared by the schema, template database and import config: 工程量清单.x gives
                // 工程量清单.xsd, 工程量清单.db and 工程量清单Config.xml.
                var path = Path.Combine(Path.GetDirectoryName(bqFile), Path.GetFileNameWithoutExtension(bqFile));
                var import = new XmlImportService();
                var info = "";
                if (!import.CheckXmlValidate(tenderXml, path + ".xsd", ref info))
                {
                    ServiceManager.LoggerFacade.Error("招标清单校验不通过：" + info);
                    return false;
                }
                var db = Path.Combine(Path.GetDirectoryName(bqFile), "招标清单.db");
                // Overwrite is on, so each run starts from a fresh template copy.
                File.Copy(path + ".db", db, true);
                import.Import(tenderXml, path + "Config.xml", db);
                return true;
            }
            catch (Exception ex)
            {
                ServiceManager.LoggerFacade.Error("招标清单入库失败", ex);
                return false;
            }
        }
    }
}
