/*
 * Plain holder for a text value with Start and Length integers.
 */
namespace App.Sheets.Translation
{
    public class TextSpan
    {
        public string Text;

        public int Start;
        public int Length;


        public TextSpan()
        {

        }
    }
}
