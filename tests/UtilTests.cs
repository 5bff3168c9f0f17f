/*
 * Checks the pure helpers of Util and AppEnum with fixed inputs: formatting and rounding, dates,
 * validation, DES round trips, salted hashes, and unit conversions over a three-unit rate string.
 * It also checks HTML option lists, price breaks, paging clauses, stock comparisons and enum
 * descriptions. Only the DES default-key test reads configuration.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using SYS.Cmn;
using SYS.Model.SysPubvar;
using Xunit;

public class UtilTests
{
    /// <summary>
    /// Each rate counts the next larger unit: 1 箱 holds 10 盒 and 1 盒 holds 12 只, so 1 箱 is 120 只,
    /// as GetNumuntToMinstr shows.
    /// </summary>
    private const string Rate = "箱_1|盒_10|只_12";

    [Fact]
    public void FormattingRoundsPadsAndCuts()
    {
        Assert.Equal(3.14, Util.ConvertTwoDot("3.14159"));
        Assert.Equal("2.000", Util.ShowProduct_Price(2));
        // Three decimal places are kept, rounding 1.2345 up to 1.235.
        Assert.Equal("1.235", Util.returnFloat(1.2345m));
        Assert.Equal("7.50", Util.GetUnitPrice(2.5m, 3));
        Assert.Equal("85%", Util.ShowProduct_Discount("85%"));
        Assert.Equal("00042", Util.AddZero(42, 5));
        // A number longer than the width keeps only its last digits.
        Assert.Equal("456", Util.AddZero(123456, 3));
        // A hanzi counts as two.
        Assert.Equal("中文a..", Util.GetString("中文abc", 4));
        // Text that fits the width comes back without the dots.
        Assert.Equal("中文", Util.GetString("中文", 4));
    }

    [Fact]
    public void DateFormatsUseTheTwentyFourHourClock()
    {
        Assert.Equal("2026-12-14 14:05:00", Util.ConvertToString(new DateTime(2026, 12, 14, 14, 5, 0)));
        Assert.Equal("2026-12-14 14:05:00", Util.GetFormatDateTime("2026-12-14 14:05", ""));
        // An unparseable date gives an empty string.
        Assert.Equal("", Util.GetFormatDateTime("abc", ""));
    }

    [Fact]
    public void ValidationAcceptsAndRejects()
    {
        Assert.True(Util.IsDate("2026-12-14"));
        Assert.False(Util.IsDate("abc"));
        Assert.True(Util.IsMoney("12.5"));
        Assert.False(Util.IsMoney("abc"));
        Assert.True(Util.IsNumeric("123"));
        Assert.False(Util.IsNumeric("12a"));
        Assert.True(Util.IsIntPositive("10"));
        Assert.False(Util.IsIntPositive("0"));
        Assert.True(Util.IsInteger("-5"));
        Assert.True(Util.IsNumber("-1.5"));
        Assert.False(Util.IsNumber("1..2"));
        Assert.True(Util.IsAlpha("ab c"));
        Assert.False(Util.IsAlphaNumeric("ab c"));
        Assert.True(Util.IsEmailAddress("sales@example.com"));
        Assert.False(Util.IsEmailAddress("sales.example.com"));
    }

    [Fact]
    public void DesRoundTripsWithGivenAndDefaultKey()
    {
        string secret = Util.EncryptString("库存123", "12345678");
        Assert.Matches("^[0-9a-f]+$", secret);
        // An empty key switches to the default key, so the output differs from the one made with
        // the given key.
        Assert.NotEqual(secret, Util.EncryptString("库存123", ""));
        Assert.Equal("库存123", Util.DecryptString(secret, "12345678"));
        Assert.Equal("库存123", Util.DecryptString(Util.EncryptString("库存123", ""), ""));
        // The default key is the DesKey setting.
        Assert.Equal(Util.EncryptString("库存123", ConfigurationManager.AppSettings["DesKey"]), Util.EncryptString("库存123", ""));
    }

    [Fact]
    public void HashIsOfSaltThenText()
    {
        // The expected value is the Base64 SHA-256 of the salt followed by the text, UTF-8
        // encoded.
        using (SHA256 sha = SHA256.Create())
            Assert.Equal(Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes("saltpwd"))),
                Util.CreateHash("pwd", Util.PDSAHashType.SHA256, "salt"));
        Assert.NotEqual(Util.CreateHash("pwd", Util.PDSAHashType.MD5, "salt"), Util.CreateHash("pwd", Util.PDSAHashType.SHA1, "salt"));
        // An empty salt is replaced by a random one.
        Assert.NotEqual(Util.CreateHash("pwd", Util.PDSAHashType.MD5, ""), Util.CreateHash("pwd", Util.PDSAHashType.MD5, ""));
        // The random salt leads the result, so the hash can be checked again.
        string salted = Util.CreateHash("pwd", Util.PDSAHashType.MD5, "");
        // This relies on every generated salt having the same length.
        string salt = salted.Substring(0, Util.CreateSalt().Length);
        Assert.Equal(salt + Util.CreateHash("pwd", Util.PDSAHashType.MD5, salt), salted);
    }

    [Fact]
    public void MaxUnitNumberCarriesIntoEveryUnit()
    {
        // 250 只 is 2 箱 (240) with 10 只 left, fewer than one 盒, so the empty 盒 is left out.
        Assert.Equal("2箱10只", Util.GetProductsMaxUnitNumber(Rate, "", "250"));
        Assert.Equal("2箱1盒1只", Util.GetProductsMaxUnitNumber(Rate, "只", "253"));
        // The sign appears once, on the first unit: -121 is 1 箱 and 1 只 below zero.
        Assert.Equal("-1箱1只", Util.GetProductsMaxUnitNumber(Rate, "", "-121"));
        Assert.Equal("0只", Util.GetProductsMaxUnitNumber(Rate, "", "0"));
        // One 只 is 26 个, a 盒 is 1378 and a 箱 is 11024. 13860 − 11024 = 2836, which is 2 盒 (2756)
        // plus 80, that is 3 只 (78) and 2 个.
        Assert.Equal("1箱2盒3只2个", Util.GetProductsMaxUnitNumber("箱_1|盒_8|只_53|个_26", "", "13860"));
        Assert.Equal("2_箱|10_只|", Util.GetProductsMaxUnitNumberTwo(Rate, "", "250"));
        // Unlike the other forms, this keeps the empty 盒 slot as blank padding.
        Assert.Equal("__2__箱_____盒__10__只", Util.GetFormatInventory(Rate, "250"));
    }

    [Fact]
    public void UnitRatesConvertToSmallestUnit()
    {
        Assert.Equal(240, Util.GetProductNum(Rate, "箱", "2"));
        Assert.Equal("24只", Util.GetProductMinCountStr(Rate, "盒", "2"));
        // An empty unit name gives an empty result.
        Assert.Equal("", Util.GetProductMinCount(Rate, "", "2"));
        Assert.Equal("箱_120&盒_12&只_1", Util.GetNumuntToMinstr(Rate));
        Assert.Equal("盒", Util.GetMaxNumunitByRate("盒_1|只_6"));
        Assert.Equal("1箱", Util.GetProductsUnitNumber(Rate, "120", "个"));
        // 24 is exactly 2 盒, so no 箱 or 只 part appears.
        Assert.Equal("2盒", Util.GetProductsUnitNumber(Rate, "24", "个"));
        Assert.Equal("2箱1盒1只", Util.GetProductsUnitNumber(Rate, "253", "个"));
    }

    [Fact]
    public void UnitHtmlSelectsTheGivenUnit()
    {
        Assert.Equal("<option value='箱'>箱</option><option value='盒'>盒</option>", Util.GetNumunitByRate("箱_1|盒_10"));
        // With no unit given, the first option is selected.
        Assert.Equal("<option value='箱' selected=\"true\" >箱</option><option value='盒'>盒</option>", Util.GetNumunitByRate_SelectUnit("箱_1|盒_10", ""));
        Assert.Equal("<option value='箱'>箱</option><option value='盒' selected=\"true\" >盒</option>", Util.GetMixNumunitByRate("箱_1|盒_10", "盒"));
        Assert.Equal("&nbsp;&nbsp;只", Util.SetUnitRateToProductUnitShow(Rate, "只"));
        Assert.Equal("500/箱&nbsp;20/盒&nbsp;", Util.GetShowPrice("箱_500|盒_20"));
        string inputs = Util.GetUnitFormat("P1", "箱_1|盒_10", "21", "", "");
        Assert.Contains("id=\"P1_0\"  maxLength= \"4\"  value=\"2\"", inputs);
        // 21 in 箱_1|盒_10 splits into 2 箱 and 1 盒, with one input per unit.
        Assert.Contains("id=\"P1_1\"  maxLength= \"4\"  value=\"1\"", inputs);
    }

    [Fact]
    public void PriceBreakPicksTheMatchingRange()
    {
        const string formula = "x=19,f<5&f>0;x=18,f<10&f>=5";
        Assert.Equal(19m, Util.CovertFomula(formula, 3, 20));
        // 5 fails f<5 but meets f>=5, so the second range gives 18.
        Assert.Equal(18m, Util.CovertFomula(formula, 5, 20));
        // 10 fails both f<5 and f<10, so the third argument, 20, is returned.
        Assert.Equal(20m, Util.CovertFomula(formula, 10, 20));
        // A price that is not a number leaves that range out.
        Assert.Equal(18m, Util.CovertFomula("x=abc,f<5&f>0;x=18,f<10&f>=5", 6, 20));
    }

    [Fact]
    public void DataPageLimitsToThePage()
    {
        Assert.Equal(" limit 0,20", Util.DataPage(new modDataByPage { recordCount = 15, PageSize = 20, pageCount = 1, PageIndex = 1 }));
        Assert.Equal(" limit 20,20", Util.DataPage(new modDataByPage { recordCount = 45, PageSize = 20, pageCount = 3, PageIndex = 2 }));
        // The offset is (PageIndex − 1) × PageSize = 40, and the last page asks only for the 5
        // remaining rows out of 45.
        Assert.Equal(" limit 40,5", Util.DataPage(new modDataByPage { recordCount = 45, PageSize = 20, pageCount = 3, PageIndex = 3 }));
    }

    [Fact]
    public void StockChecksCompareWithStock()
    {
        Assert.False(Util.comSum("6", "5", ""));
        // With max the check fails when the two values are equal, while without it equal values
        // pass.
        Assert.False(Util.comSum("5", "5", "max"));
        Assert.True(Util.comSum("5", "5", ""));
        Assert.True(Util.comSum("", "5", "max"));
        Assert.True(Util.comMSum("5", "10", "3"));
        Assert.False(Util.comMSum("2", "10", "3"));
    }

    [Fact]
    public void EnumDescriptions()
    {
        SortedList list = AppEnum.GetSysLog();
        Assert.Equal(new object[] { 0, 1 }, new ArrayList(list.Keys).ToArray());
        Assert.Equal("用户登录", list[0]);
        Assert.Equal("业务操作", AppEnum.GetSysLog(AppEnum.SysLog.Operation));
        // A value with no member gives UNKNOWN.
        Assert.Equal("UNKNOWN", AppEnum.GetSysLog(5));
        // Each right has a value of its own.
        int[] rights = (int[])Enum.GetValues(typeof(AppEnum.Privilege));
        Assert.Equal(rights.Length, rights.Distinct().Count());
    }
}
