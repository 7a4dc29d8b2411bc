// Stand-in for the leaderboard type of the Google Play Games plug-in; GooglePlayGame only declares a
// field of it.
public class GPLeaderBoard
{
}
