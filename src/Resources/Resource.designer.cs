namespace MobileSOLSALOR.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int icon = 0x7f020000;
        }

        public partial class String
        {
            public const int not_brk = 0x7f030000;
            public const int esc = 0x7f030001;
            public const int exit = 0x7f030002;
            public const int cancel = 0x7f030003;
        }
    }
}
