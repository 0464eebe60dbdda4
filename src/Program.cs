using System;
using System.Drawing;
using System.Windows.Forms;
namespace WindowsFormsMouse1
{
    static class Program
    {
        /// <summary>
        ///  The main entry point: no arguments runs Mystery, "zoom FILE" runs a ZoomForm with that
        ///  image, "activate KEY" checks the key and saves the settings.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ApplicationConfiguration.Initialize();
            DecryptionClass.WriteEncryptedDateToRegistry();
            if (args.Length == 2 && args[0] == "zoom")
            {
                ZoomForm zoomForm = new ZoomForm();
                zoomForm.SetImage(Image.FromFile(args[1]));
                Application.Run(zoomForm);
            }
            else if (args.Length == 2 && args[0] == "activate")
            {
                DecryptionClass.decrypt(args[1]);
                MouseScribe.Properties.Settings.Default.Save();
            }
            else
            {
                Application.Run(new Mystery());
            }
        }
    }
}
