using System;

namespace TortaTec.Common
{
    /// <summary>
    /// The explorer's command: the client's RelayCommand under the explorer's namespace.
    /// </summary>
    public class RelayCommand : Client.Common.ViewModel.RelayCommand
    {
        /// <summary>
        /// Only forwards to the base constructors and adds no behavior.
        /// </summary>
        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : base(execute, canExecute)
        {
        }

        public RelayCommand(Action<object> execute)
            : base(execute)
        {
        }
    }
}
