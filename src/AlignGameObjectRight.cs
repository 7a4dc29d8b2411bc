/*
 * On Start, moves this object horizontally according to the aspect ratio, taking the world point
 * of the bottom-right screen corner as the reference. It uses the same percentage ranges and
 * formulas as AlignGameObjectLeft, except that the widest case also adds the current x. Screens
 * 480 pixels wide or narrower leave the object where it is.
 */
using UnityEngine;

public class AlignGameObjectRight : MonoBehaviour
{
	private void Start()
	{
		double dDisplayBase = 480.0;
		double dDisplayW = Screen.width;
		double dDisplayH = Screen.height;
		double dPercentual = 0.0;
		double dRazao = 0.0;
		double dMargemTopo = 0.0;
		double dMargemEsquerda = 0.0;
		double dPorcentagemWH = 0.0;
		UnityEngine.Debug.Log("dDisplayBase = " + dDisplayBase.ToString());
		UnityEngine.Debug.Log("dDisplayW = " + dDisplayW.ToString());
		UnityEngine.Debug.Log("dDisplayH = " + dDisplayH.ToString());
		UnityEngine.Debug.Log("dDisplayBase = " + dDisplayBase.ToString());
		// Width's excess over height in percent: 800x480 gives (1.667 - 1) * 100 = 66.7, which
		// selects the 61 to 71 branch.
		dPorcentagemWH = (dDisplayW / dDisplayH - 1.0) * 100.0;
		if (dDisplayW > dDisplayBase)
		{
			dRazao = dDisplayW / dDisplayBase - 1.0;
			UnityEngine.Debug.Log("dRazao = " + dRazao.ToString());
			dPercentual = dRazao * 100.0;
			UnityEngine.Debug.Log("dPercentual = " + dPercentual.ToString());
			if (dDisplayW > dDisplayBase)
			{
				dRazao = dDisplayW / dDisplayBase;
				UnityEngine.Debug.Log("dRazao = " + dRazao.ToString());
				UnityEngine.Debug.Log("dPercentual = " + dPercentual.ToString());
				Vector3 screenPos = base.transform.InverseTransformDirection(base.transform.position.x, base.transform.position.y, base.transform.position.z);
				UnityEngine.Debug.Log("screenPos.x = " + screenPos.x.ToString());
				// Screen point (Screen.width, 0) on the near clip plane, which is the bottom-right
				// corner in world space.
				Vector3 screenEdge = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, Camera.main.nearClipPlane));
				UnityEngine.Debug.Log("dMargemTopo = " + dMargemTopo.ToString());
				UnityEngine.Debug.Log("dMargemEsquerda = " + dMargemEsquerda.ToString());
				UnityEngine.Debug.Log("dDisplayW <1024");
				// Each test is exclusive at both ends, so 50 to 51, and exactly 59, 61 or 71,
				// change nothing.
				if (dPorcentagemWH < 50.0)
				{
					Vector3 targetPos = new Vector3(screenPos.x - (screenEdge.x + (float)(screenEdge.x / 100f * dPorcentagemWH)), 0f, 10f);
					UnityEngine.Debug.Log("screenPos2.x = " + screenPos.x.ToString());
					base.transform.position = targetPos;
				}
				if (dPorcentagemWH > 51.0 && dPorcentagemWH < 59.0)
				{
					Vector3 targetPos = new Vector3(screenEdge.x, 0f, 10f);
					UnityEngine.Debug.Log("screenPos2.x = " + screenPos.x.ToString());
					base.transform.position = targetPos;
				}
				if (dPorcentagemWH > 59.0 && dPorcentagemWH < 61.0)
				{
					Vector3 targetPos = new Vector3(screenPos.x + (screenEdge.x - (float)(screenEdge.x / 140f * dPorcentagemWH)), 0f, 10f);
					UnityEngine.Debug.Log("dPorcentagemWH = 60 screenPos3.x = " + targetPos.x.ToString());
					base.transform.position = targetPos;
				}
				if (dPorcentagemWH > 61.0 && dPorcentagemWH < 71.0)
				{
					// For 66.7 this gives screenPos.x + screenEdge.x * 66.7 / 60, about
					// screenPos.x + 1.11 * screenEdge.x.
					Vector3 targetPos = new Vector3(screenPos.x + (float)(screenEdge.x / 60f * dPorcentagemWH), 0f, 10f);
					UnityEngine.Debug.Log("dPorcentagemWH>60 && dPorcentagemWH<71 - screenPos2.x = " + screenPos.x.ToString());
					base.transform.position = targetPos;
				}
				if (dPorcentagemWH > 71.0)
				{
					// At 77.8 percent, x becomes screenPos.x + screenEdge.x * 1.778, because the
					// edge is added once whole and once scaled by the percentage.
					Vector3 targetPos = new Vector3(screenPos.x + screenEdge.x + (float)(screenEdge.x / 100f * dPorcentagemWH), 0f, 10f);
					UnityEngine.Debug.Log("screenPos2.x = " + screenPos.x.ToString());
					base.transform.position = targetPos;
				}
			}
		}
	}

	private void Update()
	{
	}
}
