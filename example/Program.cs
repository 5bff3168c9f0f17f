/*
 * Runs the shared library once the way the web front end would and prints each result: the product
 * category list from the database, pinyin initials and combinations for the first command-line
 * argument or a default name, a unit breakdown, a price-break lookup, a new order number and a
 * 13-digit barcode with its BMP image. The order number is read before its counter is advanced.
 */
using System;
using System.Data;
using SYS.Cmn;

namespace SYS.Example
{
    /// <summary>
    /// SYS.Cmn示例：按网站前端的方式调用公共库并打印结果
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string productName = args.Length > 0 ? args[0] : "长城饼干";

            //产品分类
            DataTable dt = Common.GetCargoclassList();
            if (dt == null)
                Console.WriteLine("产品分类: 无法读取");
            else
                foreach (DataRow row in dt.Rows)
                    Console.WriteLine("产品分类: " + row["CategoriesID"] + " " + row["CategoriesName"]);

            //拼音
            Console.WriteLine("拼音首字母: " + productName + " -> " + Util.GetSpellByHZ(productName));
            Console.WriteLine("拼音组合: " + string.Join(",", Util.GetWordByHZ(productName)));

            //单位换算与价格区间
            Console.WriteLine("数量: 箱_1|盒_10|只_12 的 250只 -> " + Util.GetProductsMaxUnitNumber("箱_1|盒_10|只_12", "只", "250"));
            Console.WriteLine("单价: x=19,f<5&f>0;x=18,f<10&f>=5 数量6 -> " + Util.CovertFomula("x=19,f<5&f>0;x=18,f<10&f>=5", 6, 20));

            //系统自动订单编号
            string orderNo = Util.Getispara("SO", "A", "01");
            // Getispara only reads the next number, so without this call the next run would get
            // the same one.
            Util.Updateispara("SO");
            Console.WriteLine("订单编号: " + orderNo);

            //条码
            string barcode = Util.CreateBarcodeSZ(13);
            Util.CreateProducts_Encode(barcode);
            Console.WriteLine("条码: " + barcode + " -> 图片 SYS.Web\\CodeImage\\" + barcode + ".BMP");
        }
    }
}
