/*
 * Routes each platform operation to its endpoint URL in manager and returns the raw response text.
 * All five methods share one shape. A method string equal to POST in any letter case sends param
 * as a form body through HttpHelper.post. Any other value sends it as a query string through
 * HttpHelper.get. Caught exceptions are thrown again, so network and HTTP errors reach the caller.
 */
using System;

namespace renmenex.cs
{
    public class SmsClient
    {
        /*
         * 短信提交发送
         * @param method Get或者Post提交方式
         * @param param 提交参数
         */
        public static string send(string method, string param)
        {
            string retString = null;
            try
            {
                // A null method makes ToUpper throw NullReferenceException. "post" or "Post"
                // selects POST, while "GET", "" or a misspelling falls through to GET.
                if (method.ToUpper().Equals("POST"))
                {
                    // param is passed through untouched in both branches, so any signature or
                    // percent-encoding must already be in it.
                    retString = HttpHelper.post(manager.SEND, param);
                }
                else
                {
                    retString = HttpHelper.get(manager.SEND, param);
                }
                return retString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /*
         * 请求状态报告
         * @param method Get或者Post提交方式
         * @param param 提交参数
         */
        public static string report(string method, string param)
        {
            string retString = null;
            try
            {
                if (method.ToUpper().Equals("POST"))
                {
                    // report, receive, template and account differ from send only in the manager
                    // field they read. Reassigning that field redirects every later call of the
                    // matching method.
                    retString = HttpHelper.post(manager.REPORT, param);
                }
                else
                {
                    retString = HttpHelper.get(manager.REPORT, param);
                }
                return retString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /*
         * 请求上行回复
         * @param method Get或者Post提交方式
         * @param param 提交参数
         */
        public static string receive(string method, string param)
        {
            string retString = null;
            try
            {
                if (method.ToUpper().Equals("POST"))
                {
                    retString = HttpHelper.post(manager.RECEIVE, param);
                }
                else
                {
                    retString = HttpHelper.get(manager.RECEIVE, param);
                }
                return retString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /*
         * 请求短信模板
         * @param method Get或者Post提交方式
         * @param param 提交参数
         */
        public static string template(string method, string param)
        {
            string retString = null;
            try
            {
                if (method.ToUpper().Equals("POST"))
                {
                    retString = HttpHelper.post(manager.TEMPLATE, param);
                }
                else
                {
                    retString = HttpHelper.get(manager.TEMPLATE, param);
                }
                return retString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /*
         * 请求账户余额
         * @param method Get或者Post提交方式
         * @param param 提交参数
         */
        public static string account(string method, string param)
        {
            string retString = null;
            try
            {
                if (method.ToUpper().Equals("POST"))
                {
                    retString = HttpHelper.post(manager.ACCOUNT, param);
                }
                else
                {
                    retString = HttpHelper.get(manager.ACCOUNT, param);
                }
                return retString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
