/*
 * Pairs a mutable name with a value of any type. ToString returns only the name, so formatting the
 * object shows the name and never the data.
 */
namespace GameData
{
    public class NamedValue<T>
    {
        private string name;

        private T data;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public T Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        public NamedValue(string name, T data)
        {
            this.Name = name;
            this.Data = data;
        }

        /// <summary>
        /// Returns Name unchanged, which may be null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
