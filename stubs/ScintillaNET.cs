// Stand-in for the ScintillaNET package, which NuGet does not serve here: only the members Creator calls, built on a RichTextBox with simple Lua colouring from Styles.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ScintillaNET
{
    public enum Lexer { Null, Lua }

    public enum MarginType { Number }

    public class Style
    {
        public Color ForeColor { get; set; } = Color.Black;

        public Color BackColor { get; set; } = Color.White;
    }

    public class Margin
    {
        public int Width { get; set; }

        public MarginType Type { get; set; }
    }

    public class Scintilla : RichTextBox
    {
        private static readonly Regex LuaTokens = new Regex(
            @"(?<s1>--\[\[[\s\S]*?(\]\]|$))|(?<s2>--[^\n]*)|(?<s6>""(\\.|[^""\\\n])*"")|(?<s7>'(\\.|[^'\\\n])*')|(?<s12>[""'][^\n]*)|(?<s8>\[\[[\s\S]*?(\]\]|$))" +
            @"|(?<s5>\b(and|break|do|else|elseif|end|false|for|function|goto|if|in|local|nil|not|or|repeat|return|then|true|until|while)\b)" +
            @"|(?<s4>\b(0[xX][0-9a-fA-F]+|\d+(\.\d*)?([eE][-+]?\d+)?)\b)|(?<s10>[-+*/%^#&~|<>=(){}\[\];:,.])", RegexOptions.Compiled);
        private static readonly int[] TokenStyles = { 1, 2, 6, 7, 12, 8, 5, 4, 10 };
        private Lexer lexer;
        private bool colouring;

        public Scintilla()
        {
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = RichTextBoxScrollBars.Both;
            for (int i = 0; i < Styles.Length; i++) Styles[i] = new Style();
            for (int i = 0; i < Margins.Length; i++) Margins[i] = new Margin();
        }

        public Style[] Styles { get; } = new Style[256];

        /// <summary>
        /// Margins are stored but never drawn, so no line-number margin appears, unlike Scintilla.
        /// </summary>
        public Margin[] Margins { get; } = new Margin[5];

        public bool UseTabs { get; set; } = true;

        public bool HScrollBar
        {
            get => ScrollBars == RichTextBoxScrollBars.Both;
            set => ScrollBars = value ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.Vertical;
        }

        public Lexer Lexer
        {
            get => lexer;
            set { lexer = value; Colour(); }
        }

        /// <summary>
        /// Resets every style to black on white, whereas Scintilla's StyleClearAll copies the
        /// default style's settings to all styles.
        /// </summary>
        public void StyleClearAll()
        {
            for (int i = 0; i < Styles.Length; i++) Styles[i] = new Style();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Colour();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Tab && e.Modifiers == Keys.None && !UseTabs)
            {
                SelectedText = "    ";
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Only foreground and background colours are applied, by regex over the whole text on each
        /// change, not by a native lexer.
        /// </summary>
        private void Colour()
        {
            if (colouring || lexer != Lexer.Lua) return;
            colouring = true;
            int start = SelectionStart, length = SelectionLength;
            try
            {
                SelectAll();
                Apply(Styles[11]);
                foreach (Match m in LuaTokens.Matches(Text))
                {
                    Select(m.Index, m.Length);
                    for (int g = 0; g < TokenStyles.Length; g++)
                        if (m.Groups["s" + TokenStyles[g]].Success) { Apply(Styles[TokenStyles[g]]); break; }
                }
            }
            finally
            {
                Select(start, length);
                colouring = false;
            }
        }

        private void Apply(Style style)
        {
            SelectionColor = style.ForeColor;
            SelectionBackColor = style.BackColor;
        }
    }
}
