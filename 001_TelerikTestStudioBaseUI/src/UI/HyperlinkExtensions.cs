/*
 * Makes a WPF Hyperlink open its target outside the application when the attached IsExternal
 * property is set to true on it. The change callback adds the RequestNavigate handler when the
 * value becomes true and removes it when the value becomes false. The handler passes the absolute
 * URI to the shell and reports any failure instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace Telerik.TestStudio.BaseUI.UI
{

   public static class HyperlinkExtensions
   {
      /// <summary>
      /// Defaults to false. WPF runs the change callback only when the value really changes, so
      /// setting true twice does not add the handler twice.
      /// </summary>
      public static readonly DependencyProperty IsExternalProperty = DependencyProperty.RegisterAttached("IsExternal", typeof(bool), typeof(HyperlinkExtensions),
                                                      new UIPropertyMetadata(false, OnIsExternalChanged));

      public static bool GetIsExternal(DependencyObject obj)
      {
         return (bool)obj.GetValue(IsExternalProperty);
      }

      public static void SetIsExternal(DependencyObject obj, bool value)
      {
         obj.SetValue(IsExternalProperty, value);
      }

      private static void OnIsExternalChanged(object sender, DependencyPropertyChangedEventArgs args)
      {
         var hyperlink = sender as Hyperlink;

         if ((bool)args.NewValue)
         {
            hyperlink.RequestNavigate += Hyperlink_RequestNavigate;
         }
         else
         {
            hyperlink.RequestNavigate -= Hyperlink_RequestNavigate;
         }
      }

      private static void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
      {
         try
         {
            // Process.Start with a URL string hands it to the operating system's default handler,
            // normally the browser.
            Process.Start(e.Uri.AbsoluteUri);
         }
         catch (Exception ex)
         {
            ArtOfTest.Common.TraceInfo.TestStudio.ReportException(ex, "Unable to open " + e.Uri.AbsoluteUri + ". The default browser could not be started or no default browser is set.");
         }

         // This is set even after a failure, so the hyperlink never goes on to its normal in-app
         // navigation.
         e.Handled = true;
      }
   }

}
