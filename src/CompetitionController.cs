using System.Collections.Generic;

/// <summary>
/// Exchange rewards as the exchange reply gives them: entries like "A250" (hex type, then count).
/// </summary>
public class CompetitionController {
    public static CompetitionController instance = new CompetitionController();
    public List<string> exchangeRewards = new List<string>();
    public int[] exchangeRewardsArray = new int[16];
}
