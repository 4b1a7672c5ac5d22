using Telerik.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Controls;

namespace Telerik.TestStudio.BaseUI.UI
{
   /// <summary>
   /// A helper for the Confirm window.
   /// </summary>
   public static class RadWindowConfirm
   {

      /// <summary>
      /// Displays a window in a modal way for confirming a yes/no question.
      /// </summary>
      /// <param name="owner">The owner.</param>
      /// <param name="strMessage">The message.</param>
      /// <returns>True if the user has hit yes.</returns>
      public static bool ConfirmYesNo(ContentControl owner, string strMessage)
      {
         // Passes an empty caption and "No"/"Yes" as the button texts, so callers get the plain
         // yes/no prompt.
         return ConfirmYesNoEx(owner, strMessage, string.Empty, "No", "Yes");
      }

      /// <summary>
      /// Displays a window in a modal way for confirming a yes/no question.
      /// </summary>
      /// <param name="owner">The owner.</param>
      /// <param name="strMessage">The message.</param>
      /// <param name="caption">The caption.</param>
      /// <param name="buttonNoText">The text for the "No" button.</param>
      /// <param name="buttonYesText">The text for the "Yes" button.</param>
      /// <returns>True if the user has hit "Yes"; otherwise false.</returns>
      public static bool ConfirmYesNoEx(ContentControl owner, string strMessage, string caption, string buttonNoText, string buttonYesText)
      {
         DialogResult dr = MessageBoxes.ShowDialog(strMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
         // Any result other than Yes counts as a refusal, including a dialog that is closed
         // without choosing.
         return (dr == DialogResult.Yes);
      }
   }

}
