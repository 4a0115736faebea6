/*
 * Applies size power-ups and the shield to the player robot. State lives in static flags and
 * fImpulsoRobot, so other scripts can read them. A pickup trigger tagged "PU" is matched by object
 * name, and NuevoPoder first resets to default before the new power applies. The big and default
 * paths raise static events that meteor scripts listen to in order to change their mass. Awake
 * resets every static and can turn on the shield from the saved death count.
 */
using UnityEngine;
using System.Collections;

public class RobotPowerUps : MonoBehaviour
{
    #region Variables
    private Rigidbody2D rbFisica;
    private Transform trTransform;
    /// <summary>
    /// Impulse multiplier shared through a static. It is 1 normally, 37.5 when big and 0.8 when
    /// small.
    /// </summary>
    public static float fImpulsoRobot;

    public BoxCollider2D bcRightArm, bcLeftArm;
    public GameObject goRobotShield;
    private BoxCollider2D bcColliderNormal;
    public BoxCollider2D cShieldColliderNormal;

    public Sprite[] sSpriteDefault, sSpriteBig, sSpriteSmall;
    /// <summary>
    /// Exactly one of bBig, bSmall and bDefault is meant to be true. bProtected is set by
    /// RobotShield when it is enabled.
    /// </summary>
    public static bool bBig, bSmall, bDefault, bProtected;

    public int DeathsToShield;

    public static RobotPowerUps instancia;
    #endregion

    #region Delegados
    public delegate void RobotPowers();
    /// <summary>
    /// RobotBigPower fires when the robot grows. RobotDefaultPower fires on every reset, even when
    /// the robot was already default.
    /// </summary>
    public static event RobotPowers RobotBigPower, RobotDefaultPower;
    #endregion

    #region Monobehaviour
    private void Awake()
    {
        instancia = this;
        rbFisica = GetComponent<Rigidbody2D>();
        trTransform = transform;
        fImpulsoRobot = 1f;
        bcColliderNormal = gameObject.GetComponent<BoxCollider2D>();
        // The statics outlive scene reloads, so they are cleared here before CheckShield may turn
        // on the shield.
        bBig = false; bSmall = false; bDefault = true; bProtected = false;
        CheckShield();
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.tag == "PU")
        {
            switch (coll.transform.name)
            {
                case "PUBig":
                    // Each branch is skipped when that power is already active, so picking up the
                    // same kind again does nothing.
                    if (!bBig)
                    {
                        AudioRobots.play("PowerUp_Big");
                        NuevoPoder(coll.gameObject);
                        PoderGrande();
                    }
                    break;
                case "PUSmall":
                    if (!bSmall)
                    {
                        AudioRobots.play("PowerUp_Small");
                        NuevoPoder(coll.gameObject);
                        // SendMessage calls any Separar method on this object's components before
                        // the robot shrinks.
                        gameObject.SendMessage("Separar");
                        PoderPequeño();
                    }
                    break;
                case "PUDefault":
                    if (!bDefault)
                    {
                        AudioRobots.play("PowerUp_Default");
                        NuevoPoder(coll.gameObject);
                    }
                    break;
            }
        }
    }

    #endregion

    #region Escudo

    private void CheckShield()
    {
        // With DeathsToShield at 0, the shield turns on every time, because the stored count
        // defaults to 0.
        if (PlayerPrefs.GetInt("Deaths", 0) >= DeathsToShield)
        {
            ActivarEscudo();
        }
    }

    #endregion

    #region PowerUps

    /// <summary>
    /// Resetting first means the new power always starts from default values. The pickup is then
    /// sent ActivarBubble.
    /// </summary>
    private void NuevoPoder(GameObject go)
    {
        DesactivarPoderes();
        go.SendMessage("ActivarBubble");
    }

    public void ActivarEscudo()
    {
        goRobotShield.SetActive(true);
    }

    private IEnumerator DelayRobot()
    {
        Robot.delay = true;
        yield return new WaitForSeconds(0.3f);
        Robot.delay = false;
    }

    public void PoderGrande()
    {
        rbFisica.mass = 50f;
        fImpulsoRobot = 37.5f;
        // A z scale of 0 is used here and in the other size changes.
        trTransform.localScale = new Vector3(1.5f, 1.5f, 0);
        Robot.bRobotBig = true;
        CambiarSprite(sSpriteBig);
        RobotClothes.Instance.QuitarRopa();
        bBig = true; bDefault = false;

        if (RobotBigPower != null)
        {
            RobotBigPower();
        }
    }

    public void PoderPequeño()
    {
        // The small form makes the main collider solid and turns off the arm colliders.
        transform.GetComponent<Collider2D>().isTrigger = false;
        bcRightArm.enabled = false;
        bcLeftArm.enabled = false;
        rbFisica.mass = 0.5f;
        fImpulsoRobot = 0.8f;
        trTransform.localScale = new Vector3(0.5f, 0.5f, 0);
        CambiarSprite(sSpriteSmall);
        RobotClothes.Instance.QuitarRopa();
        bSmall = true; bDefault = false;
    }

    public void DesactivarPoderes()
    {
        if (bBig)
        {
            bBig = false;
            rbFisica.mass = 1f;
            fImpulsoRobot = 1f;
            trTransform.localScale = new Vector3(1f, 1f, 0);
            Robot.bRobotBig = false;
        }
        else if (bSmall)
        {
            rbFisica.mass = 1f;
            fImpulsoRobot = 1f;
            trTransform.localScale = new Vector3(1f, 1f, 0);
            bSmall = false;
            bcRightArm.enabled = true;
            bcLeftArm.enabled = true;
        }
        // Whichever branch ran, the default sprites and clothes are restored and listeners are
        // told, so meteors switch back to their heavy mass.
        bDefault = true;
        CambiarSprite(sSpriteDefault);
        RobotClothes.Instance.PonerRopa();

        if (RobotDefaultPower != null)
        {
            RobotDefaultPower();
        }
    }

    /// <summary>
    /// Switching each collider off and on makes physics register it again, so current overlaps can
    /// raise enter callbacks again.
    /// </summary>
    private void ReactivateCollider()
    {
        bcColliderNormal.enabled = false;
        bcColliderNormal.enabled = true;
        cShieldColliderNormal.enabled = false;
        cShieldColliderNormal.enabled = true;
    }

    /// <summary>
    /// Sprites are matched by the name of the sprite they currently show. Index 0 replaces "Body",
    /// 1 "Arm" and 2 "Leg". Every renderer, matched or not, is reset to opaque white, which undoes
    /// any earlier fade.
    /// </summary>
    private void CambiarSprite(Sprite[] sSprite)
    {
        foreach (SpriteRenderer spSprite in gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            if(spSprite.sprite.name.Contains("Body"))
            {
                spSprite.sprite = sSprite[0];
            }
            else if(spSprite.sprite.name.Contains("Arm"))
            {
                spSprite.sprite = sSprite[1];
            }
            else if(spSprite.sprite.name.Contains("Leg"))
            {
                spSprite.sprite = sSprite[2];
            }
            spSprite.color = new Color(1f, 1f, 1f, 1f);
        }
    }
    #endregion
}
