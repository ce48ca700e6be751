// Stand-ins for the outside kits that the game's scripts use: the camera and bullet kit
// (AS_ActionCamera, AS_BulletHiter, AS_Bullet), the first-person input controllers, and the two
// interstitial ad components, which show nothing but say so where the host can see it.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
}

public class AS_Bullet : MonoBehaviour
{
    public Vector3 pointShoot;
    public int Damage;
    public float HitForce;
}

public class AS_BulletHiter : MonoBehaviour
{
    public GameObject RootObject;

    void Awake()
    {
        if (RootObject == null)
            RootObject = gameObject;
    }

    public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
    }
}

public class FPSInputController : MonoBehaviour
{
}

public class FPSInputControllerMobile : MonoBehaviour
{
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
    public void showInterstitial() => Engine.Said.Add("interstitial ad shown");
}

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
    public void showInterstitial() => Engine.Said.Add("interstitial ad shown");
}
