using System.Linq;
using SYS.Cmn;
using Xunit;

public class PinyinTests
{
    [Fact]
    public void SpellGivesInitialsAndKeepsOtherCharacters()
    {
        Assert.Equal("SHSDa1", Util.GetSpellByHZ("上海商店a1"));
        Assert.Equal("", Util.GetSpellByHZ(""));
        // 啊 opens area A, 座 closes area Z; level-2 hanzi and punctuation stay.
        Assert.Equal("AZ亍，", Util.GetSpellByHZ("啊座亍，"));
    }

    [Fact]
    public void WordsCombineEveryInitialOfEachCharacter()
    {
        // 辟 stands in the B and P rows of the initial-letter table.
        Assert.Equal(new[] { "aB", "aP" }, Util.GetWordByHZ("a辟").ToArray());
        Assert.Equal(new[] { "CBx", "CPx" }, Util.GetWordByHZ("长辟x").ToArray());
        Assert.Empty(Util.GetWordByHZ(""));
    }
}
