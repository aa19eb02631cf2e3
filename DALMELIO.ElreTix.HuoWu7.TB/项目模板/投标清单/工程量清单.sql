-- 工程量清单数据库的结构：构建时由 sqlite3 生成 工程量清单.db（导入时复制一份再入库）。
-- 清单项按 类型 区分 分部分项、单价措施、总价措施、其他项目、暂列金额、专业工程暂估价、计日工、
-- 总承包服务费、规费税金、总价项目进度款、发包人提供材料、承包人材料。
CREATE TABLE 投标信息 (投标人 TEXT, 编制日期 TEXT, 招标人 TEXT, 投标总价 TEXT, 投标人法定代表人或其授权人 TEXT, 编制人 TEXT);
CREATE TABLE 标段结构 (名称 TEXT, 编号 TEXT);
CREATE TABLE 单项工程 (单项工程ID TEXT, 名称 TEXT);
CREATE TABLE 单位工程 (单位工程ID TEXT, 单项工程ID TEXT, 名称 TEXT);
CREATE TABLE 清单项 (清单项ID TEXT, 单位工程ID TEXT, 类型 TEXT, 项目编码 TEXT, 项目名称 TEXT, 单位 TEXT, 工程量 TEXT, 综合单价 TEXT, 合价 TEXT, 计日工标题ID TEXT);
CREATE TABLE 单价组成 (清单项ID TEXT, 名称 TEXT, 金额 REAL);
CREATE TABLE 材料 (清单项ID TEXT, 名称 TEXT, 单位 TEXT, 数量 REAL, 单价 REAL, 合价 REAL, 是否暂估 TEXT);
CREATE VIEW V_单项工程汇总表 AS SELECT 单位工程.单项工程ID AS 单项工程ID, SUM(清单项.合价) AS 金额 FROM 清单项 JOIN 单位工程 ON 清单项.单位工程ID = 单位工程.单位工程ID GROUP BY 单位工程.单项工程ID;
CREATE VIEW V_分部分项清单与单价措施清单金额汇总 AS SELECT 单位工程ID, 类型, SUM(合价) AS 金额 FROM 清单项 WHERE 类型 IN ('分部分项', '单价措施') GROUP BY 单位工程ID, 类型;
CREATE VIEW V_分部分项清单综合单价组成明细 AS SELECT 单价组成.清单项ID AS 分部分项清单ID, 单价组成.名称, 单价组成.金额 FROM 单价组成 JOIN 清单项 ON 单价组成.清单项ID = 清单项.清单项ID WHERE 清单项.类型 = '分部分项';
CREATE VIEW V_分部分项清单综合单价组成明细小计 AS SELECT 分部分项清单ID, SUM(金额) AS 小计 FROM V_分部分项清单综合单价组成明细 GROUP BY 分部分项清单ID;
CREATE VIEW V_分部分项清单材料费明细 AS SELECT 清单项.单位工程ID AS 单位工程ID, 材料.清单项ID AS 分部分项清单ID, 材料.名称, 材料.单位, 材料.数量, 材料.单价, 材料.合价, 材料.是否暂估 FROM 材料 JOIN 清单项 ON 材料.清单项ID = 清单项.清单项ID WHERE 清单项.类型 = '分部分项';
CREATE VIEW V_分部分项清单材料费明细合并行条数 AS SELECT 分部分项清单ID, COUNT(*) AS 条数 FROM V_分部分项清单材料费明细 GROUP BY 分部分项清单ID;
CREATE VIEW V_分部分项清单其他材料费合价小计 AS SELECT 分部分项清单ID, SUM(合价) AS 小计 FROM V_分部分项清单材料费明细 WHERE 名称 = '其他材料费' GROUP BY 分部分项清单ID;
CREATE VIEW V_分部分项清单材料费小计 AS SELECT 分部分项清单ID, SUM(合价) AS 小计 FROM V_分部分项清单材料费明细 GROUP BY 分部分项清单ID;
CREATE VIEW V_单价措施清单综合单价组成明细 AS SELECT 单价组成.清单项ID AS 单价措施清单ID, 单价组成.名称, 单价组成.金额 FROM 单价组成 JOIN 清单项 ON 单价组成.清单项ID = 清单项.清单项ID WHERE 清单项.类型 = '单价措施';
CREATE VIEW V_单价措施清单综合单价组成明细小计 AS SELECT 单价措施清单ID, SUM(金额) AS 小计 FROM V_单价措施清单综合单价组成明细 GROUP BY 单价措施清单ID;
CREATE VIEW V_单价措施清单材料费明细 AS SELECT 清单项.单位工程ID AS 单位工程ID, 材料.清单项ID AS 单价措施清单ID, 材料.名称, 材料.单位, 材料.数量, 材料.单价, 材料.合价, 材料.是否暂估 FROM 材料 JOIN 清单项 ON 材料.清单项ID = 清单项.清单项ID WHERE 清单项.类型 = '单价措施';
CREATE VIEW V_单价措施清单材料费明细合并行条数 AS SELECT 单价措施清单ID, COUNT(*) AS 条数 FROM V_单价措施清单材料费明细 GROUP BY 单价措施清单ID;
CREATE VIEW V_单价措施清单其他材料费合价小计 AS SELECT 单价措施清单ID, SUM(合价) AS 小计 FROM V_单价措施清单材料费明细 WHERE 名称 = '其他材料费' GROUP BY 单价措施清单ID;
CREATE VIEW V_单价措施清单材料费小计 AS SELECT 单价措施清单ID, SUM(合价) AS 小计 FROM V_单价措施清单材料费明细 GROUP BY 单价措施清单ID;
CREATE VIEW V_暂估材料合价汇总 AS SELECT 清单项.单位工程ID AS 单位工程ID, SUM(材料.合价) AS 合价 FROM 材料 JOIN 清单项 ON 材料.清单项ID = 清单项.清单项ID WHERE 材料.是否暂估 = '是' GROUP BY 清单项.单位工程ID;
CREATE VIEW V_总价项目进度款支付分解表合价汇总 AS SELECT 单位工程ID, SUM(合价) AS 合价 FROM 清单项 WHERE 类型 = '总价项目进度款' GROUP BY 单位工程ID;
CREATE VIEW V_总价措施项目清单条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '总价措施' GROUP BY 单位工程ID;
CREATE VIEW V_其他项目条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '其他项目' GROUP BY 单位工程ID;
CREATE VIEW V_暂列金额条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '暂列金额' GROUP BY 单位工程ID;
CREATE VIEW V_专业工程暂估价条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '专业工程暂估价' GROUP BY 单位工程ID;
CREATE VIEW V_总承包服务费条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '总承包服务费' GROUP BY 单位工程ID;
CREATE VIEW V_规费税金项目计价表条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '规费税金' GROUP BY 单位工程ID;
CREATE VIEW V_总价项目进度款支付分解表条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '总价项目进度款' GROUP BY 单位工程ID;
CREATE VIEW V_发包人提供材料和工程设备表条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '发包人提供材料' GROUP BY 单位工程ID;
CREATE VIEW V_承包人材料造价信息差额调整法信息表条数 AS SELECT 单位工程ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '承包人材料' GROUP BY 单位工程ID;
CREATE VIEW V_暂估材料条数 AS SELECT 清单项.单位工程ID AS 单位工程ID, COUNT(*) AS 条数 FROM 材料 JOIN 清单项 ON 材料.清单项ID = 清单项.清单项ID WHERE 材料.是否暂估 = '是' GROUP BY 清单项.单位工程ID;
CREATE VIEW V_计日工条数 AS SELECT 计日工标题ID, COUNT(*) AS 条数 FROM 清单项 WHERE 类型 = '计日工' GROUP BY 计日工标题ID;
