/*
 * Sends one SMS platform request from the command line. The base address sets manager's static
 * addresses, the job picks the SmsClient call, and the method is passed through unchanged.
 * Remaining name=value arguments become a percent-encoded parameter string, and the JSON reply is
 * read into info and printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using renmenex.cs;

namespace renmenex.example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            string[] jobs = { "send", "report", "receive", "template", "account" };
            if (args.Length < 3 || !jobs.Contains(args[1]))
            {
                Console.WriteLine("usage: ADDRESS send|report|receive|template|account GET|POST [name=value ...]");
                return 1;
            }
            // 平台地址
            manager.SEND = args[0] + "api/send";
            manager.REPORT = args[0] + "api/report";
            manager.RECEIVE = args[0] + "api/receive";
            manager.TEMPLATE = args[0] + "api/template";
            manager.ACCOUNT = args[0] + "api/account";
            // Splitting with a limit of 2 keeps any later "=" in the value, so "content=a=b" sends
            // the name "content" with "a=b" encoded.
            string param = string.Join("&", args.Skip(3).Select(a => a.Split('=', 2)).Select(nv => nv[0] + "=" + util.encode(nv.Length > 1 ? nv[1] : "")));
            string method = args[2];
            string json = args[1] == "send" ? SmsClient.send(method, param)
                : args[1] == "report" ? SmsClient.report(method, param)
                : args[1] == "receive" ? SmsClient.receive(method, param)
                : args[1] == "template" ? SmsClient.template(method, param)
                : SmsClient.account(method, param);
            info res = JsonSerializer.Deserialize<info>(json);
            Console.WriteLine("code: " + res.code);
            // The exit status is 0 for any parsed reply, whatever code holds.
            if (res.data == null) return 0;
            if (res.data.message != null) Console.WriteLine("message: " + res.data.message);
            if (res.data.balance != null) Console.WriteLine("balance: " + res.data.balance);
            foreach (List<result> list in new[] { res.data.mobiles, res.data.reports, res.data.receives, res.data.templates })
            {
                foreach (result r in list ?? new List<result>())
                {
                    // Reflection prints only the non-null public properties as Name=value, so each
                    // record shows just what its list filled in.
                    Console.WriteLine(string.Join(" ", typeof(result).GetProperties().Where(p => p.GetValue(r) != null).Select(p => p.Name + "=" + p.GetValue(r))));
                }
            }
            return 0;
        }
    }
}
