using UnityEngine;
using UnityEngine.EventSystems;

public class RobotMove : MonoBehaviour {

    Vector2 v2PosicionMouse;

    float fDistancia;
    float fFactor;

    public float fFuerza;

    Rigidbody2D rbFisica;

	AudioSource asAudio;

    float fAnguloLLama;
	
	public GameObject goLlama;

	public bool isMainRobot;

	// Use this for initialization
	void Start () {

		rbFisica = GetComponent<Rigidbody2D>();

		asAudio = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {

		// Taps over UI elements are ignored so buttons do not launch the robot.
		if (Input.GetMouseButtonDown (0) && GameManager.bGame && !Robot.paused && !Robot.delay  && !EventSystem.current.IsPointerOverGameObject())
        {

            v2PosicionMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            fDistancia = Vector2.Distance(rbFisica.position, v2PosicionMouse);
            // Force is divided by distance and then multiplied by the offset, so the impulse stays
            // the same size whether the tap is near or far; a tap on the robot itself makes the
            // distance zero and gives no push.
            fFactor = fDistancia > 0 ? fFuerza / fDistancia : 0;

            // Halving the velocity first makes each tap change direction sharply instead of
            // stacking on the old motion.
            rbFisica.velocity = rbFisica.velocity / 2;

			if(isMainRobot)
			{
                // Only the main robot gets the power-up multiplier and the sound.
                rbFisica.AddForce((v2PosicionMouse - rbFisica.position) * fFactor * RobotPowerUps.fImpulsoRobot, ForceMode2D.Impulse);

				if(SoundControl.SoundOn)
				{
					asAudio.Play();
				}
			}
            
			else
				rbFisica.AddForce((v2PosicionMouse-rbFisica.position) * fFactor, ForceMode2D.Impulse);

            // The angle is measured from the robot toward the tap.
            float Angulo = Mathf.Atan2(v2PosicionMouse.y - rbFisica.position.y, v2PosicionMouse.x - rbFisica.position.x) * Mathf.Rad2Deg;
            // Subtracting 270 turns the flame sprite to match the launch direction.
            goLlama.transform.rotation = Quaternion.AngleAxis(Angulo - 270, Vector3.forward);
			goLlama.SetActive (true);
        }

		if (Input.GetKeyDown (KeyCode.JoystickButton0) && GameManager.bGame && !Robot.paused && !Robot.delay  && !EventSystem.current.IsPointerOverGameObject())
        {

            // The stick direction replaces the tap point; a centred stick gives zero length and no
            // push.
            v2PosicionMouse = new Vector2(Input.GetAxis("Horizontal"),Input.GetAxis ("Vertical"));

            fDistancia = Vector2.Distance(Vector2.zero, v2PosicionMouse);
            fFactor = fDistancia > 0 ? fFuerza / fDistancia : 0;

            rbFisica.velocity = rbFisica.velocity / 2;

            if (isMainRobot)
            {
				rbFisica.AddForce((v2PosicionMouse) * fFactor * RobotPowerUps.fImpulsoRobot, ForceMode2D.Impulse);

				if(SoundControl.SoundOn)
				{
					asAudio.Play();
				}
            }

            else
                rbFisica.AddForce((v2PosicionMouse) * fFactor, ForceMode2D.Impulse);

            float Angulo = Mathf.Atan2(v2PosicionMouse.y, v2PosicionMouse.x) * Mathf.Rad2Deg;
            goLlama.transform.rotation = Quaternion.AngleAxis(Angulo - 270, Vector3.forward);
            goLlama.SetActive (true);
        }
        
	}

}
