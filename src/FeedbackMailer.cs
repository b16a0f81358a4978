/*
 * Opens the device's mail app with a prefilled feedback message. The message holds a short
 * questionnaire followed by the device model, OS, app version and PlayFab device identifier, all
 * escaped into a mailto link.
 */
using UnityEngine;
using PlayFab;

public class FeedbackMailer : MonoBehaviour
{
    public void EmailUs()
    {
        string email = "support@gamestudio.example";
        string subject = MyEscapeURL("WAR PODS Feedback / Suggestions");
        string body = MyEscapeURL(
            "Enter your message here"
            + "\n\n\n\n"
            + "Was the tutorial fun?"
            + "\n\n"
            + "Was the tutorial boss tough?"
            + "\n\n"
            + "Was there something you couldn't understand?"
            + "\n\n"
            + "________"
            + "\n\n"
            + "Please Do Not Modify These"
            + "\n\n"
            + "Model: " + SystemInfo.deviceModel
            + "\n\n"
            + "OS: " + SystemInfo.operatingSystem
            + "\n\n"
            + "Version: " + Application.version
            + "\n\n"
            + "Identifier: " + PlayFabSettings.DeviceUniqueIdentifier
            + "\n\n"
            + "________");

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL(string url)
    {
        // EscapeURL encodes spaces as '+', which a mailto body shows literally, so each one
        // becomes %20; "Was the" turns into "Was%20the".
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
