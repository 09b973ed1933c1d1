/*
 * Shows each item of a bound sequence as a styled radio button in a wrapping layout, and reports
 * which item is checked. Assigning ItemsSource runs the static change callback. The callback
 * detaches the Checked handler from the old radio buttons, clears the children and builds one
 * button per item, with the item as its DataContext. Checking a button runs the shared handler,
 * which writes that button's DataContext into SelectedItem on its parent panel.
 */
namespace JalvaRen.Middleware.UI.Resources.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public class WrapItemSourcePanel : WrapPanel
    {
        static WrapItemSourcePanel()
        { }

        public WrapItemSourcePanel()
            : base()
        { }


        /// <summary>
        /// Only replacing the sequence reference rebuilds the buttons; adding or removing items
        /// inside the same collection is not observed here.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(WrapItemSourcePanel), new FrameworkPropertyMetadata(null, ItemsSourcePropertyChangedCallback));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Only the Checked handler writes this; a rebuild does not reset it, so it can still hold
        /// an item from the previous source.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register("SelectedItem", typeof(object), typeof(WrapItemSourcePanel), new FrameworkPropertyMetadata(null));

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }


        public static void ItemsSourcePropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WrapItemSourcePanel panel = sender as WrapItemSourcePanel;
            if (panel != null)
            {
                RadioButton control = null;
                foreach (var child in panel.Children)
                {
                    control = child as RadioButton;
                    if (control != null)
                    {
                        control.Checked -= new RoutedEventHandler(control_Checked);
                    }
                }
                panel.Children.Clear();
                // A null source leaves the panel with no children.
                if (panel.ItemsSource != null)
                {
                    foreach (var item in panel.ItemsSource)
                    {
                        RadioButton rdoItem = new RadioButton();
                        System.Windows.ResourceDictionary dict = new System.Windows.ResourceDictionary();
                        dict.Source = new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/XamlDictionary/UiXamlDictionary.xaml", UriKind.Absolute);
                        rdoItem.Resources.MergedDictionaries.Add(dict);

                        rdoItem.Checked += new RoutedEventHandler(control_Checked);
                        // The key is resolved through the dictionary merged just above;
                        // FindResource throws if the key is not found.
                        Style st = (Style)rdoItem.FindResource("ProductWrapPanelItem");


                        rdoItem.Style = st;
                        rdoItem.DataContext = item;
                        panel.Children.Add(rdoItem);
                    }
                }
            }
        }

        /// <summary>
        /// Casts the sender's direct parent to this panel type, which holds for buttons added by
        /// the callback.
        /// </summary>
        private static void control_Checked(object sender, RoutedEventArgs e)
        {
            ((sender as RadioButton).Parent as WrapItemSourcePanel).SelectedItem = (sender as RadioButton).DataContext;
        }
    }
}
