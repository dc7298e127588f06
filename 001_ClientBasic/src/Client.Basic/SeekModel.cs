using System;
using System.Windows;

namespace Client.Basic.Basic
{
    /// <summary>
    /// All members are static, so there is one shared set per process, seen by every caller.
    /// </summary>
    public class SeekModel
    {
        public static string SrcText { get; set; }
        public static string TgtText { get; set; }
        public static double Top { get; set; }
        public static double Left { get; set; }
        public static IntPtr window { get; set; }
    }

    /// <summary>
    /// As a struct, this is copied on assignment, but copies share the same Orderby dictionary. The
    /// default value has null strings, zero ints and null times.
    /// </summary>
    public struct SpellMemorySearch
    {
        /// <summary>
        /// 记忆内容
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 第一大领域访问时必填
        /// </summary>
        public string Domainfirst { get; set; }

        /// <summary>
        /// 第二大领域访问时必填
        /// </summary>
        public string Domainsecond { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 记忆体
        /// </summary>
        public string Mename { get; set; }

        /// <summary>
        /// 源语言
        /// </summary>
        public int SrcLang { get; set; }

        /// <summary>
        /// 目标语言
        /// </summary>
        public int TgtLangs { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 一页显示的行数
        /// </summary>
        public int ItemCount { get; set; }

        /// <summary>
        /// 访问权限
        /// </summary>
        public int MemoryType { get; set; }

        /// <summary>
        /// 查询词条的开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// 查询词条的结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        /// <example>最后修改时间由晚到早</example>
        /// "createdate" : -1
        public System.Collections.Generic.Dictionary<string, int> Orderby { get; set; }
    }
}
