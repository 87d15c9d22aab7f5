/*
 * Holds the platform's web, registration and API endpoint URLs as public static fields that
 * SmsClient reads on each call.
 */
namespace renmenex.cs
{
    /**
     * 管理平台
     */
    public class manager
    {
        public manager()
        {
        }

        /// <summary>
        /// The fields are mutable rather than const, so assigning one at startup redirects every
        /// later SmsClient call that uses it.
        /// </summary>
        public static string WEB_ADDRESS = "http://www.sms-platform.example/"; //网址
        public static string REG_ADDRESS = "http://www.sms-platform.example/register";  // 注册地址
        public static string SEND = "http://www.sms-platform.example/api/send"; // 提交发送
        public static string REPORT = "http://www.sms-platform.example/api/report"; // 获取短信状态报告
        public static string RECEIVE = "http://www.sms-platform.example/api/receive"; // 获取短信回复
        public static string TEMPLATE = "http://www.sms-platform.example/api/template"; // 获取短信模板
        public static string ACCOUNT = "http://www.sms-platform.example/api/account"; // 获取账户信息
    }
}
