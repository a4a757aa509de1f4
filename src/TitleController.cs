/*
 * Title screen actions: asks an Android Java billing class for a title number or calls its contact
 * method, and quits the application.
 */
using UnityEngine;

public class TitleController : MonoBehaviour {
    public UISprite titleSprite;

	// Use this for initialization
	void Start () {
	}

    public int TitleNumber()
    {
        // The using block disposes the Java class reference after the static call.
        using (AndroidJavaClass javaClass = new AndroidJavaClass("com.evlero.billing.BillingManager"))
        {
            return javaClass.CallStatic<int>("titleNumber");
        }
    }
    public void Contact()
    {
        using (AndroidJavaClass javaClass = new AndroidJavaClass("com.evlero.billing.BillingManager"))
        {
            javaClass.CallStatic("contact");
        }
    }
    public void Quit()
    {
        Application.Quit();
    }

}
