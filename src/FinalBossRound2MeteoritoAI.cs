/*
 * Meteor that moves left and respawns at v3Pos when it leaves view, passes PlayArea.Left - 4 or
 * PlayArea.Right + 15, or finishes fading after Tocado. Volver restores the color and collider and
 * gives the leftward push. OnEnable subscribes isBig and isSmall to RobotPowerUps events, and
 * OnDisable removes the same handlers, so subscriptions don't pile up over enable cycles.
 */
using UnityEngine;
using System.Collections;

public class FinalBossRound2MeteoritoAI : MonoBehaviour {
	
	private Rigidbody2D rbFisica;

	private Vector2 v2Direction;

	private Vector3 v3Pos;

    CircleCollider2D cCollider;
    SpriteRenderer SpRend;
    Transform tTransform;

    void Start()
    {
        // OnEnable runs before Start, so rbFisica is already set here, and the direction works out
        // to (-2.5, 0) from any position. Start sets the respawn x to 7, which replaces the 15
        // from the first OnEnable until the next re-enable.
        v2Direction = rbFisica.position - (rbFisica.position + new Vector2(2.5f, 0)); 
 
        tTransform = transform;

        v3Pos = new Vector3(7,tTransform.position.y,0);

        cCollider = GetComponent<CircleCollider2D>();  
        rbFisica = GetComponent<Rigidbody2D>(); SpRend= GetComponent<SpriteRenderer>();
        rbFisica.velocity = Vector2.zero; 
        Volver();
    }

	void Volver () {

        SpRend.color = new Color(1, 1, 1, 1);
        cCollider.enabled = true;

        // The impulse is scaled by mass, so the launch always changes the speed by 2.5 units per
        // second leftward, whatever mass isBig or isSmall have set.
        rbFisica.AddForce(v2Direction * (rbFisica.mass), ForceMode2D.Impulse);
		
	} 
  
	void OnBecameInvisible()  {
        rbFisica.velocity = Vector2.zero;
        rbFisica.angularVelocity = 0;
        tTransform.position=v3Pos;
        Volver();
      
	}

    void Update() {

        if (rbFisica.position.x < PlayArea.Left - 4 || rbFisica.position.x > PlayArea.Right + 15)
        {
            rbFisica.velocity = Vector2.zero;
            tTransform.position = v3Pos;
            Volver();
        }

    }

    void OnEnable()
    {
        rbFisica = GetComponent<Rigidbody2D>();


        RobotPowerUps.RobotBigPower += isBig;
        RobotPowerUps.RobotDefaultPower += isSmall;


        v2Direction = rbFisica.position - (rbFisica.position + new Vector2(2.5f, 0));

        tTransform = transform;

        v3Pos = new Vector3(15, tTransform.position.y, 0);

        cCollider = GetComponent<CircleCollider2D>(); 
        SpRend = GetComponent<SpriteRenderer>();
        rbFisica.velocity = Vector2.zero;
        Volver();

    }


    void OnDisable()
    {

        RobotPowerUps.RobotBigPower -= isBig;
        RobotPowerUps.RobotDefaultPower -= isSmall;

    }

    public void Tocado()
    {
        cCollider.enabled = false;

        StartCoroutine(Desaparecer());

    }
    IEnumerator Desaparecer()
    {
        float i = 1;
        while (i > 0)
        {
            SpRend.color = new Color(i, i, i, i);

            yield return new WaitForSeconds(0.01f);
            i -= 0.02f;
        }

        tTransform.position = v3Pos;
        rbFisica.velocity = Vector2.zero;
        Volver();


    }

    void isBig()
    {
        rbFisica.mass = 50;
    }

    void isSmall()
    {
        rbFisica.mass = 2000;
    }

}
