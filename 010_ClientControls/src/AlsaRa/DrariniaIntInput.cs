/*
 * A WPF templated control for entering a whole number, with an optional popup list of suggestions.
 * OnApplyTemplate looks up the named template parts and wires their events. The text box drives
 * everything: typed characters are filtered to digits, each text change is clamped and parsed into
 * the Value dependency property, and Return moves focus onward. A one-shot Loaded handler sets the
 * starting Value to null or MinValue depending on AllowEmpty. The isLoad flag tells the
 * text-changed handler whether an emptied box should be refilled with MinValue or left empty once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace AlsaRa
{
    [TemplatePart(Name = "tb", Type = typeof(TextBox))]
    [TemplatePart(Name = "tg", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "pop", Type = typeof(Popup))]
    [TemplatePart(Name = "lb", Type = typeof(ListBox))]
    [TemplatePart(Name = "showless", Type = typeof(Grid))]
    public class DrariniaIntInput : Control
    {
        /// <summary>
        /// While false, the next time the text box becomes empty it is left empty and this flag is
        /// set back to true; while true, an emptied box is refilled with MinValue.
        /// </summary>
        private bool isLoad { get; set; }
        /// <summary>
        /// Makes LoadAction run at most once, even if the template is applied again and more Loaded
        /// handlers get attached.
        /// </summary>
        private bool valueInitialized;
        public bool AllowEmpty { get; set; }
        /// <summary>
        /// Matches text made only of ASCII digits, including empty text, so minus signs and decimal
        /// points cannot be typed.
        /// </summary>
        private Regex regex = new Regex("^[0-9]*$");
        static DrariniaIntInput()
        {
            // Points the default style key at this type so the control takes its template from the
            // theme style keyed on DrariniaIntInput.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DrariniaIntInput), new FrameworkPropertyMetadata(typeof(DrariniaIntInput)));

        }
        protected override bool IsEnabledCore
        {
            get
            {
                return base.IsEnabledCore;
            }
        }
        protected override int VisualChildrenCount
        {
            get
            {
                return base.VisualChildrenCount;
            }
        }
        protected override bool HandlesScrolling
        {
            get
            {
                return base.HandlesScrolling;
            }
        }
        public override void BeginInit()
        {
            base.BeginInit();
        }
        public override void EndInit()
        {
            base.EndInit();
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            isLoad = true;
            if (!valueInitialized)
            {
                // The handler detaches itself on the first Loaded and rechecks valueInitialized,
                // so the starting value is set once even if OnApplyTemplate ran several times
                // before loading.
                RoutedEventHandler onLoaded = null;
                onLoaded = (s, e) => {
                    this.Loaded -= onLoaded;
                    if (valueInitialized) return;
                    valueInitialized = true;
                    LoadAction();
                };
                this.Loaded += onLoaded;
            }
            // Parts are looked up by the names declared in TemplatePart; the as cast yields null
            // for a missing or differently typed part.
            var tb = this.GetTemplateChild("tb") as TextBox;
            var tg = this.GetTemplateChild("tg") as ToggleButton;
            var pop = this.GetTemplateChild("pop") as Popup;
            var lb = this.GetTemplateChild("lb") as ListBox;
            HandleTextBox(tb);
            HandleToggleButton(tg);
            HandlePopUp(pop,tb, lb);
            HandleListbox(tb, pop, lb);
        }

        /// <summary>
        /// With AllowEmpty the control starts with no value and clears isLoad so an empty text box
        /// stays empty; otherwise Value starts at MinValue, which is null unless MinValue was set.
        /// </summary>
        private void LoadAction()
        {
            if (AllowEmpty)
            {
                //初始值为空
                isLoad = false;
                Value = null;
            }
            else
            {
                Value = MinValue;
            }
        }

        /// <summary>
        /// Closing the popup before writing the text and skipping items equal to the current text
        /// stop the selection that HandlePopUp makes on opening from closing the popup again.
        /// </summary>
        private static void HandleListbox(TextBox tb, Popup pop, ListBox lb)
        {
            if (lb != null)
                lb.SelectionChanged += (l, b) =>
                {
                    if (pop.IsOpen && lb.SelectedItem != null && lb.SelectedItem.ToString() != tb.Text)
                    {
                        pop.IsOpen = false;
                        tb.Text = lb.SelectedItem.ToString();
                    }
                };
        }
        /// <summary>
        /// On opening, selects the list entry whose text equals the box text; items are compared as
        /// strings, so ItemsSource has to hold strings.
        /// </summary>
        private static void HandlePopUp(Popup pop, TextBox tb, ListBox lb)
        {
            if (pop != null)
                pop.Opened += (po, p) =>
                {
                    if (lb.SelectedItem != null && !string.IsNullOrEmpty(tb.Text))
                        lb.SelectedItem = lb.ItemsSource.Cast<string>().FirstOrDefault(t => t.ToString() == tb.Text);
                };
        }
        private static void HandleToggleButton(ToggleButton tg)
        {
        }
        private void HandleTextBox(TextBox tb)
        {
            if (tb != null)
            {
                // A value below MinValue is only flagged while typing, so it is raised here: with
                // MinValue 10, typing "5" leaves "5" and IsLessThanMin true until focus leaves,
                // then the text becomes "10" and Value 10.
                tb.LostFocus += (lost, focus) =>
                {
                    int result;
                    if (int.TryParse(tb.Text, out result))
                    {
                        if (result < MinValue)
                        {
                            tb.Text = MinValue.ToString();
                            Value = int.Parse(tb.Text);
                        }
                    }
                };
                tb.TextChanged += (text, changed) =>
                {
                    HandleText(tb);
                };
                //只能输入正整数
                tb.PreviewTextInput += (preview, input) =>
                    {
                        // Setting Handled drops the input; only the typed fragment is checked, not
                        // the resulting text.
                        input.Handled = !regex.IsMatch(input.Text);
                    };
                //回车事件
                tb.KeyDown += (key, down) =>
                {
                    if (down.Key == Key.Return)
                    {
                        // Moves keyboard focus to the next element in tab order, which also fires
                        // the LostFocus clamping above.
                        TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                        tb.MoveFocus(request);
                    }
                };
            }
        }
        /// <summary>
        /// Runs on every text change; when it rewrites tb.Text, TextChanged calls it again with the
        /// new text.
        /// </summary>
        private void HandleText(TextBox tb)
        {
            IsLessThanMin = false;
            int result;
            char[] data = tb.Text.ToArray();
            if (int.TryParse(tb.Text, out result))
            {
                // MaxValue defaults to 0, so unless it is set every positive entry is cut to "0";
                // with MaxValue 100, typing "1234" becomes "100" and the re-entry sets Value to
                // 100.
                if (result > (int)MaxValue)
                {
                    tb.Text = MaxValue.ToString();
                }
                else if (result < MinValue)
                {
                    IsLessThanMin = true;
                    // Returning early leaves Value at its previous number while the text is below
                    // the minimum.
                    return;
                }
                // Leading zeros are stripped whenever MinValue is not 0, including when it is
                // null, so "007" becomes "7".
                if (MinValue != 0)
                {
                    //去除前面所有的0
                    tb.Text = tb.Text.TrimStart(new char[] { '0' });
                }
                // Rewriting Text moves the caret, so it is put back at the end.
                tb.CaretIndex = tb.Text.Length;
            }
            else if (string.IsNullOrEmpty(tb.Text))
            {
                //文字清除的情况下
                if (isLoad)
                {
                    // The refilled minimum is selected so the next keystroke replaces it.
                    tb.Text = MinValue.ToString();
                    tb.CaretIndex = tb.Text.Length;
                    tb.SelectAll();
                }
                else
                {
                    isLoad = true;
                }
            }
            // Empty text leaves Value unchanged.
            if (!string.IsNullOrEmpty(tb.Text))
            {
                try
                {
                    //属性Value的值在TextBox的Text不为空的情况下才变化
                    Value = int.Parse(tb.Text);
                }
                catch (FormatException e)
                {
                    // A FormatException comes from non-digit text that got in without typing, such
                    // as pasted text; Value falls back to MinValue.
                    Lib.Log.Log.Error(e);
                    Value = MinValue;
                }
                catch (OverflowException e)
                {
                    // Digits beyond the int range, e.g. "99999999999", fail TryParse and throw
                    // here; writing MaxValue into the text re-enters this method with a parsable
                    // number.
                    Lib.Log.Log.Error(e);
                    tb.Text = MaxValue.ToString();
                }
            }
        }
        /// <summary>
        /// True while the text parses to a number below MinValue, for the template to react to.
        /// </summary>
        public bool IsLessThanMin
        {
            get { return (bool)GetValue(IsLessThanMinProperty); }
            set { SetValue(IsLessThanMinProperty, value); }
        }
        //是否是小于MinValue的值。
        public static readonly DependencyProperty IsLessThanMinProperty =
            DependencyProperty.Register("IsLessThanMin", typeof(bool), typeof(DrariniaIntInput), new PropertyMetadata(false));
        public int PopColumns
        {
            get { return (int)GetValue(PopColumnsProperty); }
            set { SetValue(PopColumnsProperty, value); }
        }
        public static readonly DependencyProperty PopColumnsProperty =
            DependencyProperty.Register("PopColumns", typeof(int), typeof(DrariniaIntInput), new PropertyMetadata(3));
        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }


        /// <summary>
        /// The registered default 0 stays until LoadAction replaces it after Loaded.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int?), typeof(DrariniaIntInput), new PropertyMetadata(0));

        public int? MinValue
        {
            get { return (int?)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }


        /// <summary>
        /// A null MinValue means no lower bound in HandleText and no starting number.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(int?), typeof(DrariniaIntInput), new PropertyMetadata(null, (s, e) =>
            {
            }));

        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }


        /// <summary>
        /// Upper limit applied on every text change.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(int), typeof(DrariniaIntInput), new PropertyMetadata(0, (d, r) =>
            {
            }));

        public IEnumerable<object> PopList
        {
            get { return (IEnumerable<object>)GetValue(PopListProperty); }
            set { SetValue(PopListProperty, value); }
        }


        public static readonly DependencyProperty PopListProperty =
            DependencyProperty.Register("PopList", typeof(IEnumerable<object>), typeof(DrariniaIntInput), new PropertyMetadata(null));
    }
}
