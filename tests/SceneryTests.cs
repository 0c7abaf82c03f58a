/*
 * Runs the scene for set frame counts and measures how scenery has moved, turned or grown, with a
 * helper giving rotation angles in degrees.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
    static float Angle(Quaternion a, Quaternion b)
    {
        // Multiplying by the conjugate (the inverse for unit rotations) gives the rotation from b
        // to a, whose w is cos(angle/2). Abs folds q and -q so results lie in 0 to 180, and Min
        // stops rounding above 1 from giving NaN. A 90 degree turn has w ≈ 0.7071: 2 × 45 = 90.
        Quaternion d = a * new Quaternion(-b.x, -b.y, -b.z, b.w);
        return 2f * (float)System.Math.Acos(System.Math.Min(1f, System.Math.Abs(d.w))) * 180f / (float)System.Math.PI;
    }

    [Fact]
    public void SceneryMovesAsItsCodeSays()
    {
        Quaternion rock = scene["Rock"].transform.rotation;
        Quaternion propeller = scene["Propeller"].transform.rotation, spinning = scene["SpinningX"].transform.rotation;
        Quaternion wheel = scene["Wheel"].transform.rotation, man = scene["Man"].transform.rotation;
        float cloud = scene["Cloud"].transform.position.z;
        Host.Frame(10);

        Assert.Equal(160f, Angle(scene["Propeller"].transform.rotation, propeller), 2);
        Assert.Equal(2f, Angle(scene["SpinningX"].transform.rotation, spinning), 2);
        Assert.Equal(12f, Angle(scene["Wheel"].transform.rotation, wheel), 2);
        Assert.NotEqual(man, scene["Man"].transform.rotation);
        Assert.Equal(-0.1f, scene["Cloud"].transform.position.z - cloud, 4);
        Assert.InRange(scene["Sign"].transform.position.y, 7.8f, 10.8f);
        Assert.InRange(scene["Balloon"].transform.position.y, 1.5f, 14.5f);
        Assert.Equal(rock, scene["Rock"].transform.rotation);
        Assert.NotEqual(Quaternion.identity, rock);

        Vector3 toTruck = Truck.transform.position - scene["Hand"].transform.position;
        Vector3 forward = scene["Hand"].transform.forward;
        // Dot product over distance is the cosine between the hand's forward and the truck; 1
        // means it points straight at it.
        Assert.Equal(1f, (forward.x * toTruck.x + forward.y * toTruck.y + forward.z * toTruck.z) / toTruck.magnitude, 3);

        scene["Pillar"].SendMessage("OnCollisionEnter", new Collision { gameObject = Truck });
        Host.Frame(10);
        Assert.Equal(1.6f, scene["Pillar"].transform.localScale.y, 3);
    }

    [Fact]
    public void TheHandPunchesOnAboutOneFrameInTen()
    {
        int punches = 0;
        // The check runs before each frame, the first one before any frame has run.
        for (int i = 0; i < 1000; i++, Host.Frame())
            if (scene.Get<Animator>("Hand").GetBool("isPunching")) punches++;
        Assert.InRange(punches, 50, 160);
    }
}
