/*
 * Runs library calls against a live MariaDB database, checking the category order and first name,
 * the server time, the numbering counter in tab_ispara, and GetNo on a table the test creates.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using SYS.Cmn;
using Xunit;

// Needs MariaDB set up by sql/setup-mariadb.sh (tests/App.config points at 127.0.0.1).
public class DatabaseTests
{
    [Fact]
    public void CargoclassListKeepsLiveRowsInIdOrder()
    {
        DataTable dt = Common.GetCargoclassList();
        Assert.Equal(new[] { 1, 2, 3 }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CategoriesID"])));
        Assert.Equal("食品", dt.Rows[0]["CategoriesName"]);
    }

    [Fact]
    public void NowTimeComesFromTheServer()
    {
        DateTime now = Util.GetNowTime();
        // MariaDB's now() has whole seconds, DateTime.Now does not.
        Assert.Equal(0, now.Ticks % TimeSpan.TicksPerSecond);
        // The server clock and the local clock must agree within five seconds either way.
        Assert.InRange((DateTime.Now - now).TotalSeconds, -5, 5);
    }

    [Fact]
    public void IsparaGivesNextNumberAndUpdateMovesOn()
    {
        string first = Util.Getispara("SO", "A", "01");
        Assert.Matches("^SOA01[0-9]{5}$", first);
        // The one-argument overload gives the same number without company and storage.
        Assert.Equal(first.Replace("A01", ""), Util.Getispara("SO"));
        Util.Updateispara("SO");
        // Reading does not advance the counter; only Updateispara does, so the number after it is
        // the first one plus one.
        Assert.Equal("SOA01" + Util.AddZero(int.Parse(first.Substring(5)) + 1, 5), Util.Getispara("SO", "A", "01"));
        Assert.Equal("", Util.Getispara("NOSUCHID", "A", "01"));
    }

    [Fact]
    public void GetNoGivesTheNextNumber()
    {
        using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["MySqlConnString"]))
        {
            conn.Open();
            new MySqlCommand("drop table if exists tab_getno_test; create table tab_getno_test (OrderNo varchar(50));", conn).ExecuteNonQuery();
            Assert.Equal("RK_1", Util.GetNo("tab_getno_test", "OrderNo", "OrderNo", "RK", 4));
            new MySqlCommand("insert into tab_getno_test values ('RK_0001'), ('RK_0009'), ('PK_0050');", conn).ExecuteNonQuery();
            // Only RK rows count: the highest, 9, becomes 10, while PK_0050 is ignored; an empty
            // table starts at 1.
            Assert.Equal("RK_10", Util.GetNo("tab_getno_test", "OrderNo", "OrderNo", "RK", 4));
        }
    }
}
