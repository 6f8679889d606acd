/*
 * Log entry for an operation on a bill. It records who did it and when, the kind of operation
 * ("new" for imported data, "update" for edited data), the bill type ("ship" for shipping orders),
 * the module name and the changed content as text.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.evrivik
{
    public class SR_OptionLog
    {
        /// <summary>
        /// The key is an int here, while the other evrivik tables use decimal keys. Code that
        /// handles ids from several of these tables together has to allow for both types.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        ///是否有效 
        /// </summary>
        public bool Ps { get; set; }
        /// <summary>
        ///创建人Id
        /// </summary>
        public decimal IdCreater { get; set; }
        /// <summary>
        ///创建人 
        /// </summary>
        public string Creater { get; set; }
        /// <summary>
        ///创建时间 
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        ///  操作类型new  导入数据update  修改数据
        /// </summary>
        public string OptionType { get; set; }

        /// <summary>
        /// 单据类型  ship 发货单 
        /// </summary>
        public string BillType { get; set; }

        /// <summary>
        /// 操作的模块名称
        /// </summary>
        public string OptionModule { get; set; }

        /// <summary>
        /// 修改的内容
        /// </summary>
        public string LogContent { get; set; }
    }
}
