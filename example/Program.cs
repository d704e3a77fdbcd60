/*
 * Prints a few StringResources texts under the default culture, then again after pinning the
 * class-wide culture to Austrian German. There, keys without a translation fall back to the
 * neutral text.
 */
using System;
using System.Globalization;

namespace Google.Play.Games.Service.Resources.Example {
    public static class Program {
        public static void Main() {
            Console.WriteLine(StringResources.ApplicationName);
            Console.WriteLine(StringResources.TrayIconExitItem);
            Console.WriteLine(StringResources.RefreshRate60);
            // Templates come back unformatted; the caller fills the placeholder.
            Console.WriteLine(string.Format(StringResources.FilePickerDialogTitleFormat, "an install folder"));

            // Culture is static, so this choice holds for every later lookup until it is set back
            // to null.
            StringResources.Culture = new CultureInfo("de-AT");
            Console.WriteLine(StringResources.DialogCancelText);
            Console.WriteLine(StringResources.TryAgainButtonText);
        }
    }
}
