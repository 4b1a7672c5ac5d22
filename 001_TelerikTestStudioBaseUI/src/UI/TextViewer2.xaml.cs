using System.Windows.Controls;
using System.Windows.Forms;
using Telerik.TestStudio.BaseUI.Common;
using Telerik.TestStudio.BaseUI.UI.CommonDialogs;
using Telerik.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI
{
   /// <summary>
   /// Class TextViewer2.
   /// </summary>
   public partial class TextViewer2 : ModalDialogContentBase
   {
      string title;
      bool showOkCancel;
      
      #region Constructor
      /// <summary>
      /// Initializes a new instance of the <see cref="TextViewer2" /> class.
      /// </summary>
      public TextViewer2()
      {
         // The shared brush and rich-text styles are loaded before InitializeComponent so that the
         // XAML can resolve the resources it references while it is being built.
         StylesLoader.LoadStylesForNonStandalone(this, "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/Brushes.xaml",
                                                       "pack://application:,,,/Telerik.TestStudio.Theme;component/Styles/RichTextBox.xaml");
         InitializeComponent();
      }

      /// <summary>
      /// Creates a new TextViewer window and sets the title and text.
      /// </summary>
      /// <param name="text">The text to display</param>
      /// <param name="title">The window title</param>
      /// <param name="showOkCancel">If True, Shows Ok and Cancel in the button area instead of only Ok</param>
      public TextViewer2(string text, string title, bool showOkCancel)
         : this()
      {
         // The inline content is cleared before the text is set, so that only the given text is
         // shown.
         Clear();
         this.title = title;
         // The title and the text are both stored before the dialog host reads Title or
         // GetButtons.
         SetTextContent(text);
         this.showOkCancel = showOkCancel;
      }

      #endregion

      /// <summary>
      /// Removes all bounded content from the viewer.
      /// </summary>
      public void Clear()
      {
         ParaContent.Inlines.Clear();
      }

      /// <summary>
      /// Clears the current viewer contents and inserts the provided text.
      /// </summary>
      /// <param name="content">The text content to shove in the viewer.</param>
      /// <see cref="TextViewer2.Clear" />
      public void SetTextContent(string content)
      {
         Clear();
         // A null text leaves the viewer empty rather than adding an inline.
         if (content != null)
         {
            ParaContent.Inlines.Add(content);
         }
      }

      public string GetTextContent()
      {
         // Reads the whole document rather than the paragraph inlines, so the result is exactly
         // what the user sees, including any trailing paragraph break the document adds.
         var textRange = new System.Windows.Documents.TextRange(TextArea.Document.ContentStart, TextArea.Document.ContentEnd);
         return textRange.Text;
      }

      /// <summary>
      /// Gets the title.
      /// </summary>
      /// <value>The title.</value>
      public override string Title
      {
         get
         {
            return title;
         }
      }

      /// <summary>
      /// Determines which dialog buttons should appear when the content is loaded.
      /// </summary>
      /// <returns></returns>
      public override DialogResult[] GetButtons()
      {
         // In the Ok-only layout the single OK button is relabelled "Close" by OverrideButtonText.
         if (showOkCancel == false)
         {
            return new DialogResult[] { DialogResult.OK };
         }
         else
         {
            return null;
         }
      }

      /// <summary>
      /// Override the standard button text.
      /// </summary>
      /// <param name="button">The button to override text for.</param>
      /// <returns></returns>
      public override string OverrideButtonText(DialogResult button)
      {
         if (button == DialogResult.OK && showOkCancel == false)
         {
            return "Close";
         }

         // An empty string means the standard button text is kept.
         return string.Empty;
      }

      /// <summary>
      /// Handles the Click event of the CopyToClipboardLink control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
      private void CopyToClipboardLink_Click(object sender, System.Windows.RoutedEventArgs e)
      {
         // Copies the rendered document text, not the string that was passed in.
         ClipboardWrapper.SetText(GetTextContent());
      }

   }
}
