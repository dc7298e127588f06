/*
 * CheckUpdate runs on the thread pool. It sets up ClientManager from UpdateParaModel, then asks
 * the server whether the current version needs an update. It stores the answer in NeedUpdate and
 * reports it through UpdateAction. Any exception is logged, reported as (false, true) and returned
 * that way. Only on success is "UpdateServerFinished" broadcast. DownLoadPercent raises a change
 * notification for binding.
 */
using Client.Common.Base;
using Client.Common.ViewModel;
using Lib.Log;
using Lib.Update.Client;
using Lib.Update.DataContract;
using System;
using System.Threading.Tasks;

namespace Client.Wpf.Shell
{
    internal class UpdateViewModel : ViewModelBase
    {
        public bool NeedUpdate { get; set; }
        /// <summary>
        /// The first argument is whether an update is needed; the second is whether the check
        /// failed.
        /// </summary>
        public Action<bool, bool> UpdateAction { get; set; }

        private UpdateParaModel UpdateParaModel { get; set; }

        public UpdateViewModel(UpdateParaModel _updateParaModel)
        {
            this.UpdateParaModel = _updateParaModel;
        }

        private double _DownLoadPercent;

        public double DownLoadPercent
        {
            get { return _DownLoadPercent; }
            set { _DownLoadPercent = value; this.RaisePropertyChanged("DownLoadPercent"); }
        }

        public Task<(bool NeedUpdate, bool HasError)> CheckUpdate()
        {
            return Task.Run(async () =>
            {
                try
                {
                    Log.Info($"CheckUpdate->{UpdateParaModel.UpdateServer},{UpdateParaModel.UpdatePort},{UpdateParaModel.TmpPath},{UpdateParaModel.DomainType}");
                    ClientManager.Init(UpdateParaModel.UpdateServer, UpdateParaModel.UpdatePort, UpdateParaModel.TmpPath, UpdateParaModel.DomainType);
                    CheckVersionResult res = await ClientManager.Proxy.CheckVersionAsync(UpdateParaModel.Version, UpdateParaModel.DomainType);
                    this.NeedUpdate = res.NeedUpdate;
                    // This call sits inside the try block, so an exception it throws also ends in
                    // the catch and a second UpdateAction(false, true) call.
                    this.UpdateAction(this.NeedUpdate, false);
                }
                catch (Exception ex)
                {
                    Log.Error("Update Server Error！->" + UpdateParaModel.UpdateServer, ex);
                    this.UpdateAction(false, true);
                    return (false, true);
                }
                // The catch block returns early, so this line runs only after a successful check.
                MessageBase.Notify("UpdateServerFinished", "");

                return (NeedUpdate: NeedUpdate, HasError: false);
            });
        }
    }
}
