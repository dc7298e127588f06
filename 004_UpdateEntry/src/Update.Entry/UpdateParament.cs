/*
 * Declares the update parameter types. UpdateEntryParas is what the host passes in, including
 * product Type and the callbacks. UpdateParaModel is the copy UpdateEntry builds from it, with a
 * derived TempFolder.
 */
using System;

namespace Update.Entry
{
    public class UpdateParaModel : IUpdatePara
    {
        public Version Version { get; set; }
        public string Server { get; set; }
        public string Tag { get; set; }
        public int Port { get; set; }
        public string TempFolder { get; set; }
    }


    public class UpdateEntryParas : IUpdatePara
    {
        public Version Version { get; set; }

        public string Server { get; set; }
        public string Tag { get; set; }

        public int Port { get; set; }

        public UpdateType Type { get; set; }

        public Action<Exception> ErrorAction { get; set; }

        public Action BeginUpdateAction { get; set; }
    }
}
