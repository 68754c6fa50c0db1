using System.Collections.Generic;

namespace DrasaNix
{
    /// <summary>
    /// The template of a formatted date or time text: one entry per character, with the part it
    /// belongs to (DataType) and its group number; separators are MaskChar with group -1.
    /// Positions outside the text count as separators.
    /// </summary>
    public class InputTemplate
    {
        private readonly List<KeyValuePair<DataType, int>> _entries = new List<KeyValuePair<DataType, int>>();

        public void Clear()
        {
            _entries.Clear();
        }

        public void Add(DataType type)
        {
            Add(type, -1);
        }

        public void Add(DataType type, int group)
        {
            _entries.Add(new KeyValuePair<DataType, int>(type, group));
        }

        public bool IsMask(int position)
        {
            return SelectedType(position) == DataType.MaskChar;
        }

        public DataType SelectedType(int position)
        {
            return position < 0 || position >= _entries.Count ? DataType.MaskChar : _entries[position].Key;
        }

        public int SelectedGroup(int position)
        {
            return position < 0 || position >= _entries.Count ? -1 : _entries[position].Value;
        }

        /// <summary>First position of the group, 0 when there is none.</summary>
        public int FindStart(int group)
        {
            int index = _entries.FindIndex(entry => entry.Value == group && entry.Key != DataType.MaskChar);
            return index < 0 ? 0 : index;
        }

        /// <summary>How many characters from start on belong to the group.</summary>
        public int FindLength(int start, int group)
        {
            int length = 0;
            while (start + length < _entries.Count && _entries[start + length].Value == group && _entries[start + length].Key != DataType.MaskChar)
                length++;
            return length;
        }
    }
}
