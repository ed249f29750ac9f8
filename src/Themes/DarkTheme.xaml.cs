namespace memori.Themes
{
    public partial class DarkTheme
    {
        /// <summary>
        /// Loads the colours declared in DarkTheme.xaml, using the same keys as LightTheme.
        /// </summary>
        public DarkTheme()
        {
            InitializeComponent();
        }
    }
}
