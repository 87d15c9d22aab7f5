/*
 * Plain property classes for a response. info carries a code and a data payload. data holds a
 * message, a balance and one list of result entries for each kind of call. result gathers, all as
 * strings, every field any of those entries may carry.
 */
using System.Collections.Generic;
using System.Linq;

namespace renmenex.cs
{
    public class info
    {
        public string code { get; set; }
        public data data { get; set; }
    }

    public class data
    {
        public string message { get; set; }
        // 发送返回信息
        public string balance { get; set; }
        // 账户余额返回
        public List<result> mobiles { get; set; }
        // 发送短信返回
        public List<result> reports { get; set; }
        // 状态报告返回
        public List<result> receives { get; set; }
        // 短信上行返回
        public List<result> templates { get; set; } // 查询短信模板返回结果
    }

    public class result
    {
        public string index { get; set; }
        public string mobile { get; set; }
        public string status { get; set; }
        public string receiveMobile { get; set; }
        public string receiveTime { get; set; }
        public string content { get; set; }
        public string to { get; set; }
        public string from { get; set; }
        public string sms_template_code { get; set; }
        public string created_date { get; set; }
    }
}
