/*
 * Shows the settings dialog modally over the owner window and resets the application only when the
 * dialog reports OK.
 */
using System.Windows;

namespace GalreLia.UILayer.Commands
{
    public class EditSettingsCmd
    {
        private Window _owner;

        public EditSettingsCmd(Window owner)
        {
            _owner = owner;
        }

        public void execute()
        {
            var sw = new SettingsWindow();
            sw.Owner = _owner;
            sw.ShowDialog();

            if (sw.OK)
            {
                CommonUICommands.ResetApplication();
            }
        }
    }
}
