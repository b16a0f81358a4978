/*
 * A button that plays the confirm sound, then asks the mailbox manager for mail.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailboxButton : ButtonBehaviour
{
    public void StartRequestMail()
    {
        PlayConfirmSFX();

        MailboxManager.Instance.RequestMail();
    }
}
