using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class ReloadLevelPT1 : MonoBehaviour
{

    private int LevelToLoad;
    //A reference to the landscape generator prefab
    public GameObject LandscapeGen;
    public GameObject FogBG;
    public static GameObject[] terrainTiles;
    //the panel that shows your distance from left to right on the top of the screen.
    public GameObject DistancePanel;
    //A reference to the Canvas that displays during game
    private Canvas gameCanvas;
    //A reference to the Canvas that displays when you lose.
    private Canvas lossCanvas;
    //A reference to the Canvas that displays on Pause
    private Canvas titleCanvas;
    //The BoxAmount prefab
    private GameObject BoxCount;
    //the shop panel that enables when you click on the shop button
    public GameObject ShopPanel;
    //the button that enables while you are on the shop, meant to enable the panel above this
    public GameObject ShopEnterButton;
    //the game stores how far you got in your most far reaching run.
    public static float bestDistance;
    //the game stores how far you got in your most recent run.
    public static float lastBestDistance;
    //text box for the best distance
    public Text BestDistanceText;
    //if you have the pause panel, add a slider to it so that you can vary size from within the
    //game using the panel. 
    public Slider sizeSlider;
    //is the game endless mode currently? This checks that.
    public static bool isEndless;
    public static int checkLvl = 1;
	public GameObject PausePanel;
    public void Start()
    {

        

        BestDistanceText.text = "Best: " + Mathf.Round(bestDistance) + "m";

    }

	public ParticleSystem ExplosionParticle1;
	public ParticleSystem ExplosionParticle2;
    //Executes when the RESET button is pressed from the Loser Screen.
    //Similar to the RESET command below, but doesn't need to set panels not active b/c
    //the changes were already made in its paired function in Drive.cs. If you add a new panel
    //make sure to adjust this function accordingly
    public void OnClickResetLevel(){
		if (BoxAmount.AmountOfBoxesInBed <= 2){
			BoxAmount.money -= Random.Range(3, 8);
		}
		else if (BoxAmount.AmountOfBoxesInBed > 2){
			BoxAmount.money = BoxAmount.money;
		}
		BoxAmount.AmountOfBoxesInBed = 0;
		Drive.passedNum = 0;
        Time.timeScale = 1;
        gameCanvas = GameObject.FindGameObjectWithTag("GameCanvasTag").GetComponent<Canvas>();
        lossCanvas = GameObject.FindGameObjectWithTag("LoserCanvasTag").GetComponent<Canvas>();
        titleCanvas = GameObject.FindGameObjectWithTag("TitleCanvasTag").GetComponent<Canvas>();
        BoxCount = GameObject.FindGameObjectWithTag("BoxCount");
        LevelToLoad = BoxAmount.LevelToLoad;
        lossCanvas.enabled = false;
        gameCanvas.enabled = true;
		ExplosionParticle1.Stop();
		ExplosionParticle2.Stop();
        GameObject play = GameObject.FindGameObjectWithTag("PlayerVehicle");
        sizeSlider.value = 1;
        ShopEnterButton.SetActive(false);
        ShopPanel.SetActive(false);
        play.transform.localScale = new Vector3(1, 1, 1);
        play.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        play.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
        play.transform.rotation = Quaternion.identity;
		if (isEndless){
			lastBestDistance = GameObject.FindWithTag("PlayerVehicle").transform.position.z;
			if (lastBestDistance > bestDistance){
				bestDistance = lastBestDistance;
				BestDistanceText.text = "Best: " + Mathf.Round(bestDistance) + "m";
			}
			play.transform.position = new Vector3(0, 40, 0);
			Destroy(GameObject.FindWithTag("Bags"));
			Instantiate(Resources.Load("Bags"), SpawnVehicles.bagPosition, Quaternion.Euler(0,0,0));
		}
        else
        {
			Destroy(GameObject.FindWithTag("Bags"));
			Instantiate(Resources.Load("Bags"), SpawnVehicles.bagPosition, Quaternion.Euler(0,0,0));
			play.transform.position = new Vector3(12.5f, 0, -11);
            GameObject[] gos;
            //Searching for any levels in the game and destroys them when you reset; does not work when you hit pause button.
            //(not the shop button as that isn't matched with function from Drive.cs and isn't a real pause button)
            gos = GameObject.FindGameObjectsWithTag("Level");
            foreach (GameObject go2 in gos)
            {
                Destroy(go2);
            }
            //Instantiates the level associated with the next box total from BoxAmount.cs
            Instantiate(Resources.Load("Level" + BoxAmount.LevelToLoad), new Vector3(0, 0, 0), Quaternion.identity);
        }
        if (BoxAmount.money <= 0)
        {
            BoxAmount.money = 0;
        }
        if (Drive.pro == 0){
            BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
        }
        else if (Drive.pro > 0){
            BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * Drive.pro) + "/delivery)";
        }


    }
    //Executes when the RESET button is pressed from the Pause Screen.
    //Largely similar to the function above which is paired to the RESET button on lossCanvas.
    public void OnClickReset()
    {
		if (BoxAmount.AmountOfBoxesInBed <= 2){
			BoxAmount.money -= Random.Range(3, 8);
		}
		else if (BoxAmount.AmountOfBoxesInBed > 2){
			BoxAmount.money = BoxAmount.money;
		}
		BoxAmount.AmountOfBoxesInBed = 0;
		Drive.passedNum = 0;
		PausePanel.SetActive(false);
        Time.timeScale = 1;
        if (isEndless)
        {
            lastBestDistance = GameObject.FindWithTag("PlayerVehicle").transform.position.z;
            if (lastBestDistance > bestDistance)
            {
                bestDistance = lastBestDistance;
                BestDistanceText.text = "Best: " + Mathf.Round(bestDistance) + "m";
            }
        }
		Drive.isEndless = false;
		isEndless = false;
        DistancePanel.SetActive(false);
        FogBG.SetActive(false);
        FogBG.GetComponent<FogBGUpdate>().enabled = false;
        RenderSettings.fog = false;
        SpawnVehicles.isEndless = false;
		SaveInfo.SaveAll();
        ShopEnterButton.SetActive(false);
        ShopPanel.SetActive(false);
        gameCanvas = GameObject.FindGameObjectWithTag("GameCanvasTag").GetComponent<Canvas>();
        lossCanvas = GameObject.FindGameObjectWithTag("LoserCanvasTag").GetComponent<Canvas>();
        titleCanvas = GameObject.FindGameObjectWithTag("TitleCanvasTag").GetComponent<Canvas>();

        BoxCount = GameObject.FindGameObjectWithTag("BoxCount");
        LevelToLoad = BoxAmount.LevelToLoad;
        GameObject[] gos;
        //Forcibly destroys levels (requires that levels maintain tag "Level" in the loaded instance...)
        gos = GameObject.FindGameObjectsWithTag("Level");
        foreach (GameObject go2 in gos)
        {
            Destroy(go2);
        }
        GameObject play = GameObject.FindGameObjectWithTag("PlayerVehicle");
        sizeSlider.value = 1;
        play.transform.localScale = new Vector3(1, 1, 1);
        gameCanvas.enabled = true;
        lossCanvas.enabled = false;
        titleCanvas.enabled = true;
        LandscapeGen.SetActive(false);
        ReloadLevelPT1.terrainTiles = GameObject.FindGameObjectsWithTag("TerrainTile");
        //Destroy terrain tiles with this loop
        for (int i = 0; i < terrainTiles.Length; i++)
        {
            Destroy(terrainTiles[i]);
        }
        //Destroy rest of terrain structures.
        Destroy(GameObject.FindWithTag("RVTag"));
        Destroy(GameObject.FindWithTag("BeforeSemi"));
        Destroy(GameObject.FindWithTag("MiniMesh"));
        Destroy(GameObject.FindWithTag("LimoTag"));
        Destroy(GameObject.FindWithTag("TheWingTag"));
        Destroy(GameObject.FindWithTag("Bags"));
        play.transform.position = new Vector3(12.5f, 0, -11);
        play.transform.rotation = Quaternion.Euler(0, 0, 0);
        Rigidbody thebody = play.GetComponent<Rigidbody>();
        thebody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        if (BoxAmount.money <= 0){
            BoxAmount.money = 0;
        }
        if (Drive.pro == 0){
            BoxAmount.uitext.text = "Credits: " + BoxAmount.money;
        }
        else if (Drive.pro > 0){
            BoxAmount.uitext.text = "Credits: " + BoxAmount.money + " (+" + (3 * Drive.pro) + "/delivery)";
        }


    }
}
