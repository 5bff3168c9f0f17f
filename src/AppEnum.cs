using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;

namespace SYS.Cmn
{
    /// <summary>
    /// 枚举参数定义类 -- 由于C# 的枚举，无法进行枚举值和枚举描述的转换，以致在项目当中，显示枚举描述的内容时
    /// 只能另外定义一个字符串数组，然后通过与枚举值进行对应，这让在代码编写上显的很是繁琐，为方便统一管理，规范编程
    /// 对所有枚举类型取值进行统一引用定义
    /// </summary>
    public class AppEnum
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static SortedList GetStatus(Type t)
        {
            // Keys are the enum values as int and values are their descriptions; SortedList keeps
            // entries in ascending key order, so SysLog gives 0 then 1 whatever the declaration
            // order.
            SortedList list = new SortedList();
            // Enum.GetValues returns one entry per declared member, including members that share a
            // value with another member.
            Array arrEnumValue = Enum.GetValues(t);

            // One entry is added per member; an enum with no members yields an empty list rather
            // than null.
            for (int index = 0; index < arrEnumValue.Length; index++)
            {
                // ToString gives the member name; for a value shared by several members it gives
                // only one of those names.
                string v = arrEnumValue.GetValue(index).ToString();
                // Parsing the name back and unboxing to int requires the enum's underlying type to
                // be int; a long- or byte-based enum throws InvalidCastException here, and nothing
                // in this method catches it.
                int k = (int)System.Enum.Parse(t, v);
                // Passing the plain int works because Enum.GetName accepts an integer as well as a
                // value of the enum type itself.
                string desc = GetDescription(t, k);
                // SortedList.Add throws ArgumentException when the key is already present, so this
                // method only returns when every member of t has a distinct value.
                list.Add(k, desc);
            }
            // A new list is built on each call, so a caller may change the returned list without
            // affecting later calls.
            return list;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="t"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private static string GetName(Type t, object v)
        {
            // Enum.GetName returns null rather than throwing when no member has value v; for
            // example, SysLog with 5 gives null, not UNKNOWN.
            try
            {
                return Enum.GetName(t, v);
            }
            catch
            {
                // Reached only for a null v, a t that is not an enum, or a v that is neither an
                // integer nor a value of t.
                return "UNKNOWN";
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="t"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private static string GetDescription(Type t, object v)
        {
            // Every failure path ends in the catch below, so this method never throws. A caller
            // cannot tell an undefined value from a member whose description is itself UNKNOWN.
            try
            {
                // For an undefined value GetName returns null and GetField(null) throws
                // ArgumentNullException. When GetName returned UNKNOWN, GetField finds no such
                // field unless the enum declares one, and fi is null.
                FieldInfo fi = t.GetField(AppEnum.GetName(t, v));
                // A null fi from the line above throws NullReferenceException here, which the
                // catch turns into UNKNOWN. Only Description attributes declared directly on the
                // field are read.
                DescriptionAttribute[] attributes =
                    (DescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(DescriptionAttribute), false);
                // A member without a Description attribute falls back to its name; a bare member
                // Foo = 2 would describe itself as Foo.
                return (attributes.Length > 0) ? attributes[0].Description : AppEnum.GetName(t, v);
            }
            catch
            {
                // Collects the null-argument, null-field and wrong-type failures above into one
                // result. For example, GetSysLog(5) and GetSysLog("1") both end here.
                return "UNKNOWN";
            }
        }


        #region 客户资料类型

        /// <summary>
        /// SysLog
        /// </summary>
        [Serializable]
        public enum SysLog
        {
            /// <summary>
            /// 用户登录
            /// </summary>
            [Description("用户登录")]
            Login = 0,
            /// <summary>
            /// 业务操作
            /// </summary>
            [Description("业务操作")]
            Operation = 1,
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static SortedList GetSysLog()
        {
            // Yields two entries in key order: 0 maps to 用户登录 and 1 maps to 业务操作.
            return AppEnum.GetStatus(typeof(SysLog));
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string GetSysLog(object v)
        {
            // Accepts either a SysLog value or an integer, so GetSysLog(1) and
            // GetSysLog(SysLog.Operation) both give 业务操作. A string such as "1" is rejected by
            // Enum.GetName and gives UNKNOWN.
            return GetDescription(typeof(SysLog), v);
        }

        #endregion

        #region 超级用户

        /// <summary>
        /// 超级用户
        /// </summary>
        [Serializable]
        public enum SuperUser
        {
            /// <summary>
            /// 超级用户
            /// </summary>
            [Description("超级用户")]
            Yes = 1,
            /// <summary>
            /// 普通用户
            /// </summary>
            [Description("普通用户")]
            No = 0,
        }



        #endregion

        #region 启用状态


        /// <summary>
        /// NStatus
        /// </summary>
        [Serializable]
        public enum NStatus
        {
            /// <summary>
            /// 正常
            /// </summary>
            [Description("正常")]
            Yes = 1,
            /// <summary>
            /// 禁用
            /// </summary>
            [Description("禁用")]
            No = 0,
        }
        #endregion

        #region 是否删除

        /// <summary>
        /// NIsDeleted
        /// </summary>
        [Serializable]
        public enum NIsDeleted
        {
            /// <summary>
            /// 启用
            /// </summary>
            [Description("启用")]
            Yes = 1,
            /// <summary>
            /// 禁用
            /// </summary>
            [Description("禁用")]
            No = 0,
        }


        #endregion

        #region 权限

        /// <summary>
        /// Privilege
        /// </summary>
        [Serializable]
        public enum Privilege
        {
            #region 1 系统设置

            /// <summary>
            /// 管理员权限
            /// </summary>
            [Description("管理员权限")]
            Admin = 1, // 管理员权限


            /// <summary>
            /// 用户管理
            /// </summary>
            [Description("用户管理")]
            SysuserQuery = 12,

            /// <summary>
            /// 用户权限设置
            /// </summary>
            [Description("用户权限设置")]
            SetUserPower = 108,

            /// <summary>
            /// 用户岗位添加
            /// </summary>
            [Description("用户岗位添加")]
            SetUserGroupAdd = 109,

            /// <summary>
            /// 用户新增
            /// </summary>
            [Description("用户新增")]
            SysuserAdd = 13,

            /// <summary>
            /// 用户修改
            /// </summary>
            [Description("用户修改")]
            SysuserUpdate = 14,

            /// <summary>
            /// 用户打印
            /// </summary>
            [Description("用户打印")]
            SysuserPrint = 15,

            /// <summary>
            /// 产品删除
            /// </summary>
            [Description("产品删除")]
            SysuserDel = 16,

            /// <summary>
            /// 岗位管理
            /// </summary>
            [Description("岗位管理")]
            GroupQuery = 17,
            /// <summary>
            /// 岗位权限设置
            /// </summary>
            [Description("岗位权限设置")]
            SetGroupPower = 107,

            /// <summary>
            /// 岗位新增
            /// </summary>
            [Description("岗位新增")]
            GroupAdd = 18,
            /// <summary>
            /// 岗位修改
            /// </summary>
            [Description("岗位修改")]
            GroupUpdete = 19,
            /// <summary>
            /// 岗位打印
            /// </summary>
            [Description("岗位打印")]
            GroupPrint = 20,
            /// <summary>
            /// 岗位删除
            /// </summary>
            [Description("岗位删除")]
            GroupDel = 21,
            /// <summary>
            /// 部门管理
            /// </summary>
            [Description("部门管理")]
            DepartmentQuery = 22,
            /// <summary>
            /// 部门新增
            /// </summary>
            [Description("部门新增")]
            DepartmentAdd = 23,
            /// <summary>
            /// 部门修改
            /// </summary>
            [Description("部门修改")]
            DepartmentUpdete = 24,
            /// <summary>
            /// 部门打印
            /// </summary>
            [Description("部门打印")]
            DepartmentPrint = 25,
            /// <summary>
            /// 部门删除
            /// </summary>
            [Description("部门删除")]
            DepartmentDel = 26,
            /// <summary>
            /// 产品单位
            /// </summary>
            [Description("产品单位")]
            NumunitQuery = 27,
            /// <summary>
            /// 产品单位新增
            /// </summary>
            [Description("产品单位新增")]
            NumunitAdd = 28,
            /// <summary>
            /// 产品单位修改
            /// </summary>
            [Description("产品单位修改")]
            NumunitUpdate = 29,
            /// <summary>
            /// 产品单位打印
            /// </summary>
            [Description("产品单位打印")]
            NumunitPrint = 30,
            /// <summary>
            /// 产品单位删除
            /// </summary>
            [Description("产品单位删除")]
            NumunitDel = 31,
            /// <summary>
            /// 税率设置
            /// </summary>
            [Description("税率设置")]
            TaxQuery = 32,
            /// <summary>
            /// 税率新增
            /// </summary>
            [Description("税率新增")]
            TaxAdd = 33,
            /// <summary>
            /// 税率修改
            /// </summary>
            [Description("税率修改")]
            TaxUpdate = 34,
            /// <summary>
            /// 税率打印
            /// </summary>
            [Description("税率打印")]
            TaxPrint = 35,
            /// <summary>
            /// 税率删除
            /// </summary>
            [Description("税率删除")]
            TaxDel = 36,





            #endregion

            #region 2 产品管理

            /// <summary>
            /// 产品分类
            /// </summary>
            [Description("产品分类")]
            CargoclassQuery = 37,
            /// <summary>
            /// 产品分类新增
            /// </summary>
            [Description("产品分类新增")]
            CargoclassAdd = 38,
            /// <summary>
            /// 产品分类修改
            /// </summary>
            [Description("产品分类修改")]
            CargoclassUpdate = 39,
            /// <summary>
            /// 产品分类打印
            /// </summary>
            [Description("产品分类打印")]
            CargoclassPrint = 40,
            /// <summary>
            /// 产品分类删除
            /// </summary>
            [Description("产品分类删除")]
            CargoclassDel = 41,
            /// <summary>
            /// 产品列表
            /// </summary>
            [Description("产品列表")]
            ProductsQuery = 42,
            /// <summary>
            /// 产品新增
            /// </summary>
            [Description("产品新增")]
            ProductsAdd = 43,
            /// <summary>
            /// 产品修改
            /// </summary>
            [Description("产品修改")]
            ProductsUpdate = 44,
            /// <summary>
            /// 产品打印
            /// </summary>
            [Description("产品打印")]
            ProductsPrint = 45,
            /// <summary>
            /// 产品删除
            /// </summary>
            [Description("产品删除")]
            ProductsDel = 46,
            /// <summary>
            /// 特价产品
            /// </summary>
            [Description("特价产品")]
            TproductsQuery = 47,
            /// <summary>
            /// 特价产品新增
            /// </summary>
            [Description("特价产品新增")]
            TproductsAdd = 48,
            /// <summary>
            /// 特价产品修改
            /// </summary>
            [Description("特价产品修改")]
            TproductsUpdate = 49,
            /// <summary>
            /// 特价产品打印
            /// </summary>
            [Description("特价产品打印")]
            TproductsPrint = 50,
            /// <summary>
            /// 特价产品删除
            /// </summary>
            [Description("特价产品删除")]
            TproductsPrintDel = 51,
            /// <summary>
            /// 捆绑管理
            /// </summary>
            [Description("捆绑管理")]
            Bundle = 110,
            /// <summary>
            /// 捆绑产品
            /// </summary>
            [Description("捆绑产品")]
            BundleProducts = 112,
            /// <summary>
            /// 供应商列表
            /// </summary>
            [Description("供应商列表")]
            Manufacture_ProductsQuery = 52,
            /// <summary>
            /// 供应商新增
            /// </summary>
            [Description("供应商新增")]
            Manufacture_ProductsAdd = 53,
            /// <summary>
            /// 供应商修改
            /// </summary>
            [Description("供应商修改")]
            Manufacture_ProductsUpdate = 54,
            /// <summary>
            /// 供应商打印
            /// </summary>
            [Description("供应商打印")]
            Manufacture_ProductsPrint = 55,
            /// <summary>
            /// 供应商删除
            /// </summary>
            [Description("供应商删除")]
            Manufacture_ProductsDel = 56,
            /// <summary>
            /// 产品供应商列表
            /// </summary>
            [Description("产品供应商列表")]
            ManufactureQuery = 57,
            /// <summary>
            /// 产品供应商新增
            /// </summary>
            [Description("产品供应商新增")]
            ManufactureAdd = 58,
            /// <summary>
            /// 产品供应商修改
            /// </summary>
            [Description("产品供应商修改")]
            ManufactureUpdate = 59,
            /// <summary>
            /// 产品供应商打印
            /// </summary>
            [Description("产品供应商打印")]
            ManufacturePrint = 60,
            /// <summary>
            /// 产品供应商删除
            /// </summary>
            [Description("产品供应商删除")]
            ManufactureDel = 61,
            /// <summary>
            /// 消费历史
            /// </summary>
            [Description("消费历史")]
            XXXXXQuery = 62,
            /// <summary>
            /// 消费历史新增
            /// </summary>
            [Description("消费历史新增")]
            XXXXXAdd = 63,
            /// <summary>
            /// 消费历史修改
            /// </summary>
            [Description("消费历史修改")]
            XXXXXUpdate = 64,
            /// <summary>
            /// 消费历史打印
            /// </summary>
            [Description("消费历史打印")]
            XXXXXPrint = 65,
            /// <summary>
            /// 消费历史删除
            /// </summary>
            [Description("消费历史删除")]
            XXXXXDel = 66,



            #endregion

            #region 3 客户供应商管理

            /// <summary>
            /// 客户分组
            /// </summary>
            [Description("客户分组")]
            Customers_GroupQuery = 67,
            /// <summary>
            /// 客户分组新增
            /// </summary>
            [Description("客户分组新增")]
            Customers_GroupAdd = 68,
            /// <summary>
            /// 客户分组修改
            /// </summary>
            [Description("客户分组修改")]
            Customers_GroupUpdate = 69,
            /// <summary>
            /// 客户分组打印
            /// </summary>
            [Description("客户分组打印")]
            Customers_GroupPrint = 70,
            /// <summary>
            /// 客户分组删除
            /// </summary>
            [Description("客户分组删除")]
            Customers_GroupDel = 71,
            /// <summary>
            /// 客户列表
            /// </summary>
            [Description("客户列表")]
            CustomersQuery = 72,
            /// <summary>
            /// 客户列表新增
            /// </summary>
            [Description("客户列表新增")]
            CustomersAdd = 73,
            /// <summary>
            /// 客户列表修改
            /// </summary>
            [Description("客户列表修改")]
            CustomersUpdate = 74,
            /// <summary>
            /// 客户列表打印
            /// </summary>
            [Description("客户列表打印")]
            CustomersPrint = 75,
            /// <summary>
            /// 客户列表删除
            /// </summary>
            [Description("客户列表删除")]
            CustomersDel = 76,
            /// <summary>
            /// 购买历史
            /// </summary>
            [Description("购买历史")]
            XXXXXXQuery = 77,
            /// <summary>
            /// 购买历史新增
            /// </summary>
            [Description("购买历史新增")]
            XXXXXXAdd = 78,
            /// <summary>
            /// 购买历史修改
            /// </summary>
            [Description("购买历史修改")]
            XXXXXXUpdate = 79,
            /// <summary>
            /// 购买历史打印
            /// </summary>
            [Description("购买历史打印")]
            XXXXXXPrint = 80,
            /// <summary>
            /// 购买历史删除
            /// </summary>
            [Description("购买历史删除")]
            XXXXXXDel = 81,



            #endregion

            #region 4 物流设置

            /// <summary>
            /// 支付方式
            /// </summary>
            [Description("支付方式")]
            Payment_methodQuery = 82,
            /// <summary>
            /// 支付方式新增
            /// </summary>
            [Description("支付方式新增")]
            Payment_methodAdd = 83,
            /// <summary>
            /// 支付方式修改
            /// </summary>
            [Description("支付方式修改")]
            Payment_methodUpdate = 84,
            /// <summary>
            /// 支付方式打印
            /// </summary>
            [Description("支付方式打印")]
            Payment_methodPrint = 85,
            /// <summary>
            /// 支付方式删除
            /// </summary>
            [Description("支付方式删除")]
            Payment_methodDel = 86,
            /// <summary>
            /// 车辆列表
            /// </summary>
            [Description("车辆列表")]
            LogisticsQuery = 87,
            /// <summary>
            /// 车辆列表新增
            /// </summary>
            [Description("车辆列表新增")]
            LogisticsAdd = 88,
            /// <summary>
            /// 车辆列表修改
            /// </summary>
            [Description("车辆列表修改")]
            LogisticsUpdate = 89,
            /// <summary>
            /// 车辆列表打印
            /// </summary>
            [Description("车辆列表打印")]
            LogisticsPrint = 90,
            /// <summary>
            /// 车辆列表删除
            /// </summary>
            [Description("车辆列表删除")]
            LogisticsDel = 91,
            /// <summary>
            /// 仓库列表
            /// </summary>
            [Description("仓库列表")]
            StorageQuery = 92,
            /// <summary>
            /// 仓库列表新增
            /// </summary>
            [Description("仓库列表新增")]
            StorageAdd = 93,
            /// <summary>
            /// 仓库列表修改
            /// </summary>
            [Description("仓库列表修改")]
            StorageUpdate = 94,
            /// <summary>
            /// 仓库列表打印
            /// </summary>
            [Description("仓库列表打印")]
            StoragePrint = 95,
            /// <summary>
            /// 仓库列表删除
            /// </summary>
            [Description("仓库列表删除")]
            StorageDel = 96,
            /// <summary>
            /// 区域列表
            /// </summary>
            [Description("区域列表")]
            StorageareaQuery = 97,
            /// <summary>
            /// 区域信息新增
            /// </summary>
            [Description("区域信息新增")]
            StorageareaAdd = 98,
            /// <summary>
            /// 区域信息修改
            /// </summary>
            [Description("区域信息修改")]
            StorageareaUpdate = 99,
            /// <summary>
            /// 区域信息打印
            /// </summary>
            [Description("区域信息打印")]
            StorageareaPrint = 100,
            /// <summary>
            /// 区域信息删除
            /// </summary>
            [Description("区域信息删除")]
            StorageareaDel = 101,
            /// <summary>
            /// 储位列表
            /// </summary>
            [Description("储位列表")]
            StorageWareQuery = 102,
            /// <summary>
            /// 储位新增
            /// </summary>
            [Description("储位新增")]
            StorageWareAdd = 103,
            /// <summary>
            /// 储位修改
            /// </summary>
            [Description("储位修改")]
            StorageWareUpdate = 104,
            /// <summary>
            /// 储位打印
            /// </summary>
            [Description("储位打印")]
            StorageWarePrint = 105,
            /// <summary>
            /// 储位删除
            /// </summary>
            [Description("储位删除")]
            StorageWareDel = 106,
            /// <summary>
            /// 打印设置
            /// </summary>
            [Description("打印设置")]
            Invoice = 111,

            #endregion

            #region 5 销售管理


            /// <summary>
            /// 销售订单
            /// </summary>
            [Description("销售订单")]
            ShipmentOrderQuery = 113,
            /// <summary>
            /// 销售订单新增
            /// </summary>
            [Description("销售订单新增")]
            ShipmentOrderAdd = 114,
            /// <summary>
            /// 销售订单修改
            /// </summary>
            [Description("销售订单修改")]
            ShipmentOrderUpdate = 115,
            /// <summary>
            /// 销售订单打印
            /// </summary>
            [Description("销售订单打印")]
            ShipmentOrderPrint = 116,
            /// <summary>
            /// 销售订单删除
            /// </summary>
            [Description("销售订单删除")]
            ShipmentOrderDel = 117,
            #endregion




        }
        #endregion


    }





}
