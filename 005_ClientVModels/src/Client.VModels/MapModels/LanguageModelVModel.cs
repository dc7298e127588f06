/*
 * Empty bindable class; it holds no members and only inherits BindableBase.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class LanguageModelVModel : BindableBase
    {
    }
}
