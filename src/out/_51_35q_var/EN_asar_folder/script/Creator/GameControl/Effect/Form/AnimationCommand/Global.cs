namespace Dialogs
{
    public static class Global
    {
        public const string COMMA_CUT = ",{0}";
        public const string BROWSABLE_ATTRIBUTE_FLAG = "browsable";
    }
}
