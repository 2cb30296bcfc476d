/*
 * Describes one inspection line as plain string properties with no logic. After the line's own
 * identity, type and status fields, the same three fields repeat for each instrument: a type, the
 * unit that generated its key and the date that key was generated. The instruments are the
 * dynamometer, emission analyser, flow meter, smoke meter, tachometer, oil-temperature sensor and
 * wind-speed system.
 */
using System.Web;

namespace RendaRix
{
    public class hhzjcx
    {

        #region 检查项表
        /// <summary>
        /// tsno holds the same kind of value as hhzbhgjl.tsno, so a failing record can be matched
        /// back to its line by string equality.
        /// </summary>
        public string tsno { get; set; }                //线ID
        public string testlineno { get; set; }          //线别实验室编号
        public string testlinename { get; set; }        //线名称
        public string testlinetype { get; set; }        //线类型
        public string firstauthdate { get; set; }       //初次授权日期
        public string testtype { get; set; }            //检验类型
        public string status { get; set; }              //状态
        public string provider { get; set; }            //密钥生成单位
        public string testexpirecode { get; set; }      //试验码有效期码
        public string testexpiredade { get; set; }      //试验码有效期
        /// <summary>
        /// Each instrument's three fields are independent strings, so nothing ties a filled type to
        /// a filled provider or date, and any of them may be null.
        /// </summary>
        public string dynamometer { get; set; }         //测功机类型
        public string dprovider { get; set; }           //测功机密钥生成单位
        public string dadate { get; set; }              //测功机密钥生成日期
        public string analyser { get; set; }            //排放仪类型
        public string aprovider { get; set; }           //排放仪密钥生成单位
        public string aadate { get; set; }              //排放仪密钥生成日期
        public string flowmeter { get; set; }           //流量计类型
        public string fprovider { get; set; }           //流量计密钥生成单位
        public string fadate { get; set; }              //流量计密钥生成日期
        public string smokemeter { get; set; }          //烟度计类型
        public string sprovider { get; set; }           //烟度计密钥生成单位
        public string sadate { get; set; }              //烟度计密钥生成日期
        public string tachometer { get; set; }          //转速仪类型
        public string tprovider { get; set; }           //转速仪密钥生成单位
        public string tadate { get; set; }              //转速仪密钥生成日期
        public string otsensor { get; set; }            //油温传感器类型
        public string oprovider { get; set; }           //油温传感器密钥生成单位
        public string oadate { get; set; }              //油温传感器密钥生成日期
        public string wstype { get; set; }              //风速系统类型
        public string wsrovider { get; set; }           //风速系统密钥生成单位
        public string wsadate { get; set; }             //风速系统密钥生成日期
        public string exchangetime { get; set; }        //累计更换排放分析仪传感器时间

        #endregion 检查项表

    }
}
