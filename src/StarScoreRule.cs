/*
 * Turns a played move count into a rating of 1 to 3 stars, using additive margins over the level's
 * best move count.
 */
using UnityEngine;

public static class StarScoreRule
{

    public static int two_star = 4;
    public static int one_star = 8;
    public static int three_star = 0;
    public static int Calculate(int bestMove, int playedMoveCount)
    {


        int threeStarValue = bestMove + three_star;
        int twoStarValue = bestMove + two_star;
        int oneStarValue = bestMove + one_star;

        // For example, with bestMove 10, up to 10 moves earns 3 stars, 11 to 14 moves earns 2, and
        // 15 or more earns 1.
        if (playedMoveCount <= threeStarValue)
        {

            return 3;

        }
        else
        {
            if (threeStarValue < playedMoveCount &&
                    twoStarValue >= playedMoveCount)
            {                
                    return 2;

            }
            

        }

        return 1;
    }
}
