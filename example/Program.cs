// Plays the game's first delivery on the stand-in for Unity, as a player and the physics would:
// Play, level 1, the Semi, three boxes into the truck bed, forward until the Finish, then Quit.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main()
    {
        Scene scene = Scene.Load();
        Host.Frame();

        scene.Press("PlayButton");
        scene.Press("Button1");
        scene.Press("SemiButton");
        Host.Frame();

        GameObject truck = GameObject.FindWithTag("PlayerVehicle");
        Collider bed = scene.Get<Collider>("TruckBed");
        GameObject[] boxes = GameObject.FindGameObjectsWithTag("SingleBagTag");
        for (int i = 0; i < 3; i++) boxes[i].SendMessage("OnTriggerEnter", bed);

        // The physics' part: the wheels' torque moves the free truck along z; crossing the Finish
        // is reported to the truck.
        CrossPlatformInputManager.SetAxis("Vertical", 1f);
        GameObject finish = GameObject.FindWithTag("Finish");
        while (truck.transform.position.z < finish.transform.position.z)
        {
            Host.Frame();
            truck.transform.position = truck.transform.position + new Vector3(0f, 0f, Drive.wheelColliders[0].motorTorque * 0.002f);
        }
        Console.WriteLine(scene.Get<Text>("DistanceText").text);
        truck.SendMessage("OnTriggerEnter", finish.GetComponent<Collider>());
        CrossPlatformInputManager.SetAxis("Vertical", 0f);
        Host.Frame();

        Console.WriteLine(scene.Get<Text>("MoneyText").text);
        Console.WriteLine("Level now loaded: " + GameObject.FindWithTag("Level").name);
        string save = Application.persistentDataPath + "/savefile.svv";
        Console.WriteLine("Save file " + save + ": " + File.ReadAllText(save));

        scene.Press("QuitButton");
        Host.Frame();
    }
}
