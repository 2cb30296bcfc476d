/*
 * Carries one failing-inspection record as eight plain string properties. carno, vin, license,
 * engine and exchangetime match hhclxx by name, and tsno matches hhzjcx, so a record can be linked
 * to a vehicle and to a line.
 */
using System.Web;

namespace RendaRix
{
    public class hhzbhgjl
    {
        #region 不合格记录表
        public string license { get; set; }             //车牌号
        public string testno { get; set; }              //排放检验编号
        public string carno { get; set; }               //识别代码
        public string vin { get; set; }                 //VIN码
        public string engine { get; set; }              //发动机型号
        public string exchangetime { get; set; }        //分析仪传感器更换时间
        public string tsno { get; set; }                //检验机构线id
        public string teststation { get; set; }         //检测站点
        #endregion

    }
}
