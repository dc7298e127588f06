/*
 * Holds the values used for an update check: the current version, server address and port, domain
 * type, a temp path and an executable path.
 */
using System;

namespace Client.Wpf.Shell
{
    /// <summary>
    /// 更新参数模型
    /// </summary>
    public class UpdateParaModel
    {
        public Version Version { get; set; }

        public string ExcutePath { get; set; }

        public string UpdateServer { get; set; }

        public string DomainType { get; set; }

        public string TmpPath { get; set; }

        public int UpdatePort { get; set; }
    }
}
