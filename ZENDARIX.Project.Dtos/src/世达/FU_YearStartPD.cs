using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// 年初生意计划
    /// </summary>
    public class FU_YearStartPD
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 客户Id
        /// </summary>
        public decimal IdCustomer { get; set; }

        /// <summary>
        /// 客户编码
        /// </summary>
        public string CustomerCode { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户级别
        /// </summary>
        public decimal CustomerTypeId { get; set; }

        /// <summary>
        /// 年份
        /// </summary>
        public decimal Year { get; set; }

        /// <summary>
        /// 一月计划量
        /// </summary>
        public decimal JanPD { get; set; }

        /// <summary>
        /// 二月计划量
        /// </summary>
        public decimal FebPD { get; set; }

        /// <summary>
        /// 三月计划量
        /// </summary>
        public decimal MarPD { get; set; }

        /// <summary>
        /// 四月计划量
        /// </summary>
        public decimal AprPD { get; set; }

        /// <summary>
        /// 五月计划量
        /// </summary>
        public decimal MayPD { get; set; }

        /// <summary>
        /// 六月计划量
        /// </summary>
        public decimal JunPD { get; set; }
        /// <summary>
        /// 七月计划量
        /// </summary>
        public decimal JulPD { get; set; }

        /// <summary>
        /// 八月计划量
        /// </summary>
        public decimal AugPD { get; set; }

        /// <summary>
        /// 九月计划量
        /// </summary>
        public decimal SeptPD { get; set; }

        /// <summary>
        /// 十月计划量
        /// </summary>
        public decimal OctPD { get; set; }

        /// <summary>
        ///十一月计划量
        /// </summary>
        public decimal NovPD { get; set; }

        /// <summary>
        /// 十二月计划量
        /// </summary>
        public decimal DecPD { get; set; }



    }
}
