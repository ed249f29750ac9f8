namespace memori.Models
{
    /// <summary>
    /// String properties stay null until set; none has a default.
    /// </summary>
    public class LanguageCollection
    {
        public string langname { get; set; }
        public string flagimage { get; set; }
        public string flagcode { get; set; }
    }

    public class LanguageModel
    {
        public string name { get; set; }
        public string flag { get; set; }
        public string code { get; set; }
    }
}
