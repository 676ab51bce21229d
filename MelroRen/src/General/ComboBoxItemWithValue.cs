namespace MelroRen.General
{
    /// <summary>
    /// A combo box entry: the text shown, the value it stands for and the record it carries.
    /// </summary>
    public class ComboBoxItemWithValue<TValue, TData>
    {
        private readonly string _text;

        public ComboBoxItemWithValue(string text, TValue value, TData data)
        {
            _text = text;
            Value = value;
            Data = data;
        }

        public TValue Value { get; private set; }

        public TData Data { get; private set; }

        public string Display
        {
            get { return _text; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
