/*
 * Overlay for guided tours. Draw marks a screen rectangle, and once the middle grid next changes
 * size, the popup is filled from GuidanceHelper with the current step text and counter and then
 * shown. The stop button ends the active flow and hides the overlay.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Telerik.TestStudio.BaseUI.UI
{
	public partial class GuidanceControl : UserControl
	{
		public GuidanceControl()
		{
			StylesLoader.LoadStylesForNonStandalone(this, new string[] { "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/Brushes.xaml" });
			InitializeComponent();
			DataContext = new GuidanceControlViewModel();
		}
		public GuidanceControlViewModel ViewModel
		{
			get { return this.DataContext as GuidanceControlViewModel; }
		}

		public void Draw(Rect rect)
		{
			// The popup is hidden first, so an empty rectangle leaves nothing shown; it reappears
			// only from the size-change handler.
			ViewModel.ShowPopup = false;
			if (rect.IsEmpty)
			{
				return;
			}
			ViewModel.ShowGuidance = true;
			// One-shot subscription: the handler removes itself, so each Draw gives at most one
			// popup refresh, and if the grid never changes size the popup stays hidden.
			this.middleGrid.SizeChanged += MiddleGrid_SizeChanged;

			ViewModel.Rectangle = rect;
		}

		private void MiddleGrid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			this.middleGrid.SizeChanged -= MiddleGrid_SizeChanged;
			ViewModel.Description = GuidanceHelper.Current.GetCurrentDescription();
			ViewModel.CounterDescription = GuidanceHelper.Current.GetCurrentCounterDescription();
			if (GuidanceHelper.Current.IsFinal)
			{
				ViewModel.StopButtonTitle = "End Guidance";
			}
			else if(ViewModel.StopButtonTitle == "End Guidance")
			{
				ViewModel.StopButtonTitle = "Stop";
            }
			// A zero-by-zero rectangle keeps the guidance on but the popup closed.
			if (ViewModel.Rectangle.Width != 0 || ViewModel.Rectangle.Height != 0)
			{
				ViewModel.ShowPopup = true;
			}
		}

		public void Reopen()
		{
			if (ViewModel.ShowPopup)
			{
				ViewModel.ShowPopup = false;
				ViewModel.ShowPopup = true;
			}
		}

		/// <summary>
		/// Ends the tour and hides the overlay.
		/// </summary>
		private void StopButton_Click(object sender, RoutedEventArgs e)
		{
			GuidanceHelper.Current.ResetCurrentFlow();
			ViewModel.ShowPopup = false;
			ViewModel.ShowGuidance = false;
		}
	}
}
