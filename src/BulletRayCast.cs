using UnityEngine;

/// <summary>
/// Per-frame ray from this object's forward axis; what it hits is handed to BloodEnemy, which
/// routes a hit by enemy object name and collider part.
/// </summary>
public class BulletRayCast: MonoBehaviour {
	RaycastHit hitCons;
	RaycastHit hit; //Guarda o que o raycast colidiu
	Ray ray;
	Vector3 LineCollider;
	
	string EnemyName = string.Empty;
	string BodyName = string.Empty;
	bool MapCollider = false;
	private int Distance = 100;
	private int[] LayerRayCast;
	// Use this for initialization
	void Start() {
}

// Update is called once per frame
void Update() {
	int  layermask = 1 << 8; //Layer que será utilizada para checagem
	int  layermaskMap = 0 << 0;
	
	Vector3 Direction = transform.TransformDirection(Vector3.forward * Distance);
	
	if(Physics.Raycast(transform.position,Direction,out hitCons,10)){
		hit = hitCons;
	}
	
	// The top object's name, and the collider hit when it is a part below it (HeadCollider).
	if(hit.transform != null){
		EnemyName = hit.transform.root.name;
		BodyName = hit.transform == hit.transform.root ? string.Empty : hit.transform.name;
		BloodEnemy(EnemyName, BodyName);
		hit = new RaycastHit();
	}
	
}
private void BloodEnemy(string sName, string sBodyPart) {
	
		// Null or empty name returns before GameObject.Find, so no search runs for an empty name.
		if ((sName != null) && (sName != string.Empty)) {
			EnemyControl enemyXScript = GameObject.Find(sName).GetComponent<EnemyControl>();
			
			if ((enemyXScript != null) && !enemyXScript.isDead()) {
				
				// A head hit triggers the full blood-and-drop death on the next enemy Update; an
				// empty body part with a name plays reaction 8.
				if (sBodyPart == "HeadCollider") {
					enemyXScript.ActiveBlood();
					
				} else if ((sBodyPart == string.Empty) && (sName != string.Empty)) {
					enemyXScript.Hit8();
				}
			}
		}
	}
}
