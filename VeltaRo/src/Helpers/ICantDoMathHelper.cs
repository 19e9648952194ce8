namespace VeltaRo.Helpers
{
    public class ICantDoMathHelper
    {
        /// <summary>
        /// Start plus Part's percentage of Whole: Percentage(0, 1, 4) is 25.
        /// </summary>
        public static float Percentage(float Start, float Part, float Whole)
        {
            return Start + Part / Whole * 100;
        }
    }
}
