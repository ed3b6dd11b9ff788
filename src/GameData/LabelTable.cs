/*
 * Turns a label index into display text taken from StringTable.
 */
using Localization;

namespace GameData
{
    public static class LabelTable
    {
        /// <summary>
        /// The six indices GetLabel accepts, each mapped to its own string.
        /// </summary>
        public const int FirstLabel = 0;

        public const int SecondLabel = 1;

        public const int ThirdLabel = 2;

        public const int FourthLabel = 3;

        public const int FifthLabel = 4;

        public const int SixthLabel = 5;

        /// <summary>
        /// Values 0 to 5 map in order to StringTable strings 2 through 7. Any other value,
        /// including a negative one, falls through to its decimal text, so 9 returns "9".
        /// </summary>
        public static string GetLabel(int value)
        {
            int index = value;
            if (index != 0)
            {
                if (index != 1)
                {
                    if (index != 2)
                    {
                        if (index != 3)
                        {
                            if (index != 4)
                            {
                                if (index == 5)
                                {
                                    return StringTable.GetString7();
                                }
                            }
                            else
                            {
                                return StringTable.GetString6();
                            }
                        }
                        else
                        {
                            return StringTable.GetString5();
                        }
                    }
                    else
                    {
                        return StringTable.GetString4();
                    }
                }
                else
                {
                    return StringTable.GetString3();
                }
            }
            else
            {
                return StringTable.GetString2();
            }
            return value.ToString();
        }
    }
}
