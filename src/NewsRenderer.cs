/*
 * Fills a text label with the PlayFab title news each time the player logs in while this component
 * is enabled; a failed request clears the label.
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

public class NewsRenderer : MonoBehaviour
{
    [SerializeField]
    private Text newsLabel;

    private void OnEnable()
    {
        PlayFabManager.OnPlayerLoggedIn += RefreshNews;
    }

    private void OnDisable()
    {
        PlayFabManager.OnPlayerLoggedIn -= RefreshNews;
    }


    public void RefreshNews()
    {
        GetTitleNewsRequest request = new GetTitleNewsRequest();

        PlayFabClientAPI.GetTitleNews(request,
            (result) =>
            {
               RenderNews(result.News);
            },
            (error) =>
            {
                Debug.Log("No News");
                newsLabel.text = string.Empty;
            });
    }

    /// <summary>
    /// Each item becomes a bold title, its body and a blank line, appended in order; an empty list
    /// leaves the label empty.
    /// </summary>
    public void RenderNews(List<TitleNewsItem> news)
    {
        newsLabel.text = string.Empty;
        foreach (var eachNews in news)
        {
            newsLabel.text += string.Format("<b>{0}</b>\n{1}\n\n", eachNews.Title, eachNews.Body);
        }
    }
}
