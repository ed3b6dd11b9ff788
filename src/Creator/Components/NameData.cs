/*
 * Pairs a display name with a value of type T and optional extra strings. ToString gives the name,
 * so a control that lists these objects shows their names.
 */
using System.Reflection;

using System.Windows.Forms;

using GameData;

namespace Creator.Components
{
    [Obfuscation(Exclude = true)]
    public class NameData<T>
    {
        public string name { get; set; }
        public T data { get; set; }
        public string[] args { get; set; }
        public NameData(string name, T data, params string[] args)
        {
            this.name = name;
            this.data = data;
            this.args = args;
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
