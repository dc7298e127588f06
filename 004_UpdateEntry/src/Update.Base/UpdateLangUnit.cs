/*
 * Holds the update UI's localized label strings as WPF dependency properties and fills them from a
 * XAML resource dictionary chosen by Source. Assigning Source loads either the XAML file it names
 * or a culture-named file from the Update.Base Language folder, falling back to the zh-CN
 * dictionary when loading throws. It then copies nine known string keys into the matching
 * properties. Callers must set Source, directly or through the Uri constructor, before reading
 * labels; until then every label is null.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

/// <summary>
/// Uses dependency properties so bindings on these labels pick up the new text whenever a Source
/// change reloads them.
/// </summary>
public class UpdateLangUnit : DependencyObject
{

    /// <summary>
    /// Each label is registered with a null default, so a label whose key no loaded dictionary has
    /// supplied reads null.
    /// </summary>
    public static readonly DependencyProperty StringLabel_CancelDownloadProperty = DependencyProperty.Register(
"StringLabel_CancelDownload", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_CancelDownload
    {
        get { return (string)GetValue(StringLabel_CancelDownloadProperty); }
        set { SetValue(StringLabel_CancelDownloadProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_DownTitleProperty = DependencyProperty.Register(
"StringLabel_DownTitle", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_DownTitle
    {
        get { return (string)GetValue(StringLabel_DownTitleProperty); }
        set { SetValue(StringLabel_DownTitleProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_RollbackProperty = DependencyProperty.Register(
"StringLabel_Rollback", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_Rollback
    {
        get { return (string)GetValue(StringLabel_RollbackProperty); }
        set { SetValue(StringLabel_RollbackProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_TipsProperty = DependencyProperty.Register(
"StringLabel_Tips", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_Tips
    {
        get { return (string)GetValue(StringLabel_TipsProperty); }
        set { SetValue(StringLabel_TipsProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_UpdateAndRestartProperty = DependencyProperty.Register(
"StringLabel_UpdateAndRestart", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_UpdateAndRestart
    {
        get { return (string)GetValue(StringLabel_UpdateAndRestartProperty); }
        set { SetValue(StringLabel_UpdateAndRestartProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_UpdateDownloadProperty = DependencyProperty.Register(
"StringLabel_UpdateDownload", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_UpdateDownload
    {
        get { return (string)GetValue(StringLabel_UpdateDownloadProperty); }
        set { SetValue(StringLabel_UpdateDownloadProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_UpdateVersionStringProperty = DependencyProperty.Register(
"StringLabel_UpdateVersionString", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_UpdateVersionString
    {
        get { return (string)GetValue(StringLabel_UpdateVersionStringProperty); }
        set { SetValue(StringLabel_UpdateVersionStringProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_UpdatingProperty = DependencyProperty.Register(
"StringLabel_Updating", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_Updating
    {
        get { return (string)GetValue(StringLabel_UpdatingProperty); }
        set { SetValue(StringLabel_UpdatingProperty, value); }
    }

    public static readonly DependencyProperty StringLabel_WaitProperty = DependencyProperty.Register(
"StringLabel_Wait", typeof(string), typeof(UpdateLangUnit), new PropertyMetadata(null));

    public string StringLabel_Wait
    {
        get { return (string)GetValue(StringLabel_WaitProperty); }
        set { SetValue(StringLabel_WaitProperty, value); }
    }


    public UpdateLangUnit()
    {

    }
    /// <summary>
    /// Runs the Source setter right away, so the labels are already filled when construction
    /// returns.
    /// </summary>
    public UpdateLangUnit(Uri langUri)
    {
        this.Source = langUri;
    }
    public bool IsZero { get; set; }


    private Uri _Source;
    public Uri Source
    {
        set
        {
            // Uri equality compares values, so assigning an equal Uri again skips the reload.
            // Assigning null stores null and leaves the current labels untouched.
            if (_Source != value)
            {
                _Source = value;
                if (Source != null)
                {
                    ResourceDictionary thisEswindowLangRD = new ResourceDictionary();
                    // A Source whose text contains "xaml" is taken as a full component path to a
                    // dictionary. Any other text is treated as a culture name, so a Source of
                    // en-US loads /Update.Base;component/Language/en-US.xaml.
                    if (Source.OriginalString.Contains("xaml"))
                    {
                        try
                        {
                            thisEswindowLangRD = System.Windows.Application.LoadComponent(Source) as ResourceDictionary;
                        }
                        catch
                        {
                            // Any load failure, such as a missing file, switches to the zh-CN
                            // dictionary. A failure while loading that dictionary is not caught
                            // here and propagates out of the setter.
                            thisEswindowLangRD = System.Windows.Application.LoadComponent(new Uri("/Update.Base;component/Language/zh-CN.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                        }
                    }
                    else
                    {
                        try
                        {
                            // string.Format inserts the Uri's string form, which for a relative
                            // Uri is its original text.
                            thisEswindowLangRD = System.Windows.Application.LoadComponent(new Uri(string.Format("/Update.Base;component/Language/{0}.xaml", Source), UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                        }
                        catch
                        {
                            thisEswindowLangRD = System.Windows.Application.LoadComponent(new Uri("/Update.Base;component/Language/zh-CN.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                        }
                    }


                    {
                        // Only string entries are copied, so a missing or non-string key keeps the
                        // property's previous value. The literal text x:Null becomes an empty
                        // label, which lets a dictionary blank a label by storing that text.
                        if (thisEswindowLangRD["StringLabel_CancelDownload"] is string obj184)
{
if (obj184.ToString() == "x:Null")
{
    this.StringLabel_CancelDownload = "";
}
else
{
    this.StringLabel_CancelDownload = obj184.ToString();
}
}
                        // The same rule applies to each remaining key. Dictionary keys must match
                        // the property names exactly, otherwise that label is never set.
                        if (thisEswindowLangRD["StringLabel_DownTitle"] is string obj185)
{
if (obj185.ToString() == "x:Null")
{
    this.StringLabel_DownTitle = "";
}
else
{
    this.StringLabel_DownTitle = obj185.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_Rollback"] is string obj186)
{
if (obj186.ToString() == "x:Null")
{
    this.StringLabel_Rollback = "";
}
else
{
    this.StringLabel_Rollback = obj186.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_Tips"] is string obj187)
{
if (obj187.ToString() == "x:Null")
{
    this.StringLabel_Tips = "";
}
else
{
    this.StringLabel_Tips = obj187.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_UpdateAndRestart"] is string obj188)
{
if (obj188.ToString() == "x:Null")
{
    this.StringLabel_UpdateAndRestart = "";
}
else
{
    this.StringLabel_UpdateAndRestart = obj188.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_UpdateDownload"] is string obj189)
{
if (obj189.ToString() == "x:Null")
{
    this.StringLabel_UpdateDownload = "";
}
else
{
    this.StringLabel_UpdateDownload = obj189.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_UpdateVersionString"] is string obj190)
{
if (obj190.ToString() == "x:Null")
{
    this.StringLabel_UpdateVersionString = "";
}
else
{
    this.StringLabel_UpdateVersionString = obj190.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_Updating"] is string obj191)
{
if (obj191.ToString() == "x:Null")
{
    this.StringLabel_Updating = "";
}
else
{
    this.StringLabel_Updating = obj191.ToString();
}
}
                        if (thisEswindowLangRD["StringLabel_Wait"] is string obj192)
{
if (obj192.ToString() == "x:Null")
{
    this.StringLabel_Wait = "";
}
else
{
    this.StringLabel_Wait = obj192.ToString();
}
}
                    }
                }
            }
        }
        // Returns the last assigned Uri, even when its dictionary failed to load and the zh-CN
        // fallback was used instead.
        get { return _Source; }
    }


}
