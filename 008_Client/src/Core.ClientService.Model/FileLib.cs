using Core.Model;
using System;
using System.Collections.Generic;

namespace Core.ClientService.Model
{
    /// <summary>
    /// Unlike most models here it is not marked [Serializable], so binary formatters reject it
    /// while JSON serializers do not care. FileItems has no initializer and starts null. The path
    /// properties follow their comments: converted and target paths hold values only after the
    /// editing API.
    /// </summary>
    public class FileLib
    {
        /// <summary>
        /// 租户id
        /// </summary>
        public Guid OrgId { get; set; }

        /// <summary>
        /// 用户id
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// 翻译文件类型
        /// </summary>
        public FileType FileType { get; set; }

        /// <summary>
        /// 文档大小
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// 源文件路径
        /// </summary>
        public string SrcFullPath { get; set; }

        /// <summary>
        /// 原文预览图片文件路径
        /// </summary>
        public string SrcViewFullPath { get; set; }

        /// <summary>
        /// 转换后的文件路径
        /// 在使用编辑API后有效
        /// 在使用其它API时为空
        /// </summary>
        public string ConvertedFullPath { get; set; }

        /// <summary>
        /// 译文预览
        /// </summary>
        public string TgtViewFullPath { get; set; }

        /// <summary>
        /// 译文
        /// 在使用编辑API后有效
        /// 在使用其它API时为空
        /// </summary>
        public string TgtFullPath { get; set; } = "1";

        /// <summary>
        /// 文档翻译名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 源文件语种
        /// </summary>
        public LanguageType SrcLanguageType { get; set; }

        /// <summary>
        /// 目标文件语种
        /// </summary>
        public LanguageType TgtLanguageType { get; set; }

        /// <summary>
        /// 文档翻译的条目
        /// </summary>
        public List<FileItem> FileItems { get; set; }
    }

}
