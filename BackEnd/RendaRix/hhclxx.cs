/*
 * Holds one vehicle's record as a flat set of auto-implemented string properties, with no logic,
 * validation or conversion of its own. Every value is kept as text, including dates, masses,
 * power, counts and yes/no flags, so any parsing or range check falls to the code that fills or
 * reads the object. Each property is null until it is assigned.
 */
using System.Web;

namespace RendaRix
{
    public class hhclxx
    {
        #region 车辆信息表
        /// <summary>
        /// carno, vin, license, engine and exchangetime have the same names as properties of
        /// hhzbhgjl, so values can be matched or copied between the two by name.
        /// </summary>
        public string carno { get; set; }               //识别代码
        public string license { get; set; }             //车牌号
        public string licensetype { get; set; }         //车牌种类
        public string licensecode { get; set; }         //车牌颜色
        public string vin { get; set; }                 //VIN码
        public string vehicletype { get; set; }         //车类型
        public string usetype { get; set; }             //车辆用途
        /// <summary>
        /// registerdate and mdate are plain strings, so no date format is enforced, and the same
        /// date may arrive in different text forms.
        /// </summary>
        public string registerdate { get; set; }        //车辆出厂日期
        public string mdate { get; set; }               //车辆牌照日期
        public string brand { get; set; }               //车辆品牌
        public string vehiclemodel { get; set; }        //车辆型号
        public string engine { get; set; }              //发动机型号
        public string enginemanuf { get; set; }         //发动机厂家
        public string hdzk { get; set; }                //转向驱动轴是否双轮胎
        public string fueltype { get; set; }            //燃料种类
        public string gear { get; set; }                //变速器形式
        public string airin { get; set; }               //进气方式
        public string ed { get; set; }                  //额定功率
        public string fuelsupply { get; set; }          //供油方式
        public string enginespeed { get; set; }         //额定功率转速
        public string enginepower { get; set; }         //额定转矩转速
        public string drivemode { get; set; }           //驱动方式
        public string gvm { get; set; }                 //总质量
        public string rm { get; set; }                  //整车整备质量
        public string odometer { get; set; }            //总行驶里程
        public string cylinders { get; set; }           //汽缸数
        /// <summary>
        /// Flag fields such as egr and hdzk accept any text, because no set of allowed values is
        /// checked here.
        /// </summary>
        public string egr { get; set; }                 //是否有EGR
        public string tg { get; set; }                  //变速选档方式
        public string hcl { get; set; }                 //怠速目标转速
        public string hcltype { get; set; }             //怠速工况车速表
        public string exchangetime { get; set; }        //累计更换排放分析仪传感器
        #endregion
    }
}
