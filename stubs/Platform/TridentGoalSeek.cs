// Replacement for TridentGoalSeek: finds the input for which IGoalSeekAlgorithm.Calculate gives the goal,
// by widening a bracket and halving it until it is narrower than a hundredth of a cent.
namespace TridentGoalSeek
{
    public interface IGoalSeekAlgorithm
    {
        decimal Calculate(decimal inputVariable);
    }

    public class GoalSeekResult
    {
        public decimal? InputVariable { get; internal set; }
    }

    public class GoalSeek
    {
        readonly IGoalSeekAlgorithm algoritma;

        public GoalSeek(IGoalSeekAlgorithm algorithm) { algoritma = algorithm; }

        public GoalSeekResult SeekResult(decimal targetValue, decimal? initialGuess = null)
        {
            decimal alt = 0, ust = System.Math.Max(initialGuess ?? targetValue, 1m);
            bool artan = algoritma.Calculate(ust) >= algoritma.Calculate(alt);
            for (int i = 0; i < 80 && (algoritma.Calculate(ust) < targetValue) == artan; i++) ust *= 2;
            if ((algoritma.Calculate(ust) < targetValue) == artan) return new GoalSeekResult();
            while (ust - alt > 0.0001m)
            {
                decimal orta = (alt + ust) / 2;
                if ((algoritma.Calculate(orta) < targetValue) == artan) alt = orta; else ust = orta;
            }
            return new GoalSeekResult { InputVariable = (alt + ust) / 2 };
        }
    }
}
