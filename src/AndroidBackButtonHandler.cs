/*
 * Adds this object to the back-button manager's handler stack while it is enabled and removes it
 * when disabled. When invoked, it simulates a click on the attached button.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidBackButtonHandler : MonoBehaviour
{
    private void OnEnable()
    {
        if (AndroidBackButtonManager.Instance)
        {
            AndroidBackButtonManager.Instance.AddHandlerToStack(this);
        }
    }

    private void OnDisable()
    {
        if (AndroidBackButtonManager.Instance)
        {
            AndroidBackButtonManager.Instance.RemoveHandlerFromStack(this);
        }
    }

    public void InvokeBackCommand()
    {
        GetComponent<ButtonBehaviour>().OnPointerClick(null);
        GetComponent<Button>().onClick.Invoke();
    }
}
