using System.Windows.Forms;

namespace Telerik.TestStudio.BaseUI.UI
{
   /// <summary>
   ///  Provides standard helper functions for message box 
   /// </summary>
   public static class MessageBoxes
   {
      /// <summary>
      /// All dialogs from this class use this single caption.
      /// </summary>
      public const string MessageBoxTitle = "Contoso® Test Studio®";

      public static DialogResult ShowErrorDialog(string message, MessageBoxButtons buttons)
      {
         return ShowDialog(message, buttons, MessageBoxIcon.Error);
      }

      public static DialogResult ShowErrorDialog(string message)
      {
         return ShowErrorDialog(message, MessageBoxButtons.OK);
      }

      public static DialogResult ShowWarningDialog(string message, MessageBoxButtons buttons)
      {
         return ShowDialog(message, buttons, MessageBoxIcon.Warning);
      }

      public static DialogResult ShowWarningDialog(string message)
      {
         return ShowWarningDialog(message, MessageBoxButtons.OK);
      }

      public static DialogResult ShowDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
      {
         return MessageBox.Show(message, MessageBoxTitle, buttons, icon);
      }

      /// <summary>
      /// Most of the time, when we use process builds and asynchronous operarions,
      /// we want to end both actions. There is also a time when we do not want to,
      /// cause we want to continue with the current process build while we have to
      /// do async operation. The following code provides a back door to do that.
      /// </summary>
      /// <param name="message"></param>
      /// <param name="buttons"></param>
      /// <param name="icon"></param>
      /// <returns></returns>
      public static DialogResult ShowTopDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
      {
         // A hidden helper form owns the message box, so the box takes its top-most state and
         // appears above other windows.
         Form topMostForm = new Form();

         // Give it a size of 1 by 1 so it doesn't appear.
         topMostForm.Size = new System.Drawing.Size(1, 1);

         topMostForm.StartPosition = FormStartPosition.Manual;

         // Make the child window off screen so its not visible.
         var rect = System.Windows.Forms.SystemInformation.VirtualScreen;
         topMostForm.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
         topMostForm.Show();
         topMostForm.Focus();
         topMostForm.BringToFront();
         // TopMost is set after Show, once the window handle exists.
         topMostForm.TopMost = true; // Always on top.

         var dialogResult = MessageBox.Show(topMostForm, message, MessageBoxTitle, buttons, icon);

         // The helper form is disposed only after the modal box returns, because it owns that box
         // until then.
         topMostForm.Dispose();

         return dialogResult;
      }

   }
}
