/*
 * Moves the arrow forward along its local z axis by arrowSpeed each frame. On hitting an object on
 * the Enemy layer, it sets that object's EnemyDeath animator flag and adds one gem to GemsScore,
 * but only while the flag was still false, so a second hit on a dying enemy earns nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ArrowScript : MonoBehaviour {


    public static ArrowScript _arrowScript;

    public float arrowSpeed;
    public int gems;
    public Text gemsScore;
    public bool dead;

    void Start()
    {
        if (_arrowScript == null)
        {
            Debug.Log("Dr");
            _arrowScript = this;
        }
    }

	// Update is called once per frame
	void Update () {
		// The step is per frame and not scaled by Time.deltaTime, so the arrow's speed follows the
		// frame rate.
		transform.Translate (0, 0, arrowSpeed);
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.layer == LayerMask.NameToLayer("Enemy")) {
			if(collision.gameObject.GetComponent<Animator> ().GetBool ("EnemyDeath") == false) {
				GemsScore._gmS.gem = GemsScore._gmS.gem + 1;
                dead = true;
			}
			collision.gameObject.GetComponent<Animator> ().SetBool ("EnemyDeath", true);
            SoundManager.instance.PlaybuttonSound(SoundManager.instance.enemyDeath);
            // Build index 2 is the tutorial scene, where a kill brings up the ready-to-play popup.
            if (SceneManager.GetActiveScene().buildIndex == 2)
            {
                TutorialPopupScript.tps.readyToPlay();
            }
		}
	}
}
