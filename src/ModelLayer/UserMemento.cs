/*
 * Keeps string properties by name in a dictionary, either a new one or one passed in and shared
 * with the caller by reference. GetAll returns that same dictionary, so changes made through
 * either side are seen by both.
 */
using System.Collections.Generic;

namespace GalreLia.ModelLayer
{
    public class UserMemento
    {
        Dictionary<string, string> _memento;

        public UserMemento()
        {
            _memento = new Dictionary<string, string>();
        }

        public UserMemento(Dictionary<string, string> memento)
        {
            _memento = memento;
        }

        /// <summary>
        /// Uses Dictionary.Add, so a key that already exists throws ArgumentException instead of
        /// being overwritten; SetProperty replaces values.
        /// </summary>
        public void setAll(Dictionary<string, string> _properties)
        {
            foreach (var item in _properties)
            {
                _memento.Add(item.Key, item.Value);
            }
        }

        public void SetProperty(string name, string value)
        {
            if (_memento.ContainsKey(name))
            {
                _memento[name] = value;
            }
            else
            {
                _memento.Add(name, value);
            }
        }

        public Dictionary<string, string> GetAll()
        {
            return _memento;
        }

        public bool HasProperty(string name)
        {
            return _memento.ContainsKey(name);
        }

        /// <summary>
        /// An absent name yields an empty string, so it looks the same as a stored empty value;
        /// HasProperty tells the two apart.
        /// </summary>
        public string GetProperty(string name)
        {
            if (HasProperty(name))
            {
                return _memento[name];
            }

            return "";
        }

        /// <summary>
        /// Removing a name that is not present does nothing.
        /// </summary>
        public void RemoveProperty(string name)
        {
            _memento.Remove(name);
        }
    }
}
