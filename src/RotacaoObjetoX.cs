using UnityEngine;

public class RotacaoObjetoX : MonoBehaviour {

	
	public int velocidade;
	// Use this for initialization
	void Start () 
	{
		if(velocidade == 0)
		{
			velocidade = 500;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(0, Time.deltaTime * velocidade, 0);
	}
}
