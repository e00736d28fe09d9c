namespace Statistics.Logic
{
    /// <summary>
    /// One row of the statistics screen: a title key, its value and the key of the word after it.
    /// </summary>
    public class StatElement
    {
        public string Title;
        public string Value;
        public string ExtraWord;

        public StatElement(string title, string value, string extraWord)
        {
            Title = title;
            Value = value;
            ExtraWord = extraWord;
        }
    }
}
