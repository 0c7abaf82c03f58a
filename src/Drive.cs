/*
 * Drives the player truck every physics step: it reads the vertical input axis, gives all four
 * wheel colliders the same motor torque, and copies each collider's world pose onto its wheel
 * mesh. The four shop methods spend BoxAmount.money on capped speed, suspension, wheel-size and
 * profit levels, then rewrite the credits label and call SaveInfo.SaveAll. Start calls
 * SaveInfo.LoadAll and then applies the saved levels to the wheels it finds by tag, so it must run
 * before any upgrade or physics step touches the static arrays. Trigger and collision handlers
 * decide win or loss at the finish, open and close the shop, and handle flips, fans, falling props
 * and impact effects.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;


public class Drive : MonoBehaviour {

	
	public AudioSource carNoise;
	public AudioSource mainMusic;
	private GameObject gameCanvas;
	private GameObject lossCanvas;
	private GameObject carParticle;
	private GameObject carBubble;
	public GameObject ShopEnterButton;
	public GameObject ShopPanel;
	private ParticleSystem carParticleReal;
	private ParticleSystem carBubbleReal;

	public ParticleSystem Explosion1Particle;
	public ParticleSystem Explosion2Particle;

	public GameObject Explosion1GO;
	public GameObject Explosion2GO;

	public AudioClip hit;
	public AudioClip explode;
	private AudioSource audio;
	public GameObject AudioSourceParent;

	/// <summary>
	/// Index i in wheelColliders and wheelMesh must be the same wheel, because MeshUpdate copies
	/// collider i's pose onto mesh i. Start fills both arrays in the same tag order.
	/// </summary>
	public static WheelCollider[] wheelColliders = new WheelCollider[4];
	public static Transform[] wheelMesh = new Transform[4];
	public Transform centerOfMass;
	public float maxSteer;

	Rigidbody m_Rigidbody;

	public GameObject mainCamera;

	public static Text torqueText;
	public static Text speedMText;
	public static Text suspText;
	public static Text wheelSText;
	public static Text proText;

	/// <summary>
	/// Upgrade levels. Each shop method enforces its own cap: speed 30, suspension 12, wheel size
	/// 6, profit 20.
	/// </summary>
	public static int normalTorque;
	public static int speedM;
	public static int susp;
	public static int wheelS;
	public static int pro;

	/// <summary>
	/// Recomputed as pubSliderNum * 265 + 5 * speedM. For example, slider 1 with speed level 4
	/// gives 285. FixedUpdate multiplies it by the input axis for each wheel.
	/// </summary>
	public static float maxTorque = 265;



	public Slider scaleSlider;


	public Text DistanceText;

	/// <summary>
	/// Set on the first finish entry so the win/loss check runs only once. Any trigger exit clears
	/// it.
	/// </summary>
	public static bool sentinel;

	//ENDLESS
	public static bool isEndless = false;
	/// <summary>
	/// Stops a second endless payout on the step right after one is paid.
	/// </summary>
	private bool hasGottenCredits;

	/// <summary>
	/// Rounded z of the last endless payout. It blocks repeat payouts at the same 100 m mark.
	/// </summary>
	public static float passedNum;

	//TRANSITION
	public GameObject TransitionPanel;
	public Animator TransitionAnim;

	public GameObject CreditsEndlessText;
	public Animator CreditsEndlessTextAnimator;

	private float origCenterMass;
	public float accel;
	public float lean;
	/// <summary>
	/// Last scale-slider value. The torque formula and the music pitch both read it.
	/// </summary>
	public float pubSliderNum = 1f;


	//####################################UPGRADES

	//SPEED


	public void speedIncrease(int speedInc){

		// At or above the cap, the level is clamped to 30 and no credits are spent.
		if (speedM >= 30) {
			speedM = 30;
		}else if (speedM < 30){

			// Costs 50 credits per level. The purchase is refused only when the cost exceeds the
			// balance, so an exact balance is allowed and leaves 0.
			if (speedInc * 50 > BoxAmount.money) {
				Debug.Log("cant buy speed");
			}
			else {
				BoxAmount.money = BoxAmount.money - speedInc * 50;

				speedM = speedM + speedInc;
				
				//GET TEXT
				speedMText.text = "Speed x" + speedM;



				//ADD Torque
				
				maxTorque = pubSliderNum * 265 + 5 * speedM;
				torqueText.text = "(" + maxTorque + ")";
				
				if (BoxAmount.money <= 0){
					BoxAmount.money = 0;
				}
				
				//Display Money
				if (pro == 0){
					// When pro is above zero, the label adds the per-delivery bonus of 3 × pro.
					// For example, pro 4 shows "(+12/delivery)".
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
				}else if (pro > 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * pro) + "/delivery)";
				}
				//Save
				SaveInfo.SaveAll();

			}
			
		}
		

		
	}
	
	//SUSPENSION
	
	public void suspIncrease(int suspInc){
		
		// Suspension is capped at 12 levels and costs 75 credits per level.
		if (susp >= 12) {
			susp = 12;
		}else if (susp < 12){
			

			if (suspInc * 75 > BoxAmount.money) {
				Debug.Log("cant buy susp");
			}
			else {
				BoxAmount.money = BoxAmount.money - suspInc * 75;

				susp = susp + suspInc;
				
				//ADD WheelCollider Suspension Distance
				for (int i = 0; i < 4; i++) {
					// Each level adds 0.028 to the current suspension distance of every wheel. The
					// result builds on the scene value plus whatever Start already added.
					wheelColliders[i].suspensionDistance = wheelColliders[i].suspensionDistance + suspInc * 0.028f;
				}
				
				//GET TEXT
				suspText.text = "Suspension x" + susp;
				
				
				if (BoxAmount.money <= 0){
					BoxAmount.money = 0;
				}
				
				//Display Money
				if (pro == 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
				}else if (pro > 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * pro) + "/delivery)";
				}
				//Save
				SaveInfo.SaveAll();
			}
			
		}


		
		
	}
	
	//WHEEL SIZE
	public void wheelSIncrease(int wheelSInc){


		// Wheel size is capped at 6 levels and costs 80 credits per level.
		if (wheelS >= 6) {
			wheelS = 6;
		}else if (wheelS < 6){

			if (wheelSInc * 80 > BoxAmount.money) {
				Debug.Log("cant buy wheelS");
			}
			else {
				BoxAmount.money = BoxAmount.money - wheelSInc * 80;

				wheelS = wheelS + wheelSInc;
				
				//ADD WheelCollider Size and also Mesh Size
				for (int i = 0; i < 4; i++) {
					// The collider transforms grow by 0.125 per level on every axis, while the
					// meshes grow by only 0.07. For example, 2 levels add 0.25 and 0.14 to the
					// current scales.
					wheelColliders[i].transform.localScale = wheelColliders[i].transform.localScale + new Vector3( wheelSInc * 0.125f, wheelSInc * 0.125f, wheelSInc * 0.125f);
					wheelMesh[i].transform.localScale = wheelMesh[i].transform.localScale + new Vector3( wheelSInc * 0.07f, wheelSInc * 0.07f, wheelSInc * 0.07f);
				}
				
				//GET TEXT
				wheelSText.text = "Wheel Size x" + wheelS;
				
				
				if (BoxAmount.money <= 0){
					BoxAmount.money = 0;
				}
				
				//Display Money
				if (pro == 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
				}else if (pro > 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * pro) + "/delivery)";
				}
				//Save
				SaveInfo.SaveAll();
			}
		}

		
	}
	
	//PROFIT
	public void proIncrease(int proInc){
		

		if (pro >= 20) {
			pro = 20;
		}else if (pro < 20){


			if (proInc * 100 > BoxAmount.money) {
				Debug.Log("cant buy pro");
			}
			else {
				// Profit costs 100 credits per level, capped at 20. Here it changes only the level
				// and the shown bonus.
				BoxAmount.money = BoxAmount.money - proInc * 100;

				pro = pro + proInc;

				//GET TEXT
				proText.text = "Profiting x" + pro;
				
				if (BoxAmount.money <= 0){
					BoxAmount.money = 0;
				}
				
				//Display Money + pro
				if (pro == 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
				}else if (pro > 0){
					BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * pro) + "/delivery)";
				}
				//Save
				SaveInfo.SaveAll();
			}
			
		}

		
	}
	
	/// <summary>
	/// Loads the saved levels first, because the rest of Start reapplies them. Suspension and wheel
	/// size are added as deltas to the scene's starting values; for example, susp 3 adds 0.084 to
	/// each suspension distance.
	/// </summary>
	void Start(){


		SaveInfo.LoadAll();

		audio = AudioSourceParent.GetComponent<AudioSource>();

		// Each wheel tag must exist in the scene. If it is missing, FindGameObjectWithTag returns
		// null and the GetComponent call throws.
		var l_wheelCollider = GameObject.FindGameObjectWithTag("WheelCFL");
		wheelColliders[0] = l_wheelCollider.GetComponent<WheelCollider>();
		var r_wheelCollider = GameObject.FindGameObjectWithTag("WheelCFR");
		wheelColliders[1] = r_wheelCollider.GetComponent<WheelCollider>();
		var r_wheelColliderRear = GameObject.FindGameObjectWithTag("WheelCRR");
		wheelColliders[2] = r_wheelColliderRear.GetComponent<WheelCollider>();
		var l_wheelColliderRear = GameObject.FindGameObjectWithTag("WheelCRL");
		wheelColliders[3] = l_wheelColliderRear.GetComponent<WheelCollider>();

		wheelMesh[0] = GameObject.FindGameObjectWithTag("WheelMFL").transform;
		wheelMesh[1] = GameObject.FindGameObjectWithTag("WheelMFR").transform;
		wheelMesh[2] = GameObject.FindGameObjectWithTag("WheelMRR").transform;
		wheelMesh[3] = GameObject.FindGameObjectWithTag("WheelMRL").transform;

		scaleSlider = GameObject.FindWithTag ("ScaleSlider").GetComponent<Slider>();

		speedMText = GameObject.Find("SpeedValue").GetComponent<Text>();
		suspText = GameObject.Find("SuspValue").GetComponent<Text>();
		wheelSText = GameObject.Find("WheelSValue").GetComponent<Text>();
		proText = GameObject.Find("ProValue").GetComponent<Text>();
		torqueText = GameObject.Find("TorqueValue").GetComponent<Text>();

		mainCamera = GameObject.FindWithTag("MainCamera");

		//GAMECANVAS GAMEOBJECT STUFF
		gameCanvas = GameObject.FindGameObjectWithTag("GameCanvasTag");



		//PARTICLES START
		carParticle = GameObject.FindGameObjectWithTag("CarParticle");
		carParticleReal = carParticle.GetComponent<ParticleSystem>();
		carBubble = GameObject.FindGameObjectWithTag("BubbleParticle");
		carBubbleReal = carBubble.GetComponent<ParticleSystem>();


		// FixedUpdate and the fan triggers both use this rigidbody.
		m_Rigidbody = GetComponent<Rigidbody>();
		

		//INITIALIZE STUFF
		
		speedMText.text = "Speed x" + speedM;
		// With pubSliderNum still at its default of 1, speed level 4 gives 265 + 20 = 285.
		maxTorque = pubSliderNum * 265 + 5 * speedM;
		torqueText.text = "(" + maxTorque + ")";
		
		for (int i = 0; i < 4; i++) {
			wheelColliders[i].suspensionDistance = wheelColliders[i].suspensionDistance + ( susp * 0.028f );
		}
		suspText.text = "Suspension x" + susp;
		
		for (int i = 0; i < 4; i++) {
			wheelColliders[i].transform.localScale = wheelColliders[i].transform.localScale + new Vector3( wheelS * 0.125f, wheelS * 0.125f, wheelS * 0.125f);
			wheelMesh[i].transform.localScale = wheelMesh[i].transform.localScale + new Vector3( wheelS * 0.07f, wheelS * 0.07f, wheelS * 0.07f);
		}
		wheelSText.text = "Wheel Size x" + wheelS;
		
		proText.text = "Profiting x" + pro;
	}



	public void StopPlayingCarParticleReal(){
		carParticleReal.Stop ();
	}

	void OnCollisionEnter(Collision collision){
		// Impacts with SingleBagTag objects are ignored. Below a relative speed of 25, sparks play
		// for 0.1 s and the hit sound plays at a random pitch. At 25 or more, both explosion
		// systems move to the truck and play for 1 s.
		if (!collision.other.CompareTag("SingleBagTag") && collision.relativeVelocity.magnitude < 25){
			carParticleReal.Play ();
			Invoke ("StopPlayingCarParticleReal", 0.1f);

			audio.clip = hit;
			audio.pitch = UnityEngine.Random.Range(0.8f, 1.6f);
			// The clip and pitch are swapped every time, but Play is called only when the source
			// is silent.
			if (!audio.isPlaying) {
				audio.Play ();
			}
		}else if (!collision.other.CompareTag("SingleBagTag") && collision.relativeVelocity.magnitude >= 25){
			Explosion1GO.transform.position = transform.position;
			Explosion2GO.transform.position = transform.position;
			Explosion1Particle.Play();
			Explosion2Particle.Play();

			audio.clip = explode;
			audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
			if (!audio.isPlaying) {
				audio.Play ();
			}
			Invoke ("StopPlayingExplosionParticle", 1f);

		}


	}

	/// <summary>
	/// Clearing sentinel here lets the finish be scored again on a later entry. Leaving the shop
	/// hides its button and panel and sets the time scale back to 1.
	/// </summary>
	void OnTriggerExit(Collider other){

		if (sentinel) {
			sentinel = false;
		}

		if (other.CompareTag ("ShopTrigger")) {
			ShopEnterButton.SetActive (false);
			ShopPanel.SetActive(false);
			Time.timeScale = 1.0f;
		}

		if (other.CompareTag ("FinishGameTrigger")) {
			FinishGameText.enterTrigger ();
		}
	}

	/// <summary>
	/// Invoked 1 s after a win to end the transition animation.
	/// </summary>
	public void TransitionDisable(){
		TransitionAnim.Stop();
		TransitionAnim.enabled = false;
		TransitionPanel.SetActive (false);
	}

	/// <summary>
	/// While the truck is inside a fan zone, a force of 1850 is added every physics step, along the
	/// truck's own up or forward axis.
	/// </summary>
	void OnTriggerStay(Collider other){

		if (other.CompareTag ("FanForce")) {

			m_Rigidbody.AddForce (transform.up * 1850);

		} else if (other.CompareTag ("FanForceForward")) {
			
			m_Rigidbody.AddForce (transform.forward * 1850);
			
		}

	}

	void OnTriggerEnter(Collider other)
	{

		// ON FINISH LINE CROSS

		if (sentinel == false && other.CompareTag ("Finish")) {
			
			// Set before any other work so that further contacts with the finish do nothing until
			// OnTriggerExit clears it.
			sentinel = true;

			//GAMECANVAS GAMEOBJECT STUFF
			gameCanvas = GameObject.FindGameObjectWithTag("GameCanvasTag");
			Canvas gameCanvasCanvas = gameCanvas.GetComponent<Canvas>();
			
			//LOSSCANVAS GAMEOBJECT STUFF
			lossCanvas = GameObject.FindGameObjectWithTag("LoserCanvasTag");
			Canvas lossCanvasCanvas = lossCanvas.GetComponent<Canvas>();



			//CHECK ANGERINESS IF TRUCK IS NOT FILLED
			
			if (BoxAmount.AmountOfBoxesInBed >= 3) {

				// Three or more boxes in the bed is a win. BoxAmount.CallNewLevel runs, the game
				// canvas stays visible, and the transition plays for 1 s.
				BoxAmount.CallNewLevel();
				
				//ENABLE WIN CANVAS AND DISABLE LOSS CANVAS
				gameCanvasCanvas.enabled = true;
				lossCanvasCanvas.enabled = false;

				TransitionPanel.SetActive(true);
				TransitionAnim.enabled = true;
				TransitionAnim.Play("TransitionPanel");

				Invoke("TransitionDisable", 1f);
				
			}else if (BoxAmount.AmountOfBoxesInBed <= 2){
				
				// Two or fewer boxes is a loss. The object tagged Level is destroyed and the loss
				// canvas replaces the game canvas.
				Debug.Log("ANGERY");

				//DESTROY LEVEL LOADED
				Destroy (GameObject.FindWithTag("Level"));
				
				
				//ENABLE LOSS CANVAS AND DISABLE WIN CANVAS
				gameCanvasCanvas.enabled = false;
				lossCanvasCanvas.enabled = true;
				
			}

		}// FINISH OF CHECKING COLLISION WITH FINISH MARKER

		if (other.CompareTag ("RBFallTrigger")) {

			// Turns gravity on for every object tagged RBFallRecipent so they drop. Each of them
			// needs a Rigidbody, or the loop throws.
			GameObject[] RBFallGameObject = GameObject.FindGameObjectsWithTag ("RBFallRecipent");
			
			foreach (GameObject FallGameObject in RBFallGameObject)
			{
				var rb = FallGameObject.GetComponent<Rigidbody> ();
				rb.useGravity = true;

			}


		}//FALL RB
		else if (other.CompareTag ("ShopTrigger")) {
			ShopEnterButton.SetActive(true);
		}

		//CAR FLIPPED OVER CODE
		else if (other.CompareTag ("BottomTrigger")) {
			// Landing on the bottom trigger shows the loss canvas. Unlike a finish loss, this
			// branch leaves the level in place.
			lossCanvas = GameObject.FindGameObjectWithTag("LoserCanvasTag");
			Canvas lossCanvasCanvas = lossCanvas.GetComponent<Canvas>();
			
			//GAMECANVAS GAMEOBJECT STUFF
			gameCanvas = GameObject.FindGameObjectWithTag("GameCanvasTag");
			Canvas gameCanvasCanvas = gameCanvas.GetComponent<Canvas>();

			gameCanvasCanvas.enabled = false;
			lossCanvasCanvas.enabled = true;

		}



	}

	public void StopPlayingBubbleParticle(){
		carBubbleReal.Stop ();
	}
	public void StopPlayingExplosionParticle(){
		Explosion1Particle.Stop ();
		Explosion2Particle.Stop ();
	}

	/// <summary>
	/// Scales the truck uniformly and emits one bubble, stopped after 0.2 s. For example, slider
	/// 1.5 with speed 2 gives torque 397.5 + 10 = 407.5, shown rounded as 408.
	/// </summary>
	public void SliderScale(float SliderNum){

		pubSliderNum = SliderNum;

		//Scale
			transform.localScale = new Vector3 (SliderNum, SliderNum, SliderNum);

		//Bubble PARTICLE
			carBubbleReal.Emit(1);

		//ADD Torque
			maxTorque = SliderNum * 265 + 5 * speedM;

		//update torque text
			torqueText.text = "(" + Mathf.Round(maxTorque) + ")";

		Invoke ("StopPlayingBubbleParticle", 0.2f);

		// Pitch is 2 minus the slider value: slider 1 keeps normal pitch 1, and slider 1.5 gives
		// 0.5.
		mainMusic.pitch = -pubSliderNum + 2;
	}




	void FixedUpdate(){

		//UPDATE distance
		DistanceText.text = "Distance: " + Mathf.Round(transform.position.z) + "m";


		//GRAVITY TEST
		m_Rigidbody.centerOfMass = centerOfMass.localPosition;



		//CALCULATE THE TORQUE
		accel = CrossPlatformInputManager.GetAxis("Vertical");
		

		
		// Pays 3 credits in endless mode when rounded z is a non-zero, non-negative multiple of
		// 100 that differs from passedNum. For example, z 199.6 rounds to 200 and pays once;
		// passedNum 200 then blocks repeats.
		if (Mathf.Round(transform.position.z) % 100 == 0 && Mathf.Round(transform.position.z) != 0 && Mathf.Round(transform.position.z) != passedNum && isEndless && !hasGottenCredits && Mathf.Sign(transform.position.z) != -1){

			passedNum = Mathf.Round(transform.position.z);
			hasGottenCredits = true;

			BoxAmount.money += 3;

			if (BoxAmount.money <= 0){
				BoxAmount.money = 0;
			}

			//Display Money
			if (pro == 0){
				BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
			}else if (pro > 0){
				BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * pro) + "/delivery)";
			}


			//UI TEXT

			CreditsEndlessText.SetActive (true);
			CreditsEndlessTextAnimator.enabled = true;
			CreditsEndlessTextAnimator.Play ("EndlessCreditsText");
			
			Invoke ("DisableEndlessCredits", 2f);

			SaveInfo.SaveAll ();
		}
		else if (Mathf.Round (transform.position.z) > Mathf.Round (transform.position.z) % 100) {
			hasGottenCredits = false;
		}


		for (int i = 0; i < 4; i++) {
			// All four wheels get the same torque. The axis runs from -1 to 1, so negative input
			// drives in reverse.
			wheelColliders[i].motorTorque = accel * maxTorque;
		}
		
		//ADJUST THE PITCH IN THE CAR'S NOISE
		carNoise.pitch = m_Rigidbody.velocity.z / 7f;
		
		//UPDATE THE MESHES
		MeshUpdate();

		
	}

	
	

	/// <summary>
	/// Invoked 2 s after an endless payout to hide the credits popup.
	/// </summary>
	public void DisableEndlessCredits(){

		CreditsEndlessTextAnimator.Stop();
		CreditsEndlessTextAnimator.enabled = false;
		CreditsEndlessText.SetActive (false);
	}


	void MeshUpdate(){
		for (var j = 0; j < 4; j++) {
			Quaternion quat;
			Vector3 pos;
			// GetWorldPose returns the wheel's position and rotation including suspension travel
			// and spin, so the meshes follow the physics.
			wheelColliders[j].GetWorldPose(out pos, out quat);
			wheelMesh[j].position = pos;
			wheelMesh[j].rotation = quat;
		}
	}


	
}
