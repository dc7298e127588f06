/*
 * Exposes fixed identity strings for this client build (app id, client id, display name and
 * version) as static read-only properties that only return constants.
 */
using System;

namespace Client.Basic.Basic
{
    public static class ProductInfo
    {
        /// <summary>
        /// 获取产品ID
        /// App的ID,后台生成
        /// </summary>
        public static string AppId
        {
            get
            {
                return "100002";
            }
        }

        /// <summary>
        /// 获取产品ID
        /// 客户端的ID,标示不同的客户端ID
        /// </summary>
        public static string ClientId
        {
            get
            {
                return "800002";
            }
        }

        /// <summary>
        /// 客户端名称
        /// </summary>
        public static string ClientName
        {
            get
            {
                return "芝麻秘语-Win版";
            }
        }

        /// <summary>
        /// 版本号,
        /// 只有一位数 10-16，两位就是16进制(比如:21)
        /// 多于两位就是10进制(比如:215)
        /// 和平台端一致:结尾两位表示修正版本号----就是小于10用16进制表示，否则10进制表示
        /// 如10:1.0版本，21:1.5版本,215:21.5版本
        /// </summary>
        public static string Version
        {
            get
            {
                // The version is kept as text in the digit scheme the summary above describes, so
                // a new version has to be written in that scheme, not as a dotted string.
                return "200";
            }
        }
    }
}
