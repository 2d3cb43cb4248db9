/*
 * Pairs a text with a minute count; both are set only by the constructor and exposed through
 * read-only properties.
 */
namespace MelteVel
{
    public class DataRange
    {
        private int _minutes;
        private string _text;


        public int Minutes
        {
            get { return _minutes; }
        }

        public string Text
        {
            get { return _text; }
        }

        public DataRange(string text, int minutes)
        {
            _text = text;
            _minutes = minutes;
        }

    }
}
