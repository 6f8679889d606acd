/*
 * Supplier master row carrying the common audit set: the Ps validity flag, plus ids, names and
 * times for the creator, modifier and deleter. CreateTime is non-nullable, while the modify and
 * delete fields are nullable, so they stay null on a row that was never modified or deleted.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.evrivik
{
    public class BS_Suppliers
    {
        /// <summary>
        /// The database generates the identity on insert, so new instances leave Id at 0.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool Ps { get; set; }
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
        /// 修改人Id
        /// </summary>
        public decimal? IdModifier { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 删除人Id
        /// </summary>
        public decimal? IdDeleter { get; set; }
        /// <summary>
        /// 删除人
        /// </summary>
        public string Deleter { get; set; }
        /// <summary>
        /// 删除时间
        /// </summary>
        public DateTime? DeleteTime { get; set; }


        /// <summary>
        /// The same VendorCode and VendorName pair that SR_ShipOrdorFile also carries.
        /// </summary>
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
    }
}
