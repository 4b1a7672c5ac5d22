/*
 * Holds the tour overlay's bindable state: whether the popup and the highlight show, the
 * highlighted rectangle, and the popup's texts. Each setter stores the value and then raises
 * PropertyChanged. The property name is taken from the lambda by ViewModelBase, and no equality
 * check is made first.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI
{
    /// <summary>
    /// State of the tour overlay: the highlighted rectangle and the popup beside it. Every set
    /// raises a change, so setting the same value again still reaches the view.
    /// </summary>
    public class GuidanceControlViewModel : ViewModelBase
    {
        private bool showPopup;
        private bool showGuidance;
        /// <summary>
        /// Starts as default(Rect), with position and size all zero.
        /// </summary>
        private Rect rectangle;
        private string description;
        private string counterDescription;
        /// <summary>
        /// The stop button reads "Stop" until a caller sets another title, while the other texts
        /// start as null.
        /// </summary>
        private string stopButtonTitle = "Stop";

        public bool ShowPopup
        {
            get { return this.showPopup; }
            set { this.showPopup = value; this.OnPropertyChanged(() => this.ShowPopup); }
        }

        public bool ShowGuidance
        {
            get { return this.showGuidance; }
            set { this.showGuidance = value; this.OnPropertyChanged(() => this.ShowGuidance); }
        }

        public Rect Rectangle
        {
            get { return this.rectangle; }
            set { this.rectangle = value; this.OnPropertyChanged(() => this.Rectangle); }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; this.OnPropertyChanged(() => this.Description); }
        }

        public string CounterDescription
        {
            get { return this.counterDescription; }
            set { this.counterDescription = value; this.OnPropertyChanged(() => this.CounterDescription); }
        }

        public string StopButtonTitle
        {
            get { return this.stopButtonTitle; }
            set { this.stopButtonTitle = value; this.OnPropertyChanged(() => this.StopButtonTitle); }
        }
    }
}
