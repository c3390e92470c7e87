/*
 * Code-behind for a busy-indicator content control. It declares bindable dependency properties for
 * the busy state, the progress mode, a progress value and two messages, and its constructor loads
 * the XAML markup. None of the properties has a change callback, coercion or validation, so
 * setting them runs no code in this class and simply stores the value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dravevio.NextGenAP.Core.Controls
{
  /// <summary>
  /// Interaction logic for BusyIndicator.xaml
  /// </summary>
  public partial class BusyIndicator : ContentControl
  {
    #region IsBusyProperty
    /// <summary>
    /// Registered without metadata, so IsBusy defaults to false, the default for bool.
    /// </summary>
    public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(nameof(IsBusy), typeof(bool), typeof(BusyIndicator));

    public bool IsBusy
    {
      get { return (bool)GetValue(IsBusyProperty); }
      set { SetValue(IsBusyProperty, value); }
    }
    #endregion IsBusyProperty

    #region IsProgressInfiniteProperty
    /// <summary>
    /// Defaults to true. The name is a string literal rather than nameof, so renaming the property
    /// would need this string changed too.
    /// </summary>
    public static readonly DependencyProperty IsProgressInfiniteProperty = DependencyProperty.Register("IsProgressInfinite", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(true));

    public bool IsProgressInfinite
    {
      get { return (bool)GetValue(IsProgressInfiniteProperty); }
      set { SetValue(IsProgressInfiniteProperty, value); }
    }
    #endregion IsProgressInfiniteProperty

    #region ProgressProperty
    /// <summary>
    /// The default must be written as the double 0.0, because WPF rejects a default whose type
    /// differs from the registered type. Nothing limits the range, so any double is accepted.
    /// </summary>
    public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(double), typeof(BusyIndicator), new PropertyMetadata(0.0));

    public double Progress
    {
      get { return (double)GetValue(ProgressProperty); }
      set { SetValue(ProgressProperty, value); }
    }
    #endregion ProgressProperty

    #region ShowBusyMessageProperty
    /// <summary>
    /// Defaults to true, while the additional message flag below defaults to false.
    /// </summary>
    public static readonly DependencyProperty ShowBusyMessageProperty = DependencyProperty.Register(nameof(ShowBusyMessage), typeof(bool), typeof(BusyIndicator), new PropertyMetadata(true));

    public bool ShowBusyMessage
    {
      get { return (bool)GetValue(ShowBusyMessageProperty); }
      set { SetValue(ShowBusyMessageProperty, value); }
    }
    #endregion ShowBusyMessageProperty

    #region ShowAdditionalBusyMessageProperty
    public static readonly DependencyProperty ShowAdditionalBusyMessageProperty = DependencyProperty.Register(nameof(ShowAdditionalBusyMessage), typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

    public bool ShowAdditionalBusyMessage
    {
      get { return (bool)GetValue(ShowAdditionalBusyMessageProperty); }
      set { SetValue(ShowAdditionalBusyMessageProperty, value); }
    }
    #endregion ShowAdditionalBusyMessageProperty

    #region BusyMessageProperty
    /// <summary>
    /// Each instance starts with this German literal until a value is set or bound.
    /// </summary>
    public static readonly DependencyProperty BusyMessageProperty = DependencyProperty.Register(nameof(BusyMessage), typeof(string), typeof(BusyIndicator), new PropertyMetadata("Beschäftigt..."));

    public string BusyMessage
    {
      get { return (string)GetValue(BusyMessageProperty); }
      set { SetValue(BusyMessageProperty, value); }
    }
    #endregion BusyMessageProperty

    #region AdditionalBusyMessageProperty
    /// <summary>
    /// Defaults to null, so there is no additional text until one is supplied.
    /// </summary>
    public static readonly DependencyProperty AdditionalBusyMessageProperty = DependencyProperty.Register(nameof(AdditionalBusyMessage), typeof(string), typeof(BusyIndicator), new PropertyMetadata(null));

    public string AdditionalBusyMessage
    {
      get { return (string)GetValue(AdditionalBusyMessageProperty); }
      set { SetValue(AdditionalBusyMessageProperty, value); }
    }

    #endregion AdditionalBusyMessageProperty

    public BusyIndicator()
    {
      // Builds the content defined in the XAML part of this partial class.
      InitializeComponent();
    }
  }
}
