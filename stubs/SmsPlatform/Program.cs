// Stand-in for the SMS platform's server behind manager's addresses (api/send, report, receive, template, account).
// Not the real platform: balance, status reports and replies are kept in memory; POST /handset/reply stands for a phone answering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace renmenex.stubs
{
    public class SmsPlatform
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        int balance;
        List<Dictionary<string, string>> reports = new List<Dictionary<string, string>>(), receives = new List<Dictionary<string, string>>();

        public static void Main(string[] args)
        {
            Console.WriteLine(start(args.Length > 0 ? int.Parse(args[0]) : 8080, args.Length > 1 ? int.Parse(args[1]) : 100));
            Thread.Sleep(Timeout.Infinite);
        }

        // 在 http://127.0.0.1:port/ 上启动, 后台线程服务
        public static string start(int port, int balance)
        {
            SmsPlatform platform = new SmsPlatform { balance = balance };
            string url = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() => { while (true) platform.serve(listener.GetContext()); }) { IsBackground = true }.Start();
            return url;
        }

        static bool isMobile(string m)
        {
            return Regex.IsMatch(m, @"^1\d{10}$");
        }

        static List<Dictionary<string, string>> take(List<Dictionary<string, string>> list)
        {
            List<Dictionary<string, string>> res = list.ToList();
            list.Clear();
            return res;
        }

        void serve(HttpListenerContext c)
        {
            HttpListenerRequest req = c.Request;
            var p = HttpUtility.ParseQueryString(req.HttpMethod == "POST" ? new StreamReader(req.InputStream, new System.Text.UTF8Encoding(), false).ReadToEnd() : req.Url.Query);
            string mobile = p["mobile"], content = p["content"], error = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            switch (req.Url.AbsolutePath)
            {
                case "/api/send":
                    if (string.IsNullOrEmpty(mobile) || string.IsNullOrEmpty(content)) { error = "mobile and content are required"; break; }
                    string[] list = mobile.Split(',');
                    string[] accepted = list.Where(isMobile).ToArray();
                    if (accepted.Length > balance) { error = "balance " + balance + " is short of " + accepted.Length; break; }
                    balance -= accepted.Length;
                    foreach (string m in accepted)
                        reports.Add(new Dictionary<string, string> { ["mobile"] = m, ["status"] = "DELIVRD" });
                    data["mobiles"] = list.Select((m, i) => new Dictionary<string, string> { ["index"] = (i + 1).ToString(), ["mobile"] = m, ["status"] = isMobile(m) ? "0" : "1" });
                    break;
                case "/api/report":
                    data["reports"] = take(reports);
                    break;
                case "/api/receive":
                    data["receives"] = take(receives);
                    break;
                case "/handset/reply" when req.HttpMethod == "POST":
                    receives.Add(new Dictionary<string, string> { ["receiveMobile"] = mobile, ["content"] = content, ["receiveTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                    break;
                case "/api/template":
                    string code = p["sms_template_code"];
                    var templates = JsonSerializer.Deserialize<List<Dictionary<string, string>>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "templates.json")))
                        .Where(t => code == null || t["sms_template_code"] == code).ToList();
                    if (templates.Count == 0) error = "unknown sms_template_code " + code;
                    else data["templates"] = templates;
                    break;
                case "/api/account":
                    data["balance"] = balance.ToString();
                    break;
                default:
                    c.Response.StatusCode = 404;
                    c.Response.Close();
                    return;
            }
            if (error != null) data["message"] = error;
            byte[] buf = JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object> { ["code"] = error == null ? "0" : "1", ["data"] = data }, options);
            c.Response.ContentType = "application/json; charset=utf-8";
            c.Response.OutputStream.Write(buf, 0, buf.Length);
            c.Response.Close();
        }
    }
}
