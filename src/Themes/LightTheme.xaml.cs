namespace memori.Themes
{
    public partial class LightTheme
    {
        /// <summary>
        /// Loads the colours declared in LightTheme.xaml, using the same keys as DarkTheme.
        /// </summary>
        public LightTheme()
        {
            InitializeComponent();
        }
    }
}
