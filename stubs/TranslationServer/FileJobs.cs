// Stand-in for the TELBEZO translation server: the file jobs. A text file is translated line by line
// from the user's memory items; any other file comes back unchanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Core.ClientService.DataContract;
using Core.ClientService.Model;
using Core.Model;

namespace TranslationServer
{
    internal class MemoryPair
    {
        public LanguageType Src { get; set; }
        public LanguageType Tgt { get; set; }
        public string SrcContent { get; set; }
        public string TgtContent { get; set; }
    }

    internal static class FileJobs
    {
        public static byte[] ReadAll(Stream stream)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }

        public static string TargetName(PreTranslateFileParam param) =>
            Path.GetFileNameWithoutExtension(param.FileName) + "_" + param.TgtLanguageType + Path.GetExtension(param.FileName);

        /// <summary>
        /// Translates the source and records it as a file library of the user; the words it takes are counted off.
        /// </summary>
        public static FileLibData Translate(PreTranslateFileParam param, byte[] source, User user, Func<long> nextId)
        {
            var extension = Path.GetExtension(param.FileName).ToLowerInvariant();
            var file = new Core.ClientService.Model.File
            {
                Id = nextId(),
                Name = param.FileName,
                FileType = FileTypeOf(extension),
                CreateTime = DateTimeOffset.Now,
                SrcLanguageType = param.SrcLanguageType,
                TgtLanguageType = param.TgtLanguageType,
            };
            var fileLib = new FileLibData { File = file, Extension = extension, Source = source, Items = new List<FileItem>() };
            if (extension != ".txt") return fileLib;

            var lines = Encoding.UTF8.GetString(source).Replace("\r\n", "\n").Split('\n');
            var words = lines.Sum(l => l.Count(c => !char.IsWhiteSpace(c)));
            if (words > user.RemainWords) throw new WordsIsNotEnoughException { CheckWords = words, RemainWords = user.RemainWords };
            user.RemainWords -= words;

            var memory = user.MemoryLibs.SelectMany(l => l.Items)
                .Where(i => i.SrcLanguageType == param.SrcLanguageType && i.TgtLanguageType == param.TgtLanguageType)
                .ToList();
            for (var seq = 0; seq < lines.Length; seq++)
            {
                var match = memory.FirstOrDefault(i => i.SrcContent == lines[seq].Trim());
                if (match != null) file.MemoryCount++;
                fileLib.Items.Add(new FileItem
                {
                    Id = nextId(),
                    Seq = seq,
                    SrcContent = lines[seq],
                    TgtContent = match?.TgtContent ?? lines[seq],
                    SrcWordsCount = lines[seq].Count(c => !char.IsWhiteSpace(c)),
                });
            }
            return fileLib;
        }

        /// <summary>
        /// The target file of a file library: its target lines, or source and target lines when bilingual.
        /// </summary>
        public static byte[] Content(FileLibData fileLib, bool isBilingual, bool? isSrcBefore)
        {
            if (fileLib.Extension != ".txt") return fileLib.Source;
            var lines = fileLib.Items.OrderBy(i => i.Seq).SelectMany(i =>
                !isBilingual ? new[] { i.TgtContent }
                : isSrcBefore == false ? new[] { i.TgtContent, i.SrcContent }
                : new[] { i.SrcContent, i.TgtContent });
            return Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines));
        }

        /// <summary>
        /// A result packed as the client unpacks it: a zip holding the file under entryName.
        /// </summary>
        public static FileResult Packed(string tgtFileName, string entryName, byte[] content)
        {
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var entry = archive.CreateEntry(entryName).Open())
            {
                entry.Write(content, 0, content.Length);
            }
            return Plain(tgtFileName, zip.ToArray());
        }

        public static FileResult Plain(string tgtFileName, byte[] content) =>
            new FileResult { TgtFileName = tgtFileName, StreamLength = content.Length, Stream = new MemoryStream(content) };

        /// <summary>
        /// The sentence pairs of a .tmx file: the first two languages of each translation unit.
        /// </summary>
        public static List<MemoryPair> ReadTmx(Stream stream)
        {
            XNamespace xml = "http://www.w3.org/XML/1998/namespace";
            return XDocument.Load(stream).Descendants("tu")
                .Select(tu => tu.Elements("tuv").Select(tuv => new
                {
                    Lang = (string)tuv.Attribute(xml + "lang") ?? (string)tuv.Attribute("lang"),
                    Text = (string)tuv.Element("seg"),
                }).ToList())
                .Where(tuvs => tuvs.Count >= 2)
                .Select(tuvs => new MemoryPair
                {
                    Src = LanguageOf(tuvs[0].Lang),
                    Tgt = LanguageOf(tuvs[1].Lang),
                    SrcContent = tuvs[0].Text,
                    TgtContent = tuvs[1].Text,
                })
                .ToList();
        }

        private static LanguageType LanguageOf(string code)
        {
            code = (code ?? string.Empty).ToLowerInvariant();
            if (code.StartsWith("zh")) return code.Contains("tw") || code.Contains("hk") || code.Contains("hant") ? LanguageType.zt : LanguageType.zs;
            return Enum.TryParse(code.Split('-', '_')[0], out LanguageType type) ? type : LanguageType.undefined;
        }

        private static FileType FileTypeOf(string extension)
        {
            switch (extension)
            {
                case ".pdf": return FileType.Pdf;
                case ".docx": return FileType.Docx;
                case ".xlsx": return FileType.Xlsx;
                case ".pptx": return FileType.Pptx;
                case ".odt": return FileType.Odt;
                case ".html": return FileType.Html;
                case ".txt": return FileType.Txt;
                default: return FileType.Image;
            }
        }
    }
}
