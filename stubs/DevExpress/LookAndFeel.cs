// Stand-in for DevExpress (DevExpress.Utils, DevExpress.LookAndFeel): the members this program calls.
// Skins are not drawn; the names are kept.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Skin, UltraFlat }

    public class SkinStyle
    {
        public static readonly SkinStyle WXICompact = new SkinStyle("WXICompact");

        private SkinStyle(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; }

        public LookAndFeelStyle Style { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        /// <summary>
        /// This stub only records the name. In DevExpress, SetSkinStyle also applies that skin to
        /// the controls that follow the default look and feel.
        /// </summary>
        public void SetSkinStyle(SkinStyle skinStyle)
        {
            SkinName = skinStyle.Name;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}
