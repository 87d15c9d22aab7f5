/*
 * Checks util's hashing, percent-encoding, GUID and regex helpers on fixed inputs.
 */
using renmenex.cs;
using Xunit;

public class UtilTests
{
    [Fact]
    public void Md5AndEncode()
    {
        Assert.Equal("06a44328616cd3fca3fb64cd055dcd53", util.md5("你好,world"));
        Assert.Equal("%e4%bd%a0%e5%a5%bd", util.encode("你好"));
        // An empty string gives null, not an empty encoding.
        Assert.Null(util.encode(""));
    }

    [Fact]
    public void IsGuid()
    {
        Assert.True(util.isGuid("0123456789abcdef0123456789abcdef"));
        Assert.False(util.isGuid(""));
        // Uppercase hex digits are expected to fail, unlike the lowercase form above.
        Assert.False(util.isGuid("0123456789ABCDEF0123456789abcdef"));
    }

    [Fact]
    public void Regexes()
    {
        Assert.Equal(new[] { "13800138000", "15912345678" }, util.getStringsByRegex("致13800138000和15912345678,不含123", @"1\d{10}"));
        // An invalid pattern yields null rather than an exception.
        Assert.Null(util.getStringsByRegex("abc", "("));
        Assert.True(util.isMatchByRegex("13800138000", @"^1\d{10}$"));
        Assert.False(util.isMatchByRegex("12345", @"^1\d{10}$"));
        // Empty input is false even though ".*" matches it.
        Assert.False(util.isMatchByRegex("", ".*"));
    }
}
