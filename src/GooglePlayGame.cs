/*
 * Declares a leaderboard id constant, a message box object and connection state fields; its Start
 * method does nothing.
 */
using UnityEngine;

public class GooglePlayGame : MonoBehaviour
{
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	public GameObject GuiMsBox;

	private Texture defaulttexture;

	private bool IsSubmitScoreAvailable;

	private GPLeaderBoard loadedLeaderBoard;

	private bool bConnect;

	private bool bSend;

	private void Start()
	{
	}
}
