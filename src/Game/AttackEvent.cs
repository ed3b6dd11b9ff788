namespace Game
{
    /// <summary>
    /// Pairs the unit being attacked with the unit attacking it.
    /// </summary>
    public class AttackEvent
    {
        public Unit target { get; set; }
        public Unit attacker { get; set; }
    }
}
