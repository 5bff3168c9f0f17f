using System;

namespace SYS.Model.SysPubvar
{
    /// <summary>
    /// 货品单位换算率(由Util.GetUnitRateToJsonString转换)
    /// </summary>
    public class modProductNumunit
    {
        /// <summary>
        /// 单位序号,从1开始
        /// </summary>
        public int UnitIndex { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 单位换算率
        /// </summary>
        public string UnitNum { get; set; }
    }

    /// <summary>
    /// 数据分页
    /// </summary>
    public class modDataByPage
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int recordCount { get; set; }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int pageCount { get; set; }

        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex { get; set; }
    }
}
