// 替身：框架的 XML 导入服务与报表引擎。XML 按 XSD 校验，按配置文件抽取到 SQLite 数据库
// （Mono.Data.Sqlite，值作参数）；报表为模板所列查询的数据表，写成 HTML 后由 LibreOffice 转 PDF。
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Mono.Data.Sqlite;

namespace DALMELIO.Framework
{
    public class XmlImportService
    {
        /// <summary>
        /// 按 XSD 校验 XML；不通过时 info 为原因
        /// </summary>
        public bool CheckXmlValidate(string xml, string xsd, ref string info)
        {
            try
            {
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                settings.Schemas.Add(null, xsd);
                using (var reader = XmlReader.Create(xml, settings)) while (reader.Read()) { }
                return true;
            }
            catch (Exception ex) when (ex is XmlException || ex is XmlSchemaException)
            {
                info = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 按配置 &lt;Table Name="表" XPath="行节点"/&gt; 把行节点插入表中：每列取节点（或最近的祖先）上同名的属性
        /// </summary>
        public void Import(string xml, string configXml, string db)
        {
            var doc = new XmlDocument();
            doc.Load(xml);
            using (var conn = Open(db))
            using (var tran = conn.BeginTransaction())
            {
                foreach (var table in XElement.Load(configXml).Elements("Table"))
                {
                    var name = (string)table.Attribute("Name");
                    var columns = Query(conn, $"pragma table_info(\"{name}\")").Rows.Cast<DataRow>().Select(r => (string)r["name"]).ToList();
                    var sql = $"insert into \"{name}\" ({string.Join(",", columns.Select(c => $"\"{c}\""))}) values ({string.Join(",", columns.Select((c, i) => "@p" + i))})";
                    foreach (XmlElement row in doc.SelectNodes((string)table.Attribute("XPath")))
                    {
                        using (var cmd = new SqliteCommand(sql, conn, tran))
                        {
                            for (var i = 0; i < columns.Count; i++)
                                cmd.Parameters.AddWithValue("@p" + i, (object)((XmlAttribute)row.SelectSingleNode($"ancestor-or-self::*[@{columns[i]}][1]/@{columns[i]}"))?.Value ?? DBNull.Value);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                tran.Commit();
            }
        }

        public DataTable InitDataBySql(string db, string sql)
        {
            using (var conn = Open(db)) return Query(conn, sql);
        }

        public void ExecuteNonQuery(string db, string sql)
        {
            using (var conn = Open(db))
            using (var cmd = new SqliteCommand(sql, conn)) cmd.ExecuteNonQuery();
        }

        private static SqliteConnection Open(string db)
        {
            var conn = new SqliteConnection($"Data Source={db};Version=3;");
            conn.Open();
            return conn;
        }

        private static DataTable Query(SqliteConnection conn, string sql)
        {
            var table = new DataTable();
            using (var cmd = new SqliteCommand(sql, conn))
            using (var reader = cmd.ExecuteReader()) table.Load(reader);
            return table;
        }
    }

    public interface IParameter { }

    public class Parameter : IParameter { }

    /// <summary>
    /// 报表：标题与各段数据
    /// </summary>
    public class Report
    {
        public string Title { get; set; }

        public List<KeyValuePair<string, DataTable>> Tables { get; } = new List<KeyValuePair<string, DataTable>>();
    }

    public class ReportPreProcessor
    {
        /// <summary>
        /// 模板 &lt;Report Title=""&gt;&lt;Table Title="" Sql=""/&gt;&lt;/Report&gt;：逐段从数据库取数
        /// </summary>
        public Report PreProcess(string template, string db, Dictionary<string, string> parameters, string format)
        {
            var x = XElement.Load(template);
            var report = new Report { Title = (string)x.Attribute("Title") };
            foreach (var t in x.Elements("Table"))
                report.Tables.Add(new KeyValuePair<string, DataTable>((string)t.Attribute("Title"), new XmlImportService().InitDataBySql(db, (string)t.Attribute("Sql"))));
            return report;
        }
    }

    public class ReportController
    {
        /// <summary>
        /// 报表写成 HTML 表格再转 PDF
        /// </summary>
        public bool CreatePDF(Report report, string pdf)
        {
            var html = new StringBuilder($"<html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(report.Title)}</title></head><body><h1>{WebUtility.HtmlEncode(report.Title)}</h1>");
            foreach (var t in report.Tables)
            {
                html.Append($"<h2>{WebUtility.HtmlEncode(t.Key)}</h2><table border=\"1\"><tr>");
                foreach (DataColumn c in t.Value.Columns) html.Append($"<th>{WebUtility.HtmlEncode(c.ColumnName)}</th>");
                html.Append("</tr>");
                foreach (DataRow r in t.Value.Rows)
                    html.Append("<tr>").Append(string.Concat(r.ItemArray.Select(v => $"<td>{WebUtility.HtmlEncode(v.ToSafeString())}</td>"))).Append("</tr>");
                html.Append("</table>");
            }
            var htmlFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(pdf) + "-" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(htmlFile, html.Append("</body></html>").ToString());
            try
            {
                AsposeWordsHepler.Convert_WordDocument_to_PDF(htmlFile, pdf);
                return true;
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("生成报表PDF失败", ex);
                return false;
            }
            finally
            {
                File.Delete(htmlFile);
            }
        }
    }
}
