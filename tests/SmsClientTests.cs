using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using renmenex.cs;
using renmenex.stubs;
using Xunit;

// manager's addresses are static: every test that sets them stays in this one class
public class SmsClientTests
{
    /// <summary>
    /// Binding to port 0 lets the system choose a free port, which is read and then released for
    /// the platform, or for an address nothing listens on.
    /// </summary>
    static int freePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // starts a new stand-in platform and points manager at it
    static string platform(int balance)
    {
        string url = SmsPlatform.start(freePort(), balance);
        manager.SEND = url + "api/send";
        manager.REPORT = url + "api/report";
        manager.RECEIVE = url + "api/receive";
        manager.TEMPLATE = url + "api/template";
        manager.ACCOUNT = url + "api/account";
        return url;
    }

    static info read(string json)
    {
        return JsonSerializer.Deserialize<info>(json);
    }

    [Fact]
    public void Send()
    {
        platform(100);
        // "12345" is not an 11-digit number starting with 1. The reply is expected to list it
        // second, at index "2", with a nonzero status, while the valid number gets "0".
        info res = read(SmsClient.send("POST", "mobile=13800138000,12345&content=" + util.encode("你好")));
        Assert.Equal("0", res.code);
        Assert.Equal(("1", "13800138000", "0"), (res.data.mobiles[0].index, res.data.mobiles[0].mobile, res.data.mobiles[0].status));
        Assert.Equal(("2", "12345"), (res.data.mobiles[1].index, res.data.mobiles[1].mobile));
        Assert.NotEqual("0", res.data.mobiles[1].status);
        Assert.Equal("0", read(SmsClient.send("GET", "mobile=13800138000&content=" + util.encode("你好"))).code);
        Assert.NotEqual("0", read(SmsClient.send("POST", "mobile=&content=hi")).code);
    }

    [Fact]
    public void Report()
    {
        platform(100);
        SmsClient.send("POST", "mobile=13800138000,12345&content=hi");
        // Only the valid number produces a report. The second read is expected to be empty because
        // reading hands the queued reports over once.
        result r = Assert.Single(read(SmsClient.report("GET", "")).data.reports);
        Assert.Equal(("13800138000", "DELIVRD"), (r.mobile, r.status));
        Assert.Empty(read(SmsClient.report("POST", "")).data.reports);
    }

    [Fact]
    public void Receive()
    {
        string url = platform(100);
        // Posting straight to handset/reply, outside SmsClient, queues one incoming message for
        // receive to return.
        HttpHelper.post(url + "handset/reply", "mobile=13800138000&content=" + util.encode("收到"));
        result r = Assert.Single(read(SmsClient.receive("POST", "")).data.receives);
        Assert.Equal(("13800138000", "收到"), (r.receiveMobile, r.content));
        Assert.Empty(read(SmsClient.receive("GET", "")).data.receives);
    }

    [Fact]
    public void Template()
    {
        platform(100);
        info all = read(SmsClient.template("GET", ""));
        Assert.Equal(new[] { "您的验证码是${code},5分钟内有效。", "您的订单${order}已发货,请注意查收。" }, all.data.templates.Select(t => t.content));
        result one = Assert.Single(read(SmsClient.template("POST", "sms_template_code=SMS_0002")).data.templates);
        Assert.Equal("SMS_0002", one.sms_template_code);
    }

    [Fact]
    public void Account()
    {
        platform(3);
        Assert.Equal("3", read(SmsClient.account("GET", "")).data.balance);
        SmsClient.send("POST", "mobile=13800138000,13900139000,12345&content=hi");
        // Three entries with two valid numbers take the balance from 3 to 1. The next send needs
        // 2, is refused, and leaves 1.
        Assert.Equal("1", read(SmsClient.account("POST", "")).data.balance);
        Assert.NotEqual("0", read(SmsClient.send("POST", "mobile=13800138000,13900139000&content=hi")).code);
        Assert.Equal("1", read(SmsClient.account("GET", "")).data.balance);
    }

    [Fact]
    public void PostWithEncoding()
    {
        string url = platform(100);
        info res = read(HttpHelper.post(manager.TEMPLATE, "sms_template_code=SMS_0001", "utf-8"));
        Assert.Equal("您的验证码是${code},5分钟内有效。", Assert.Single(res.data.templates).content);
        // The content is sent unencoded with "utf-8" given, and the same result as Receive's
        // percent-encoded post is expected.
        HttpHelper.post(url + "handset/reply", "mobile=13800138000&content=收到", "utf-8");
        result r = Assert.Single(read(SmsClient.receive("GET", "")).data.receives);
        Assert.Equal(("13800138000", "收到"), (r.receiveMobile, r.content));
    }

    [Fact]
    public void NothingListening()
    {
        manager.SEND = "http://127.0.0.1:" + freePort() + "/api/send";
        // The port was just freed and nothing listens there, so the call is expected to throw
        // WebException instead of returning JSON.
        Assert.Throws<WebException>(() => SmsClient.send("GET", ""));
    }
}
