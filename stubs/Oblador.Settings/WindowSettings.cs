// Stand-in for the maker's Oblador.Settings library (not in this repository): window placements
// kept among the settings fields.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Oblador.Settings
{
    public class WindowSettings
    {
        public Rectangle Bounds;
    }

    /// <summary>
    /// The position of a window whose size does not change.
    /// </summary>
    public class FixedSizeWindowSettings
    {
        public Point Location;

        public FixedSizeWindowSettings() { }

        public FixedSizeWindowSettings(Point location)
        {
            Location = location;
        }

        /// <summary>
        /// Places the form at the kept position, unless no screen shows that point (e.g. the
        /// settings came from a machine with another monitor layout).
        /// </summary>
        public virtual void Load(Form form)
        {
            if (!Screen.AllScreens.Any(s => s.WorkingArea.Contains(Location))) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = Location;
        }

        /// <summary>
        /// Keeps the normal-state position, also when the form is minimized or maximized.
        /// </summary>
        public void Save(Form form)
        {
            Location = form.WindowState == FormWindowState.Normal ? form.Location : form.RestoreBounds.Location;
        }
    }

    /// <summary>
    /// Also saves the position by itself when the loaded form closes.
    /// </summary>
    public class FixedSizeWindowSettingsAutoSave : FixedSizeWindowSettings
    {
        public FixedSizeWindowSettingsAutoSave() { }

        public FixedSizeWindowSettingsAutoSave(Point location) : base(location) { }

        public override void Load(Form form)
        {
            base.Load(form);
            form.FormClosing += (s, e) => Save(form);
        }
    }
}
