/*
 * Sends requests to a supervising service for an inspection line and turns each reply into out
 * values. Every public method builds an NHMessage XML document stamped with the station and line
 * numbers stored by the constructor. It serializes that document with ConvertXmlToString, logs the
 * text, sends it through the single WebService client, logs the reply, and copies the reply's code
 * and message into error_code and error_info. Query methods then read the reply value with
 * DataSet.ReadXml and copy rows into a time, a DataTable or a WaitCarInfoV301; upload methods only
 * pass on the code, plus a serial number for the registration upload. The constructor also fills
 * public Hashtables that translate display names to service codes and back, but no method here
 * consults them, so callers do that translation themselves. An instance must be constructed before
 * use, and this class keeps no per-request state between calls.
 */
using System;
using System.Data;
using System.IO;

namespace ZalriRel
{
    /// <summary>
    /// Client for the supervising service. Every request is an NHMessage root carrying this
    /// station's and line's numbers, and every method returns its result through error_code and
    /// error_info out parameters.
    /// </summary>
    public class NhInterfaceV301
    {
        #region 成员

        /// <summary>
        /// Written unchanged into the StationNumber attribute of every request root. The empty
        /// default is replaced in the constructor, and no method can run before that.
        /// </summary>
        private string stationID = "";
        /// <summary>
        /// Written unchanged into the LineNumber attribute of every request root, next to the
        /// station number.
        /// </summary>
        private string lineID = "";
        /// <summary>
        /// The one client every method sends through. It is created at the very end of the
        /// constructor from the url argument, so a duplicate key in any table throws before the
        /// client is made and no instance is returned.
        /// </summary>
        WebService outlineservice = null;

        #endregion

        #region 编码解码

        /// <summary>
        /// Name-to-code tables: each maps a display name to the code sent to the service. Each has
        /// a matching code-to-name table below, filled separately in the constructor, so the two
        /// must be edited together.
        /// </summary>
        public System.Collections.Hashtable ht_hpys_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_hpzl_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_jcff_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_syxz_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_gyfs_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_jqfs_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_rylb_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_bsqxs_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_qdfs_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_bzlx_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_pfbz_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_rybxs_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_hcllx_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_chzz_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_jcxz_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_clzt_code = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_cllx_code = new System.Collections.Hashtable();
        /// <summary>
        /// Holds the same six codes and the same first five names as ht_hcllx_code. Only the name
        /// for code "6" differs (其他 here, 其它 there), so the catch-all name taken from one table
        /// misses in the other.
        /// </summary>
        public System.Collections.Hashtable ht_pqhclzz_code = new System.Collections.Hashtable();
        /// <summary>
        /// This table and ht_pqhclzz_code have no code-to-name partner among the fields below. A
        /// code read back from the service for either one cannot be decoded through this class's
        /// tables.
        /// </summary>
        public System.Collections.Hashtable ht_xmlx_code = new System.Collections.Hashtable();

        /// <summary>
        /// Code-to-name tables for decoding values received from the service. Keys are strings, so
        /// a lookup must use the string code ("1"), not the integer 1.
        /// </summary>
        public System.Collections.Hashtable ht_hpys_name = new System.Collections.Hashtable();
        /// <summary>
        /// Hashtable's indexer returns null for a key with no entry and does not throw. A decode of
        /// an unknown code therefore yields null, and callers must check for it before using the
        /// name.
        /// </summary>
        public System.Collections.Hashtable ht_hpzl_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_jcff_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_syxz_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_gyfs_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_jqfs_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_rylb_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_bsqxs_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_qdfs_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_bzlx_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_pfbz_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_rybxs_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_hcllx_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_chzz_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_jcxz_name = new System.Collections.Hashtable();
        public System.Collections.Hashtable ht_clzt_name = new System.Collections.Hashtable();
        /// <summary>
        /// The largest table. Its codes are three characters: a letter, a digit, then a digit or a
        /// letter, as in "B11" or "B1A".
        /// </summary>
        public System.Collections.Hashtable ht_cllx_name = new System.Collections.Hashtable();

        #endregion

        #region 构造

        /// <summary>
        /// Fills every code table before creating the service client. Hashtable.Add throws on a
        /// duplicate key, so a repeated name or code in any table makes construction fail.
        /// </summary>
        public NhInterfaceV301(string station_id, string line_id, string url)
        {
            #region 编码对应关系初始化

            // 号牌颜色
            ht_hpys_code.Add("蓝牌", "1");
            // Values are strings, not integers. ht_hpys_code["黄牌"] gives the string "2", which a
            // caller can write directly into request text.
            ht_hpys_code.Add("黄牌", "2");
            ht_hpys_code.Add("白牌", "3");
            ht_hpys_code.Add("黑牌", "4");
            // This table spells the catch-all 其他, while ht_hpzl_code and others spell it 其它. The
            // two characters differ, so a catch-all name built for one table does not match in
            // another.
            ht_hpys_code.Add("其他", "5");

            // 号牌种类
            ht_hpzl_code.Add("大型汽车", "1");
            ht_hpzl_code.Add("小型汽车", "2");
            ht_hpzl_code.Add("使馆汽车", "3");
            ht_hpzl_code.Add("领馆汽车", "4");
            ht_hpzl_code.Add("境外汽车", "5");
            ht_hpzl_code.Add("外籍汽车", "6");
            ht_hpzl_code.Add("两、三轮摩托车", "7");
            ht_hpzl_code.Add("轻便摩托车", "8");
            ht_hpzl_code.Add("使馆摩托车", "9");
            ht_hpzl_code.Add("领馆摩托车", "10");
            ht_hpzl_code.Add("境外摩托车", "11");
            ht_hpzl_code.Add("外籍摩托车", "12");
            ht_hpzl_code.Add("农用运输车", "13");
            ht_hpzl_code.Add("拖拉机", "14");
            ht_hpzl_code.Add("挂车", "15");
            ht_hpzl_code.Add("教练汽车", "16");
            ht_hpzl_code.Add("教练摩托", "17");
            ht_hpzl_code.Add("试验汽车", "18");
            ht_hpzl_code.Add("试验摩托", "19");
            ht_hpzl_code.Add("临时入境汽车", "20");
            ht_hpzl_code.Add("临时入境摩托", "21");
            ht_hpzl_code.Add("临时行驶汽车", "22");
            ht_hpzl_code.Add("警用汽车", "23");
            ht_hpzl_code.Add("警用摩托", "24");
            // The last code jumps from "24" to "99", so codes "25" through "98" have no entry. A
            // result from this table cannot be treated as a position in a 25-item list.
            ht_hpzl_code.Add("其它", "99");

            // 检验方法
            ht_jcff_code.Add("稳态工况法", "1");
            ht_jcff_code.Add("简易瞬态工况法", "2");
            ht_jcff_code.Add("加载减速法", "3");
            ht_jcff_code.Add("双怠速法", "4");
            ht_jcff_code.Add("不透光烟度法", "5");
            ht_jcff_code.Add("滤纸式烟度法", "6");
            ht_jcff_code.Add("农用车自由加速", "7");
            ht_jcff_code.Add("摩托车怠速", "8");
            // The key ends with a non-breaking space (U+00A0). A lookup with the plain name,
            // without that character, will not match.
            ht_jcff_code.Add("摩托车双怠速\u00A0", "9");

            // 使用性质
            ht_syxz_code.Add("非营运", "A");
            // Codes are single letters "A" through "S". Hashtable compares string keys exactly and
            // case-sensitively, so a name with extra spaces or a different character does not
            // match.
            ht_syxz_code.Add("公路客运", "B");
            ht_syxz_code.Add("公交客运", "C");
            ht_syxz_code.Add("出租客运", "D");
            ht_syxz_code.Add("旅游客运", "E");
            ht_syxz_code.Add("货运", "F");
            ht_syxz_code.Add("租赁", "G");
            ht_syxz_code.Add("警用", "H");
            ht_syxz_code.Add("消防", "I");
            ht_syxz_code.Add("救护", "J");
            ht_syxz_code.Add("工程抢险", "K");
            ht_syxz_code.Add("营转非", "L");
            ht_syxz_code.Add("出租转非", "M");
            ht_syxz_code.Add("教练", "N");
            ht_syxz_code.Add("幼儿校车", "O");
            ht_syxz_code.Add("小学生校车", "P");
            ht_syxz_code.Add("初中生校车", "Q");
            ht_syxz_code.Add("危险品运输", "R");
            ht_syxz_code.Add("中小学生校车", "S");

            // 供油方式
            ht_gyfs_code.Add("化油器", "1");
            ht_gyfs_code.Add("化油器改造", "2");
            ht_gyfs_code.Add("开环电喷", "3");
            ht_gyfs_code.Add("闭环电喷", "4");
            ht_gyfs_code.Add("高压共轨", "5");
            ht_gyfs_code.Add("泵油嘴", "6");
            ht_gyfs_code.Add("单体泵", "7");
            ht_gyfs_code.Add("直列泵", "8");
            ht_gyfs_code.Add("机械泵", "9");
            // 其它 takes the two-character code "10", so codes in this table are one or two
            // characters long.
            ht_gyfs_code.Add("其它", "10");

            // 进气方式
            ht_jqfs_code.Add("自然吸气", "1");
            ht_jqfs_code.Add("简机械增压", "2");
            ht_jqfs_code.Add("涡轮增压", "3");
            ht_jqfs_code.Add("涡轮增加中冷", "4");
            ht_jqfs_code.Add("其它", "5");

            // 燃油类别
            ht_rylb_code.Add("汽油", "A");
            ht_rylb_code.Add("柴油", "B");
            ht_rylb_code.Add("电", "C");
            ht_rylb_code.Add("混合油", "D");
            ht_rylb_code.Add("天然气", "E");
            ht_rylb_code.Add("液化石油气", "F");
            // Letter codes skip from "F" to "L" and from "Q" to "Y". Codes "G" to "K" and "R" to
            // "X" have no entry in either direction.
            ht_rylb_code.Add("甲醇", "L");
            ht_rylb_code.Add("乙醇", "M");
            ht_rylb_code.Add("太阳能", "N");
            ht_rylb_code.Add("混合动力", "O");
            ht_rylb_code.Add("氢", "P");
            ht_rylb_code.Add("生物燃料", "Q");
            // A name containing parentheses is still matched as an exact string. Lookups must
            // reproduce it character for character.
            ht_rylb_code.Add("无(仅限全挂车等无动力的)", "Y");
            ht_rylb_code.Add("其它", "Z");

            // 变速器型式
            ht_bsqxs_code.Add("手动", "1");
            ht_bsqxs_code.Add("自动", "2");
            ht_bsqxs_code.Add("手自一体化", "3");
            ht_bsqxs_code.Add("其它", "4");

            // 驱动方式
            ht_qdfs_code.Add("前驱", "1");
            ht_qdfs_code.Add("后驱", "2");
            ht_qdfs_code.Add("四驱", "3");
            ht_qdfs_code.Add("全时四驱", "4");

            // 标志类型
            ht_bzlx_code.Add("绿标", "0");
            // Codes start at "0", and "0" is a real code, not a missing value. A failed lookup
            // gives null instead.
            ht_bzlx_code.Add("黄标", "1");
            ht_bzlx_code.Add("其它", "9");

            // 排放标准
            ht_pfbz_code.Add("国0", "0");
            ht_pfbz_code.Add("国Ⅰ", "1");
            ht_pfbz_code.Add("国Ⅱ", "2");
            ht_pfbz_code.Add("国Ⅲ", "3");
            ht_pfbz_code.Add("国Ⅳ", "4");
            ht_pfbz_code.Add("国Ⅴ", "5");
            ht_pfbz_code.Add("国Ⅵ", "6");
            // 新能源 uses code "9", so "7" and "8" have no entry.
            ht_pfbz_code.Add("新能源", "9");

            // 燃油喷射系统
            ht_rybxs_code.Add("机械", "1");
            ht_rybxs_code.Add("电子控制", "2");
            ht_rybxs_code.Add("其它", "9");

            // 后处理器类型
            ht_hcllx_code.Add("三元催化", "1");
            // The Latin abbreviations are matched case-sensitively, so a lowercase "dpf" does not
            // find code "2".
            ht_hcllx_code.Add("DPF", "2");
            ht_hcllx_code.Add("SCE", "3");
            ht_hcllx_code.Add("DOC", "4");
            ht_hcllx_code.Add("POC", "5");
            // The catch-all here is spelled 其它, unlike the matching entry in ht_pqhclzz_code,
            // which uses 其他.
            ht_hcllx_code.Add("其它", "6");

            // 催化器状态
            ht_chzz_code.Add("无", "1");
            ht_chzz_code.Add("可摘除", "2");
            ht_chzz_code.Add("不可摘除", "3");

            // 检查性质
            ht_jcxz_code.Add("定期检验", "1");
            ht_jcxz_code.Add("注册登记检验", "2");
            ht_jcxz_code.Add("实验比对", "3");
            ht_jcxz_code.Add("转入检验", "4");
            ht_jcxz_code.Add("委托检验", "5");
            ht_jcxz_code.Add("黄改绿检验", "6");

            // 车辆状态
            ht_clzt_code.Add("正常", "A");
            // Letter codes run from "A" to "O" with "F" skipped, plus "Z" for 其他. Decoding "F"
            // returns null.
            ht_clzt_code.Add("转出", "B");
            ht_clzt_code.Add("被盗抢", "C");
            ht_clzt_code.Add("停驶", "D");
            ht_clzt_code.Add("注销", "E");
            ht_clzt_code.Add("违法未处理", "G");
            ht_clzt_code.Add("海关监管", "H");
            ht_clzt_code.Add("事故未处理", "I");
            ht_clzt_code.Add("嫌疑车", "J");
            ht_clzt_code.Add("查封", "K");
            ht_clzt_code.Add("暂扣", "L");
            ht_clzt_code.Add("强制注销", "M");
            ht_clzt_code.Add("事故逃逸", "N");
            ht_clzt_code.Add("锁定", "O");
            ht_clzt_code.Add("其他", "Z");

            // 车辆类型
            ht_cllx_code.Add("重型普通半挂车", "B11");
            ht_cllx_code.Add("重型厢式半挂车", "B12");
            ht_cllx_code.Add("重型罐式半挂车", "B13");
            ht_cllx_code.Add("重型平板半挂车", "B14");
            ht_cllx_code.Add("重型集装箱半挂车", "B15");
            ht_cllx_code.Add("重型自卸半挂车", "B16");
            ht_cllx_code.Add("重型特殊结构半挂车", "B17");
            ht_cllx_code.Add("重型仓栅式半挂车", "B18");
            ht_cllx_code.Add("重型旅居半挂车", "B19");
            ht_cllx_code.Add("重型专项作业半挂车", "B1A");
            ht_cllx_code.Add("重型低平板半挂车", "B1B");
            ht_cllx_code.Add("中型普通半挂车", "B21");
            ht_cllx_code.Add("中型厢式半挂车", "B22");
            ht_cllx_code.Add("中型罐式半挂车", "B23");
            ht_cllx_code.Add("中型平板半挂车", "B24");
            ht_cllx_code.Add("中型集装箱半挂车", "B25");
            ht_cllx_code.Add("中型自卸半挂车", "B26");
            ht_cllx_code.Add("中型特殊结构半挂车", "B27");
            ht_cllx_code.Add("中型仓栅式半挂车", "B28");
            ht_cllx_code.Add("中型旅居半挂车", "B29");
            ht_cllx_code.Add("中型专项作业半挂车", "B2A");
            ht_cllx_code.Add("中型低平板半挂车", "B2B");
            ht_cllx_code.Add("轻型普通半挂车", "B31");
            ht_cllx_code.Add("轻型厢式半挂车", "B32");
            ht_cllx_code.Add("轻型罐式半挂车", "B33");
            ht_cllx_code.Add("轻型平板半挂车", "B34");
            ht_cllx_code.Add("轻型自卸半挂车", "B35");
            ht_cllx_code.Add("轻型仓栅式半挂车", "B36");
            ht_cllx_code.Add("轻型旅居半挂车", "B37");
            ht_cllx_code.Add("轻型专项作业半挂车", "B38");
            ht_cllx_code.Add("轻型低平板半挂车", "B39");
            ht_cllx_code.Add("无轨电车", "D11");
            ht_cllx_code.Add("有轨电车", "D12");
            ht_cllx_code.Add("自行车", "F01");
            ht_cllx_code.Add("三轮车", "F02");
            ht_cllx_code.Add("手推车", "F03");
            ht_cllx_code.Add("残疾人专用车", "F04");
            ht_cllx_code.Add("畜力车", "F05");
            ht_cllx_code.Add("助力自行车", "F06");
            ht_cllx_code.Add("电动自行车", "F07");
            ht_cllx_code.Add("其他非机动车", "F09");
            ht_cllx_code.Add("重型普通全挂车", "G11");
            ht_cllx_code.Add("重型厢式全挂车", "G12");
            ht_cllx_code.Add("重型罐式全挂车", "G13");
            ht_cllx_code.Add("重型平板全挂车", "G14");
            ht_cllx_code.Add("重型集装箱全挂车", "G15");
            ht_cllx_code.Add("重型自卸全挂车", "G16");
            ht_cllx_code.Add("重型仓栅式全挂车", "G17");
            ht_cllx_code.Add("重型旅居全挂车", "G18");
            ht_cllx_code.Add("重型专项作业全挂车", "G19");
            ht_cllx_code.Add("中型普通全挂车", "G21");
            ht_cllx_code.Add("中型厢式全挂车", "G22");
            ht_cllx_code.Add("中型罐式全挂车", "G23");
            ht_cllx_code.Add("中型平板全挂车", "G24");
            ht_cllx_code.Add("中型集装箱全挂车", "G25");
            ht_cllx_code.Add("中型自卸全挂车", "G26");
            ht_cllx_code.Add("中型仓栅式全挂车", "G27");
            ht_cllx_code.Add("中型旅居全挂车", "G28");
            ht_cllx_code.Add("中型专项作业全挂车", "G29");
            ht_cllx_code.Add("轻型普通全挂车", "G31");
            ht_cllx_code.Add("轻型厢式全挂车", "G32");
            ht_cllx_code.Add("轻型罐式全挂车", "G33");
            ht_cllx_code.Add("轻型平板全挂车", "G34");
            ht_cllx_code.Add("轻型自卸全挂车", "G35");
            ht_cllx_code.Add("轻型仓栅式全挂车", "G36");
            ht_cllx_code.Add("轻型旅居全挂车", "G37");
            ht_cllx_code.Add("轻型专项作业全挂车", "G38");
            ht_cllx_code.Add("重型普通货车", "H11");
            ht_cllx_code.Add("重型厢式货车", "H12");
            ht_cllx_code.Add("重型封闭货车", "H13");
            ht_cllx_code.Add("重型罐式货车", "H14");
            ht_cllx_code.Add("重型平板货车", "H15");
            ht_cllx_code.Add("重型集装厢车", "H16");
            ht_cllx_code.Add("重型自卸货车", "H17");
            ht_cllx_code.Add("重型特殊结构货车", "H18");
            ht_cllx_code.Add("重型仓栅式货车", "H19");
            ht_cllx_code.Add("中型普通货车", "H21");
            ht_cllx_code.Add("中型厢式货车", "H22");
            ht_cllx_code.Add("中型封闭货车", "H23");
            ht_cllx_code.Add("中型罐式货车", "H24");
            ht_cllx_code.Add("中型平板货车", "H25");
            ht_cllx_code.Add("中型集装厢车", "H26");
            ht_cllx_code.Add("中型自卸货车", "H27");
            ht_cllx_code.Add("中型特殊结构货车", "H28");
            ht_cllx_code.Add("中型仓栅式货车", "H29");
            ht_cllx_code.Add("轻型普通货车", "H31");
            ht_cllx_code.Add("轻型厢式货车", "H32");
            ht_cllx_code.Add("轻型封闭货车", "H33");
            ht_cllx_code.Add("轻型罐式货车", "H34");
            ht_cllx_code.Add("轻型平板货车", "H35");
            // The code jumps from "H35" to "H37", so "H36" has no entry in either direction.
            ht_cllx_code.Add("轻型自卸货车", "H37");
            ht_cllx_code.Add("轻型特殊结构货车", "H38");
            ht_cllx_code.Add("轻型仓栅式货车", "H39");
            ht_cllx_code.Add("微型普通货车", "H41");
            ht_cllx_code.Add("微型厢式货车", "H42");
            ht_cllx_code.Add("微型封闭货车", "H43");
            ht_cllx_code.Add("微型罐式货车", "H44");
            ht_cllx_code.Add("微型自卸货车", "H45");
            ht_cllx_code.Add("微型特殊结构货车", "H46");
            ht_cllx_code.Add("微型仓栅式货车", "H47");
            ht_cllx_code.Add("普通低速货车", "H51");
            ht_cllx_code.Add("厢式低速货车", "H52");
            ht_cllx_code.Add("罐式低速货车", "H53");
            ht_cllx_code.Add("自卸低速货车", "H54");
            ht_cllx_code.Add("仓栅式低速货车", "H55");
            ht_cllx_code.Add("轮式装载机械", "J11");
            ht_cllx_code.Add("轮式挖掘机械", "J12");
            ht_cllx_code.Add("轮式平地机械", "J13");
            ht_cllx_code.Add("大型普通客车", "K11");
            ht_cllx_code.Add("大型双层客车", "K12");
            ht_cllx_code.Add("大型卧铺客车", "K13");
            ht_cllx_code.Add("大型铰接客车", "K14");
            ht_cllx_code.Add("大型越野客车", "K15");
            ht_cllx_code.Add("大型轿车", "K16");
            ht_cllx_code.Add("大型专用客车", "K17");
            ht_cllx_code.Add("大型专用校车", "K18");
            ht_cllx_code.Add("中型普通客车", "K21");
            ht_cllx_code.Add("中型双层客车", "K22");
            ht_cllx_code.Add("中型卧铺客车", "K23");
            ht_cllx_code.Add("中型铰接客车", "K24");
            ht_cllx_code.Add("中型越野客车", "K25");
            ht_cllx_code.Add("中型轿车", "K26");
            ht_cllx_code.Add("中型专用客车", "K27");
            ht_cllx_code.Add("中型专用校车", "K28");
            ht_cllx_code.Add("小型普通客车", "K31");
            ht_cllx_code.Add("小型越野客车", "K32");
            ht_cllx_code.Add("小型轿车", "K33");
            ht_cllx_code.Add("小型专用客车", "K34");
            // The code jumps from "K34" to "K38". "K35" to "K37" are absent, and decoding them
            // returns null.
            ht_cllx_code.Add("小型专用校车", "K38");
            ht_cllx_code.Add("微型普通客车", "K41");
            ht_cllx_code.Add("微型越野客车", "K42");
            ht_cllx_code.Add("微型轿车", "K43");
            ht_cllx_code.Add("普通正三轮摩托车", "M11");
            ht_cllx_code.Add("轻便正三轮摩托车", "M12");
            ht_cllx_code.Add("正三轮载客摩托车", "M13");
            ht_cllx_code.Add("正三轮载货摩托车", "M14");
            ht_cllx_code.Add("侧三轮摩托车", "M15");
            ht_cllx_code.Add("普通二轮摩托车", "M21");
            ht_cllx_code.Add("轻便二轮摩托车", "M22");
            ht_cllx_code.Add("三轮汽车", "N11");
            ht_cllx_code.Add("重型半挂牵引车", "Q11");
            ht_cllx_code.Add("重型全挂牵引车", "Q12");
            ht_cllx_code.Add("中型半挂牵引车", "Q21");
            ht_cllx_code.Add("中型全挂牵引车", "Q22");
            ht_cllx_code.Add("轻型半挂牵引车", "Q31");
            ht_cllx_code.Add("轻型全挂牵引车", "Q32");
            ht_cllx_code.Add("道路挖掘", "R01");
            ht_cllx_code.Add("道路占用", "R02");
            ht_cllx_code.Add("大型轮式拖拉机", "T11");
            ht_cllx_code.Add("小型轮式拖拉机", "T21");
            ht_cllx_code.Add("手扶拖拉机", "T22");
            ht_cllx_code.Add("手扶变形运输机", "T23");
            ht_cllx_code.Add("大型专项作业车", "Z11");
            ht_cllx_code.Add("中型专项作业车", "Z21");
            ht_cllx_code.Add("小型专项作业车", "Z31");
            ht_cllx_code.Add("微型专项作业车", "Z41");
            ht_cllx_code.Add("重型专项作业车", "Z51");
            // The catch-all name 其他 carries "X99", the only code in this table that starts with X.
            ht_cllx_code.Add("其他", "X99");

            // 排气后处理装置
            ht_pqhclzz_code.Add("三元催化", "1");
            // These are the same six codes as ht_hcllx_code, but in a separate table. Changing an
            // entry in one does not change the other.
            ht_pqhclzz_code.Add("DPF", "2");
            ht_pqhclzz_code.Add("SCE", "3");
            ht_pqhclzz_code.Add("DOC", "4");
            ht_pqhclzz_code.Add("POC", "5");
            ht_pqhclzz_code.Add("其他", "6");

            // 号牌颜色
            ht_hpys_name.Add("1", "蓝牌");
            // Keys here are code strings exactly as the service returns them. For example, "01"
            // and "1" are different keys, and only "1" is present.
            ht_hpys_name.Add("2", "黄牌");
            ht_hpys_name.Add("3", "白牌");
            ht_hpys_name.Add("4", "黑牌");
            ht_hpys_name.Add("5", "其他");

            // 号牌种类
            ht_hpzl_name.Add("1", "大型汽车");
            ht_hpzl_name.Add("2", "小型汽车");
            ht_hpzl_name.Add("3", "使馆汽车");
            ht_hpzl_name.Add("4", "领馆汽车");
            ht_hpzl_name.Add("5", "境外汽车");
            ht_hpzl_name.Add("6", "外籍汽车");
            ht_hpzl_name.Add("7", "两、三轮摩托车");
            ht_hpzl_name.Add("8", "轻便摩托车");
            ht_hpzl_name.Add("9", "使馆摩托车");
            ht_hpzl_name.Add("10", "领馆摩托车");
            ht_hpzl_name.Add("11", "境外摩托车");
            ht_hpzl_name.Add("12", "外籍摩托车");
            ht_hpzl_name.Add("13", "农用运输车");
            ht_hpzl_name.Add("14", "拖拉机");
            ht_hpzl_name.Add("15", "挂车");
            ht_hpzl_name.Add("16", "教练汽车");
            ht_hpzl_name.Add("17", "教练摩托");
            ht_hpzl_name.Add("18", "试验汽车");
            ht_hpzl_name.Add("19", "试验摩托");
            ht_hpzl_name.Add("20", "临时入境汽车");
            ht_hpzl_name.Add("21", "临时入境摩托");
            ht_hpzl_name.Add("22", "临时行驶汽车");
            ht_hpzl_name.Add("23", "警用汽车");
            ht_hpzl_name.Add("24", "警用摩托");
            // Key "99" decodes to 其它. Any code from "25" to "98" decodes to null.
            ht_hpzl_name.Add("99", "其它");

            // 检验方法
            ht_jcff_name.Add("1", "稳态工况法");
            ht_jcff_name.Add("2", "简易瞬态工况法");
            ht_jcff_name.Add("3", "加载减速法");
            ht_jcff_name.Add("4", "双怠速法");
            ht_jcff_name.Add("5", "不透光烟度法");
            ht_jcff_name.Add("6", "滤纸式烟度法");
            ht_jcff_name.Add("7", "农用车自由加速");
            ht_jcff_name.Add("8", "摩托车怠速");
            // The value keeps the same trailing non-breaking space as the name-to-code entry, so
            // the two tables round-trip.
            ht_jcff_name.Add("9", "摩托车双怠速\u00A0");

            // 使用性质
            ht_syxz_name.Add("A", "非营运");
            ht_syxz_name.Add("B", "公路客运");
            ht_syxz_name.Add("C", "公交客运");
            ht_syxz_name.Add("D", "出租客运");
            ht_syxz_name.Add("E", "旅游客运");
            ht_syxz_name.Add("F", "货运");
            ht_syxz_name.Add("G", "租赁");
            ht_syxz_name.Add("H", "警用");
            ht_syxz_name.Add("I", "消防");
            ht_syxz_name.Add("J", "救护");
            ht_syxz_name.Add("K", "工程抢险");
            ht_syxz_name.Add("L", "营转非");
            ht_syxz_name.Add("M", "出租转非");
            ht_syxz_name.Add("N", "教练");
            ht_syxz_name.Add("O", "幼儿校车");
            ht_syxz_name.Add("P", "小学生校车");
            ht_syxz_name.Add("Q", "初中生校车");
            ht_syxz_name.Add("R", "危险品运输");
            ht_syxz_name.Add("S", "中小学生校车");

            // 供油方式
            ht_gyfs_name.Add("1", "化油器");
            ht_gyfs_name.Add("2", "化油器改造");
            ht_gyfs_name.Add("3", "开环电喷");
            ht_gyfs_name.Add("4", "闭环电喷");
            ht_gyfs_name.Add("5", "高压共轨");
            ht_gyfs_name.Add("6", "泵油嘴");
            ht_gyfs_name.Add("7", "单体泵");
            ht_gyfs_name.Add("8", "直列泵");
            ht_gyfs_name.Add("9", "机械泵");
            // "10" must be looked up as the whole two-character string. Looking up "1" returns
            // 化油器, not 其它.
            ht_gyfs_name.Add("10", "其它");

            // 进气方式
            ht_jqfs_name.Add("1", "自然吸气");
            ht_jqfs_name.Add("2", "简机械增压");
            ht_jqfs_name.Add("3", "涡轮增压");
            ht_jqfs_name.Add("4", "涡轮增加中冷");
            ht_jqfs_name.Add("5", "其它");

            // 燃油类别
            ht_rylb_name.Add("A", "汽油");
            ht_rylb_name.Add("B", "柴油");
            ht_rylb_name.Add("C", "电");
            ht_rylb_name.Add("D", "混合油");
            ht_rylb_name.Add("E", "天然气");
            ht_rylb_name.Add("F", "液化石油气");
            ht_rylb_name.Add("L", "甲醇");
            ht_rylb_name.Add("M", "乙醇");
            ht_rylb_name.Add("N", "太阳能");
            ht_rylb_name.Add("O", "混合动力");
            ht_rylb_name.Add("P", "氢");
            ht_rylb_name.Add("Q", "生物燃料");
            // The value reproduces the parenthesised name exactly, so a name-to-code-to-name round
            // trip through this table and ht_rylb_code returns identical text.
            ht_rylb_name.Add("Y", "无(仅限全挂车等无动力的)");
            ht_rylb_name.Add("Z", "其它");

            // 变速器型式
            ht_bsqxs_name.Add("1", "手动");
            ht_bsqxs_name.Add("2", "自动");
            ht_bsqxs_name.Add("3", "手自一体化");
            ht_bsqxs_name.Add("4", "其它");

            // 驱动方式
            ht_qdfs_name.Add("1", "前驱");
            ht_qdfs_name.Add("2", "后驱");
            ht_qdfs_name.Add("3", "四驱");
            ht_qdfs_name.Add("4", "全时四驱");

            // 标志类型
            ht_bzlx_name.Add("0", "绿标");
            ht_bzlx_name.Add("1", "黄标");
            ht_bzlx_name.Add("9", "其它");

            // 排放标准
            ht_pfbz_name.Add("0", "国0");
            ht_pfbz_name.Add("1", "国Ⅰ");
            ht_pfbz_name.Add("2", "国Ⅱ");
            ht_pfbz_name.Add("3", "国Ⅲ");
            ht_pfbz_name.Add("4", "国Ⅳ");
            ht_pfbz_name.Add("5", "国Ⅴ");
            ht_pfbz_name.Add("6", "国Ⅵ");
            ht_pfbz_name.Add("9", "新能源");

            // 燃油喷射系统
            ht_rybxs_name.Add("1", "机械");
            ht_rybxs_name.Add("2", "电子控制");
            ht_rybxs_name.Add("9", "其它");

            // 后处理器类型
            ht_hcllx_name.Add("1", "三元催化");
            ht_hcllx_name.Add("2", "DPF");
            ht_hcllx_name.Add("3", "SCE");
            ht_hcllx_name.Add("4", "DOC");
            ht_hcllx_name.Add("5", "POC");
            ht_hcllx_name.Add("6", "其它");

            // 催化器状态
            ht_chzz_name.Add("1", "无");
            ht_chzz_name.Add("2", "可摘除");
            ht_chzz_name.Add("3", "不可摘除");

            // 检查性质
            ht_jcxz_name.Add("1", "定期检验");
            ht_jcxz_name.Add("2", "注册登记检验");
            ht_jcxz_name.Add("3", "实验比对");
            ht_jcxz_name.Add("4", "转入检验");
            ht_jcxz_name.Add("5", "委托检验");
            ht_jcxz_name.Add("6", "黄改绿检验");

            // 车辆状态
            ht_clzt_name.Add("A", "正常");
            ht_clzt_name.Add("B", "转出");
            ht_clzt_name.Add("C", "被盗抢");
            ht_clzt_name.Add("D", "停驶");
            ht_clzt_name.Add("E", "注销");
            ht_clzt_name.Add("G", "违法未处理");
            ht_clzt_name.Add("H", "海关监管");
            ht_clzt_name.Add("I", "事故未处理");
            ht_clzt_name.Add("J", "嫌疑车");
            ht_clzt_name.Add("K", "查封");
            ht_clzt_name.Add("L", "暂扣");
            ht_clzt_name.Add("M", "强制注销");
            ht_clzt_name.Add("N", "事故逃逸");
            ht_clzt_name.Add("O", "锁定");
            ht_clzt_name.Add("Z", "其他");

            // 车辆类型
            ht_cllx_name.Add("B11", "重型普通半挂车");
            ht_cllx_name.Add("B12", "重型厢式半挂车");
            ht_cllx_name.Add("B13", "重型罐式半挂车");
            ht_cllx_name.Add("B14", "重型平板半挂车");
            ht_cllx_name.Add("B15", "重型集装箱半挂车");
            ht_cllx_name.Add("B16", "重型自卸半挂车");
            ht_cllx_name.Add("B17", "重型特殊结构半挂车");
            ht_cllx_name.Add("B18", "重型仓栅式半挂车");
            ht_cllx_name.Add("B19", "重型旅居半挂车");
            ht_cllx_name.Add("B1A", "重型专项作业半挂车");
            ht_cllx_name.Add("B1B", "重型低平板半挂车");
            ht_cllx_name.Add("B21", "中型普通半挂车");
            ht_cllx_name.Add("B22", "中型厢式半挂车");
            ht_cllx_name.Add("B23", "中型罐式半挂车");
            ht_cllx_name.Add("B24", "中型平板半挂车");
            ht_cllx_name.Add("B25", "中型集装箱半挂车");
            ht_cllx_name.Add("B26", "中型自卸半挂车");
            ht_cllx_name.Add("B27", "中型特殊结构半挂车");
            ht_cllx_name.Add("B28", "中型仓栅式半挂车");
            ht_cllx_name.Add("B29", "中型旅居半挂车");
            ht_cllx_name.Add("B2A", "中型专项作业半挂车");
            ht_cllx_name.Add("B2B", "中型低平板半挂车");
            ht_cllx_name.Add("B31", "轻型普通半挂车");
            ht_cllx_name.Add("B32", "轻型厢式半挂车");
            ht_cllx_name.Add("B33", "轻型罐式半挂车");
            ht_cllx_name.Add("B34", "轻型平板半挂车");
            ht_cllx_name.Add("B35", "轻型自卸半挂车");
            ht_cllx_name.Add("B36", "轻型仓栅式半挂车");
            ht_cllx_name.Add("B37", "轻型旅居半挂车");
            ht_cllx_name.Add("B38", "轻型专项作业半挂车");
            ht_cllx_name.Add("B39", "轻型低平板半挂车");
            ht_cllx_name.Add("D11", "无轨电车");
            ht_cllx_name.Add("D12", "有轨电车");
            ht_cllx_name.Add("F01", "自行车");
            ht_cllx_name.Add("F02", "三轮车");
            ht_cllx_name.Add("F03", "手推车");
            ht_cllx_name.Add("F04", "残疾人专用车");
            ht_cllx_name.Add("F05", "畜力车");
            ht_cllx_name.Add("F06", "助力自行车");
            ht_cllx_name.Add("F07", "电动自行车");
            ht_cllx_name.Add("F09", "其他非机动车");
            ht_cllx_name.Add("G11", "重型普通全挂车");
            ht_cllx_name.Add("G12", "重型厢式全挂车");
            ht_cllx_name.Add("G13", "重型罐式全挂车");
            ht_cllx_name.Add("G14", "重型平板全挂车");
            ht_cllx_name.Add("G15", "重型集装箱全挂车");
            ht_cllx_name.Add("G16", "重型自卸全挂车");
            ht_cllx_name.Add("G17", "重型仓栅式全挂车");
            ht_cllx_name.Add("G18", "重型旅居全挂车");
            ht_cllx_name.Add("G19", "重型专项作业全挂车");
            ht_cllx_name.Add("G21", "中型普通全挂车");
            ht_cllx_name.Add("G22", "中型厢式全挂车");
            ht_cllx_name.Add("G23", "中型罐式全挂车");
            ht_cllx_name.Add("G24", "中型平板全挂车");
            ht_cllx_name.Add("G25", "中型集装箱全挂车");
            ht_cllx_name.Add("G26", "中型自卸全挂车");
            ht_cllx_name.Add("G27", "中型仓栅式全挂车");
            ht_cllx_name.Add("G28", "中型旅居全挂车");
            ht_cllx_name.Add("G29", "中型专项作业全挂车");
            ht_cllx_name.Add("G31", "轻型普通全挂车");
            ht_cllx_name.Add("G32", "轻型厢式全挂车");
            ht_cllx_name.Add("G33", "轻型罐式全挂车");
            ht_cllx_name.Add("G34", "轻型平板全挂车");
            ht_cllx_name.Add("G35", "轻型自卸全挂车");
            ht_cllx_name.Add("G36", "轻型仓栅式全挂车");
            ht_cllx_name.Add("G37", "轻型旅居全挂车");
            ht_cllx_name.Add("G38", "轻型专项作业全挂车");
            ht_cllx_name.Add("H11", "重型普通货车");
            ht_cllx_name.Add("H12", "重型厢式货车");
            ht_cllx_name.Add("H13", "重型封闭货车");
            ht_cllx_name.Add("H14", "重型罐式货车");
            ht_cllx_name.Add("H15", "重型平板货车");
            ht_cllx_name.Add("H16", "重型集装厢车");
            ht_cllx_name.Add("H17", "重型自卸货车");
            ht_cllx_name.Add("H18", "重型特殊结构货车");
            ht_cllx_name.Add("H19", "重型仓栅式货车");
            ht_cllx_name.Add("H21", "中型普通货车");
            ht_cllx_name.Add("H22", "中型厢式货车");
            ht_cllx_name.Add("H23", "中型封闭货车");
            ht_cllx_name.Add("H24", "中型罐式货车");
            ht_cllx_name.Add("H25", "中型平板货车");
            ht_cllx_name.Add("H26", "中型集装厢车");
            ht_cllx_name.Add("H27", "中型自卸货车");
            ht_cllx_name.Add("H28", "中型特殊结构货车");
            ht_cllx_name.Add("H29", "中型仓栅式货车");
            ht_cllx_name.Add("H31", "轻型普通货车");
            ht_cllx_name.Add("H32", "轻型厢式货车");
            ht_cllx_name.Add("H33", "轻型封闭货车");
            ht_cllx_name.Add("H34", "轻型罐式货车");
            ht_cllx_name.Add("H35", "轻型平板货车");
            ht_cllx_name.Add("H37", "轻型自卸货车");
            ht_cllx_name.Add("H38", "轻型特殊结构货车");
            ht_cllx_name.Add("H39", "轻型仓栅式货车");
            ht_cllx_name.Add("H41", "微型普通货车");
            ht_cllx_name.Add("H42", "微型厢式货车");
            ht_cllx_name.Add("H43", "微型封闭货车");
            ht_cllx_name.Add("H44", "微型罐式货车");
            ht_cllx_name.Add("H45", "微型自卸货车");
            ht_cllx_name.Add("H46", "微型特殊结构货车");
            ht_cllx_name.Add("H47", "微型仓栅式货车");
            ht_cllx_name.Add("H51", "普通低速货车");
            ht_cllx_name.Add("H52", "厢式低速货车");
            ht_cllx_name.Add("H53", "罐式低速货车");
            ht_cllx_name.Add("H54", "自卸低速货车");
            ht_cllx_name.Add("H55", "仓栅式低速货车");
            ht_cllx_name.Add("J11", "轮式装载机械");
            ht_cllx_name.Add("J12", "轮式挖掘机械");
            ht_cllx_name.Add("J13", "轮式平地机械");
            ht_cllx_name.Add("K11", "大型普通客车");
            ht_cllx_name.Add("K12", "大型双层客车");
            ht_cllx_name.Add("K13", "大型卧铺客车");
            ht_cllx_name.Add("K14", "大型铰接客车");
            ht_cllx_name.Add("K15", "大型越野客车");
            ht_cllx_name.Add("K16", "大型轿车");
            ht_cllx_name.Add("K17", "大型专用客车");
            ht_cllx_name.Add("K18", "大型专用校车");
            ht_cllx_name.Add("K21", "中型普通客车");
            ht_cllx_name.Add("K22", "中型双层客车");
            ht_cllx_name.Add("K23", "中型卧铺客车");
            ht_cllx_name.Add("K24", "中型铰接客车");
            ht_cllx_name.Add("K25", "中型越野客车");
            ht_cllx_name.Add("K26", "中型轿车");
            ht_cllx_name.Add("K27", "中型专用客车");
            ht_cllx_name.Add("K28", "中型专用校车");
            ht_cllx_name.Add("K31", "小型普通客车");
            ht_cllx_name.Add("K32", "小型越野客车");
            ht_cllx_name.Add("K33", "小型轿车");
            ht_cllx_name.Add("K34", "小型专用客车");
            ht_cllx_name.Add("K38", "小型专用校车");
            ht_cllx_name.Add("K41", "微型普通客车");
            ht_cllx_name.Add("K42", "微型越野客车");
            ht_cllx_name.Add("K43", "微型轿车");
            ht_cllx_name.Add("M11", "普通正三轮摩托车");
            ht_cllx_name.Add("M12", "轻便正三轮摩托车");
            ht_cllx_name.Add("M13", "正三轮载客摩托车");
            ht_cllx_name.Add("M14", "正三轮载货摩托车");
            ht_cllx_name.Add("M15", "侧三轮摩托车");
            ht_cllx_name.Add("M21", "普通二轮摩托车");
            ht_cllx_name.Add("M22", "轻便二轮摩托车");
            ht_cllx_name.Add("N11", "三轮汽车");
            ht_cllx_name.Add("Q11", "重型半挂牵引车");
            ht_cllx_name.Add("Q12", "重型全挂牵引车");
            ht_cllx_name.Add("Q21", "中型半挂牵引车");
            ht_cllx_name.Add("Q22", "中型全挂牵引车");
            ht_cllx_name.Add("Q31", "轻型半挂牵引车");
            ht_cllx_name.Add("Q32", "轻型全挂牵引车");
            ht_cllx_name.Add("R01", "道路挖掘");
            ht_cllx_name.Add("R02", "道路占用");
            ht_cllx_name.Add("T11", "大型轮式拖拉机");
            ht_cllx_name.Add("T21", "小型轮式拖拉机");
            ht_cllx_name.Add("T22", "手扶拖拉机");
            ht_cllx_name.Add("T23", "手扶变形运输机");
            ht_cllx_name.Add("Z11", "大型专项作业车");
            ht_cllx_name.Add("Z21", "中型专项作业车");
            ht_cllx_name.Add("Z31", "小型专项作业车");
            ht_cllx_name.Add("Z41", "微型专项作业车");
            ht_cllx_name.Add("Z51", "重型专项作业车");
            // This is the last code-to-name entry. The project-type table filled next has no
            // counterpart in this direction.
            ht_cllx_name.Add("X99", "其他");

            // 数据修正项目类型
            ht_xmlx_code.Add("新生产汽车下线", "1");
            // This table is filled after all code-to-name tables but still before the client is
            // created, so it is complete by the time the constructor returns.
            ht_xmlx_code.Add("进口汽车入境", "2");
            ht_xmlx_code.Add("注册登记", "3");
            ht_xmlx_code.Add("在用汽车", "4");
            #endregion

            // Stored once and stamped on every request as the StationNumber and LineNumber
            // attributes.
            stationID = station_id;
            lineID = line_id;
            // All requests go through this single client instance.
            outlineservice = new WebService(url);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 同步系统时间
        /// </summary>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <param name="sys_time">系统时间</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool GetSystemTime(out int error_code, out string error_info, out DateTime sys_time)
        {
            // Starts at 1 so that a request that throws before any response arrives never reports
            // the 0 "normal" code. The same pattern is used in every method below.
            error_code = 1;
            // Cleared here and then replaced by the service's message once a reply arrives. The
            // parse handlers append their text to that message.
            error_info = "";
            // Local time is the fallback value whenever the response is not 0 or cannot be parsed.
            // Callers must check error_code before trusting sys_time.
            sys_time = DateTime.Now;

            // Any exception from here on, whether while building, logging, sending or reading the
            // reply, ends in the outer catch. The method then returns false.
            try
            {
                #region 生成请求报文

                // Each call builds a new document, so nothing from an earlier request carries into
                // this one. The shared fields are only read.
                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                // The empty prefix and empty namespace give a root element with no xmlns
                // declaration.
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                // Attribute values are escaped when the document is written, so quotes or
                // ampersands in the station number do not break the markup.
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                xmldoc.AppendChild(nhmessageElem);
                // The operation is selected only by this Request element's Name attribute. The
                // time request carries no child elements.
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                xe_1.SetAttribute("Name", "GetTime");

                nhmessageElem.AppendChild(xe_1);
                // Serialized once and used both for the log line and for the send, so the log
                // shows exactly the text that went out.
                string req_txt = ConvertXmlToString(xmldoc);

                #endregion

                #region 向外部发出请求，获取返回结果

                // The full request, including owner, phone and address fields when registering, is
                // written to the socket log.
                ini.INIIO.saveSocketLogInf("发送(同步时间):\r\n" + req_txt);

                // Sent once, with no retry in this method. If the call throws, error_code stays 1
                // and the outer catch returns false.
                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                // Logs the code, message and value as received, before any parsing. This happens
                // even when the code is non-zero.
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                // From this point error_code holds the service's own code. Only 0 leads to parsing
                // the reply value.
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;

                // Any non-zero code skips all parsing, and the method still returns true. Only
                // error_code tells the caller that sys_time was not synchronised.
                if (error_code == 0)
                {
                    DataSet ds = new System.Data.DataSet();
                    // The reply value is treated as a whole XML document. A null value makes
                    // StringReader throw here, outside the inner try.
                    StringReader read = new StringReader(rpm.value);
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(read);
                    // Setting a null resolver stops the reader from fetching any DTD or external
                    // entity that the response text refers to. The same line appears before every
                    // ReadXml in this class.
                    reader.XmlResolver = null;
                    // DataSet.ReadXml infers one table per repeating or complex element name. The
                    // table names read below ("Respond", "Row", "VehicleInfo") therefore depend on
                    // the element names the service returns.
                    ds.ReadXml(reader);

                    try
                    {
                        // ds.Tables["Respond"] is null when no element of that name was inferred.
                        // The next line then throws, and the inner catch turns that into code -1.
                        DataTable dt_sys_time = ds.Tables["Respond"];
                        // DateTime.Parse uses the current culture, so the accepted SysTime formats
                        // depend on the machine's regional settings. A missing table, row or
                        // column lands in the inner catch as code -1.
                        sys_time = DateTime.Parse(dt_sys_time.Rows[0]["SysTime"].ToString());
                    }
                    catch (Exception e1)
                    {
                        // A negative code marks a local parsing failure, as distinct from a
                        // positive code returned by the service. The service's message is kept and
                        // the parse error is appended to it.
                        error_code = -1;
                        error_info += "\r\n解析返回数据出错：" + e1.Message;
                    }
                }
                // True means only that no unhandled exception occurred. Success has to be read
                // from error_code.
                return true;
                #endregion
            }
            catch (Exception e0)
            {
                // error_code keeps whatever value it had when the exception occurred: 1 if the
                // request never returned, or the service's code if logging or parsing outside the
                // inner try threw.
                error_info = "同步系统时间出错：" + e0.Message;
                // false here means an exception escaped the inner handling. sys_time still holds
                // the local DateTime.Now taken at the start of the call.
                return false;
            }
        }

        /// <summary>
        /// 获取待检车辆列表
        /// </summary>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <param name="wait_car_list">待检车辆列表</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool GetWaitCarList(out int error_code, out string error_info, out DataTable wait_car_list)
        {
            // Starts the same way as GetSystemTime and uses the same exception handling. Only the
            // request name and the way the reply is read differ.
            error_code = 1;
            error_info = "";
            // Always a non-null table, even on failure or an empty queue, so callers can read Rows
            // without a null check.
            wait_car_list = new DataTable();

            try
            {
                #region 生成请求报文

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                xmldoc.AppendChild(nhmessageElem);
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                // The request carries no parameters beyond the station and line attributes on the
                // root.
                xe_1.SetAttribute("Name", "GetVehicleList");

                nhmessageElem.AppendChild(xe_1);
                string req_txt = ConvertXmlToString(xmldoc);

                #endregion

                #region 向外部发出请求，获取返回结果

                // Logging happens before sending. If the log call throws, no request is sent and
                // error_code stays 1.
                ini.INIIO.saveSocketLogInf("发送(获取待检列表):\r\n" + req_txt);

                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;

                // Only code 0 leads to parsing. With any other code wait_car_list stays the empty
                // table created above, and the method returns true.
                if (error_code == 0)
                {
                    DataSet ds = new System.Data.DataSet();
                    StringReader read = new StringReader(rpm.value);
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(read);
                    reader.XmlResolver = null;
                    // Columns inferred by ReadXml are all of type string. Callers read every Row
                    // column as text and convert numbers or dates themselves.
                    ds.ReadXml(reader);

                    try
                    {
                        // An empty queue is not an error. error_code stays 0, the table stays
                        // empty, and only a note is appended to error_info.
                        if (ds.Tables.Contains("Row") && ds.Tables["Row"] != null && ds.Tables["Row"].Rows.Count > 0)
                            wait_car_list = ds.Tables["Row"];
                        else
                            error_info += "\r\n查询完成但未查到待检车辆";
                    }
                    catch (Exception e1)
                    {
                        // If this handler runs, the assignment above has not happened, so
                        // wait_car_list is still the empty table created at the start.
                        error_code = -1;
                        error_info += "\r\n解析返回数据出错：" + e1.Message;
                    }
                }
                return true;
                #endregion
            }
            catch (Exception e0)
            {
                // wait_car_list is not reset here. It is still the empty table created at the
                // start, because the assignment is the last step before the return.
                error_info = "获取待检列表出错：" + e0.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取单个待检车辆信息
        /// </summary>
        /// <param name="hphm">检验车号牌</param>
        /// <param name="hpys">检验车号牌颜色</param>
        /// <param name="vin">检验车VIN</param>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <param name="wait_car_info">待检车辆信息</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool GetWaitCarInfo(string hphm, string hpys, string vin, out int error_code, out string error_info, out WaitCarInfoV301 wait_car_info)
        {
            // hphm, hpys and vin are written into the request as given, with no local check for
            // null or empty values.
            error_code = 1;
            error_info = "";

            // On a parse error this object is returned partly filled: every field up to the one
            // that failed has been set.
            wait_car_info = new WaitCarInfoV301();

            try
            {
                #region 生成请求报文

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                xmldoc.AppendChild(nhmessageElem);
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                // This request wraps its three lookup values in a VehicleInfo child, unlike the
                // time and list requests, which have no children under Request.
                xe_1.SetAttribute("Name", "GetVehicleInfo");
                System.Xml.XmlElement xe_2 = xmldoc.CreateElement("VehicleInfo");
                System.Xml.XmlElement xe_3 = xmldoc.CreateElement("PlateNumber");
                xe_3.InnerText = hphm;
                System.Xml.XmlElement xe_4 = xmldoc.CreateElement("PlateType");
                // The hpys argument is written into the PlateType element.
                xe_4.InnerText = hpys;
                System.Xml.XmlElement xe_5 = xmldoc.CreateElement("VIN");
                xe_5.InnerText = vin;

                xe_2.AppendChild(xe_3);
                xe_2.AppendChild(xe_4);
                // The three children are appended as PlateNumber, PlateType, VIN, and that is
                // their order in the text sent.
                xe_2.AppendChild(xe_5);
                xe_1.AppendChild(xe_2);
                nhmessageElem.AppendChild(xe_1);
                string req_txt = ConvertXmlToString(xmldoc);

                #endregion

                #region 向外部发出请求，获取返回结果

                ini.INIIO.saveSocketLogInf("发送(获取待检车辆信息):\r\n" + req_txt);

                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;

                // With any non-zero code, wait_car_info is returned as the empty object created
                // above, and the method still returns true.
                if (error_code == 0)
                {
                    DataSet ds = new System.Data.DataSet();
                    StringReader read = new StringReader(rpm.value);
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(read);
                    reader.XmlResolver = null;
                    // The reply's VehicleInfo element becomes a table with one column per child
                    // element. A child absent from the reply has no column, and reading it below
                    // throws ArgumentException.
                    ds.ReadXml(reader);

                    try
                    {
                        // If the reply has no VehicleInfo element this is null. The first field
                        // read then throws, leaving every field of wait_car_info unset.
                        DataTable dt_wait_car_info = ds.Tables["VehicleInfo"];
                        // Only the first VehicleInfo row is read. Any column missing from the
                        // response throws and ends the copy at that field.
                        wait_car_info.PlateNumber = dt_wait_car_info.Rows[0]["PlateNumber"].ToString();
                        // A column that exists but has no value in this row holds DBNull. Its
                        // ToString is an empty string, so string fields become "" and the copy
                        // continues.
                        wait_car_info.PlateType = dt_wait_car_info.Rows[0]["PlateType"].ToString();
                        // Both dates go through culture-dependent DateTime.Parse. An empty or
                        // unparseable value aborts the remaining field copies and sets code -1.
                        wait_car_info.RegistrationDate = DateTime.Parse(dt_wait_car_info.Rows[0]["RegistrationDate"].ToString());
                        // Fields are copied in this fixed order. For example, an unparseable
                        // RegistrationDate leaves only PlateNumber and PlateType set and code -1
                        // returned.
                        wait_car_info.Owner = dt_wait_car_info.Rows[0]["Owner"].ToString();
                        wait_car_info.Phone = dt_wait_car_info.Rows[0]["Phone"].ToString();
                        wait_car_info.Address = dt_wait_car_info.Rows[0]["Address"].ToString();
                        wait_car_info.UseCharacter = dt_wait_car_info.Rows[0]["UseCharacter"].ToString();
                        wait_car_info.Manufacturer = dt_wait_car_info.Rows[0]["Manufacturer"].ToString();
                        wait_car_info.Brand = dt_wait_car_info.Rows[0]["Brand"].ToString();
                        wait_car_info.Model = dt_wait_car_info.Rows[0]["Model"].ToString();
                        // ProductionDate is the second and last parsed field. A failure here
                        // leaves the ten fields above it set and all fields below it unset.
                        wait_car_info.ProductionDate = DateTime.Parse(dt_wait_car_info.Rows[0]["ProductionDate"].ToString());
                        wait_car_info.VIN = dt_wait_car_info.Rows[0]["VIN"].ToString();
                        wait_car_info.ChassisModel = dt_wait_car_info.Rows[0]["ChassisModel"].ToString();
                        wait_car_info.VehicleType = dt_wait_car_info.Rows[0]["VehicleType"].ToString();
                        // Mass, capacity, distance and engine figures stay as the strings
                        // received. No unit or number conversion is done here.
                        wait_car_info.MaximumTotalMass = dt_wait_car_info.Rows[0]["MaximumTotalMass"].ToString();
                        wait_car_info.UnladenMass = dt_wait_car_info.Rows[0]["UnladenMass"].ToString();
                        wait_car_info.AxleMass = dt_wait_car_info.Rows[0]["AxleMass"].ToString();
                        wait_car_info.RatedLoadingMass = dt_wait_car_info.Rows[0]["RatedLoadingMass"].ToString();
                        wait_car_info.RatedPassengerCapacity = dt_wait_car_info.Rows[0]["RatedPassengerCapacity"].ToString();
                        wait_car_info.TyrePressure = dt_wait_car_info.Rows[0]["TyrePressure"].ToString();
                        wait_car_info.TravelledDistance = dt_wait_car_info.Rows[0]["TravelledDistance"].ToString();
                        wait_car_info.EngineManufacturer = dt_wait_car_info.Rows[0]["EngineManufacturer"].ToString();
                        wait_car_info.EngineModel = dt_wait_car_info.Rows[0]["EngineModel"].ToString();
                        wait_car_info.EngineNumber = dt_wait_car_info.Rows[0]["EngineNumber"].ToString();
                        wait_car_info.EngineStroke = dt_wait_car_info.Rows[0]["EngineStroke"].ToString();
                        wait_car_info.Displacement = dt_wait_car_info.Rows[0]["Displacement"].ToString();
                        wait_car_info.CylinderNumber = dt_wait_car_info.Rows[0]["CylinderNumber"].ToString();
                        // Mode and type fields are copied as received, with no lookup in the name
                        // or code tables of this class.
                        wait_car_info.OilSupplyMode = dt_wait_car_info.Rows[0]["OilSupplyMode"].ToString();
                        wait_car_info.AirIntakeMode = dt_wait_car_info.Rows[0]["AirIntakeMode"].ToString();
                        wait_car_info.HasCatalyticConverter = dt_wait_car_info.Rows[0]["HasCatalyticConverter"].ToString();
                        wait_car_info.FuelType = dt_wait_car_info.Rows[0]["FuelType"].ToString();
                        wait_car_info.FuelMark = dt_wait_car_info.Rows[0]["FuelMark"].ToString();
                        wait_car_info.DoubleFuel = dt_wait_car_info.Rows[0]["DoubleFuel"].ToString();
                        wait_car_info.FuelType2 = dt_wait_car_info.Rows[0]["FuelType2"].ToString();
                        wait_car_info.FuelMark2 = dt_wait_car_info.Rows[0]["FuelMark2"].ToString();
                        wait_car_info.RatedRev = dt_wait_car_info.Rows[0]["RatedRev"].ToString();
                        wait_car_info.RatedPower = dt_wait_car_info.Rows[0]["RatedPower"].ToString();
                        wait_car_info.MaximumNetPower = dt_wait_car_info.Rows[0]["MaximumNetPower"].ToString();
                        wait_car_info.GearBoxType = dt_wait_car_info.Rows[0]["GearBoxType"].ToString();
                        wait_car_info.GearNumber = dt_wait_car_info.Rows[0]["GearNumber"].ToString();
                        wait_car_info.DriveType = dt_wait_car_info.Rows[0]["DriveType"].ToString();
                        wait_car_info.EPSign = dt_wait_car_info.Rows[0]["EPSign"].ToString();
                        wait_car_info.CertificateNumber = dt_wait_car_info.Rows[0]["CertificateNumber"].ToString();
                        wait_car_info.ExhaustPipeNumber = dt_wait_car_info.Rows[0]["ExhaustPipeNumber"].ToString();
                        wait_car_info.TCS = dt_wait_car_info.Rows[0]["TCS"].ToString();
                        wait_car_info.FuelPumpMode = dt_wait_car_info.Rows[0]["FuelPumpMode"].ToString();
                        wait_car_info.IsPassengerVehicle = dt_wait_car_info.Rows[0]["IsPassengerVehicle"].ToString();
                        wait_car_info.EmissionStandard = dt_wait_car_info.Rows[0]["EmissionStandard"].ToString();
                        // EndTime stays a string, unlike the two dates above, so an odd value here
                        // does not end the copy.
                        wait_car_info.EndTime = dt_wait_car_info.Rows[0]["EndTime"].ToString();
                        wait_car_info.VerifyStatus = dt_wait_car_info.Rows[0]["VerifyStatus"].ToString();
                        // Judge is the last field. Reaching the end of this block means every
                        // listed column was present in the reply.
                        wait_car_info.Judge = dt_wait_car_info.Rows[0]["Judge"].ToString();
                    }
                    catch (Exception e1)
                    {
                        // The object filled up to the failing field is kept and returned together
                        // with this code.
                        error_code = -1;
                        error_info += "\r\n解析返回数据出错：" + e1.Message;
                    }
                }
                return true;
                #endregion
            }
            catch (Exception e0)
            {
                // Unlike the parse-error path, an unhandled exception returns null. Callers must
                // handle both a partial object and a null one.
                wait_car_info = null;
                error_info = "获取待检车辆信息出错：" + e0.Message;
                return false;
            }
        }

        #region 上报待检车辆信息
        /// <summary>
        /// 上报待检车辆信息
        /// </summary>
        /// <param name="model">上报参数对象</param>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <param name="jylsh">检验流水号</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool UploadWaitCarInfo(UploadCarInfoNHV301 model, out int error_code, out string error_info, out string jylsh)
        {
            // jylsh starts empty. If an exception occurs before the reply arrives, the caller gets
            // an empty serial number and false.
            error_code = 1;
            error_info = "";
            jylsh = "";

            // If model is null, the first property read throws inside this try. The method then
            // returns false with error_code 1 and no request sent.
            try
            {
                #region 生成请求报文

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                xmldoc.AppendChild(nhmessageElem);
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                // The Request element is named VehicleInspection, and so is its single child. The
                // two share the name but sit at different levels of the document.
                xe_1.SetAttribute("Name", "VehicleInspection");
                // Holds every field as a child element. The service receives the children in the
                // order of the AppendChild calls below, not in the order the elements are created.
                System.Xml.XmlNode xn_2 = xmldoc.CreateElement("VehicleInspection");

                #region 常规字段
                // Each field gets its own element. The numeric suffix on each variable equals that
                // element's position among the children, so xn_2_24 (VIN) is the 24th child.
                System.Xml.XmlElement xn_2_01 = xmldoc.CreateElement("ItemType");
                // Required fields are copied as they stand. A null value also yields an empty
                // element, because XmlElement treats null InnerText as empty.
                xn_2_01.InnerText = model.ItemType;

                System.Xml.XmlElement xn_2_02 = xmldoc.CreateElement("TestSN");
                xn_2_02.InnerText = model.TestSN;

                System.Xml.XmlElement xn_2_03 = xmldoc.CreateElement("ItemOBD");
                xn_2_03.InnerText = model.ItemOBD;

                System.Xml.XmlElement xn_2_04 = xmldoc.CreateElement("ItemEecs");
                xn_2_04.InnerText = model.ItemEecs;

                System.Xml.XmlElement xn_2_05 = xmldoc.CreateElement("TestType");
                xn_2_05.InnerText = model.TestType;

                System.Xml.XmlElement xn_2_06 = xmldoc.CreateElement("TestCharacter");
                xn_2_06.InnerText = model.TestCharacter;

                System.Xml.XmlElement xn_2_07 = xmldoc.CreateElement("EntryClerk");
                xn_2_07.InnerText = model.EntryClerk;

                System.Xml.XmlElement xn_2_08 = xmldoc.CreateElement("FirstTestDate");
                // Date-times are sent as "yyyy-MM-dd HH:mm:ss", for example 2020-03-05 14:07:09.
                // Date-only fields below use "yyyy-MM-dd".
                xn_2_08.InnerText = model.FirstTestDate.ToString("yyyy-MM-dd HH:mm:ss");

                System.Xml.XmlElement xn_2_09 = xmldoc.CreateElement("TestPeriod");
                xn_2_09.InnerText = model.TestPeriod;

                System.Xml.XmlElement xn_2_10 = xmldoc.CreateElement("EntryTime");
                // The colons in these formats are the current culture's time separator, and the
                // year follows the current culture's calendar, so the text depends on the thread
                // culture.
                xn_2_10.InnerText = model.EntryTime.ToString("yyyy-MM-dd HH:mm:ss");

                System.Xml.XmlElement xn_2_11 = xmldoc.CreateElement("EntryPCIP");
                // EntryPCIP is sent as the caller supplies it. No address format is checked here.
                xn_2_11.InnerText = model.EntryPCIP;

                System.Xml.XmlElement xn_2_12 = xmldoc.CreateElement("PlateNumber");
                xn_2_12.InnerText = model.PlateNumber;

                System.Xml.XmlElement xn_2_13 = xmldoc.CreateElement("PlateType");
                // PlateType and PlateSpecies are copied as given. Neither is translated through
                // the code tables here.
                xn_2_13.InnerText = model.PlateType;

                System.Xml.XmlElement xn_2_14 = xmldoc.CreateElement("PlateSpecies");
                xn_2_14.InnerText = model.PlateSpecies;

                System.Xml.XmlElement xn_2_15 = xmldoc.CreateElement("RegistrationDate");
                // Date-only fields drop the time of day. A RegistrationDate of 2020-03-05 14:07 is
                // sent as 2020-03-05.
                xn_2_15.InnerText = model.RegistrationDate.ToString("yyyy-MM-dd");

                System.Xml.XmlElement xn_2_16 = xmldoc.CreateElement("Owner");
                xn_2_16.InnerText = model.Owner;

                System.Xml.XmlElement xn_2_17 = xmldoc.CreateElement("Phone");
                xn_2_17.InnerText = model.Phone;

                System.Xml.XmlElement xn_2_18 = xmldoc.CreateElement("Address");
                xn_2_18.InnerText = model.Address;

                System.Xml.XmlElement xn_2_19 = xmldoc.CreateElement("UseCharacter");
                xn_2_19.InnerText = model.UseCharacter;

                System.Xml.XmlElement xn_2_20 = xmldoc.CreateElement("Manufacturer");
                xn_2_20.InnerText = model.Manufacturer;

                System.Xml.XmlElement xn_2_21 = xmldoc.CreateElement("Brand");
                xn_2_21.InnerText = model.Brand;

                System.Xml.XmlElement xn_2_22 = xmldoc.CreateElement("Model");
                xn_2_22.InnerText = model.Model;

                System.Xml.XmlElement xn_2_23 = xmldoc.CreateElement("ProductionDate");
                xn_2_23.InnerText = model.ProductionDate.ToString("yyyy-MM-dd");

                System.Xml.XmlElement xn_2_24 = xmldoc.CreateElement("VIN");
                xn_2_24.InnerText = model.VIN;

                System.Xml.XmlElement xn_2_25 = xmldoc.CreateElement("ChassisModel");
                // Optional fields are still sent as elements: when the value is null or empty, the
                // element is appended with no text. It is never omitted.
                if (model.ChassisModel != null && model.ChassisModel != "") xn_2_25.InnerText = model.ChassisModel;

                System.Xml.XmlElement xn_2_26 = xmldoc.CreateElement("ChassisManufacturer");
                // The guard checks only for null and the empty string. A value made of spaces
                // counts as present and is sent.
                if (model.ChassisManufacturer != null && model.ChassisManufacturer != "") xn_2_26.InnerText = model.ChassisManufacturer;

                System.Xml.XmlElement xn_2_27 = xmldoc.CreateElement("VehicleType");
                xn_2_27.InnerText = model.VehicleType;

                System.Xml.XmlElement xn_2_28 = xmldoc.CreateElement("MaximumTotalMass");
                // MaximumTotalMass and BenchmarkMass are copied unconditionally. The three masses
                // after them are sent only when non-empty.
                xn_2_28.InnerText = model.MaximumTotalMass;

                System.Xml.XmlElement xn_2_29 = xmldoc.CreateElement("BenchmarkMass");
                xn_2_29.InnerText = model.BenchmarkMass;

                System.Xml.XmlElement xn_2_30 = xmldoc.CreateElement("UnladenMass");
                if (model.UnladenMass != null && model.UnladenMass != "") xn_2_30.InnerText = model.UnladenMass;

                System.Xml.XmlElement xn_2_31 = xmldoc.CreateElement("AxleMass");
                if (model.AxleMass != null && model.AxleMass != "") xn_2_31.InnerText = model.AxleMass;

                System.Xml.XmlElement xn_2_32 = xmldoc.CreateElement("RatedLoadingMass");
                if (model.RatedLoadingMass != null && model.RatedLoadingMass != "") xn_2_32.InnerText = model.RatedLoadingMass;

                System.Xml.XmlElement xn_2_33 = xmldoc.CreateElement("RatedPassengerCapacity");
                xn_2_33.InnerText = model.RatedPassengerCapacity;

                System.Xml.XmlElement xn_2_34 = xmldoc.CreateElement("TyrePressure");
                xn_2_34.InnerText = model.TyrePressure;

                System.Xml.XmlElement xn_2_35 = xmldoc.CreateElement("TravelledDistance");
                xn_2_35.InnerText = model.TravelledDistance;

                System.Xml.XmlElement xn_2_36 = xmldoc.CreateElement("EngineManufacturer");
                xn_2_36.InnerText = model.EngineManufacturer;

                System.Xml.XmlElement xn_2_37 = xmldoc.CreateElement("EngineModel");
                xn_2_37.InnerText = model.EngineModel;

                System.Xml.XmlElement xn_2_38 = xmldoc.CreateElement("EngineNumber");
                xn_2_38.InnerText = model.EngineNumber;

                System.Xml.XmlElement xn_2_39 = xmldoc.CreateElement("EngineStroke");
                // EngineStroke is optional, though the engine fields around it are copied
                // unconditionally.
                if (model.EngineStroke != null && model.EngineStroke != "") xn_2_39.InnerText = model.EngineStroke;

                System.Xml.XmlElement xn_2_40 = xmldoc.CreateElement("Displacement");
                xn_2_40.InnerText = model.Displacement;

                System.Xml.XmlElement xn_2_41 = xmldoc.CreateElement("CylinderNumber");
                xn_2_41.InnerText = model.CylinderNumber;

                System.Xml.XmlElement xn_2_42 = xmldoc.CreateElement("OilSupplyMode");
                xn_2_42.InnerText = model.OilSupplyMode;

                System.Xml.XmlElement xn_2_43 = xmldoc.CreateElement("AirIntakeMode");
                xn_2_43.InnerText = model.AirIntakeMode;

                System.Xml.XmlElement xn_2_44 = xmldoc.CreateElement("HasCatalyticConverter");
                // HasCatalyticConverter is always copied, while the converter model after it is
                // filled only when non-empty.
                xn_2_44.InnerText = model.HasCatalyticConverter;

                System.Xml.XmlElement xn_2_45 = xmldoc.CreateElement("CatalyticConverterModel");
                if (model.CatalyticConverterModel != null && model.CatalyticConverterModel != "") xn_2_45.InnerText = model.CatalyticConverterModel;

                System.Xml.XmlElement xn_2_46 = xmldoc.CreateElement("FuelType");
                xn_2_46.InnerText = model.FuelType;

                System.Xml.XmlElement xn_2_47 = xmldoc.CreateElement("FuelMark");
                // When DoubleFuel, FuelType2 and FuelMark2 are empty, all three elements are still
                // sent with no text, as is FuelMark.
                if (model.FuelMark != null && model.FuelMark != "") xn_2_47.InnerText = model.FuelMark;

                System.Xml.XmlElement xn_2_48 = xmldoc.CreateElement("DoubleFuel");
                if (model.DoubleFuel != null && model.DoubleFuel != "") xn_2_48.InnerText = model.DoubleFuel;

                System.Xml.XmlElement xn_2_49 = xmldoc.CreateElement("FuelType2");
                if (model.FuelType2 != null && model.FuelType2 != "") xn_2_49.InnerText = model.FuelType2;

                System.Xml.XmlElement xn_2_50 = xmldoc.CreateElement("FuelMark2");
                if (model.FuelMark2 != null && model.FuelMark2 != "") xn_2_50.InnerText = model.FuelMark2;

                System.Xml.XmlElement xn_2_51 = xmldoc.CreateElement("RatedRev");
                if (model.RatedRev != null && model.RatedRev != "") xn_2_51.InnerText = model.RatedRev;

                System.Xml.XmlElement xn_2_52 = xmldoc.CreateElement("RatedPower");
                // RatedPower is copied unconditionally. RatedRev before it and MaximumNetPower
                // after it are optional.
                xn_2_52.InnerText = model.RatedPower;

                System.Xml.XmlElement xn_2_53 = xmldoc.CreateElement("MaximumNetPower");
                if (model.MaximumNetPower != null && model.MaximumNetPower != "") xn_2_53.InnerText = model.MaximumNetPower;

                System.Xml.XmlElement xn_2_54 = xmldoc.CreateElement("GearBoxType");
                xn_2_54.InnerText = model.GearBoxType;

                System.Xml.XmlElement xn_2_55 = xmldoc.CreateElement("GearNumber");
                xn_2_55.InnerText = model.GearNumber;

                System.Xml.XmlElement xn_2_56 = xmldoc.CreateElement("DriveType");
                xn_2_56.InnerText = model.DriveType;

                System.Xml.XmlElement xn_2_57 = xmldoc.CreateElement("EPSign");
                if (model.EPSign != null && model.EPSign != "") xn_2_57.InnerText = model.EPSign;

                System.Xml.XmlElement xn_2_58 = xmldoc.CreateElement("CertificateNumber");
                if (model.CertificateNumber != null && model.CertificateNumber != "") xn_2_58.InnerText = model.CertificateNumber;

                System.Xml.XmlElement xn_2_59 = xmldoc.CreateElement("ExhaustPipeNumber");
                if (model.ExhaustPipeNumber != null && model.ExhaustPipeNumber != "") xn_2_59.InnerText = model.ExhaustPipeNumber;

                System.Xml.XmlElement xn_2_60 = xmldoc.CreateElement("TCS");
                if (model.TCS != null && model.TCS != "") xn_2_60.InnerText = model.TCS;

                System.Xml.XmlElement xn_2_61 = xmldoc.CreateElement("FuelPumpMode");
                if (model.FuelPumpMode != null && model.FuelPumpMode != "") xn_2_61.InnerText = model.FuelPumpMode;

                System.Xml.XmlElement xn_2_62 = xmldoc.CreateElement("IsPassengerVehicle");
                xn_2_62.InnerText = model.IsPassengerVehicle;

                System.Xml.XmlElement xn_2_63 = xmldoc.CreateElement("EmissionStandard");
                xn_2_63.InnerText = model.EmissionStandard;

                System.Xml.XmlElement xn_2_64 = xmldoc.CreateElement("BDE");
                // After EmissionStandard, BDE and HasOBD are the only unconditional fields. Every
                // other field from HCLType to VehicleNumber is guarded.
                xn_2_64.InnerText = model.BDE;

                System.Xml.XmlElement xn_2_65 = xmldoc.CreateElement("HCLType");
                if (model.HCLType != null && model.HCLType != "") xn_2_65.InnerText = model.HCLType;

                System.Xml.XmlElement xn_2_66 = xmldoc.CreateElement("HasOBD");
                xn_2_66.InnerText = model.HasOBD;

                System.Xml.XmlElement xn_2_67 = xmldoc.CreateElement("MotorModel");
                // From MotorModel onward every field follows the optional pattern, and each still
                // adds an element to the request.
                if (model.MotorModel != null && model.MotorModel != "") xn_2_67.InnerText = model.MotorModel;

                System.Xml.XmlElement xn_2_68 = xmldoc.CreateElement("EnergyStorageDeviceModel");
                if (model.EnergyStorageDeviceModel != null && model.EnergyStorageDeviceModel != "") xn_2_68.InnerText = model.EnergyStorageDeviceModel;

                System.Xml.XmlElement xn_2_69 = xmldoc.CreateElement("BatteryCapacity");
                if (model.BatteryCapacity != null && model.BatteryCapacity != "") xn_2_69.InnerText = model.BatteryCapacity;

                System.Xml.XmlElement xn_2_70 = xmldoc.CreateElement("HasDPF");
                if (model.HasDPF != null && model.HasDPF != "") xn_2_70.InnerText = model.HasDPF;

                System.Xml.XmlElement xn_2_71 = xmldoc.CreateElement("DPFModel");
                if (model.DPFModel != null && model.DPFModel != "") xn_2_71.InnerText = model.DPFModel;

                System.Xml.XmlElement xn_2_72 = xmldoc.CreateElement("HasSCR");
                if (model.HasSCR != null && model.HasSCR != "") xn_2_72.InnerText = model.HasSCR;

                System.Xml.XmlElement xn_2_73 = xmldoc.CreateElement("SCRModel");
                if (model.SCRModel != null && model.SCRModel != "") xn_2_73.InnerText = model.SCRModel;

                System.Xml.XmlElement xn_2_74 = xmldoc.CreateElement("IsEGR");
                if (model.IsEGR != null && model.IsEGR != "") xn_2_74.InnerText = model.IsEGR;

                System.Xml.XmlElement xn_2_75 = xmldoc.CreateElement("IsPC");
                if (model.IsPC != null && model.IsPC != "") xn_2_75.InnerText = model.IsPC;

                System.Xml.XmlElement xn_2_76 = xmldoc.CreateElement("IsFE");
                if (model.IsFE != null && model.IsFE != "") xn_2_76.InnerText = model.IsFE;

                System.Xml.XmlElement xn_2_77 = xmldoc.CreateElement("HasRemoteOBD");
                if (model.HasRemoteOBD != null && model.HasRemoteOBD != "") xn_2_77.InnerText = model.HasRemoteOBD;

                System.Xml.XmlElement xn_2_78 = xmldoc.CreateElement("VehicleStatus");
                if (model.VehicleStatus != null && model.VehicleStatus != "") xn_2_78.InnerText = model.VehicleStatus;

                System.Xml.XmlElement xn_2_79 = xmldoc.CreateElement("VehicleNumber");
                // VehicleNumber is the 79th and last field element.
                if (model.VehicleNumber != null && model.VehicleNumber != "") xn_2_79.InnerText = model.VehicleNumber;

                #endregion

                // Keep this append sequence in step with the element list above. Adding a field
                // means both creating the element and appending it here in the right position.
                xn_2.AppendChild(xn_2_01);
                xn_2.AppendChild(xn_2_02);
                xn_2.AppendChild(xn_2_03);
                xn_2.AppendChild(xn_2_04);
                xn_2.AppendChild(xn_2_05);
                xn_2.AppendChild(xn_2_06);
                xn_2.AppendChild(xn_2_07);
                xn_2.AppendChild(xn_2_08);
                xn_2.AppendChild(xn_2_09);
                xn_2.AppendChild(xn_2_10);
                xn_2.AppendChild(xn_2_11);
                xn_2.AppendChild(xn_2_12);
                xn_2.AppendChild(xn_2_13);
                xn_2.AppendChild(xn_2_14);
                xn_2.AppendChild(xn_2_15);
                xn_2.AppendChild(xn_2_16);
                xn_2.AppendChild(xn_2_17);
                xn_2.AppendChild(xn_2_18);
                xn_2.AppendChild(xn_2_19);
                xn_2.AppendChild(xn_2_20);
                xn_2.AppendChild(xn_2_21);
                xn_2.AppendChild(xn_2_22);
                xn_2.AppendChild(xn_2_23);
                xn_2.AppendChild(xn_2_24);
                // The 25th append is xn_2_25, so ChassisModel is always the 25th child, whether or
                // not it has text.
                xn_2.AppendChild(xn_2_25);
                xn_2.AppendChild(xn_2_26);
                xn_2.AppendChild(xn_2_27);
                xn_2.AppendChild(xn_2_28);
                xn_2.AppendChild(xn_2_29);
                xn_2.AppendChild(xn_2_30);
                xn_2.AppendChild(xn_2_31);
                xn_2.AppendChild(xn_2_32);
                xn_2.AppendChild(xn_2_33);
                xn_2.AppendChild(xn_2_34);
                xn_2.AppendChild(xn_2_35);
                xn_2.AppendChild(xn_2_36);
                xn_2.AppendChild(xn_2_37);
                xn_2.AppendChild(xn_2_38);
                xn_2.AppendChild(xn_2_39);
                xn_2.AppendChild(xn_2_40);
                xn_2.AppendChild(xn_2_41);
                xn_2.AppendChild(xn_2_42);
                xn_2.AppendChild(xn_2_43);
                xn_2.AppendChild(xn_2_44);
                xn_2.AppendChild(xn_2_45);
                xn_2.AppendChild(xn_2_46);
                xn_2.AppendChild(xn_2_47);
                xn_2.AppendChild(xn_2_48);
                xn_2.AppendChild(xn_2_49);
                xn_2.AppendChild(xn_2_50);
                xn_2.AppendChild(xn_2_51);
                xn_2.AppendChild(xn_2_52);
                xn_2.AppendChild(xn_2_53);
                xn_2.AppendChild(xn_2_54);
                xn_2.AppendChild(xn_2_55);
                xn_2.AppendChild(xn_2_56);
                xn_2.AppendChild(xn_2_57);
                xn_2.AppendChild(xn_2_58);
                xn_2.AppendChild(xn_2_59);
                xn_2.AppendChild(xn_2_60);
                xn_2.AppendChild(xn_2_61);
                xn_2.AppendChild(xn_2_62);
                xn_2.AppendChild(xn_2_63);
                xn_2.AppendChild(xn_2_64);
                xn_2.AppendChild(xn_2_65);
                xn_2.AppendChild(xn_2_66);
                xn_2.AppendChild(xn_2_67);
                xn_2.AppendChild(xn_2_68);
                xn_2.AppendChild(xn_2_69);
                xn_2.AppendChild(xn_2_70);
                xn_2.AppendChild(xn_2_71);
                xn_2.AppendChild(xn_2_72);
                xn_2.AppendChild(xn_2_73);
                xn_2.AppendChild(xn_2_74);
                xn_2.AppendChild(xn_2_75);
                xn_2.AppendChild(xn_2_76);
                xn_2.AppendChild(xn_2_77);
                xn_2.AppendChild(xn_2_78);
                xn_2.AppendChild(xn_2_79);
                // The VehicleInspection node goes under Request only after all 79 children are
                // attached.
                xe_1.AppendChild(xn_2);
                nhmessageElem.AppendChild(xe_1);
                // Serialized once, after the whole tree is built. The 79 field elements appear
                // under NHMessage, then Request, then VehicleInspection.
                string req_txt = ConvertXmlToString(xmldoc);
                #endregion

                #region 向外部发出请求，获取返回结果

                ini.INIIO.saveSocketLogInf("发送(上报车辆信息):\r\n" + req_txt);

                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;
                // The serial number is taken from the response value whatever error_code is. With
                // a non-zero code it may hold something other than a serial number, so check
                // error_code first.
                jylsh = rpm.value;
                // Returns true even when the service rejects the registration. The service's
                // verdict is in error_code.
                return true;
                #endregion
            }
            catch (Exception e0)
            {
                // jylsh stays empty on this path. error_code is 1 unless the reply had already
                // been read when the exception occurred.
                error_info = "上报待检车辆信息出错：" + e0.Message;
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 取消车辆报检
        /// </summary>
        /// <param name="jylsh">检验流水号</param>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool UploadCancelWaitCar(string jylsh, out int error_code, out string error_info)
        {
            // jylsh is not checked. An empty string is sent as an empty TestRunningNumber
            // attribute.
            error_code = 1;
            error_info = "";

            try
            {
                #region 生成请求报文

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                // The serial number travels as an attribute of the NHMessage root, not as a child
                // element. This is the only request in this class built that way.
                nhmessageElem.SetAttribute("TestRunningNumber", jylsh);
                xmldoc.AppendChild(nhmessageElem);
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                // The Request element carries only its Name. The serial number reaches the service
                // only through the root attribute set above.
                xe_1.SetAttribute("Name", "VehicleInspectionCancel");

                nhmessageElem.AppendChild(xe_1);
                string req_txt = ConvertXmlToString(xmldoc);

                #endregion

                #region 向外部发出请求，获取返回结果

                ini.INIIO.saveSocketLogInf("发送(取消车辆报检):\r\n" + req_txt);

                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;

                // Returns true for any reply, including a rejection. The outcome is in error_code.
                return true;
                #endregion
            }
            catch (Exception e0)
            {
                error_info = "取消车辆报检出错：" + e0.Message;
                return false;
            }
        }

        /// <summary>
        /// 待检车辆退办
        /// </summary>
        /// <param name="hphm">号牌号码</param>
        /// <param name="hpys">号牌颜色</param>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool UploadDeleteWaitCar(string hphm, string hpys, out int error_code, out string error_info)
        {
            // Only the plate number and the hpys argument identify the vehicle. No VIN or serial
            // number is sent.
            error_code = 1;
            error_info = "";

            try
            {
                #region 生成请求报文

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                xmldoc.AppendChild(nhmessageElem);
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                // VehicleRevoke uses the same VehicleInfo wrapper as GetVehicleInfo, but with only
                // PlateNumber and PlateType.
                xe_1.SetAttribute("Name", "VehicleRevoke");
                System.Xml.XmlElement xe_2 = xmldoc.CreateElement("VehicleInfo");
                System.Xml.XmlElement xe_2_1 = xmldoc.CreateElement("PlateNumber");
                xe_2_1.InnerText = hphm;
                System.Xml.XmlElement xe_2_2 = xmldoc.CreateElement("PlateType");
                xe_2_2.InnerText = hpys;

                xe_2.AppendChild(xe_2_1);
                xe_2.AppendChild(xe_2_2);
                xe_1.AppendChild(xe_2);
                nhmessageElem.AppendChild(xe_1);
                string req_txt = ConvertXmlToString(xmldoc);

                #endregion

                #region 向外部发出请求，获取返回结果

                ini.INIIO.saveSocketLogInf("发送(待检车辆退办):\r\n" + req_txt);

                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;

                // Unlike the other methods, this one returns false when the service answers with a
                // non-zero code. The return value here does mean success.
                if (error_code == 0) return true; else return false;
                #endregion
            }
            catch (Exception e0)
            {
                // error_code here is 1 if the request never completed, or the service's code if
                // something after that assignment threw. A false return alone does not say which.
                error_info = "退办待检车辆：" + e0.Message;
                return false;
            }
        }

        /// <summary>
        /// 更新检测线状态
        /// </summary>
        /// <param name="line_status">线状态  1-空闲等待  2-正在检测  3-检测完成  4-检测线故障  5-暂停检测  6-设置参数</param>
        /// <param name="error_code">错误代码。 0-正常。 正数-部委返回错误代码。 负数-地方软件错误代码。</param>
        /// <param name="error_info">错误信息</param>
        /// <returns>方法是否有未处理异常</returns>
        public bool UploadLineStatus(int line_status, out int error_code, out string error_info)
        {
            error_code = 1;
            error_info = "";

            // Rejected before any request is made: returns false with error_code left at 1,
            // matching the six codes listed in the parameter description.
            if (line_status > 6 || line_status < 1)
            {
                // For example, line_status 7 produces the message 传入状态代码(7)不符合要求, and no request
                // is built or sent.
                error_info = "传入状态代码(" + line_status.ToString() + ")不符合要求";
                return false;
            }
            try
            {
                #region 生成请求报文

                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement nhmessageElem = xmldoc.CreateElement("", "NHMessage", "");
                nhmessageElem.SetAttribute("StationNumber", stationID);
                nhmessageElem.SetAttribute("LineNumber", lineID);
                xmldoc.AppendChild(nhmessageElem);
                System.Xml.XmlElement xe_1 = xmldoc.CreateElement("Request");
                xe_1.SetAttribute("Name", "UploadLineStatus");
                System.Xml.XmlElement xe_2 = xmldoc.CreateElement("Status");
                // Sent as the plain decimal number, 1 through 6.
                xe_2.InnerText = line_status.ToString();
                xe_1.AppendChild(xe_2);
                nhmessageElem.AppendChild(xe_1);
                string req_txt = ConvertXmlToString(xmldoc);

                #endregion

                #region 向外部发出请求，获取返回结果

                ini.INIIO.saveSocketLogInf("发送(上传检测线状态):\r\n" + req_txt);

                ResponeMessage rpm = outlineservice.sendRequest(req_txt);
                ini.INIIO.saveSocketLogInf("接收：\r\ncode:" + rpm.errorCode.ToString() + "\r\nmsg:" + rpm.errorMessage + "\r\nvalue:" + rpm.value);
                error_code = rpm.errorCode;
                error_info = rpm.errorMessage;

                // true means only that a reply was received and logged. Whether the service
                // accepted the status is in error_code.
                return true;
                #endregion
            }
            catch (Exception e0)
            {
                error_info = "上传检测线状态出错：" + e0.Message;
                return false;
            }
        }

        /// <summary>
        /// Serializes a request document to the text sent to the service. The writer gets a null
        /// encoding, so it writes UTF-8 without a byte-order mark, and the reader decodes the same
        /// bytes as UTF-8. The XML declaration it produces carries no encoding attribute, which the
        /// string replace at the end adds.
        /// </summary>
        private static string ConvertXmlToString(System.Xml.XmlDocument xmlDoc)
        {
            // The whole request is serialized into this in-memory buffer before any text is read
            // back.
            MemoryStream stream = new MemoryStream();
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(stream, null);
            // Indented output keeps the logged request text readable. Element content is
            // unchanged.
            writer.Formatting = System.Xml.Formatting.Indented;
            // Save writes the document tree through the writer into the stream. The root and its
            // descendants appear in document order.
            xmlDoc.Save(writer);
            // Decoding as UTF-8 matches the writer's output. StreamReader would also skip a
            // byte-order mark if one were present.
            StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
            // The writer leaves the stream positioned at its end. Without rewinding, ReadToEnd
            // would return an empty string and an empty request would be sent.
            stream.Position = 0;
            string xmlString = sr.ReadToEnd();
            // Closing the reader also closes the underlying stream, so the Close call on the
            // stream after it has no further effect.
            sr.Close();
            stream.Close();
            // Adds encoding="utf-8" to the declaration. This only matches the exact text xml
            // version="1.0", so a declaration written any other way would pass through unchanged.
            return xmlString.Replace("xml version=\"1.0\"", "xml version=\"1.0\" encoding=\"utf-8\"");
        }

        #endregion
    }
}
