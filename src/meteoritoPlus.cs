/*
 * Makes a meteor react when the big robot hits it. While the robot is big, a hit either splits the
 * meteor into three large pieces or swaps its sprite. The robot's power events switch its mass
 * between light and heavy. Subscriptions are added on enable and removed on disable, so a pooled
 * meteor never holds a stale handler.
 */
using UnityEngine;

public class meteoritoPlus : MonoBehaviour {
    private Rigidbody2D rbFisica;

    public Sprite spMeteoritoPlusCrash;
    public GameObject MeteoritoBig1, MeteoritoBig2, MeteoritoBig3;
    private bool bChangeSprite;
    public bool bDestroy;

    void OnEnable() {
        rbFisica = GetComponent<Rigidbody2D>();
        bChangeSprite = false;

        RobotPowerUps.RobotBigPower += isBig;
        RobotPowerUps.RobotDefaultPower += isSmall;
    }

    void OnDisable()
    {
        RobotPowerUps.RobotBigPower -= isBig;
        RobotPowerUps.RobotDefaultPower -= isSmall;
    }

    /// <summary>
    /// Nothing happens unless the robot currently holds the big power.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (RobotPowerUps.bBig)
        {
            // With bDestroy set, every hit from the big player splits the meteor.
            if (bDestroy && coll.gameObject.tag == "Player")
            {
                Instantiate(MeteoritoBig1, transform.position, Quaternion.identity);
                Instantiate(MeteoritoBig2, transform.position, Quaternion.identity);
                Instantiate(MeteoritoBig3, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
            else if (coll.gameObject.tag == "Player" && !bChangeSprite)
            {
                // Random.Range with ints excludes 3, so there are two chances in three of swapping
                // the sprite and one in three of splitting.
                switch (Random.Range(0, 3))
                {
                    case 0:
                        gameObject.GetComponent<SpriteRenderer>().sprite = spMeteoritoPlusCrash;
                        break;
                    case 1:
                        gameObject.GetComponent<SpriteRenderer>().sprite = spMeteoritoPlusCrash;
                        break;
                    case 2:
                        Instantiate(MeteoritoBig1, transform.position, Quaternion.identity);
                        Instantiate(MeteoritoBig2, transform.position, Quaternion.identity);
                        Instantiate(MeteoritoBig3, transform.position, Quaternion.identity);
                        Destroy(gameObject);
                        break;
                }
                // Only the first hit rolls, even when it just swapped the sprite.
                bChangeSprite = true;
            }
        }
    }

    void isBig()
    {
        // Mass 50 while the robot is big and 2000 otherwise. Until the first event fires, the body
        // keeps whatever mass it started with.
        rbFisica.mass = 50;
    }

    void isSmall()
    {
        rbFisica.mass = 2000;
    }
}
