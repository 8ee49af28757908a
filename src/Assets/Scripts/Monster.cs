namespace Assets.Scripts
{
    /// <summary>
    /// A creature that attacks the fort.
    /// </summary>
    public class Monster
    {
        public enum TypeOfMonster
        {
            Roaridae,
            CobraQueen
        }
    }
}
