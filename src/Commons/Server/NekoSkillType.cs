/*
 * Two skill type codes: HP is 0 and MP is 1.
 */
namespace Commons.Server
{
    public class NekoSkillType
    {
        public const int HP = 0;
        public const int MP = 1;
    }
}
