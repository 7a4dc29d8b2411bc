/*
 * On Start, moves this object horizontally according to the screen's aspect ratio, using the world
 * point of the bottom-left screen corner as the reference. Screens 480 pixels wide or narrower
 * leave the object where it is. The percentage by which width exceeds height picks one of five
 * formulas for the new x, and each formula sets y to 0 and z to 10.
 */
using UnityEngine;

public class AlignGameObjectLeft : MonoBehaviour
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
		// Percent by which width exceeds height: 1920x1080 gives (1.778 - 1) * 100 = 77.8 and
		// 1024x768 gives 33.3. Portrait screens give negative values and fall into the first
		// branch.
		double dPorcentagemWH = (dDisplayW / dDisplayH - 1.0) * 100.0;
		UnityEngine.Debug.Log("dDisplayBase = " + dDisplayBase.ToString());
		UnityEngine.Debug.Log("dDisplayW = " + dDisplayW.ToString());
		UnityEngine.Debug.Log("dDisplayH = " + dDisplayH.ToString());
		UnityEngine.Debug.Log("dPorcentagemWH = " + dPorcentagemWH.ToString());
		if (dDisplayW > dDisplayBase)
		{
			dRazao = dDisplayW / dDisplayBase;
			UnityEngine.Debug.Log("dRazao = " + dRazao.ToString());
			UnityEngine.Debug.Log("dPercentual = " + dPercentual.ToString());
			// The world position turned into the object's local axes; with no rotation it equals
			// the world position.
			Vector3 screenPos = base.transform.InverseTransformDirection(base.transform.position.x, base.transform.position.y, base.transform.position.z);
			UnityEngine.Debug.Log("screenPos.x = " + screenPos.x.ToString());
			// World point of the bottom-left screen corner on the near clip plane, used as the
			// horizontal reference.
			Vector3 screenEdge = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, Camera.main.nearClipPlane));
			dMargemTopo = -0.03;
			dMargemEsquerda = base.transform.position.x * dRazao;
			UnityEngine.Debug.Log("dMargemTopo = " + dMargemTopo.ToString());
			UnityEngine.Debug.Log("dMargemEsquerda = " + dMargemEsquerda.ToString());
			UnityEngine.Debug.Log("dDisplayW <1024");
			// Every test is exclusive at both ends, so a percentage from 50 to 51, or exactly 59,
			// 61 or 71, matches no branch and the object keeps its place.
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
				// At 1280x800 the percentage is 60, so x = screenPos.x + screenEdge.x * (1 -
				// 60/140), about screenPos.x + 0.57 * screenEdge.x.
				Vector3 targetPos = new Vector3(screenPos.x + (screenEdge.x - (float)(screenEdge.x / 140f * dPorcentagemWH)), 0f, 10f);
				UnityEngine.Debug.Log("dPorcentagemWH = 60 screenPos3.x = " + targetPos.x.ToString());
				base.transform.position = targetPos;
			}
			if (dPorcentagemWH > 61.0 && dPorcentagemWH < 71.0)
			{
				Vector3 targetPos = new Vector3(screenPos.x + (float)(screenEdge.x / 60f * dPorcentagemWH), 0f, 10f);
				UnityEngine.Debug.Log("dPorcentagemWH>60 && dPorcentagemWH<71 - screenPos2.x = " + screenPos.x.ToString());
				base.transform.position = targetPos;
			}
			if (dPorcentagemWH > 71.0)
			{
				Vector3 targetPos = new Vector3(screenEdge.x + (float)(screenEdge.x / 100f * dPorcentagemWH), 0f, 10f);
				UnityEngine.Debug.Log("screenPos2.x = " + screenPos.x.ToString());
				base.transform.position = targetPos;
			}
		}
		Vector3 finalPos = base.transform.InverseTransformDirection(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		UnityEngine.Debug.Log("screenPos.x = " + finalPos.x.ToString());
	}

	private void Update()
	{
	}
}
